// Stand-in for the Act! records, their managers and the fields that describe them, kept in the
// stand-in host's JSON database (see Framework.cs). Written from this project's calls only.
using System;
using System.Collections.Generic;
using System.Linq;
using Act.Framework.CustomEntities;
using Act.Framework.Database;
using Act.Framework.Entities;
using Act.Framework.MutableEntities;
using Act.Shared.Collections;
using Newtonsoft.Json;

namespace Act.Shared.Collections
{
    public class SortCriteria { }
}

namespace Act.Framework.Entities
{
    /// <summary>A record: its ID and its field values by column name.</summary>
    public class Entity
    {
        public Guid ID { get; set; } = Guid.NewGuid();
        public Dictionary<string, object> Values { get; set; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
    }

    public class EntityList : List<Entity>
    {
        public EntityList(IEnumerable<Entity> entities) : base(entities) { }
    }

    /// <summary>What the four record managers share: their fields and their records by ID.</summary>
    public abstract class EntityManager<T> where T : Entity
    {
        private readonly RecordType recordType;
        private readonly string tableName;
        private readonly Func<FieldDescriptor, string, MutableEntityFieldDescriptor> describe;

        internal EntityManager(ActFramework framework, RecordType recordType, string tableName, Func<DatabaseFile, List<T>> records,
            Func<FieldDescriptor, string, MutableEntityFieldDescriptor> describe = null)
        {
            Framework = framework;
            this.recordType = recordType;
            this.tableName = tableName;
            Records = records(framework.Data);
            this.describe = describe ?? ((field, table) => new MutableEntityFieldDescriptor(field, table));
        }

        internal ActFramework Framework { get; }
        internal List<T> Records { get; }

        public MutableEntityFieldDescriptor[] GetMutableEntityFieldDescriptors() =>
            Framework.Fields.GetFields(recordType).Select(f => describe(f, tableName)).ToArray();

        /// <summary>
        /// Results keep their stored order, and no Get…ByID method uses its sort argument, so
        /// sorting is ignored in this stub. Act! orders results by the given criteria.
        /// </summary>
        internal IEnumerable<Entity> ByID(Guid[] ids) => Records.Where(r => ids.Contains(r.ID));
    }
}

namespace Act.Framework.MutableEntities
{
    /// <summary>A field as the records see it: its table, column, display name and type.</summary>
    public class MutableEntityFieldDescriptor
    {
        private readonly FieldDescriptor descriptor;

        internal MutableEntityFieldDescriptor(FieldDescriptor field, string tableName)
        {
            descriptor = field;
            TableName = tableName;
        }

        public string TableName { get; }
        public string ColumnName => descriptor.Alias;
        public string DisplayName => descriptor.Name;
        public FieldDataType ACTFieldType => descriptor.FieldDataType;

        public object GetValue(Entity entity) => entity.Values.TryGetValue(ColumnName, out object value) ? value : null;
    }
}

namespace Act.Framework.Contacts
{
    public class Contact : Entity
    {
        [JsonIgnore]
        internal ContactManager Manager { get; set; }

        [JsonIgnore]
        public string FullName
        {
            get => Values.TryGetValue("FULLNAME", out object name) ? (string)name : null;
            set => Values["FULLNAME"] = value;
        }

        /// <summary>Stores the contact, a new one included.</summary>
        public void Update()
        {
            if (!Manager.Records.Contains(this))
            {
                Manager.Records.Add(this);
            }
            Manager.Framework.Save();
        }
    }

    public class ContactFieldDescriptor : MutableEntityFieldDescriptor
    {
        internal ContactFieldDescriptor(FieldDescriptor field, string tableName) : base(field, tableName) { }
    }

    public class ContactList : EntityList
    {
        internal ContactList(IEnumerable<Entity> entities) : base(entities) { }
    }

    public class ContactManager : EntityManager<Contact>
    {
        internal ContactManager(ActFramework framework)
            : base(framework, RecordType.Contact, "TBL_CONTACT", d => d.Contacts, (f, t) => new ContactFieldDescriptor(f, t)) { }

        public ContactFieldDescriptor[] GetContactFieldDescriptors() => GetMutableEntityFieldDescriptors().Cast<ContactFieldDescriptor>().ToArray();

