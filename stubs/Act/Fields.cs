// Stand-in for the Act! field schema: field descriptors with their attributes, the field manager and
// the phone templates, kept in the stand-in host's JSON database (see Framework.cs). Written from
// this project's calls only.
using System;
using System.Collections.Generic;
using System.Linq;
using Act.Framework.PickLists;

namespace Act.Framework.Database
{
    public enum FieldDataType
    {
        Character, Currency, Date, DateTime, Decimal, Email, InitialCaps, Lowercase, Memo, Number, Phone, Picture, Time, Uppercase, YesNo,
    }

    /// <summary>The code writes some attributes under one name and reads them under the other.</summary>
    public enum FieldProperty
    {
        DefaultValue,
        Length,
        DecimalPrecision,
        PickList,
        DefaultProperty = DefaultValue,
        PickListProperty = PickList,
    }

    public class DefaultValueAttribute
    {
        public DefaultValueAttribute() { }

        public DefaultValueAttribute(object defaultValue)
        {
            DefaultValue = defaultValue;
        }

        public object DefaultValue { get; set; }
    }

    public class LengthAttribute
    {
        public LengthAttribute() { }

        public LengthAttribute(int length)
        {
            Length = length;
        }

        public int Length { get; set; }
    }

    public class DecimalPrecisionAttribute
    {
        public DecimalPrecisionAttribute() { }

        public DecimalPrecisionAttribute(int leftPrecision, int rightPrecision)
        {
            LeftPrecision = leftPrecision;
            RightPrecision = rightPrecision;
        }

        public int LeftPrecision { get; set; }
        public int RightPrecision { get; set; }
    }

    /// <summary>Binds a field to a drop-down list.</summary>
    public class PickListAttribute
    {
        public PickListAttribute() { }

        public PickListAttribute(PickList pickList, bool limitToList, bool multiSelect, bool typeAhead, bool showDescription)
        {
            IsBound = pickList != null;
            PickListID = pickList?.ID ?? Guid.Empty;
            IsLimitToList = limitToList;
            IsMultiSelect = multiSelect;
            IsTypeAhead = typeAhead;
            ShowDescription = showDescription;
        }

        public Guid PickListID { get; set; }
        public bool IsBound { get; set; }
        public bool IsLimitToList { get; set; }
        public bool IsMultiSelect { get; set; }
        public bool IsTypeAhead { get; set; }
        public bool ShowDescription { get; set; }
    }

    /// <summary>A field's attributes, one slot per property; an empty slot is an absent attribute.</summary>
    public class FieldAttributes
    {
        public DefaultValueAttribute DefaultValue { get; set; }
        public LengthAttribute Length { get; set; }
        public DecimalPrecisionAttribute DecimalPrecision { get; set; }
        public PickListAttribute PickList { get; set; }

        public object this[FieldProperty property]
        {
            get
            {
                switch (property)
                {
                    case FieldProperty.DefaultValue: return DefaultValue;
                    case FieldProperty.Length: return Length;
                    case FieldProperty.DecimalPrecision: return DecimalPrecision;
                    default: return PickList;
                }
            }
            set
            {
                switch (property)
                {
                    case FieldProperty.DefaultValue: DefaultValue = (DefaultValueAttribute)value; break;
                    case FieldProperty.Length: Length = (LengthAttribute)value; break;
                    case FieldProperty.DecimalPrecision: DecimalPrecision = (DecimalPrecisionAttribute)value; break;
                    default: PickList = (PickListAttribute)value; break;
                }
            }
        }

        public bool Contains(FieldProperty property) => this[property] != null;
    }

    public class FieldDescriptor
    {
        /// <summary>The length that the host gives a new text-like field.</summary>
        public const int DefaultLength = 50;

        private static readonly FieldDataType[] TextTypes =
        {
            FieldDataType.Character, FieldDataType.InitialCaps, FieldDataType.Lowercase, FieldDataType.Uppercase, FieldDataType.Email, FieldDataType.Phone,
        };

        public FieldDescriptor() { }

        public FieldDescriptor(string name, RecordType recordType, FieldDataType dataType) : this(name, null, recordType, dataType) { }

        /// <summary>A field without an alias gets one made of its name.</summary>
        public FieldDescriptor(string name, string alias, RecordType recordType, FieldDataType dataType)
        {
            Name = name;
            Alias = string.IsNullOrEmpty(alias) ? name.ToUpperInvariant().Replace(' ', '_') : alias;
            RecordType = recordType;
            FieldDataType = dataType;
            AllowEmpty = true;
            if (TextTypes.Contains(dataType))
            {
                Attributes.Length = new LengthAttribute(DefaultLength);
            }
        }

        public string Name { get; set; }
        public string Alias { get; set; }
        public RecordType RecordType { get; set; }
        public FieldDataType FieldDataType { get; set; }
        public bool AllowEmpty { get; set; }
        public bool IsTracked { get; set; }
        public FieldAttributes Attributes { get; set; } = new FieldAttributes();
    }

    public class FieldManager
    {
        private readonly ActFramework framework;

        internal FieldManager(ActFramework framework)
        {
            this.framework = framework;
        }

        public FieldDescriptor[] GetFields(RecordType recordType) => framework.Data.Fields.Where(f => f.RecordType == recordType).ToArray();

        /// <summary>Adds the field to its record type, or replaces the one with its alias.</summary>
        public void Save(FieldDescriptor field)
        {
            framework.Data.Fields.RemoveAll(f => f.RecordType == field.RecordType && f.Alias == field.Alias);
            framework.Data.Fields.Add(field);
            framework.Save();
        }

        /// <summary>No other window listens for schema changes here.</summary>
        public void SuspendSchemaChangeNotification() { }

        public void ResumeSchemaChangeNotification() { }

        /// <summary>
        /// Does nothing in this stub. In Act! this call reloads the cached schema.
        /// </summary>
        public void RefreshSchema(bool full) { }
    }

    public class PhoneTemplate
    {
        public PhoneTemplate(string name, RecordType recordType)
        {
            Name = name;
            RecordType = recordType;
        }

        public string Name { get; }
        public RecordType RecordType { get; }
    }

    /// <summary>A phone template is stored as a Phone field of its record type.</summary>
    public class TemplateManager
    {
        private readonly ActFramework framework;

        public TemplateManager(ActFramework framework)
        {
            this.framework = framework;
        }

        public PhoneTemplate[] GetPhoneTemplates(RecordType recordType) =>
            framework.Fields.GetFields(recordType).Where(f => f.FieldDataType == FieldDataType.Phone).Select(f => new PhoneTemplate(f.Name, recordType)).ToArray();

        public void Save(PhoneTemplate template)
        {
            framework.Fields.Save(new FieldDescriptor(template.Name, template.RecordType, FieldDataType.Phone));
        }
    }
}
