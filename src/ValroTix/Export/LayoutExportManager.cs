/*
 * Translates layout strings between a stored form, where each field reference is a Base64-encoded
 * "Table.Column" name wrapped in resource-defined text, and an exchange form that holds the
 * field's display name. Both public methods load the field descriptors for the given record type
 * from the Act framework and split the input on '@'. Each segment that directly follows a segment
 * reading "*LAYOUTFIELD*" is translated as a field reference, and every other segment passes
 * through unchanged. The segments are rejoined with newlines, so each '@' separator becomes a line
 * break and the result ends with one. Any failure is rethrown as a new Exception carrying the
 * original message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValroTix.Shared;
using ValroTix.Core;

namespace ValroTix.Export
{
    /// <summary>
    /// Provides methods that encode and decode form strings for file exchange through the import/export feature.
    /// </summary>
    public static class LayoutExportManager
    {
        /// <summary>
        /// Receives an input string and replaces all encoded field references with the display names of the current CRM
        /// to enable portability of layouts between databases.
        /// </summary>
        public static string DecodeLayoutForExport(CRecordType cRecord, string sEncodedString)
        {
            string[] sSegments = null;
            int i = 0;
            string sDecodedString = "";
            try
            {
                string sActualString = null;
                string sBufferString = null;

                // A record type not matched below leaves this list empty, so every field segment
                // then resolves to the not-found value.
                List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor> MutableEntityFieldDescriptorList = new List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor>();

                if (cRecord == CRecordType.Contact)
                {
                    MutableEntityFieldDescriptorList = ActHelper.GetActFwk().Contacts.GetMutableEntityFieldDescriptors().ToList();
                }
                else if (cRecord == CRecordType.Company)
                {
                    MutableEntityFieldDescriptorList = ActHelper.GetActFwk().Companies.GetMutableEntityFieldDescriptors().ToList();
                }
                else if (cRecord == CRecordType.Group)
                {
                    MutableEntityFieldDescriptorList = ActHelper.GetActFwk().Groups.GetMutableEntityFieldDescriptors().ToList();
                }
                else if (cRecord == CRecordType.Opporunity)
                {
                    MutableEntityFieldDescriptorList = ActHelper.GetActFwk().Opportunities.GetMutableEntityFieldDescriptors().ToList();
                }

                // RemoveEmptyEntries drops empty pieces, so "A@@*LAYOUTFIELD*@X" yields three
                // segments: A, *LAYOUTFIELD* and X. The marker segment itself is kept in the
                // output.
                sSegments = sEncodedString.Split("@".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                for (; i < sSegments.Length; i++)
                {
                    sActualString = sSegments[i];

                    // The i != 0 test guards the look-back at the previous segment, and only the
                    // segment directly after the marker is translated.
                    if (i != 0 && sSegments[i - 1].Trim() == "*LAYOUTFIELD*")
                    {
                        string sFieldDisplayName = "";

                        sBufferString = sActualString.Trim();
                        // Drops the first 8 and last 9 characters of the trimmed segment, leaving
                        // the Base64 payload. A 30-character segment keeps characters 8 through 20
                        // (length 13). A segment shorter than 17 characters makes Substring throw,
                        // and the catch below rewraps that exception.
                        sBufferString = sBufferString.Substring(8, sBufferString.Length - 17);

                        byte[] bytByte = Convert.FromBase64String(sBufferString);

                        string sFieldReference = Encoding.UTF8.GetString(bytByte);

                        Act.Framework.MutableEntities.MutableEntityFieldDescriptor mutableEntityFieldDescriptor = null;

                        // A reference equal to resource string 6546 is looked up by column name
                        // alone, using resource string 7344. All other references must equal
                        // "TABLE.COLUMN", with case ignored through ToUpper on both sides.
                        if (sFieldReference.ToUpper() == GetResourceString(6546))
                        {
                            mutableEntityFieldDescriptor = MutableEntityFieldDescriptorList
                                .Where(x => x.ColumnName.ToUpper() == GetResourceString(7344)).FirstOrDefault();
                        }
                        else
                        {
                            mutableEntityFieldDescriptor = MutableEntityFieldDescriptorList
                                .Where(x => x.TableName.ToUpper() + "." + x.ColumnName.ToUpper() == sFieldReference.ToUpper()).FirstOrDefault();
                        }

                        if (mutableEntityFieldDescriptor != null)
                        {
                            sFieldDisplayName = mutableEntityFieldDescriptor.DisplayName;
                        }
                        else
                        {
                            // An unresolved reference is written as an empty line instead of
                            // failing the export.
                            sFieldDisplayName = "";
                        }

                        sActualString = sFieldDisplayName;
                    }

                    // Every segment, translated or not, is followed by a newline, so the output
                    // has one line per non-empty segment.
                    sDecodedString = sDecodedString + sActualString + Environment.NewLine;
                }
                return sDecodedString;
            }
            catch (Exception ex)
            {
                // Only the message of the caught exception is carried over; its type and stack
                // trace are not kept.
                throw new Exception("There was an issue running the DecodeLayoutForExport method. Details: " + ex.Message);
            }
        }

        /// <summary>
        /// Receives an input string and replaces all field display names with encoded field references
        /// to enable portability of layouts between databases.
        /// </summary>
        public static string EncodeLayoutForImport(CRecordType cRecord, string sDecodedString)
        {
            string[] sSegments = null;
            int i = 0;
            string sEncodedString = "";
            try
            {
                string sActualString = null;

                List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor> MutableEntityFieldDescriptorList = new List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor>();

                if (cRecord == CRecordType.Contact)
                {
                    MutableEntityFieldDescriptorList = ActHelper.GetActFwk().Contacts.GetMutableEntityFieldDescriptors().ToList();
                }
                else if (cRecord == CRecordType.Company)
                {
                    MutableEntityFieldDescriptorList = ActHelper.GetActFwk().Companies.GetMutableEntityFieldDescriptors().ToList();
                }
                else if (cRecord == CRecordType.Group)
                {
                    MutableEntityFieldDescriptorList = ActHelper.GetActFwk().Groups.GetMutableEntityFieldDescriptors().ToList();
                }
                else if (cRecord == CRecordType.Opporunity)
                {
                    MutableEntityFieldDescriptorList = ActHelper.GetActFwk().Opportunities.GetMutableEntityFieldDescriptors().ToList();
                }

                sSegments = sDecodedString.Split("@".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                for (; i < sSegments.Length; i++)
                {
                    sActualString = sSegments[i];

                    if (i != 0 && sSegments[i - 1].Trim() == "*LAYOUTFIELD*")
                    {
                        // Display names match with case ignored. When several descriptors share a
                        // display name, FirstOrDefault takes the first one in descriptor order.
                        string sFieldDisplayName = sActualString.Trim();

                        Act.Framework.MutableEntities.MutableEntityFieldDescriptor mutableEntityFieldDescriptor =
                            MutableEntityFieldDescriptorList.Where(x => x.DisplayName.ToLower() == sFieldDisplayName.ToLower())
                            .FirstOrDefault();

                        if (mutableEntityFieldDescriptor != null)
                        {
                            // Builds the same "Table.Column" form that DecodeLayoutForExport
                            // compares against, so encoding and then decoding a known field gives
                            // back its display name.
                            string sString2Encode = mutableEntityFieldDescriptor.TableName + "." + mutableEntityFieldDescriptor.ColumnName;

                            byte[] bytByte = Encoding.UTF8.GetBytes(sString2Encode);
                            string s64 = Convert.ToBase64String(bytByte);

                            // Resource strings 6662 and 6682 wrap the Base64 payload.
                            // DecodeLayoutForExport removes 8 leading and 9 trailing characters,
                            // so that round trip depends on these strings having those lengths.
                            sActualString = GetResourceString(6662) + s64 + GetResourceString(6682);
                        }
                        else
                        {
                            // An unknown display name is written as the literal "NoValue" instead
                            // of an encoded reference.
                            sActualString = "NoValue";
                        }
                    }

                    sEncodedString = sEncodedString + sActualString + Environment.NewLine;
                }

                return sEncodedString;
            }
            catch (Exception ex)
            {
                throw new Exception("There was an issue running the DecodeLayoutForExport method. Details: " + ex.Message);
            }
        }

        /// <summary>
        /// Casts the object that ResourceLookup.awt returns for the given id to a string, so a
        /// non-string result throws InvalidCastException.
        /// </summary>
        private static string GetResourceString(int id)
        {
            return (string)ResourceLookup.awt(id);
        }
    }
}
