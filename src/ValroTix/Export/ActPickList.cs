/*
 * Describes an exported pick list, its edit and auto-add flags and its items, each item holding a
 * Description and a Value of any type.
 */
using System.Collections.Generic;

namespace ValroTix.Export
{
    public class ActPickList
    {
        public string PicklistName { get; set; }
        public bool AllowEdit { get; set; }
        public bool AutomaticallyAddItems { get; set; }
        public List<PickListItemValue> Items { get; set; }

        public ActPickList()
        {
            // Items starts empty, not null, so callers can add items at once.
            Items = new List<PickListItemValue>();
        }
    }

    public class PickListItemValue
    {
        public object Description { get; set; }
        public object Value { get; set; }

        public PickListItemValue()
        {
            
        }
    }
}
