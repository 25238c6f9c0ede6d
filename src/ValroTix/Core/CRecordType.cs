/*
 * Names the record kinds handled: four standard kinds and custom tables.
 */
namespace ValroTix.Core
{
    public enum CRecordType
    {
        Contact,
        Company,
        Group,
        Opporunity,
        CustomTable
    }
}
