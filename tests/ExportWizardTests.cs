/*
 * Drives the export wizard, ExportSchemaForm, through its pages against the host and database that
 * Host sets up, then reads the written schema back with SchemaSerializer to check what was
 * exported. The Export helper does the common walk: it checks tables in the list, clicks Next to
 * the location page, types the file name, and runs the last two steps while collecting the
 * captions of any message boxes. The other tests cover the select-all buttons, the checks that
 * stop Next on an empty table list or file name, an export that fails, and a table with no
 * matching record type. The last test covers the ActHelper calls that read a field's properties
 * from its attributes.
 */
using System;
using System.IO;
using System.Linq;
using Act.Framework.Database;
using Act.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWizard;
using ValroTix.Core;
using ValroTix.Export;
using ValroTix.Shared;
using ValroTix.UI.Entry.Forms;
using Xunit;
using static Support;

public class ExportWizardTests
{
    /// <summary>
    /// Page indexes of the wizard: 5 is the page the export starts from and the page it returns to
    /// when the export fails, and 7 is the completion page.
    /// </summary>
    private const int ReadyPage = 5, CompletionPage = 7;

    /// <summary>Checks the tables, sets the file and goes Next to the end; answers the captions of any messages.</summary>
    private static System.Collections.Generic.List<string> Export(ExportSchemaForm form, string file, params object[] tables)
    {
        form.Show();
        CheckedListBoxControl list = Get<CheckedListBoxControl>(form, "tablesCheckedListBox");
        foreach (object table in tables)
        {
            // Items are compared by their ToString text, so a plain string matches a list item;
            // FindIndex gives -1 when none does.
            int index = list.Items.Cast<CheckedListBoxItem>().ToList().FindIndex(i => i.ToString() == table.ToString());
            if (index < 0)
            {
                // A name that is not in the list, such as Properties, is added as a new item so it
                // can be checked too.
                index = list.Items.Add(new CheckedListBoxItem(table));
            }
            list.SetItemChecked(index, true);
        }
        // These three clicks go from the tables page, index 1, to the location page, index 4, as
        // the test of refused Next clicks shows.
        for (int page = 0; page < 3; page++)
        {
            Click(form, "Next >");
        }
        Get<TextEdit>(form, "locationTextEdit").Text = file;
        WizardControl wizard = Get<WizardControl>(form, "wizardControl1");
        // The first click goes from the location page to the ready page and the second starts the
        // export. The export may end after the click returns, so the wait ends on either the
        // completion page (success) or the ready page (a failure steps back there).
        return ClosingMessageBoxes(() =>
        {
            Click(form, "Next >");
            Click(form, "Next >");
            WaitFor(() => wizard.SelectedPageIndex == CompletionPage || wizard.SelectedPageIndex == ReadyPage);
        });
    }

