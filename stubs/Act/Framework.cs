// Stand-in for the Act! framework API that this plug-in calls: a plain host whose database is one JSON
// file. Each change the plug-in makes is written back to that file; the supplemental folders
// (layouts, templates, queries) are folders beside it. Written from this project's calls only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Act.Framework.Activities;
using Act.Framework.Companies;
using Act.Framework.Contacts;
using Act.Framework.CustomEntities;
using Act.Framework.Database;
using Act.Framework.Groups;
using Act.Framework.Opportunities;
using Act.Framework.PickLists;
using Act.Framework.Roles;
using Act.Framework.SupplementalFiles;
using Act.Framework.Users;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Act.Framework
{
    public enum RecordType { Contact, Company, Group, Opportunity }

    public enum DatabaseLockReason { SchemaExport }

    /// <summary>What the database file holds.</summary>
    public class DatabaseFile
    {
        public List<Role> Roles { get; set; } = new List<Role>();
        public List<User> Users { get; set; } = new List<User>();
        public List<PickList> PickLists { get; set; } = new List<PickList>();
        public List<FieldDescriptor> Fields { get; set; } = new List<FieldDescriptor>();
        public List<Contact> Contacts { get; set; } = new List<Contact>();
        public List<Company> Companies { get; set; } = new List<Company>();
        public List<Group> Groups { get; set; } = new List<Group>();
        public List<Opportunity> Opportunities { get; set; } = new List<Opportunity>();
        public List<CustomEntityDescriptor> CustomTables { get; set; } = new List<CustomEntityDescriptor>();
        public List<Activity> Activities { get; set; } = new List<Activity>();
    }

    public class ActFramework
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            Formatting = Formatting.Indented,
            NullValueHandling = NullValueHandling.Ignore,
            Converters = { new StringEnumConverter() },
        };

        private readonly string path;

        public ActFramework(string databasePath)
        {
            path = Path.GetFullPath(databasePath);
            Data = JsonConvert.DeserializeObject<DatabaseFile>(File.ReadAllText(path), Settings);
            foreach (User user in Data.Users)
            {
                user.Framework = this;
            }
            Contacts = new ContactManager(this);
            Companies = new CompanyManager(this);
            Groups = new GroupManager(this);
            Opportunities = new OpportunityManager(this);
            Users = new UserManager(this);
            Roles = new RoleManager(this);
            PickLists = new PickListManager(this);
            Fields = new FieldManager(this);
            CustomEntities = new CustomEntityManager(this);
            Activities = new ActivityManager(this);
            SupplementalFileManager = new SupplementalFileManager(Path.GetDirectoryName(path));
        }

        internal DatabaseFile Data { get; }

        public string CurrentDatabase => Path.GetFileNameWithoutExtension(path);
        public ContactManager Contacts { get; }
        public CompanyManager Companies { get; }
        public GroupManager Groups { get; }
        public OpportunityManager Opportunities { get; }
        public UserManager Users { get; }
        public RoleManager Roles { get; }
        public PickListManager PickLists { get; }
        public FieldManager Fields { get; }
        public CustomEntityManager CustomEntities { get; }
        public ActivityManager Activities { get; }
        public SupplementalFileManager SupplementalFileManager { get; }
        public DatabaseManager Database { get; } = new DatabaseManager();

        /// <summary>Writes the whole database back to its file.</summary>
        internal void Save()
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(Data, Settings));
        }
    }

    /// <summary>The lock has no other user to keep out here; the calls are accepted.</summary>
    public class DatabaseManager
    {
        public void LockDatabase(DatabaseLockReason reason) { }

        public void UnlockDatabase() { }
    }
}

namespace Act.Framework.SupplementalFiles
{
    public enum SupplementalType { Templates, Layouts, Queries }

    public class SupplementalFileManager
    {
        internal SupplementalFileManager(string databaseFolder)
        {
            Workgroup = new SupplementalFileLocation(databaseFolder);
        }

        public SupplementalFileLocation Workgroup { get; }
    }

    public class SupplementalFileLocation
    {
        private readonly string folder;

        internal SupplementalFileLocation(string folder)
        {
            this.folder = folder;
        }

        public string GetTypePath(SupplementalType type, bool create)
        {
            string typePath = Path.Combine(folder, type.ToString());
            if (create)
            {
                Directory.CreateDirectory(typePath);
            }
            return typePath;
        }
    }
}

namespace Act.Framework.Activities
{
    public class Activity
    {
        public Guid ID { get; set; } = Guid.NewGuid();
        public Guid ActivityID { get; set; }
        public bool IsCleared { get; set; }
    }

    public class ActivityManager
    {
        private readonly ActFramework framework;

