/*
 * Tests that drive the schema import wizard end to end, from picking a schema file to reading back
 * what the import wrote. Each test first opens a host on a fresh copy of the Target database.
 * SchemaFile then writes a schema script to a temp file, and the wizard is stepped through its
 * pages by clicking its buttons. Import returns the captions of any message boxes it closed on the
 * way, so an empty list means the run showed none. The tests then check the database JSON, the
 * layout files next to it and the new part of the log.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using Newtonsoft.Json.Linq;
using SchemaManager.ActPlugin;
using ValroTix.Core;
using ValroTix.Export;
using ValroTix.Utilities;
using Xunit;
using static Support;

public class ImportWizardTests
{
    /// <summary>
    /// These are wizard page indices compared with SelectedPageIndex: a successful run ends on 6,
    /// and a run that stops with an error stays on 5.
    /// </summary>
    private const int ProgressPage = 5, CompletionPage = 6;

    /// <summary>
    /// The database before import: user "dana" and the Region picklist with "West" already exist,
    /// and the Contact and Company fields map to the aliases FULLNAME and NAME that layout fields
    /// are resolved through.
    /// </summary>
    private const string Target = @"{ ""Roles"": [ { ""RoleID"": ""Administrator"", ""Features"": [] } ], ""Fields"": [
        { ""Name"": ""Contact"", ""Alias"": ""FULLNAME"", ""RecordType"": ""Contact"", ""FieldDataType"": ""Character"" },
        { ""Name"": ""Company"", ""Alias"": ""NAME"", ""RecordType"": ""Company"", ""FieldDataType"": ""Character"" } ],
        ""Users"": [ { ""UserLogOn"": ""dana"", ""DisplayName"": ""Dana Old"", ""RoleID"": ""Administrator"" } ],
        ""PickLists"": [ { ""Name"": ""Region"", ""Items"": [ { ""Value"": ""West"" } ] } ] }";

    private static string SchemaFile(params ActLayout[] layouts)
    {
        DatabaseSchemaObject schema = new DatabaseSchemaObject();
        schema.Users.Add(new DatabaseUser { UserLogOn = "Dana", DisplayName = "Dana Scully", RoleID = "Administrator", Status = "Active" });
        // AllowRemoteAdmin is expected to come out as the single Database_ManageRemoteDatabases
        // permission.
        schema.Users.Add(new DatabaseUser { UserLogOn = "Fox", DisplayName = "Fox Mulder", RoleID = "Administrator", Status = "Active", AllowRemoteAdmin = true, MustChangePassword = true });
        ActPickList region = new ActPickList { PicklistName = "Region", Items = { new PickListItemValue { Value = "North", Description = "" } } };
        ActPickList size = new ActPickList { PicklistName = "Size", AllowEdit = true };
        // "Small" appears twice so the test can check that the import keeps only one copy of it.
        foreach (string value in new[] { "Small", "Small", "Large" })
        {
            size.Items.Add(new PickListItemValue { Value = value, Description = value + "!" });
        }
        schema.Picklists.AddRange(new[] { region, size });
        schema.TableSchemas.Add(new TableSchemaForExport { TableName = "Contact" });
        schema.TableSchemas.Add(new TableSchemaForExport { TableName = "Company" });
        schema.ActLayouts.AddRange(layouts);
        // The temp file is left in place after the test.
        string file = Path.GetTempFileName();
        new SchemaSerializer().SaveScript(schema, file);
        return file;
    }

    /// <summary>Chooses the file, checks every table and goes Next to the progress page.</summary>
    private static List<string> Import(ImportSchemaForm form, string file)
    {
        // The first Next goes from the file page to the table list, where every table is then
        // checked.
        form.Show();
        Get<TextEdit>(form, "fileNameTextEdit").Text = file;
        Click(form, "Next >");
        Get<SimpleButton>(form, "selectAllButton").PerformClick();
        // The next three clicks reach the progress page and start the worker. They run inside
        // ClosingMessageBoxes so a message box cannot block the test, and the wait keeps the
        // worker's results from being read too early.
        return ClosingMessageBoxes(() =>
        {
            Click(form, "Next >");
            Click(form, "Next >");
            Click(form, "Next >");
            WaitFor(() => !Get<BackgroundWorker>(form, "backgroundWorker").IsBusy);
        });
    }

    [Fact]
    public void ImportCreatesUsersListsAndLayoutsAndLeavesExistingOnesAlone()
    {
        Host(out string database, Target);
        // The log's length is taken before the import so that the later read starts at this test's
        // own entries.
        long logged = File.Exists(Logger.GetInstance.LogFile) ? new FileInfo(Logger.GetInstance.LogFile).Length : 0;
        string file = SchemaFile(
            new ActLayout { LayoutName = "Contact.cly", LayoutType = CRecordType.Contact, LayoutData = "Header@*LAYOUTFIELD*@Contact@Footer" },
            new ActLayout { LayoutName = "Company.cly", LayoutType = CRecordType.Company, LayoutData = "@*LAYOUTFIELD*@company@*LAYOUTFIELD*@Unknown" });
        ImportSchemaForm form = new ImportSchemaForm();

        Assert.Empty(Import(form, file));

        Assert.Equal(new[] { "Contact", "Company" }, Get<CheckedListBoxControl>(form, "exportedObjectsList").Items.Cast<string>());
        Assert.Equal(CompletionPage, Get<WizardControl>(form, "wizardControl").SelectedPageIndex);
        string progress = Get<MemoEdit>(form, "wizardStatus").Text;
        Assert.Contains("Fox", progress);
        Assert.Contains("Size", progress);
        Click(form, "Finish");
        Assert.True(form.IsDisposed);

        JObject db = JObject.Parse(File.ReadAllText(database));
        // The lookup ignores case because the schema has "Dana" and the database has "dana".
        // Single shows that no second user was added, and the old display name shows the existing
        // user was left as it was.
        JToken dana = db["Users"].Single(u => ((string)u["UserLogOn"]).ToLower() == "dana");
        Assert.Equal("Dana Old", (string)dana["DisplayName"]);
        JToken fox = db["Users"].Single(u => (string)u["UserLogOn"] == "Fox");
        Assert.Equal(("Fox Mulder", "Active", "Administrator"), ((string)fox["DisplayName"], (string)fox["Status"], (string)fox["RoleID"]));
        Assert.True((bool)fox["MustChangePassword"]);
        Assert.Equal(new[] { "Database_ManageRemoteDatabases" }, fox["Permissions"].Values<string>());
        Assert.Contains(db["Contacts"], c => (string)c["Values"]["FULLNAME"] == "Fox Mulder");

        // Region already existed, so its items stay ["West"] and the imported "North" is not
        // added.
        Assert.Equal(new[] { "West" }, db["PickLists"].Single(p => (string)p["Name"] == "Region")["Items"].Select(i => (string)i["Value"]));
        JToken size = db["PickLists"].Single(p => (string)p["Name"] == "Size");
        Assert.True((bool)size["IsEditable"]);
        // Two items remain from Small, Small and Large, so the duplicate was dropped.
        Assert.Equal(new[] { "Small!", "Large!" }, size["Items"].Select(i => (string)i["Description"]));

        string layouts = Path.Combine(Path.GetDirectoryName(database), "Layouts");
        string Encoded(string field) => Convert.ToBase64String(Encoding.UTF8.GetBytes(field));
        string nl = Environment.NewLine;
        // Each @ in LayoutData becomes a line ending. The field name "Contact" is resolved through
        // the Contact field to FULLNAME and written as the Base64 of "TBL_CONTACT.FULLNAME".
        Assert.Equal("Header" + nl + "*LAYOUTFIELD*" + nl + Encoded("TBL_CONTACT.FULLNAME") + nl + "Footer" + nl, File.ReadAllText(Path.Combine(layouts, "Contact.cly")));
        // Lower-case "company" still resolves to NAME, while "Unknown" matches no field and
        // becomes "NoValue".
        Assert.Equal("*LAYOUTFIELD*" + nl + Encoded("TBL_COMPANY.NAME") + nl + "*LAYOUTFIELD*" + nl + "NoValue" + nl, File.ReadAllText(Path.Combine(layouts, "Company.cly")));

        using (FileStream log = File.OpenRead(Logger.GetInstance.LogFile))
        {
            log.Seek(logged, SeekOrigin.Begin);
            string lines = new StreamReader(log).ReadToEnd();
            Assert.Contains("INFO Region", lines);
            Assert.Contains("INFO Size", lines);
        }
    }

    [Fact]
    public void LayoutNamedOutsideTheLayoutsFolderEndsTheImportWithItsMessage()
    {
        Host(out string database, Target);
        // The first layout's name climbs out of the Layouts folder. The second layout is there to
        // show that nothing after the bad one is written.
        string file = SchemaFile(
            new ActLayout { LayoutName = Path.Combine("..", "Escape.cly"), LayoutType = CRecordType.Contact, LayoutData = "x" },
            new ActLayout { LayoutName = "After.cly", LayoutType = CRecordType.Contact, LayoutData = "x" });
        using (ImportSchemaForm form = new ImportSchemaForm())
        {
            // Exactly one message box is expected; the wizard stays on the progress page with Back
            // and Cancel enabled so the user can go back.
            Assert.Single(Import(form, file));

            Assert.Equal(ProgressPage, Get<WizardControl>(form, "wizardControl").SelectedPageIndex);
            Assert.True(IsEnabled(form, "< Back") && IsEnabled(form, "Cancel"));
            string folder = Path.GetDirectoryName(database);
            Assert.False(File.Exists(Path.Combine(folder, "Escape.cly")));
            Assert.False(File.Exists(Path.Combine(folder, "Layouts", "After.cly")));
        }
    }

    [Fact]
    public void NextWithNoTableCheckedSaysSoAndStays()
    {
        Host(out _, Target);
        using (ImportSchemaForm form = new ImportSchemaForm())
        {
            form.Show();
            Get<TextEdit>(form, "fileNameTextEdit").Text = SchemaFile();
            Click(form, "Next >");
            Get<SimpleButton>(form, "selectAllButton").PerformClick();
            Get<SimpleButton>(form, "clearAllButton").PerformClick();

            Assert.Single(ClosingMessageBoxes(() => Click(form, "Next >")));
            // Index 2 is the table list, so the wizard did not move on.
            Assert.Equal(2, Get<WizardControl>(form, "wizardControl").SelectedPageIndex);
        }
    }

    [Fact]
    public void WindowWillNotCloseWhileTheImportRuns()
    {
        Host(out _, Target);
        ImportSchemaForm form = new ImportSchemaForm();
        form.Show();
        Get<TextEdit>(form, "fileNameTextEdit").Text = SchemaFile();
        WizardControl wizard = Get<WizardControl>(form, "wizardControl");
        // The page index is set directly instead of clicking Next, and moving to the progress page
        // is what starts the import.
        wizard.SelectedPageIndex = 2;
        Get<SimpleButton>(form, "selectAllButton").PerformClick();

        wizard.SelectedPageIndex = ProgressPage;
        // The test expects this Close to be refused while the worker is still busy, so the form is
        // not disposed.
        form.Close();

        Assert.False(form.IsDisposed);
        WaitFor(() => !Get<BackgroundWorker>(form, "backgroundWorker").IsBusy);
        // Once the worker has finished, the same Close goes through and disposes the form.
        form.Close();
        Assert.True(form.IsDisposed);
    }
}