        public ContactList GetContactsByID(SortCriteria[] sort, Guid[] ids) => new ContactList(ByID(ids));

        public Contact CreateContact() => new Contact { Manager = this };
    }
}

namespace Act.Framework.Companies
{
    public class Company : Entity { }

    public class CompanyList : EntityList
    {
        internal CompanyList(IEnumerable<Entity> entities) : base(entities) { }
    }

    public class CompanyManager : EntityManager<Company>
    {
        internal CompanyManager(ActFramework framework) : base(framework, RecordType.Company, "TBL_COMPANY", d => d.Companies) { }

        public MutableEntityFieldDescriptor[] GetCompanyFieldDescriptors() => GetMutableEntityFieldDescriptors();

        public CompanyList GetCompaniesByID(SortCriteria[] sort, Guid[] ids) => new CompanyList(ByID(ids));
    }
}

namespace Act.Framework.Groups
{
    public class Group : Entity { }

    public class GroupList : EntityList
    {
        internal GroupList(IEnumerable<Entity> entities) : base(entities) { }
    }

    public class GroupManager : EntityManager<Group>
    {
        internal GroupManager(ActFramework framework) : base(framework, RecordType.Group, "TBL_GROUP", d => d.Groups) { }

        public MutableEntityFieldDescriptor[] GetGroupFieldDescriptors() => GetMutableEntityFieldDescriptors();

        public GroupList GetGroupsByID(SortCriteria[] sort, Guid[] ids) => new GroupList(ByID(ids));
    }
}

namespace Act.Framework.Opportunities
{
    public class Opportunity : Entity { }

    public class OpportunityList : EntityList
    {
        internal OpportunityList(IEnumerable<Entity> entities) : base(entities) { }
    }

    public class OpportunityManager : EntityManager<Opportunity>
    {
        internal OpportunityManager(ActFramework framework) : base(framework, RecordType.Opportunity, "TBL_OPPORTUNITY", d => d.Opportunities) { }

        public MutableEntityFieldDescriptor[] GetOpportunityFieldDescriptors() => GetMutableEntityFieldDescriptors();

        public OpportunityList GetOpportunitiesByID(SortCriteria[] sort, Guid[] ids) => new OpportunityList(ByID(ids));
    }
}

namespace Act.Framework.CustomEntities
{
    /// <summary>A custom table: its name, its fields and its records.</summary>
    public class CustomEntityDescriptor
    {
        public string Name { get; set; }
        public List<FieldDescriptor> Fields { get; set; } = new List<FieldDescriptor>();
        public List<CustomSubEntity> Records { get; set; } = new List<CustomSubEntity>();
    }

    public class CustomSubEntity : Entity { }

    public class CustomEntityFieldDescriptor : MutableEntityFieldDescriptor
    {
        internal CustomEntityFieldDescriptor(FieldDescriptor field, string tableName) : base(field, tableName) { }
    }

    public class CustomEntityManager
    {
        private readonly ActFramework framework;

        internal CustomEntityManager(ActFramework framework)
        {
            this.framework = framework;
        }

        public CustomEntityDescriptor GetEntityDescriptor(string name) =>
            framework.Data.CustomTables.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));

        public CustomSubEntityManager GetSubEntityManager<T>(CustomEntityDescriptor descriptor) where T : CustomSubEntity =>
            new CustomSubEntityManager(descriptor ?? throw new ArgumentNullException(nameof(descriptor)));
    }

    public class CustomSubEntityManager
    {
        private readonly CustomEntityDescriptor table;

        internal CustomSubEntityManager(CustomEntityDescriptor table)
        {
            this.table = table;
        }

        public CustomEntityFieldDescriptor[] GetCustomEntityFieldDescriptors() =>
            table.Fields.Select(f => new CustomEntityFieldDescriptor(f, table.Name)).ToArray();

        public MutableEntityFieldDescriptor[] GetMutableEntityFieldDescriptors() => GetCustomEntityFieldDescriptors();

        public List<CustomSubEntity> GetCustomEntitiesByID(SortCriteria[] sort, Guid[] ids) => table.Records.Where(r => ids.Contains(r.ID)).ToList();
    }
}
