/*
 * Describes one custom table for export: its names, fields, icon text, script, tab and link flags,
 * layouts and default column settings, all held as read/write properties with no logic.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using ValroTix.Core;

namespace ValroTix.Export
{
    public class TableSchemaForExport
    {
        public string TableName { get; set; }
        public string TableDisplayName { get; set; }

        public List<TableField> Fields { get; set; }
        public string IconEncoded { get; set; }
        public string Script { get; set; }
        public bool ShowInNavbar { get; set; }
        public bool ShowContactTab { get; set; }
        public bool ShowGroupTab { get; set; }
        public bool ShowCompanyTab { get; set; }
        public bool ShowOpportunityTab { get; set; }
        public bool LinkedToContacts { get; set; }
        public bool LinkedToCompanies { get; set; }
        public bool LinkedToGroups { get; set; }
        public bool LinkedToOpportunities { get; set; }
        public List<CustomTableLayout> Layouts { get; set; }
        public List<CustomizeColumnsObject> DefaultFieldSettings { get; set; }



        /// <summary>
        /// The three lists start empty so a new instance can take Add calls at once; the string
        /// properties stay null, and a setter can still put null into a list.
        /// </summary>
        public TableSchemaForExport()
        {
            Fields = new List<TableField>();
            Layouts = new List<CustomTableLayout>();
            DefaultFieldSettings = new List<CustomizeColumnsObject>();
        }
    }
}
