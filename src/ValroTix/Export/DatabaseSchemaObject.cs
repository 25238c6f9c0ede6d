/*
 * Gathers what is exported for a database: table schemas, pick lists, users and layouts, each in
 * its own list.
 */
using System.Collections.Generic;

namespace ValroTix.Export
{
    public class DatabaseSchemaObject
    {
        public List<TableSchemaForExport> TableSchemas { get; set; }
        public List<ActPickList> Picklists { get; set; }
        public List<DatabaseUser> Users { get; set; }
        public List<ActLayout> ActLayouts { get; set; }

        public DatabaseSchemaObject()
        {
            // Each list starts empty, not null, so code can add to or iterate any list on a new
            // object without a null check.
            TableSchemas = new List<TableSchemaForExport>();
            Picklists = new List<ActPickList>();
            Users = new List<DatabaseUser>();
            ActLayouts = new List<ActLayout>();

        }

    }
}