    [Fact]
    public void ExportWritesUsersListsAndTheFieldsOfTheCheckedTables()
    {
        // Host sets up the host and opens its database; the database path it gives back is not
        // needed here.
        Host(out _);
        // GetTempFileName creates an empty file, so the export writes over a file that already
        // exists.
        string file = Path.GetTempFileName();
        ExportSchemaForm form = new ExportSchemaForm();

        // No message box means the export reached its end without error. The tables are checked in
        // this order, which is the order asserted for TableSchemas below.
        Assert.Empty(Export(form, file, "Contact", "Company"));
        // Finish closes the form, which leaves it disposed, as checked next.
        Click(form, "Finish");

        Assert.True(form.IsDisposed);
        DatabaseSchemaObject schema = new SchemaSerializer().LoadScript(file);
        // Chris and Allison are users of the opened database; their flags, role, status and
        // contact name are expected to come through unchanged.
        DatabaseUser chris = schema.Users.Single(u => u.UserLogOn == "Chris");
        DatabaseUser allison = schema.Users.Single(u => u.UserLogOn == "Allison");
        Assert.True(chris.AllowExport && chris.AllowRemoteAdmin && chris.AllowHandheldDeviceSync && chris.PasswordExpires);
        Assert.Equal(("Administrator", "Active", "Chris Huffman"), (chris.RoleID, chris.Status, chris.ContactName));
        Assert.False(allison.AllowExport || allison.AllowRemoteAdmin);
        Assert.True(allison.MustChangePassword && allison.UseAccountingLink);
        Assert.Equal("Inactive", allison.Status);
        // Pick-list items keep both their value and their description; item 0's value and item 1's
        // description are checked.
        ActPickList referredBy = schema.Picklists.Single(p => p.PicklistName == "Referred By");
        Assert.True(referredBy.AllowEdit);
        Assert.Equal(new object[] { "Web", "A friend" }, new[] { referredBy.Items[0].Value, referredBy.Items[1].Description });
        Assert.True(schema.Picklists.Single(p => p.PicklistName == "Industry").AutomaticallyAddItems);
        Assert.Equal(new[] { "Contact", "Company" }, schema.TableSchemas.Select(t => t.TableName));

        // The Nickname field's display name, type, length of 32, default of Friend, tracking and
        // allow-blank setting all come through.
        TableField nickname = schema.TableSchemas[0].Fields.Single(f => f.FieldName == "NICKNAME");
        Assert.Equal(("Nickname", CustomFieldType.InitialCaps, 32, "Friend"), (nickname.FieldDisplayName, nickname.FieldType, nickname.Length, nickname.DefaultValue));
        Assert.True(nickname.IsTracked && nickname.IsAllowBlank);
        // A field bound to a pick list gets the list's name and its drop-down settings;
        // multi-select is off here but on for the Industry field of Company.
        TableField bound = schema.TableSchemas[0].Fields.Single(f => f.FieldName == "REFERREDBY");
        Assert.Equal("Referred By", bound.LinkedDropdown);
        Assert.True(bound.IsLinkedDropdown && bound.IsLimitedToList && bound.IsTypeAhead && bound.IsDescriptionVisible && !bound.IsAllowMultiSelect);
        TableField revenue = schema.TableSchemas[1].Fields.Single(f => f.FieldName == "REVENUE");
        // Decimal fields give their left and right precision, 12 and 2, and their default as the
        // text "0".
        Assert.Equal((CustomFieldType.Decimal, 12, 2, "0"), (revenue.FieldType, revenue.LeftPrecision, revenue.RightPrecision, revenue.DefaultValue));
        Assert.True(schema.TableSchemas[1].Fields.Single(f => f.FieldName == "INDUSTRY").IsAllowMultiSelect);
    }

    [Fact]
    public void SelectAllAndClearSelectionCheckAndClearEveryTable()
    {
        Host(out _);
        using (ExportSchemaForm form = new ExportSchemaForm())
        {
            form.Show();
            CheckedListBoxControl list = Get<CheckedListBoxControl>(form, "tablesCheckedListBox");

            Click(form, "Select All");
            Assert.Equal(new[] { "Contact", "Company", "Group", "Opportunity" }, list.CheckedItems.Cast<object>().Select(i => i.ToString()));
            Click(form, "Clear Selection");
            Assert.Empty(list.CheckedItems);
        }
    }

    [Fact]
    public void NextWithNoTableOrNoFileSaysSoAndStays()
    {
        Host(out _);
        using (ExportSchemaForm form = new ExportSchemaForm())
        {
            form.Show();
            WizardControl wizard = Get<WizardControl>(form, "wizardControl1");

            // With nothing checked, Next shows one message captioned Change Page and stays on the
            // tables page, index 1.
            Assert.Equal(new[] { "Change Page" }, ClosingMessageBoxes(() => Click(form, "Next >")));
            Assert.Equal(1, wizard.SelectedPageIndex);

            // With one table checked, three Next clicks reach the location page, index 4. There
            // Next with an empty file name is refused in the same way.
            Get<CheckedListBoxControl>(form, "tablesCheckedListBox").SetItemChecked(0, true);
            Click(form, "Next >");
            Click(form, "Next >");
            Click(form, "Next >");
            Assert.Equal(new[] { "Change Page" }, ClosingMessageBoxes(() => Click(form, "Next >")));
            Assert.Equal(4, wizard.SelectedPageIndex);
        }
    }