        internal ActivityManager(ActFramework framework)
        {
            this.framework = framework;
        }

        /// <summary>Every instance (occurrence) of the given activities.</summary>
        public Activity[] GetActivityInstancesByActivityId(Guid[] activityIds)
        {
            return framework.Data.Activities.Where(a => activityIds.Contains(a.ActivityID)).ToArray();
        }
    }
}

namespace Act.Framework.Roles
{
    using Act.Framework.Features;

    public class Role
    {
        public string RoleID { get; set; }
        public List<Feature> Features { get; set; } = new List<Feature>();

        public bool CanI(Feature feature) => Features.Contains(feature);
    }

    public class RoleManager
    {
        private readonly ActFramework framework;

        internal RoleManager(ActFramework framework)
        {
            this.framework = framework;
        }

        public Role GetRole(string roleId) => framework.Data.Roles.FirstOrDefault(r => r.RoleID == roleId);
    }
}

namespace Act.Framework.Features
{
    public enum Feature { RoleUserExport, ServerManagement }

    /// <summary>A permission that a user can be given.</summary>
    public class CustomFeature
    {
        public CustomFeature(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public static class FeatureManager
    {
        public static CustomFeature DataExchange_ExportData { get; } = new CustomFeature(nameof(DataExchange_ExportData));
        public static CustomFeature Database_ManageRemoteDatabases { get; } = new CustomFeature(nameof(Database_ManageRemoteDatabases));
    }
}

namespace Act.Framework.Users
{
    using Act.Framework.Features;

    public enum Status { Active, Inactive }

    public class User
    {
        public string UserLogOn { get; set; }
        public string DisplayName { get; set; }
        public string Contact { get; set; }
        public string RoleID { get; set; }
        public Status Status { get; set; }
        public bool AllowDelete { get; set; }
        public bool CanChangePassword { get; set; }
        public bool ManageSyncSubscriptionList { get; set; }
        public bool MustChangePassword { get; set; }
        public bool PasswordExpires { get; set; }
        public bool UseAccountingLink { get; set; }
        public bool UsePersonalFiles { get; set; }
        public bool SyncHandhelds { get; set; }
        public List<string> Permissions { get; set; } = new List<string>();

        [JsonIgnore]
        internal ActFramework Framework { get; set; }

        [JsonIgnore]
        public Role Role => Framework.Roles.GetRole(RoleID);

        public void AddPermission(CustomFeature feature)
        {
            if (!Permissions.Contains(feature.Name))
            {
                Permissions.Add(feature.Name);
            }
            Framework.Save();
        }

        public void RemovePermission(CustomFeature feature)
        {
            Permissions.Remove(feature.Name);
            Framework.Save();
        }
    }

    public class UserManager
    {
        private readonly ActFramework framework;

        internal UserManager(ActFramework framework)
        {
            this.framework = framework;
        }

        public IEnumerable<User> Users => framework.Data.Users;

        public User CreateUser(string logOn, string password, Role role, Contact contact, Status status, bool syncHandhelds, bool useAccountingLink)
        {
            User user = new User
            {
                UserLogOn = logOn,
                DisplayName = contact.FullName,
                Contact = contact.FullName,
                RoleID = role?.RoleID,
                Status = status,
                SyncHandhelds = syncHandhelds,
                UseAccountingLink = useAccountingLink,
                Framework = framework,
            };
            framework.Data.Users.Add(user);
            framework.Save();
            return user;
        }
    }
}

namespace Act.Framework.PickLists
{
    public enum PickListType { Custom }

    public class PickListItem
    {
        public PickListItem() { }

        public PickListItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class PickList
    {
        public Guid ID { get; set; } = Guid.NewGuid();
        public string Name { get; set; }
        public PickListType Type { get; set; }
        public bool IsEditable { get; set; }
        public bool IsAutoInsert { get; set; }
        public List<PickListItem> Items { get; set; } = new List<PickListItem>();
    }

    public class PickListManager
    {
        private readonly ActFramework framework;

        internal PickListManager(ActFramework framework)
        {
            this.framework = framework;
        }

        public PickList[] GetPickLists() => framework.Data.PickLists.ToArray();

        public PickList GetPickList(Guid id) => framework.Data.PickLists.FirstOrDefault(p => p.ID == id);

        public PickList GetPickListByName(string name) =>
            framework.Data.PickLists.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>The new list is stored by UpdatePickList.</summary>
        public PickList CreatePickList(PickListType type, string name) => new PickList { Type = type, Name = name };

        public void UpdatePickList(PickList pickList)
        {
            framework.Data.PickLists.RemoveAll(p => p.ID == pickList.ID);
            framework.Data.PickLists.Add(pickList);
            framework.Save();
        }
    }
}
