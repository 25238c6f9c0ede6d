/*
 * Unit tests for the schema file format, layout field encoding, the ActHelper look-ups and record
 * loads, the flag-enum extensions and the logger. Most tests call Host first so that ActHelper
 * finds the host application and its open database. That database's contacts, companies, groups,
 * opportunities and Properties custom table supply the names, IDs and values asserted.
 * SchemaSerializer is checked by a save-and-load round trip and by its missing-file and
 * damaged-file cases. LayoutExportManager is checked by decoding field references into display
 * names and by encoding display names back into references.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Act.Framework;
using Act.Framework.CustomEntities;
using Act.Framework.Entities;
using Act.UI;
using ValroTix.Core;
using ValroTix.Export;
using ValroTix.Shared;
using ValroTix.Utilities;
using Xunit;
using static Support;

public class SchemaSerializerTests
{
    [Fact]
    public void SavedSchemaLoadsBackWhole()
    {
        // Builds one of each part: a user, a pick list with one item, a Contact table with one
        // field, and an opportunity layout.
        string file = Path.GetTempFileName();
        DatabaseSchemaObject schema = new DatabaseSchemaObject();
        schema.Users.Add(new DatabaseUser { UserLogOn = "Chris", RoleID = "Administrator", AllowExport = true });
        schema.Picklists.Add(new ActPickList { PicklistName = "Industry", Items = { new PickListItemValue { Value = "Retail", Description = "Shops" } } });
        TableSchemaForExport table = new TableSchemaForExport { TableName = "Contact" };
        table.Fields.Add(new TableField { FieldName = "NICKNAME", Length = 32, DefaultValue = "Friend", FieldType = CustomFieldType.Phone });
        schema.TableSchemas.Add(table);
        schema.ActLayouts.Add(new ActLayout { LayoutName = "Main.cly", LayoutType = CRecordType.Opporunity, LayoutData = "data" });

        new SchemaSerializer().SaveScript(schema, file);
        DatabaseSchemaObject loaded = new SchemaSerializer().LoadScript(file);

        // The field name is not stored as readable text in the saved file, yet it and every other
        // value asserted here load back.
        Assert.DoesNotContain("NICKNAME", File.ReadAllText(file));
        Assert.True(loaded.Users[0].AllowExport);
        Assert.Equal(("Administrator", "Shops"), (loaded.Users[0].RoleID, (string)loaded.Picklists[0].Items[0].Description));
        TableField field = loaded.TableSchemas[0].Fields[0];
        Assert.Equal((32, "Friend", CustomFieldType.Phone), (field.Length, field.DefaultValue, field.FieldType));
        Assert.Equal(("Main.cly", CRecordType.Opporunity), (loaded.ActLayouts[0].LayoutName, loaded.ActLayouts[0].LayoutType));
    }

    [Fact]
    public void MissingFileLoadsAsNullAndDamagedOneThrowsWrapped()
    {
        string file = Path.GetTempFileName();
        // Deleting the temp file gives a path with no file, and LoadScript answers null rather
        // than throwing.
        File.Delete(file);
        Assert.Null(new SchemaSerializer().LoadScript(file));

        // Text that is not a schema throws a plain Exception whose message starts with the fixed
        // prefix, with the FormatException kept as the inner exception.
        File.WriteAllText(file, "not a schema");
        Exception error = Assert.Throws<Exception>(() => new SchemaSerializer().LoadScript(file));
        Assert.StartsWith("Failed to serialize data because: ", error.Message);
        Assert.IsType<FormatException>(error.InnerException);
    }
}

public class LayoutExportManagerTests
{
    /// <summary>
    /// Builds the field tag a layout holds: the field name, e.g. TBL_GROUP.NAME, as UTF-8 in
    /// Base64, inside &lt;field="..."/&gt;&lt;/fld&gt;.
    /// </summary>
    private static string Reference(string field) => "<field=\"" + Convert.ToBase64String(Encoding.UTF8.GetBytes(field)) + "\"/></fld>";

    /// <summary>
    /// Joins the lines with a newline after each one, the last included, which is the form the
    /// layout methods give back.
    /// </summary>
    private static string Lines(params string[] lines) => string.Concat(lines.Select(l => l + Environment.NewLine));

    [Fact]
    public void DecodeGivesEachRecordTypesDisplayNamesAndAnEmptyLineForUnknownFields()
    {
        Host(out _);
        // The layout holds text, a marker and a field reference separated by @. The decoded result
        // has one line for the opening text, the marker, the field's display name and the closing
        // text.
        string Decode(CRecordType type, string field) =>
            LayoutExportManager.DecodeLayoutForExport(type, "<form>@*LAYOUTFIELD*@ " + Reference(field) + " @@</form>");

        // Table and column names match whatever their case, and the record type picks which
        // table's fields are searched.
        Assert.Equal(Lines("<form>", "*LAYOUTFIELD*", "Nickname", "</form>"), Decode(CRecordType.Contact, "tbl_contact.nickname"));
        Assert.Equal(Lines("<form>", "*LAYOUTFIELD*", "Revenue", "</form>"), Decode(CRecordType.Company, "TBL_COMPANY.REVENUE"));
        Assert.Equal(Lines("<form>", "*LAYOUTFIELD*", "Group Name", "</form>"), Decode(CRecordType.Group, "TBL_GROUP.NAME"));
        Assert.Equal(Lines("<form>", "*LAYOUTFIELD*", "Close Date", "</form>"), Decode(CRecordType.Opporunity, "TBL_OPPORTUNITY.CLOSEDATE"));
        // A column missing from the table, or a record type such as CustomTable with a table name
        // it does not own, decodes to an empty line.
        Assert.Equal(Lines("<form>", "*LAYOUTFIELD*", "", "</form>"), Decode(CRecordType.Contact, "TBL_CONTACT.MISSING"));
        Assert.Equal(Lines("<form>", "*LAYOUTFIELD*", "", "</form>"), Decode(CRecordType.CustomTable, "TBL_CONTACT.NICKNAME"));
    }

    [Fact]
    public void EncodeGivesTheFieldsReferenceAndNoValueForUnknownNames()
    {
        Host(out _);
        // Encoding goes the other way. A display name, trimmed and in any case, becomes the Base64
        // of TABLE.COLUMN. A name the record type lacks, here Nickname for an opportunity, becomes
        // NoValue.
        string encoded = Convert.ToBase64String(Encoding.UTF8.GetBytes("TBL_OPPORTUNITY.CLOSEDATE"));

        Assert.Equal(Lines("a", "*LAYOUTFIELD*", encoded, "*LAYOUTFIELD*", "NoValue"),
            LayoutExportManager.EncodeLayoutForImport(CRecordType.Opporunity, "a@*LAYOUTFIELD*@ close date @*LAYOUTFIELD*@Nickname"));
    }

    [Fact]
    public void FieldReferenceTooShortOrNotBase64FailsTheDecode()
    {
        Host(out _);
        // A reference that is too short or not valid Base64 makes the decode throw a plain
        // Exception with the fixed message prefix.
        foreach (string reference in new[] { "short", "12345678!!!!123456789" })
        {
            Exception error = Assert.Throws<Exception>(() => LayoutExportManager.DecodeLayoutForExport(CRecordType.Contact, "*LAYOUTFIELD*@" + reference));
            Assert.StartsWith("There was an issue running the DecodeLayoutForExport method. Details: ", error.Message);
        }
    }
}

public class ActHelperTests
{
    /// <summary>
    /// ID of a contact in the opened database; the other records use the same pattern with b, c, d
    /// and e for a company, group, opportunity and Properties record.
    /// </summary>
    private static readonly Guid ContactID = new Guid("a0000000-0000-0000-0000-000000000001");

    [Fact]
    public void FieldLookUpsByDisplayNameFindTheFieldOrNull()
    {
        Host(out _);
        // Properties is the custom table of the opened database, with the fields Address and
        // Viewing Time.
        CustomEntityDescriptor properties = ActHelper.GetActFwk().CustomEntities.GetEntityDescriptor("Properties");

        // Look-ups by display name ignore case. A name from another record type, or a table that
        // does not exist, gives null.
        Assert.Equal("NICKNAME", ActHelper.GetContactFieldByDisplayName("NICKNAME").ColumnName);
        Assert.Equal("REVENUE", ActHelper.GetCompanyFieldByDisplayName("revenue").ColumnName);
        Assert.Equal("TBL_GROUP", ActHelper.GetGroupFieldByDisplayName("Group Name").TableName);
        Assert.Equal("CLOSEDATE", ActHelper.GetOpportunityFieldByDisplayName("Close Date").ColumnName);
        Assert.Equal("CLOSEDATE", ActHelper.GetOppFD("close date").ColumnName);
        Assert.Equal("ADDRESS", ActHelper.GetCustomTableFieldByDisplayName(properties, "Address").ColumnName);
        Assert.Equal("VIEWINGTIME", ActHelper.GetCEFDByTableAndFieldName("viewing time", "Properties").ColumnName);
        Assert.Null(ActHelper.GetContactFieldByDisplayName("Revenue"));
        Assert.Null(ActHelper.GetOppFD("Nickname"));
        Assert.Null(ActHelper.GetCEFDByTableAndFieldName("Address", "No Such Table"));

        // The database has 5 contact, 3 company, 1 group and 2 opportunity fields; an unknown
        // table gives an empty list rather than null.
        Assert.Equal(new[] { 5, 3, 1, 2 }, new[] { ActHelper.GetContactFieldDescriptors(), ActHelper.GetCompanyFieldDescriptors(),
            ActHelper.GetGroupFieldDescriptors(), ActHelper.GetOpportunityFieldDescriptors() }.Select(l => l.Count));
        Assert.Equal(new[] { "Address", "Viewing Time" }, ActHelper.GetFieldsByTableName("Properties").Select(f => f.DisplayName));
        Assert.Equal(2, ActHelper.GetCustomFieldDescriptors("properties").Count);
        Assert.Empty(ActHelper.GetFieldsByTableName("No Such Table"));
        Assert.Empty(ActHelper.GetCustomFieldDescriptors("No Such Table"));
    }

    [Fact]
    public void RecordsByIDAreFoundOrNull()
    {
        Host(out _);

        // IDs can be passed as a Guid or as its string. A known ID gives a one-record list and
        // Guid.Empty an empty list, while null or text that is not a GUID gives null.
        Assert.Equal(ContactID, ActHelper.GetContactsByIDObject(ContactID.ToString()).Single().ID);
        Assert.Single(ActHelper.GetCompaniesByIDObject(new Guid("b0000000-0000-0000-0000-000000000001")));
        Assert.Single(ActHelper.GetGroupsByIDObject("c0000000-0000-0000-0000-000000000001"));
        Assert.Single(ActHelper.GetOpportunitiesByIDObject("d0000000-0000-0000-0000-000000000001"));
        Assert.Empty(ActHelper.GetContactsByIDObject(Guid.Empty));
        Assert.Null(ActHelper.GetContactsByIDObject(null));
        Assert.Null(ActHelper.GetGroupsByIDObject("not an id"));
        CustomSubEntity property = ActHelper.GetCustomSubEntityByID(new Guid("e0000000-0000-0000-0000-000000000001"), "Properties");
        // A record's ID comes back in the default Guid string form; a null record gives an empty
        // string.
        Assert.Equal("e0000000-0000-0000-0000-000000000001", ActHelper.GetRecordIDAsString(property));
        Assert.Null(ActHelper.GetCustomSubEntityByID(Guid.Empty, "Properties"));
        Assert.Equal("", ActHelper.GetRecordIDAsString(null));
    }

    [Fact]
    public void FieldValuesComeAsTextWithDatesShortAndTimesLong()
    {
        Host(out _);
        Act.Framework.Contacts.Contact contact = (Act.Framework.Contacts.Contact)ActHelper.GetContactsByIDObject(ContactID)[0];
        Act.Framework.Opportunities.Opportunity opportunity =
            (Act.Framework.Opportunities.Opportunity)ActHelper.GetOpportunitiesByIDObject("d0000000-0000-0000-0000-000000000001")[0];
        CustomSubEntity property = ActHelper.GetCustomSubEntityByID(new Guid("e0000000-0000-0000-0000-000000000001"), "Properties");

        // Values come back as text: dates in the short date form, times in the long time form, and
        // others as stored. Referred By here, an unknown field and a null record each give an
        // empty string.
        Assert.Equal(new DateTime(1980, 5, 17).ToShortDateString(), ActHelper.GetContactFieldValue("birth date", contact));
        Assert.Equal("555-0100", ActHelper.GetContactFieldValue("Business Phone", contact));
        Assert.Equal("", ActHelper.GetContactFieldValue("Referred By", contact));
        Assert.Equal("", ActHelper.GetContactFieldValue("No Such Field", contact));
        Assert.Equal("", ActHelper.GetContactFieldValue("Nickname", null));
        Assert.Equal(new DateTime(2026, 12, 31).ToShortDateString(), ActHelper.GetOpportunityFieldValue("Close Date", opportunity));
        Assert.Equal("Server upgrade", ActHelper.GetOpportunityFieldValue("Opportunity Name", opportunity));
        Assert.Equal("", ActHelper.GetOpportunityFieldValue("Close Date", null));
        // The time field holds 14:30 on 1 January 1900; only the time part is shown.
        Assert.Equal(new DateTime(1900, 1, 1, 14, 30, 0).ToLongTimeString(), ActHelper.GetCustomFieldValue("Viewing Time", "Properties", property));
        Assert.Equal("12 High Street", ActHelper.GetCustomFieldValue("address", "Properties", property));
        Assert.Equal("", ActHelper.GetValue(null, property));
        // GetValue with a null descriptor gives an empty string, and the company's Revenue comes
        // back as the number text 2500000.5.
        Assert.Equal("2500000.5", ActHelper.GetValue(ActHelper.GetCompanyFieldByDisplayName("Revenue"), ActHelper.GetCompaniesByIDObject("b0000000-0000-0000-0000-000000000001")[0]));
    }

    [Fact]
    public void ActivityByIDSkipsClearedInstances()
    {
        Host(out _);

        // The ID asked for, f1..., is not the ID of the activity returned, f0...02. An unknown
        // Guid or null gives null.
        Assert.Equal(new Guid("f0000000-0000-0000-0000-000000000002"), ActHelper.GetActivityByID("f1000000-0000-0000-0000-000000000001").ID);
        Assert.Null(ActHelper.GetActivityByID(Guid.NewGuid()));
        Assert.Null(ActHelper.GetActivityByID(null));
    }

    [Fact]
    public void RecordListsAreReloadedForEachRecordType()
    {
        Host(out _);
        // Each ID prefix goes with the record type at the same index, so the loop loads one known
        // record of each type.
        string[] ids = { "a", "b", "c", "d" };
        RecordType[] types = { RecordType.Contact, RecordType.Company, RecordType.Group, RecordType.Opportunity };

        for (int index = 0; index < ids.Length; index++)
        {
            Guid id = new Guid(ids[index] + "0000000-0000-0000-0000-000000000001");
            // Given an Entity holding only an ID, the helper loads the record from the database,
            // which then has field values.
            EntityList records = ActHelper.GetRecordListFromObjectList(new List<object> { new Entity { ID = id } }, types[index]);
            Assert.Equal(id, records.Single().ID);
            Assert.NotEmpty(records.Single().Values);
        }
        // Items that are not Entity objects throw InvalidCastException, and a record type outside
        // the four handled throws a plain Exception.
        Assert.Throws<InvalidCastException>(() => ActHelper.GetRecordListFromObjectList(new List<object> { ContactID }, RecordType.Contact));
        Assert.Throws<Exception>(() => ActHelper.GetRecordListFromObjectList(new List<object>(), (RecordType)9));
    }

    [Fact]
    public void SupplementalFoldersAreTheHostsFolders()
    {
        ActApplication host = Host(out string database);
        // The supplemental folders sit beside the database file.
        string folder = Path.GetDirectoryName(database);

        Assert.Same(host, ActHelper.GetActApp());
        Assert.Equal(Path.Combine(folder, "Templates"), ActHelper.GetTemplatesFolder());
        Assert.Equal(Path.Combine(folder, "Layouts"), ActHelper.GetLayoutsFolder());
        Assert.Equal(Path.Combine(folder, "Queries"), ActHelper.GetQueriesFolder());
        // The Queries folder exists once the folder look-ups have run.
        Assert.True(Directory.Exists(Path.Combine(folder, "Queries")));
    }

    [Fact]
    public void RealPhoneFieldNameDropsTheLastWord()
    {
        // The last space-separated word is dropped: Business Phone Ext gives Business Phone and
        // Mobile Phone gives Mobile, while a single word stays whole and null throws.
        Assert.Equal("Business Phone", ActHelper.GetRealPhoneFieldName("Business Phone Ext"));
        Assert.Equal("Mobile", ActHelper.GetRealPhoneFieldName("Mobile Phone"));
        Assert.Equal("Phone", ActHelper.GetRealPhoneFieldName("Phone"));
        Assert.Throws<NullReferenceException>(() => ActHelper.GetRealPhoneFieldName(null));
    }

    [Fact]
    public void WindowHelpersWorkOnTheHostsWindow()
    {
        ActApplication host = Host(out _);
        host.Show();
        // The host's first control is the panel holding the main view, so after the two labels are
        // added it has three children.
        Panel main = (Panel)host.Controls[0];
        Label cover = new Label();
        main.Controls.Add(cover);
        main.Controls.Add(new Label());
        host.CurrentView.Visible = false;

        ActHelper.ShowMainActView();

        // ShowMainActView removed the cover label, leaving two children, and made the main view
        // visible again.
        Assert.Equal(2, main.Controls.Count);
        Assert.DoesNotContain(cover, main.Controls.Cast<Control>());
        Assert.True(host.CurrentView.Visible);
        host.Close();

        // GetIconFromImage keeps the bitmap's 16 by 16 size and answers null for a null image.
        Assert.Equal(new Size(16, 16), ActHelper.GetIconFromImage(new Bitmap(16, 16)).Size);
        Assert.Null(ActHelper.GetIconFromImage(null));

        Panel panel = new Panel();
        GroupBox group = new GroupBox();
        Label label = new Label();
        Button button = new Button();
        group.Controls.Add(label);
        panel.Controls.Add(button);
        panel.Controls.Add(group);
        // Children and their children are disposed, but the control passed in is not.
        ActHelper.RecursiveDispose(panel);
        Assert.True(label.IsDisposed && group.IsDisposed && button.IsDisposed);
        Assert.False(panel.IsDisposed);
    }
}

public class EnumerationExtensionsTests
{
    /// <summary>
    /// Rights is int-based, the underlying type the extensions handle; Wide uses long to show how
    /// they fail on other types.
    /// </summary>
    [Flags]
    private enum Rights { None = 0, Read = 0b0001, Write = 0b0010, Delete = 0b0100 }

    private enum Wide : long { One = 1 }

    [Fact]
    public void HasIsAndRemoveWorkOnIntFlagsAndFailOnOtherTypes()
    {
        Rights rights = Rights.Write | Rights.Delete;

        // Has checks that every bit of the argument is set, so None, which has no bits, gives true
        // here. Is asks for an exact match. On the long-based enum both give false.
        Assert.True(rights.Has(Rights.Delete));
        Assert.True(rights.Has(Rights.None));
        Assert.False(rights.Has(Rights.Read));
        Assert.False(Wide.One.Has(Wide.One));
        Assert.True(rights.Is(Rights.Write | Rights.Delete));
        Assert.False(rights.Is(Rights.Write));
        Assert.False(Wide.One.Is(Wide.One));
        // Remove clears the given bits: Read|Write|Delete is 0b0111, and removing Write leaves
        // 0b0101, Read|Delete. On the long-based enum it throws an ArgumentException that wraps an
        // inner exception.
        Assert.Equal(Rights.Read | Rights.Delete, (Rights.Read | Rights.Write | Rights.Delete).Remove(Rights.Write));
        Assert.NotNull(Assert.Throws<ArgumentException>(() => Wide.One.Remove(Wide.One)).InnerException);
    }
}

public class LoggerTests
{
    [Fact]
    public void EachEntryIsALineAppendedToTheLogFile()
    {
        // The logger is one shared instance whose file these entries are appended to, so lines
        // from this run are picked out by a fresh tag.
        Logger logger = Logger.GetInstance;
        string tag = Guid.NewGuid().ToString("N");

        logger.Log("plain " + tag);
        logger.Log("bad " + tag, LogLevel.ERROR);
        // LogAndPromptError writes an ERROR line and also shows one message box.
        Assert.Single(ClosingMessageBoxes(() => logger.LogAndPromptError("shown " + tag)));

        string[] lines = File.ReadAllLines(logger.LogFile).Where(l => l.Contains(tag)).ToArray();
        Assert.Equal(3, lines.Length);
        // Each line ends with the level and the message; Log without a level writes INFO.
        Assert.EndsWith("INFO plain " + tag, lines[0]);
        Assert.EndsWith("ERROR bad " + tag, lines[1]);
        Assert.EndsWith("ERROR shown " + tag, lines[2]);
    }
}