    [Fact]
    public void FailedExportShowsItsMessageAndStepsBackToTheReadyPage()
    {
        Host(out _);
        using (ExportSchemaForm form = new ExportSchemaForm())
        {
            // A fresh GUID folder makes sure the parent folders do not exist, so writing the file
            // fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "missing-folder", "out.schema");

            // The failure is reported as one Change Page message, the wizard goes back to the
            // ready page, and no file is left behind.
            Assert.Equal(new[] { "Change Page" }, Export(form, file, "Contact"));

            Assert.Equal(ReadyPage, Get<WizardControl>(form, "wizardControl1").SelectedPageIndex);
            Assert.False(File.Exists(file));
        }
    }

    [Fact]
    public void TableWhoseNameMatchesNoRecordTypeIsExportedWithoutFields()
    {
        Host(out _);
        string file = Path.GetTempFileName();
        using (ExportSchemaForm form = new ExportSchemaForm())
        {
            // Properties is not among the four listed tables, so Export adds it. Group gets its
            // single field, Group Name, and Properties is written with an empty field list.
            Assert.Empty(Export(form, file, "Group", "Properties"));
        }

        DatabaseSchemaObject schema = new SchemaSerializer().LoadScript(file);
        Assert.Equal("Group Name", schema.TableSchemas.Single(t => t.TableName == "Group").Fields.Single().FieldDisplayName);
        Assert.Empty(schema.TableSchemas.Single(t => t.TableName == "Properties").Fields);
    }

    [Fact]
    public void FieldPropertiesAreReadFromTheFieldsAttributesOrGiveTheirDefaults()
    {
        // Built by hand without a database: bare has no attributes, and full has length,
        // precision, default and pick-list attributes.
        FieldDescriptor bare = new FieldDescriptor("Notes", Act.Framework.RecordType.Contact, FieldDataType.Memo);
        FieldDescriptor full = new FieldDescriptor("Price", Act.Framework.RecordType.Contact, FieldDataType.Decimal);
        full.Attributes[FieldProperty.Length] = new LengthAttribute(20);
        full.Attributes[FieldProperty.DecimalPrecision] = new DecimalPrecisionAttribute(8, 3);
        full.Attributes[FieldProperty.DefaultProperty] = new DefaultValueAttribute(1.5);
        // The pick-list name is null, so the field does not count as linked even though all four
        // drop-down flags are set.
        full.Attributes[FieldProperty.PickListProperty] = new PickListAttribute(null, true, true, true, true);

        // Without attributes the helpers give length 1, precisions 0 and an empty default, all
        // drop-down flags are false, and the linked name is an empty string.
        Assert.Equal((1, 0, 0, ""), (ActHelper.GetFieldLengthProperty(bare), ActHelper.GetFieldLeftPrecisionProperty(bare),
            ActHelper.GetFieldRightPrecisionProperty(bare), ActHelper.GetFieldDefaultValue(bare)));
        Assert.False(ActHelper.IsFieldLinkedToDropdown(bare) || ActHelper.GetDropdownLimitToListProperty(bare) || ActHelper.GetDropdownMultiSelectProperty(bare)
            || ActHelper.GetDropdownTypeAheadProperty(bare) || ActHelper.GetDropdownDescriptionProperty(bare));
        Assert.Equal("", ActHelper.GetLinkedDropdownName(bare));

        // The attribute values come back as set, with the default 1.5 given as text.
        Assert.Equal((20, 8, 3, "1.5"), (ActHelper.GetFieldLengthProperty(full), ActHelper.GetFieldLeftPrecisionProperty(full),
            ActHelper.GetFieldRightPrecisionProperty(full), ActHelper.GetFieldDefaultValue(full)));
        Assert.True(ActHelper.GetDropdownLimitToListProperty(full) && ActHelper.GetDropdownMultiSelectProperty(full)
            && ActHelper.GetDropdownTypeAheadProperty(full) && ActHelper.GetDropdownDescriptionProperty(full));
        Assert.False(ActHelper.IsFieldLinkedToDropdown(full));
        // A null descriptor is not guarded against: the helper throws NullReferenceException.
        Assert.Throws<NullReferenceException>(() => ActHelper.GetFieldLengthProperty(null));
    }
}
