/*
 * Wraps common calls to the Act framework and its application object behind static helpers that
 * look up records by ID, find field descriptors by display name, read field values as display
 * strings, read pick list, length and precision attributes from field descriptors, and build
 * supplemental-file folder paths. Nearly every lookup goes through GetActFwk, which prefers the
 * running application's framework and falls back to the one handed to SetActFwk. Most helpers
 * catch all exceptions and return null, an empty string, false, zero or an empty list instead.
 * Display names are matched case-insensitively by lowercasing both sides, and the first match
 * wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Act.Framework;
using Act.Shared.Collections;
using Act.UI;
using Act.Framework.CustomEntities;
using Act.Framework.Database;
using Act.Framework.Contacts;
using Act.Framework.Entities;
using Act.Framework.MutableEntities;
using ValroTix.Utilities;
using Act.Framework.SupplementalFiles;
using Act.Framework.Groups;
using Act.Framework.Opportunities;
using Act.Framework.Companies;
using Act.Framework.PickLists;

namespace ValroTix.Shared
{
    /// <summary>
    /// Stateless apart from the fallback framework, so every method can be called from anywhere
    /// once the Act application or SetActFwk has supplied a framework.
    /// </summary>
    public static class ActHelper
    {
        #region <<==== Setup ====>>
        /// <summary>
        /// Used only by GetActFwk when reading ActApplication.Instance throws; it stays null until
        /// SetActFwk is called.
        /// </summary>
        private static ActFramework fallbackFramework;
        /// <summary>
        /// Call this early from code that may run before the application instance is usable,
        /// otherwise GetActFwk has nothing to fall back on.
        /// </summary>
        public static void SetActFwk(ActFramework framework)
        {
            fallbackFramework = framework;
        }
        #endregion
        #region <<==== Actions ====>>
        public static void ShowMainActView()
        {
            // Every failure here, including a failed cast of the view or of the first application
            // control, is swallowed, so the call is a no-op when the layout differs from what this
            // code expects.
            try
            {
                // Brings the main Act! view back
                ActApplication actApplication = (ActApplication)ActApplication.Instance;
                // In MDI mode the current view is a Form and only needs raising; otherwise views
                // live as controls inside the first panel of the application.
                if (actApplication.isMDI)
                {
                    ((Form)actApplication.CurrentView).BringToFront();
                }
                else
                {
                    // The panel's control at index 0 is treated as the main view, and anything at
                    // index 1 as an overlay on top of it.
                    Panel mdiClientMainPanel = ((Panel)actApplication.Controls[0]);
                    // Only one extra control is removed per call; with three or more children, the
                    // ones past index 1 shift down and stay.
                    if (mdiClientMainPanel.Controls.Count > 1)
                    {
                        mdiClientMainPanel.Controls.RemoveAt(1);
                    }
                    // Re-shows the main view after the overlay is gone, so it is visible even if
                    // it had been hidden.
                    mdiClientMainPanel.Controls[0].Visible = true;
                }
            }
            catch
            {
            }
        }
        #region Icon conversion
        // This function converts an image to an icon
        public static System.Drawing.Icon GetIconFromImage(System.Drawing.Image image)
        {
            // Any failure, such as a null image, ends in the null return below rather than an
            // exception.
            try
            {
                // Copying into a new Bitmap means the caller's image is left untouched and the
                // copy can be disposed here.
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(image))
                {
                    // SetResolution changes only the DPI metadata to 16 by 16, not the pixel size
                    // of the bitmap.
                    bitmap.SetResolution(16f, 16f);
                    // The icon is built from the native handle GetHicon creates, not from the
                    // bitmap, so disposing the bitmap at the end of the using block leaves the
                    // returned icon usable.
                    return System.Drawing.Icon.FromHandle(bitmap.GetHicon());
                }
            }
            catch
            {
            }
            return null;
        }
        #endregion
        #endregion

        public static Act.Framework.Activities.Activity GetActivityByID(object activityID)
        {
            try
            {
                // A null ID becomes an empty string, which Guid.Parse rejects, so null or non-GUID
                // input ends in the catch and returns null.
                Guid ActivityInstanceID = Guid.Parse(activityID == null ? "" : activityID.ToString());
                Guid[] id = new Guid[] {ActivityInstanceID};
                
                // An activity ID can have several instances; the loop returns the first one that
                // is not cleared.
                foreach (Act.Framework.Activities.Activity activity in GetActFwk().Activities.GetActivityInstancesByActivityId(id))
                {
                    // If every instance is cleared, or there are none, the loop ends and null is
                    // returned.
                    if (activity.IsCleared)
                    {
                        continue;
                    }
                    else
                        return activity;
                }
            }
            catch
            {
            }
            return null;
        }
        public static List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor> GetFieldsByTableName(string tableName)
        {
            try
            {
                // Unlike GetCustomFieldDescriptors, this reads the framework straight from
                // ActApplication.Instance and so does not use the SetActFwk fallback; failure
                // gives an empty list.
                ActFramework framework = ActApplication.Instance.ActFramework;
                CustomEntityDescriptor entityDescriptor = framework.CustomEntities.GetEntityDescriptor(tableName);
                // Converting to a list gives the caller a modifiable collection; an unknown table
                // name lands in the catch and yields an empty list.
                return framework.CustomEntities.GetSubEntityManager<CustomSubEntity>(entityDescriptor).GetMutableEntityFieldDescriptors().ToList();

            }
            catch
            {
            }
            return new List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor>();
        }
        public static ActFramework GetActFwk()
        {
            try
            {
                // If the application instance is available its framework wins even when SetActFwk
                // was called.
                return (ActFramework)ActApplication.Instance.ActFramework;
            }
            catch
            {
            }
            // Reached only when reading the application instance throws; returns null if SetActFwk
            // was never called.
            return fallbackFramework;
        }
        public static ActApplication GetActApp()
        {
            try
            {
                // Returns null instead of throwing when the application instance cannot be read or
                // cast.
                return (ActApplication)ActApplication.Instance;
            }
            catch
            {
            }
            return null;
        }
        public static List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor> GetContactFieldDescriptors()
        {
            // No try/catch here, so a missing framework surfaces as an exception to the caller.
            return GetActFwk().Contacts.GetMutableEntityFieldDescriptors().ToList();
        }
        public static List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor> GetOpportunityFieldDescriptors()
        {
            return GetActFwk().Opportunities.GetMutableEntityFieldDescriptors().ToList();
        }
        /// <summary>
        /// Returns an empty string when the table or field is not found, because
        /// GetCEFDByTableAndFieldName returns null and GetValue treats a null descriptor as empty.
        /// </summary>
        public static object GetCustomFieldValue(string fieldName, string tableName, CustomSubEntity record)
        {
            return GetValue(GetCEFDByTableAndFieldName(fieldName, tableName), record);
        }

        #region <==================== SupplementalFiles ====================>
        // This method gets the full path to the templates folder ending with a path separator.
        public static string GetTemplatesFolder()
        {
            // The workgroup path is fetched and, when its last character is not the string
            // returned by the resource lookup, that string is appended once before returning.
            string StrTemplateFolder = "";
            // Get SupplementalFiles
            StrTemplateFolder = GetActFwk().SupplementalFileManager.Workgroup.GetTypePath(SupplementalType.Templates, true);
            // Substring takes only the final character of the path for the comparison.
            if (!StrTemplateFolder.Substring((StrTemplateFolder.Length - 1), 1).Equals(i.ResourceLookup.awt(4466)))
            {
                StrTemplateFolder = StrTemplateFolder + i.ResourceLookup.awt(4466);
            }
            return StrTemplateFolder;
        }
        public static string GetLayoutsFolder()
        {
            string StrLayoutsFolder = "";
            // Same trailing-suffix handling as GetTemplatesFolder, applied to the layouts path.
            StrLayoutsFolder = GetActFwk().SupplementalFileManager.Workgroup.GetTypePath(SupplementalType.Layouts, true);
            if (!StrLayoutsFolder.Substring((StrLayoutsFolder.Length - 1), 1).Equals((i.ResourceLookup.awt(4466))))
            {
                StrLayoutsFolder = StrLayoutsFolder + i.ResourceLookup.awt(4466);
            }
            return StrLayoutsFolder;
        }
        public static string GetQueriesFolder()
        {
            string StrQueriesFolder = "";
            // Get SupplementalFiles
            StrQueriesFolder = GetActFwk().SupplementalFileManager.Workgroup.GetTypePath(SupplementalType.Queries, true);
            // Same trailing-suffix handling as GetTemplatesFolder, applied to the queries path.
            if (!StrQueriesFolder.Substring((StrQueriesFolder.Length - 1), 1).Equals(i.ResourceLookup.awt(4466)))
            {
                StrQueriesFolder = StrQueriesFolder + i.ResourceLookup.awt(4466);
            }
            return StrQueriesFolder;
        }
        #endregion

        #region <==================== Fields ====================>
        public static List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor> GetCustomFieldDescriptors(string tableName)
        {
            try
            {
                // An unknown table or missing framework lands in the catch, so callers always get
                // a list, empty on failure.
                CustomEntityDescriptor entityDescriptor = GetActFwk().CustomEntities.GetEntityDescriptor(tableName);
                return GetActFwk().CustomEntities.GetSubEntityManager<CustomSubEntity>(entityDescriptor).GetMutableEntityFieldDescriptors().ToList();
            }
            catch
            {
            }
            return new List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor>();
        }
        public static string GetContactFieldValue(string fieldName, Act.Framework.Contacts.Contact contact)
        {
            try
            {
                // A null contact, an unknown field name or any exception while reading all give an
                // empty string, so callers cannot tell these cases apart.
                if (contact == null)
                {
                    return "";
                }
                // Looks the field up by display name, ignoring case, among the contact field
                // descriptors.
                Act.Framework.Contacts.ContactFieldDescriptor contactField = GetContactFieldDescriptor(fieldName);
                string fieldValue = "";
                DateTime datevalue;
                if (contactField == null)
                {
                    return "";
                }
                // Date and DateTime fields are shown as short dates in the current culture,
                // dropping any time part; for example a stored 2 PM value on a day shows only that
                // day.
                if (contactField.ACTFieldType == Act.Framework.Database.FieldDataType.Date || contactField.ACTFieldType == Act.Framework.Database.FieldDataType.DateTime)
                {
                    Object objectValue = contactField.GetValue(contact);
                    if (objectValue != null)
                    {
                        // The unboxing cast assumes date fields return a DateTime; any other type
                        // throws and the catch returns an empty string.
                        datevalue = (DateTime)objectValue;
                        fieldValue = datevalue.ToShortDateString();
                    }
                    else
                    {
                        fieldValue = "";
                    }
                }
                else
                {
                    Object fieldValueObject = contactField.GetValue(contact);
                    if (fieldValueObject != null)
                    {
                        // Non-date values use their own ToString, so numbers and booleans follow
                        // their default formatting.
                        fieldValue = fieldValueObject.ToString();
                    }
                    else
                    {
                        fieldValue = "";
                    }
                }
                return fieldValue;
            }
            catch
            {
                return "";
            }
        }
        public static Act.Framework.MutableEntities.MutableEntityFieldDescriptor GetOppFD(string fieldName)
        {
            // Matches on DisplayName, ignoring case, and returns the first descriptor that
            // matches.
            Act.Framework.MutableEntities.MutableEntityFieldDescriptor[] fieldDescriptors = GetActFwk().Opportunities.GetMutableEntityFieldDescriptors();
            foreach (Act.Framework.MutableEntities.MutableEntityFieldDescriptor fieldDescriptor in fieldDescriptors)
            {
                if (fieldDescriptor.DisplayName.ToLower() == fieldName.ToLower())
                {
                    return fieldDescriptor;
                }
            }
            // A missing field is logged at error level with the requested name appended to the
            // looked-up message, then null is returned.
            ValroTix.Utilities.Logger.GetInstance.Log((i.ResourceLookup.awt(6896) + fieldName), ValroTix.Utilities.LogLevel.ERROR);
            return null;
        }
        public static object GetOpportunityFieldValue(string fieldName, Act.Framework.Opportunities.Opportunity opportunity)
        {
            // Returns an empty string for a null opportunity or unknown field, but null for an
            // empty date field, so callers must handle both.
            if (opportunity == null)
            {
                return "";
            }
            Act.Framework.MutableEntities.MutableEntityFieldDescriptor opportunityField = GetOppFD(fieldName);
            if (opportunityField == null)
            {
                return "";
            }
            // Dates come back as short-date strings, while every other field type is returned as
            // the raw object from the descriptor.
            if (opportunityField.ACTFieldType == Act.Framework.Database.FieldDataType.Date || opportunityField.ACTFieldType == Act.Framework.Database.FieldDataType.DateTime)
            {
                object objectValue = opportunityField.GetValue(opportunity);
                if (objectValue == null)
                {
                    return null;
                }
                DateTime datevalue = (DateTime)objectValue;
                return datevalue.ToShortDateString();
            }
            return opportunityField.GetValue(opportunity);
        }
        private static Act.Framework.Contacts.ContactFieldDescriptor GetContactFieldDescriptor(Object fieldName)
        {
            // The name is cast to string, so a non-string argument throws InvalidCastException; a
            // null name throws when ToLower is called on it.
            foreach (Act.Framework.Contacts.ContactFieldDescriptor fieldDescriptor in GetActFwk().Contacts.GetContactFieldDescriptors())
            {
                // get the field with this display name
                if (fieldDescriptor.DisplayName.ToLower() == ((string)fieldName).ToLower())
                {
                    return fieldDescriptor;
                }
            }
            return null;
        }
        public static string GetFieldDefaultValue(Act.Framework.Database.FieldDescriptor field)
        {
            try
            {
                // Only fields carrying a DefaultValue attribute give a value; the default is
                // turned into a string by GetObjectValue, so a null default also yields an empty
                // string.
                if (field.Attributes.Contains(Act.Framework.Database.FieldProperty.DefaultValue))
                {
                    return GetObjectValue(((Act.Framework.Database.DefaultValueAttribute)(field.Attributes[Act.Framework.Database.FieldProperty.DefaultValue])).DefaultValue);
                }
            }
            catch
            {
            }
            return "";
        }
        public static bool GetDropdownDescriptionProperty(Act.Framework.Database.FieldDescriptor field)
        {
            try
            {
                // Fields without a pick list attribute, or any read failure, report false.
                if (field.Attributes.Contains(Act.Framework.Database.FieldProperty.PickList))
                {
                    return ((Act.Framework.Database.PickListAttribute)(field.Attributes[Act.Framework.Database.FieldProperty.PickList])).ShowDescription;
                }
            }
            catch
            {
            }
            return false;
        }
        public static Act.Framework.MutableEntities.MutableEntityFieldDescriptor GetContactFieldByDisplayName(string fieldDisplayName)
        {
            // Returns null when no contact field has this display name, ignoring case; a null name
            // throws inside the predicate.
            return GetActFwk().Contacts.GetContactFieldDescriptors().Where(x => x.DisplayName.ToLower() == fieldDisplayName.ToLower()).FirstOrDefault();
        }
        public static string GetRealPhoneFieldName(string FullName)
        {
            // Drops the last space-separated word: "Business Phone Ext" splits into three parts,
            // the loop joins "Business" and "Phone" with one space and skips "Ext", giving
            // "Business Phone".
            string[] splited = FullName.Split(' ');
            string normalString = "";

            for (int index = 0; index < splited.Length; index++)
            {
                // The last part is always skipped, which is what removes the final word.
                if (index == splited.Length - 1)
                {
                    continue;
                }
                normalString = (normalString + splited[index]);
                // A space is added only between kept parts, never after the last kept one, so no
                // trailing space is produced.
                if (index + 1 != splited.Length - 1)
                {
                    normalString = (normalString + " ");
                }
            }
            // A one-word name such as "Phone" leaves nothing after dropping the last word, so the
            // input is returned unchanged.
            if (string.IsNullOrEmpty(normalString))
            {
                return FullName;
            }
            return normalString;
            
        }
        public static Act.Framework.MutableEntities.MutableEntityFieldDescriptor GetCustomTableFieldByDisplayName(Act.Framework.CustomEntities.CustomEntityDescriptor entity, string fieldDisplayName)
        {
            // Searches the given custom table's field descriptors and returns the first match
            // ignoring case, or null; no exception handling here.
            return GetActFwk().CustomEntities.GetSubEntityManager<CustomSubEntity>(entity).GetMutableEntityFieldDescriptors().Where(x => x.DisplayName.ToLower() == fieldDisplayName.ToLower()).FirstOrDefault();
        }
        public static int GetFieldLeftPrecisionProperty(Act.Framework.Database.FieldDescriptor field)
        {
            try
            {
                // Returns the digits left of the decimal point from the precision attribute, or 0
                // when the field has none or reading fails.
                if (field.Attributes.Contains(Act.Framework.Database.FieldProperty.DecimalPrecision))
                {
                    return (((Act.Framework.Database.DecimalPrecisionAttribute)(field.Attributes[Act.Framework.Database.FieldProperty.DecimalPrecision])).LeftPrecision);
                }
            }
            catch
            {
            }
            return 0;
        }
        public static int GetFieldRightPrecisionProperty(Act.Framework.Database.FieldDescriptor field)
        {
            try
            {
                // Returns the digits right of the decimal point, with the same 0 default as the
                // left-precision helper.
                if (field.Attributes.Contains(Act.Framework.Database.FieldProperty.DecimalPrecision))
                {
                    return (((Act.Framework.Database.DecimalPrecisionAttribute)(field.Attributes[Act.Framework.Database.FieldProperty.DecimalPrecision])).RightPrecision);
                }
            }
            catch
            {
            }
            return 0;
        }
        public static Act.Framework.MutableEntities.MutableEntityFieldDescriptor GetCompanyFieldByDisplayName(string fieldDisplayName)
        {
            // Returns the first company field whose display name matches ignoring case, or null
            // when none does.
            return GetActFwk().Companies.GetCompanyFieldDescriptors().Where(x => x.DisplayName.ToLower() == fieldDisplayName.ToLower()).FirstOrDefault();
        }
        public static int GetFieldLengthProperty(Act.Framework.Database.FieldDescriptor field)
        {
            // Not wrapped in try/catch, so a null field throws; fields without a Length attribute
            // report 1.
            if (field.Attributes.Contains(Act.Framework.Database.FieldProperty.Length))
            {
                return (((Act.Framework.Database.LengthAttribute)(field.Attributes[Act.Framework.Database.FieldProperty.Length])).Length);
            }
            else
            {
                return 1;
            }
        }
        public static Act.Framework.MutableEntities.MutableEntityFieldDescriptor GetGroupFieldByDisplayName(string fieldDisplayName)
        {
            // Returns the first group field whose display name matches ignoring case, or null.
            return GetActFwk().Groups.GetGroupFieldDescriptors().Where(x => x.DisplayName.ToLower() == fieldDisplayName.ToLower()).FirstOrDefault();
        }
        public static bool GetDropdownTypeAheadProperty(Act.Framework.Database.FieldDescriptor field)
        {
            try
            {
                // Reports whether the pick list offers type-ahead, with false as the default on
                // absence or failure.
                if (field.Attributes.Contains(Act.Framework.Database.FieldProperty.PickList))
                {
                    return ((Act.Framework.Database.PickListAttribute)(field.Attributes[Act.Framework.Database.FieldProperty.PickList])).IsTypeAhead;
                }
            }
            catch
            {
            }
            return false;
        }
        public static Act.Framework.MutableEntities.MutableEntityFieldDescriptor GetOpportunityFieldByDisplayName(string fieldDisplayName)
        {
            // Returns the first opportunity field whose display name matches ignoring case, or
            // null.
            return GetActFwk().Opportunities.GetOpportunityFieldDescriptors().Where(x => x.DisplayName.ToLower() == fieldDisplayName.ToLower()).FirstOrDefault();
        }
        public static bool GetDropdownLimitToListProperty(Act.Framework.Database.FieldDescriptor field)
        {
            try
            {
                // Reports whether entries are limited to the pick list, false when there is no
                // pick list attribute.
                if (field.Attributes.Contains(Act.Framework.Database.FieldProperty.PickList))
                {
                    return ((Act.Framework.Database.PickListAttribute)(field.Attributes[Act.Framework.Database.FieldProperty.PickList])).IsLimitToList;
                }
            }
            catch
            {
            }
            return false;
        }
        public static bool GetDropdownMultiSelectProperty(Act.Framework.Database.FieldDescriptor field)
        {
            try
            {
                // Reports whether the pick list allows several selections, false when there is no
                // pick list attribute.
                if (field.Attributes.Contains(Act.Framework.Database.FieldProperty.PickList))
                {
                    return ((Act.Framework.Database.PickListAttribute)(field.Attributes[Act.Framework.Database.FieldProperty.PickList])).IsMultiSelect;
                }
            }
            catch
            {
            }
            return false;
        }
        public static string GetLinkedDropdownName(Act.Framework.Database.FieldDescriptor field)
        {
            try
            {
                if (field.Attributes.Contains(Act.Framework.Database.FieldProperty.PickList))
                {
                    // The attribute holds only the pick list's ID; its name comes from a second
                    // lookup, and any failure there returns an empty string.
                    Guid LinkedDropDownID = ((Act.Framework.Database.PickListAttribute)(field.Attributes[Act.Framework.Database.FieldProperty.PickList])).PickListID;
                    return GetActFwk().PickLists.GetPickList(LinkedDropDownID).Name;
                }
            }
            catch
            {
            }
            return "";
        }
        public static bool IsFieldLinkedToDropdown(Act.Framework.Database.FieldDescriptor field)
        {
            try
            {
                if (field.Attributes.Contains(Act.Framework.Database.FieldProperty.PickList))
                {
                    // Reads the attribute's IsBound flag; a field with no pick list attribute is
                    // reported as not linked.
                    return ((Act.Framework.Database.PickListAttribute)(field.Attributes[Act.Framework.Database.FieldProperty.PickList])).IsBound;
                }
            }
            catch
            {
            }
            return false;
        }
        public static string GetObjectValue(object Obj)
        {
            // Used to turn possibly null values into display strings without null checks at each
            // caller.
            if (Obj != null)
            {
                return Obj.ToString();
            }
            return "";
        }
        public static CustomSubEntity GetCustomSubEntityByID(Guid recordID, string tableToExport)
        {
            try
            {
                // Looks up the table and then the single record; an unknown table or ID throws, is
                // logged at error level with the exception message, and null is returned.
                CustomEntityDescriptor customEntityDescriptor = GetActFwk().CustomEntities.GetEntityDescriptor(tableToExport);
                // Indexing [0] on the result means a record that is not found produces an
                // exception that the catch turns into a logged null.
                CustomSubEntity customEntity = GetActFwk().CustomEntities.GetSubEntityManager<CustomSubEntity>(customEntityDescriptor).GetCustomEntitiesByID(new SortCriteria[] {  }, new Guid[] {recordID})[0];
                return customEntity;
            }
            catch (Exception e)
            {
                ValroTix.Utilities.Logger.GetInstance.Log((i.ResourceLookup.awt(6958) + (e.Message)), ValroTix.Utilities.LogLevel.ERROR);
            }
            
            return null;
        }
        public static string GetValue(MutableEntityFieldDescriptor field, Entity obj )
        {
            // Empty string for a null descriptor or a null value, so callers can display the
            // result directly.
            object valueObj = null;
            DateTime valueDateTime = new DateTime() ;
            if (field == null)
            {
                return "";
            }
            valueObj = field.GetValue(obj);
            if (valueObj == null)
            {
                return "";
            }
            // Date and DateTime values become short dates; Time values become long time strings in
            // the current culture; everything else uses ToString.
            if (field.ACTFieldType == Act.Framework.Database.FieldDataType.Date || field.ACTFieldType == Act.Framework.Database.FieldDataType.DateTime)
            {
                valueDateTime = (DateTime)field.GetValue(obj);
                return valueDateTime.ToShortDateString();
            }
            else
            {
                // Test if Time
                if (field.ACTFieldType == Act.Framework.Database.FieldDataType.Time)
                {
                    // For example a Time field holding 2:30 PM comes back in the culture's long
                    // time format, including seconds.
                    valueDateTime = (DateTime)field.GetValue(obj);
                    return valueDateTime.ToLongTimeString();
                }
                else
                {
                    return valueObj.ToString();
                }
            }

        }
        public static MutableEntityFieldDescriptor GetCEFDByTableAndFieldName(string fieldName, string tableName)
        {
            try
            {
                CustomEntityDescriptor entityDescriptor = GetActFwk().CustomEntities.GetEntityDescriptor(tableName);
                // Scans descriptors in order and returns the first whose display name matches
                // ignoring case, or null when none matches.
                CustomEntityFieldDescriptor[] fieldDescriptors = GetActFwk().CustomEntities.GetSubEntityManager<CustomSubEntity>(entityDescriptor).GetCustomEntityFieldDescriptors();
                int index = 0;
                while (index < fieldDescriptors.Length)
                {
                    CustomEntityFieldDescriptor fieldDescriptor = fieldDescriptors[index];
                    if (fieldDescriptor.DisplayName.ToLower() == fieldName.ToLower())
                    {
                        return fieldDescriptor;
                    }
                    index++;
                }
            }
            catch (Exception e)
            {
                // Failures such as an unknown table are logged with the exception message at the
                // logger's default level, then null is returned.
                ValroTix.Utilities.Logger.GetInstance.Log((i.ResourceLookup.awt(7030) + (e.Message)));
            }
            return null;
        }
        #endregion

        #region <==================== GetObject ====================>
        public static EntityList GetRecordListFromObjectList(List<object> stringIDList, RecordType recordType)
        {
            // Every element of the input list must be an Entity; a different type throws
            // InvalidCastException during the loop below, before the record type is checked.
            List<Guid> recordIDList = new List<Guid>();
            ActApplication appInstance = ActApplication.Instance;
            foreach (Entity entity in stringIDList)
            {
                // Only the IDs are kept; the records are then fetched again from the matching
                // manager with no sort criteria.
                recordIDList.Add((Guid)entity.ID);
            }
            // Contact, Company, Group and Opportunity are the only record types handled; any other
            // type reaches the throw at the end.
            if (recordType == RecordType.Contact)
            {
                return appInstance.ActFramework.Contacts.GetContactsByID(new SortCriteria[] {  }, recordIDList.ToArray());
            }
            else
            {
                if (recordType == RecordType.Company)
                {
                    return appInstance.ActFramework.Companies.GetCompaniesByID(new SortCriteria[] {  }, recordIDList.ToArray());
                }
                else
                {
                    if (recordType == RecordType.Group)
                    {
                        return appInstance.ActFramework.Groups.GetGroupsByID(new SortCriteria[] {  }, recordIDList.ToArray());
                    }
                    else
                    {
                        if (recordType == RecordType.Opportunity)
                        {
                            return appInstance.ActFramework.Opportunities.GetOpportunitiesByID(new SortCriteria[] {  }, recordIDList.ToArray());
                        }
                    }
                }
            }
            // Throws with a message taken from the resource lookup when the record type is not one
            // of the four handled above.
            throw new Exception(i.ResourceLookup.awt(7094));
        }
        public static List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor> GetCompanyFieldDescriptors()
        {
            // No exception handling, unlike GetCustomFieldDescriptors, so framework failures reach
            // the caller.
            return GetActFwk().Companies.GetMutableEntityFieldDescriptors().ToList();
        }
        public static List<Act.Framework.MutableEntities.MutableEntityFieldDescriptor> GetGroupFieldDescriptors()
        {
            return GetActFwk().Groups.GetMutableEntityFieldDescriptors().ToList();
        }
        public static string GetRecordIDAsString(CustomSubEntity record)
        {
            // Empty string for a null record, otherwise the record's ID in the default GUID text
            // form.
            if (record != null)
            {
                return record.ID.ToString();
            }
            return "";
        }
        public static ContactList GetContactsByIDObject(object ID)
        {
            // Null input, an ID that is not a GUID, or a lookup failure all return null; an ID
            // that parses but matches no contact returns whatever list the framework gives for it.
            if (ID == null)
            {
                return null;
            }
            try
            {
                // The ID may be a Guid or any object whose ToString yields a GUID, since it is
                // parsed from its string form.
                return GetActFwk().Contacts.GetContactsByID(new SortCriteria[] {  }, new Guid[] {Guid.Parse(ID.ToString())});
            }
            catch
            {
            }
            return null;
        }

        public static GroupList GetGroupsByIDObject(object ID)
        {
            if (ID == null)
            {
                return null;
            }
            try
            {
                // Same null and parse handling as GetContactsByIDObject, applied to groups.
                return GetActFwk().Groups.GetGroupsByID(new SortCriteria[] {  }, new Guid[] {Guid.Parse(ID.ToString())});
            }
            catch
            {
            }
            
            return null;
        }

        public static CompanyList GetCompaniesByIDObject(object ID)
        {
            if (ID == null)
            {
                return null;
            }
            try
            {
                // Same null and parse handling as GetContactsByIDObject, applied to companies.
                return GetActFwk().Companies.GetCompaniesByID(new SortCriteria[] {  }, new Guid[] {Guid.Parse(ID.ToString())});
            }
            catch
            {
            }
            return null;
        }


        public static OpportunityList GetOpportunitiesByIDObject(object ID)
        {
            if (ID == null)
            {
                return null;
            }
            try
            {
                // Same null and parse handling as GetContactsByIDObject, applied to opportunities.
                return GetActFwk().Opportunities.GetOpportunitiesByID(new SortCriteria[] {  }, new Guid[] {Guid.Parse(ID.ToString())});
            }
            catch
            {
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Disposes every descendant of the control from the bottom up but leaves the control
        /// itself alive.
        /// </summary>
        public static void RecursiveDispose(Control ctrl)
        {
            Control childControl;
            // Disposing a child removes it from its parent's Controls collection, so index 0 keeps
            // pointing at the next child and the loop ends once none are left.
            while (ctrl.HasChildren)
            {
                childControl = ctrl.Controls[0];
                if (childControl.HasChildren)
                {
                    // A child with children is emptied first; on the next pass it has none left
                    // and is disposed itself.
                    RecursiveDispose(childControl);
                }
                else
                {
                    childControl.Dispose();
                    childControl = null;
                    // Processes pending window messages after each disposal, so the UI keeps
                    // responding while large control trees are torn down.
                    Application.DoEvents();
                }
            }
        }
    }
}
