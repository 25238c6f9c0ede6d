/*
 * Pairs a record type with a field name, set through the constructor or the properties, and
 * compares instances by their ToString text without regard to letter case.
 */
using System;

namespace ValroTix.Core
{
    public class CustomizeColumnsObject
    {
        public CRecordType RecordType { get; set; }
        public string FieldName { get; set; }


        public CustomizeColumnsObject(CRecordType recordType, string fieldName)
        {
            RecordType = recordType;
            FieldName = fieldName;
        }

        public CustomizeColumnsObject()
        {

        }

        public override bool Equals(object obj)
        {
            return this.ToString().ToLower().Equals(obj.ToString().ToLower());
        }

        public override int GetHashCode()
        {

            return this.ToString().GetHashCode();
        }

   
    }
}
