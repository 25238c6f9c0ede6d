/*
 * Carries one layout's name, record type and data for export; ToString returns LayoutName.
 */
namespace ValroTix.Export
{
    public class ActLayout
    {
        public string LayoutName { get; set; }
        public ValroTix.Core.CRecordType LayoutType { get; set; }
        public string LayoutData { get; set; }

        public ActLayout()
        {
            
        }

        public override string ToString()
        {
            return this.LayoutName;
        }
    }
}
