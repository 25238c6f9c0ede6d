/*
 * Exports the host database's schema to one file the user picks: the checked record types with
 * their field definitions, plus every user and pick list. Load fills the table list from the
 * RecordType enum, and SelectedPageChanging stops forward moves from the tables page with nothing
 * checked or from the location page with no path. Reaching the progress page starts a
 * BackgroundWorker, after the checked items and the file name have been copied into fields for
 * DoWork to read. DoWork reports one step per table, serializes everything, then uses Invoke to
 * move forward one page on success or back one page after showing the error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Act.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using ValroTix.Shared;

namespace ValroTix.UI.Entry.Forms
{
    public partial class ExportSchemaForm : RibbonForm
    {
        // Read on the UI thread when the export starts, so that the worker does not touch the controls.
        private List<DevExpress.XtraEditors.Controls.CheckedListBoxItem> checkedTables;
        /// <summary>
        /// The location text, copied on the UI thread before the worker starts; DoWork passes it to
        /// the serializer.
        /// </summary>
        private string schemaFileName;

        public ExportSchemaForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes the form from the completion page. It is attached in Load, not in the designer
        /// code.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            this.Close();
        }

        #region Event Handlers

        /// <summary>
        /// Lists the host's record types as the tables, and wires FinishClick, which the designer
        /// does not.
        /// </summary>
        private void ExportSchemaForm_Load(object sender, EventArgs e)
        {
            this.wizardControl1.FinishClick += new CancelEventHandler(this.wizardControl1_FinishClick);

            // Each RecordType value becomes one item whose Value is the enum value itself. DoWork
            // later matches items back to record types by this value's ToString name.
            foreach (Act.Framework.RecordType recordType in Enum.GetValues(typeof(Act.Framework.RecordType)))
            {
                this.tablesCheckedListBox.Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem(recordType));
            }
        }

        private void selectAllButton_Click(object sender, EventArgs e)
        {
            this.tablesCheckedListBox.CheckAll();
        }

        private void clearAllButton_Click(object sender, EventArgs e)
        {
            this.tablesCheckedListBox.UnCheckAll();
        }

        /// <summary>
        /// The dialog opens on the desktop with the filter from Messages. Only an OK result
        /// replaces the path, so cancelling keeps the previous choice. The text edit is read-only,
        /// so this dialog is how the user sets the path.
        /// </summary>
        private void browseButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            sfd.Filter = Messages.schemafilter;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                locationTextEdit.Text = sfd.FileName;
            }
            sfd.Dispose();
        }

        /// <summary>
        /// Checks run only when moving Forward off a page, so going back is never blocked. Setting
        /// e.Cancel keeps the wizard on the current page after the message.
        /// </summary>
        private void wizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            if (e.PrevPage == tablesWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                if (this.tablesCheckedListBox.CheckedIndices.Count == 0)
                {
                    MessageBox.Show(Messages.tablenotselected, Messages.changepage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                }
            }

            else if (e.PrevPage == locationWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // Only a null or empty text blocks the move; the path is not otherwise checked
                // here.
                if (String.IsNullOrEmpty(locationTextEdit.Text))
                {
                    MessageBox.Show(Messages.locationnotspecified, Messages.changepage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The export starts when the progress page becomes selected. That page allows no Back,
        /// Next, Cancel or Finish, so the wizard stays there until DoWork changes the page.
        /// </summary>
        private void wizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            if (e.Page == progressWizardPage)
            {
                LoadingAndScriptExport();
            }
        }

        private void LoadingAndScriptExport()
        {
         
            // ReportProgress sends the running table count, not a real percentage, so the maximum
            // is the table count. With 3 tables the bar gets 1, 2, 3 and is full once the last
            // table begins, before its fields are read and before the file is saved.
            this.progressBar.Properties.Maximum = this.tablesCheckedListBox.CheckedItems.Count;

            // A new worker is made each time the progress page is reached, for example after a
            // failure sends the wizard back and the user presses Next again. WorkerReportsProgress
            // must be true, or ReportProgress throws InvalidOperationException.
            backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            backgroundWorker1.DoWork += new DoWorkEventHandler(DoWork);
            backgroundWorker1.WorkerReportsProgress = true;

            // A snapshot list, so the worker never reads the checked list control from its own
            // thread.
            checkedTables = this.tablesCheckedListBox.CheckedItems.Cast<DevExpress.XtraEditors.Controls.CheckedListBoxItem>().ToList();
            schemaFileName = locationTextEdit.Text;
            // Both fields must be set before this call, because DoWork reads them as soon as it
            // starts.
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Raised on the thread that started the worker, here the UI thread, so the control is set
        /// directly.
        /// </summary>
        void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressBar.EditValue = e.ProgressPercentage;
        }

        private void wizardControl1_Click(object sender, EventArgs e)
        {
           
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Runs on a worker thread. No RunWorkerCompleted handler is attached, so the outcome is
        /// handled by the Invoke calls at the end of the try block and in the catch. Any exception,
        /// from reading data or from saving, ends up in the catch.
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                //############################################ Schemas ################################################

                List<ValroTix.Export.TableSchemaForExport> expSchemaList = new List<ValroTix.Export.TableSchemaForExport>();
                List<ValroTix.Export.DatabaseUser> userList = new List<ValroTix.Export.DatabaseUser>();
                List<ValroTix.Export.ActPickList> pickListList = new List<ValroTix.Export.ActPickList>();

                // Users and pick lists are gathered on every export, whatever tables are checked.
                var fwk = ActHelper.GetActFwk();

                foreach (Act.Framework.Users.User u in fwk.Users.Users)
                {
                    var userR = new ValroTix.Export.DatabaseUser();

                    userR.AllowDelete = u.AllowDelete;
                    userR.CanChangePassword = u.CanChangePassword;
                    userR.ContactName = u.Contact;
                    userR.DisplayName = u.DisplayName;
                    userR.ManageSyncSubscriptionList = u.ManageSyncSubscriptionList;
                    userR.MustChangePassword = u.MustChangePassword;
                    userR.PasswordExpires = u.PasswordExpires;
                    // The role ID and the two permission flags below come from the user's Role.
                    // CanI answers for one feature at a time.
                    userR.RoleID = u.Role.RoleID;
                    userR.UseAccountingLink = u.UseAccountingLink;
                    userR.UsePersonalFiles = u.UsePersonalFiles;
                    userR.UserLogOn = u.UserLogOn;
                    // Status is stored as its text name.
                    userR.Status = u.Status.ToString();
                    userR.AllowExport = u.Role.CanI(Act.Framework.Features.Feature.RoleUserExport);
                    userR.AllowRemoteAdmin = u.Role.CanI(Act.Framework.Features.Feature.ServerManagement);
                    userR.AllowHandheldDeviceSync = u.SyncHandhelds;

                    userList.Add(userR);
                }

                // Each pick list is copied with all its items. Value and Description both go
                // through GetObjectValue.
                foreach (Act.Framework.PickLists.PickList pickList in fwk.PickLists.GetPickLists())
                {
                    var exportedPickList = new ValroTix.Export.ActPickList();

                    exportedPickList.PicklistName = pickList.Name;
                    exportedPickList.AllowEdit = pickList.IsEditable;
                    exportedPickList.AutomaticallyAddItems = pickList.IsAutoInsert;

                    var items = new List<ValroTix.Export.PickListItemValue>();

                    foreach (Act.Framework.PickLists.PickListItem item in pickList.Items)
                    {
                        var itemValue = new ValroTix.Export.PickListItemValue();
                        itemValue.Value = ActHelper.GetObjectValue(item.Value);
                        itemValue.Description = ActHelper.GetObjectValue(item.Description);

                        items.Add(itemValue);
                    }

                    exportedPickList.Items = items;

                    pickListList.Add(exportedPickList);
                }

                // The count starts at 1 for the first table, so the last report equals the
                // progress bar's maximum.
                int tcount = 0;
                foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in checkedTables)
                {
                    tcount++;
                    (sender as System.ComponentModel.BackgroundWorker).ReportProgress(tcount);

                    var tableSchema = new ValroTix.Export.TableSchemaForExport();

                    // The table name is the item's RecordType name, the same text the match below
                    // compares.
                    tableSchema.TableName = item.Value.ToString();

                    // A checked item is matched to a RecordType by its enum name. If no name
                    // matches, Fields is never assigned and the table is still exported,
                    // without fields.
                    foreach (Act.Framework.RecordType t in Enum.GetValues(typeof(Act.Framework.RecordType)))
                    {
                        if (t.ToString() == item.Value.ToString())
                        {
                            var fieldsList = new List<ValroTix.Export.TableField>();

                            foreach (Act.Framework.Database.FieldDescriptor field in fwk.Fields.GetFields(t))
                            {
                                var exportedField = new ValroTix.Export.TableField();
                                // Alias becomes FieldName and Name becomes FieldDisplayName.
                                exportedField.FieldName = field.Alias;
                                exportedField.FieldDisplayName = field.Name;

                                // The host's field data type is mapped to CustomFieldType by name,
                                // case-sensitively. A name with no matching member makes
                                // Enum.Parse throw ArgumentException, which stops the whole export
                                // through the catch.
                                exportedField.FieldType = (ValroTix.Core.CustomFieldType)(Enum.Parse(typeof(ValroTix.Core.CustomFieldType), field.FieldDataType.ToString(), false));

                                exportedField.IsAllowBlank = field.AllowEmpty;
                                exportedField.IsTracked = field.IsTracked;
                                exportedField.IsLinkedDropdown = ActHelper.IsFieldLinkedToDropdown(field);

                                // Dropdown settings, length and precision all come from ActHelper.
                                // What they hold for a field without a dropdown is decided there.
                                exportedField.LinkedDropdown = ActHelper.GetLinkedDropdownName(field);
                                exportedField.IsAllowMultiSelect = ActHelper.GetDropdownMultiSelectProperty(field);
                                exportedField.IsDescriptionVisible = ActHelper.GetDropdownDescriptionProperty(field);
                                exportedField.IsLimitedToList = ActHelper.GetDropdownLimitToListProperty(field);
                                exportedField.IsTypeAhead = ActHelper.GetDropdownTypeAheadProperty(field);
                                exportedField.Length = ActHelper.GetFieldLengthProperty(field);
                                exportedField.LeftPrecision = ActHelper.GetFieldLeftPrecisionProperty(field);
                                exportedField.RightPrecision = ActHelper.GetFieldRightPrecisionProperty(field);

                                exportedField.DefaultValue = ActHelper.GetFieldDefaultValue(field);

                                fieldsList.Add(exportedField);
                            }

                            tableSchema.Fields = fieldsList;
                        }
                    }

                    expSchemaList.Add(tableSchema);
                }

                // With zero checked tables no file is written, but the wizard still moves on to
                // the completion page.
                if (checkedTables.Count > 0)
                {
                    ValroTix.Export.SchemaSerializer schemaSerializer = new ValroTix.Export.SchemaSerializer();

                    // One object carries tables, users and pick lists, and SaveScript writes it to
                    // the chosen path.
                    schemaSerializer.SaveScript(new ValroTix.Export.DatabaseSchemaObject()
                    {
                        TableSchemas = expSchemaList,
                        Users = userList,
                        Picklists = pickListList
                    }, schemaFileName);
                }

                // Invoke runs the page change on the UI thread and waits for it. One page past the
                // progress page is the completion page.
                this.Invoke(new MethodInvoker(delegate
                                                    {
                                                        this.wizardControl1.SelectedPageIndex = this.wizardControl1.SelectedPageIndex + 1;
                                                    })
                                            );
            }
            catch (Exception ex)
            {
                // After the message, one page back from the progress page is the ready page, where
                // Next starts a fresh export.
                this.Invoke(new MethodInvoker(delegate
                                                {
                                                    MessageBox.Show(Messages.exportfailedtoexport + ex.Message, Messages.changepage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    this.wizardControl1.SelectedPageIndex = this.wizardControl1.SelectedPageIndex - 1;
                                                })
                                              );
            }
        }
        #endregion
    }
}
