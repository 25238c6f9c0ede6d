/*
 * Holds the settings of one field as plain read/write properties with no logic;
 * TableSchemaForExport keeps a list of these in its Fields property.
 */
using System;
using ValroTix.Core;

namespace ValroTix.Export
{
    public class TableField
    {
        public string FieldName { get; set; }
        public string FieldDisplayName { get; set; }
        public string DefaultValue { get; set; }
        /// <summary>
        /// Length and the two precision values are zero when not set, and every bool flag starts as
        /// false.
        /// </summary>
        public Int32 Length { get; set; }
        public Int32 LeftPrecision { get; set; }
        public Int32 RightPrecision { get; set; }
        public string LinkedDropdown { get; set; }
        public bool IsAllowBlank { get; set; }
        public bool IsTracked { get; set; }
        public bool IsLinkedDropdown { get; set; }
        public bool IsLimitedToList { get; set; }
        public bool IsAllowMultiSelect { get; set; }
        public bool IsDescriptionVisible { get; set; }
        public bool IsTypeAhead { get; set; }
        public CustomFieldType FieldType { get; set; }
        public string ColumnCalDefinition { get; set; }
        public string ColumnCalDisplay { get; set; }
        public bool IsCalculated { get; set; }



        /// <summary>
        /// Sets nothing, so string properties such as FieldName start as null and FieldType starts
        /// at its default value.
        /// </summary>
        public TableField()
        {

        }
    }
}
