/*
 * Runs a wizard that imports a saved schema into the open Act database. The file named on the file
 * page, or for an external request a temp file named after the current database, is deserialized
 * when the tables page is entered. Its table names fill a checklist. Entering the progress page
 * starts a BackgroundWorker that locks the database and suspends schema notifications. It then
 * optionally creates users, creates missing picklists, adds missing fields to the checked tables
 * and optionally writes layout files before moving to the completion page. The schemaObject field
 * carries the loaded schema from the page handler to the worker. Lock, field and template calls go
 * through Invoke, and a finally block always unlocks, resumes notifications and refreshes the
 * schema.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Act.Framework;
using Act.Framework.Contacts;
using Act.Framework.Database;
using Act.Framework.PickLists;
using Act.Framework.Users;
using ValroTix.Core;
using ValroTix.Export;
using ValroTix.Shared;
using ValroTix.Utilities;

namespace SchemaManager.ActPlugin
{
    public partial class ImportSchemaForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Private members

        /// <summary>
        /// Backing field for IsExternalRequest; read once in thisForm_Load to decide between the
        /// normal wizard start and the temp-file shortcut.
        /// </summary>
        private bool isExternalRequest = false;
        /// <summary>
        /// Set each time the tables page is entered and read later by the worker for users,
        /// picklists, table fields and layouts. Null after a failed load, which leaves the table
        /// list empty.
        /// </summary>
        private DatabaseSchemaObject schemaObject;

        /// <summary>
        /// Created anew by each StartImport call; thisForm_FormClosing checks it to refuse closing
        /// while an import runs.
        /// </summary>
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// Shared logger instance used for picklist and table progress lines and for load errors.
        /// </summary>
        private Logger logger = Logger.GetInstance;
        #endregion
        /// <summary>
        /// Gets or sets the value of whether the request is from an external program
        /// </summary>
        public bool IsExternalRequest
        {
            get { return isExternalRequest; }
            // Only code in the same assembly can mark a request as external, and it must do so
            // before the form loads, because Load reads the value once.
            internal set { isExternalRequest = value; }
        }


        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        public ImportSchemaForm()
        {
            // Builds the pages in the order welcome, file, tables, options, confirm, progress,
            // completion, and wires Load, FormClosing, the page events and the button clicks.
            InitializeComponent();
        }


        #endregion

        /// <summary>
        /// FinishClick is wired here, not in the designer. An external request reads the file that
        /// is named after the current database in the temp folder, and it skips straight to index 2
        /// of the Pages order, which is tablesWizardPage.
        /// </summary>
        void thisForm_Load(object sender, EventArgs e)
        {
            string fileName = string.Empty;

            // Subscribed on every Load, so Finish always just closes the form.
            this.wizardControl.FinishClick += new CancelEventHandler(this.wizardControl_FinishClick);

            // A normal request stops here and the wizard opens on its first page with an empty
            // file name.
            if (!this.IsExternalRequest)
            {
                return;
            }

            // Path is the temp folder plus the current database name with a resource suffix
            // appended, so each database has its own hand-off file.
            fileName = Path.Combine(Path.GetTempPath(), string.Concat(ActHelper.GetActFwk().CurrentDatabase, ResourceLookup.GetString(0)));
            // With no hand-off file there is nothing to import, so the error is logged and shown
            // and the form closes during Load.
            if (!File.Exists(fileName))
            {
                logger.LogAndPromptError("");
                this.Close();
                return;
            }

            // The text box is read-only in the designer, so code is the only way this path gets
            // in; the tables page reads it back from here.
            fileNameTextEdit.Text = fileName;
            // Selecting the tables page raises wizardControl_SelectedPageChanged, which loads this
            // file and lists its tables.
            this.wizardControl.SelectedPageIndex = 2;
        }

        void wizardControl_FinishClick(object sender, CancelEventArgs e)
        {
            // When the worker is still busy, for example while its finally block runs after
            // MoveToNextPage, thisForm_FormClosing cancels this close.
            this.Close();
        }

        void browseButton_Click(object sender, EventArgs e)
        {

            // Starts at the desktop with a file filter taken from the resource table.
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            fileDialog.Filter = ResourceLookup.GetString(42);

            // Only OK replaces the path; cancelling leaves any earlier choice in place.
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                fileNameTextEdit.Text = fileDialog.FileName;
            }
            // The dialog is disposed after use whatever the result.
            fileDialog.Dispose();
        }
        /// <summary>
        /// Arriving at the table list loads the chosen file and lists its tables; arriving at the
        /// progress page starts the import.
        /// </summary>
        void wizardControl_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            if (e.Page == tablesWizardPage)
            {
                // Cleared first so that going back and forward again does not list tables twice;
                // earlier check marks are lost as well.
                this.exportedObjectsList.Items.Clear();
                try
                {
                    // The file is reparsed on every arrival, so a new file chosen after going Back
                    // replaces the old schema.
                    this.schemaObject = new SchemaSerializer().LoadScript(fileNameTextEdit.Text);
                }
                catch (Exception ex)
                {
                    // Any load error is shown, and the null schema leaves the list empty, which
                    // the forward check in wizardControl_SelectedPageChanging then blocks.
                    this.schemaObject = null;
                    logger.LogAndPromptError(ex.Message);
                }

                if (this.schemaObject != null)
                {
                    // Names are listed in file order; the worker later maps each checked name back
                    // to its TableSchemaForExport by a case-insensitive match.
                    foreach (TableSchemaForExport table in this.schemaObject.TableSchemas)
                    {
                        this.exportedObjectsList.Items.Add(table.TableName);
                    }
                }
            }
            else if (e.Page == progressWizardPage)
            {
                // The only place an import starts; navigation off the progress page is locked
                // until the worker finishes or fails.
                StartImport();
            }
        }

        void selectAllButton_Click(object sender, EventArgs e)
        {
            // CheckAll marks every listed table for import in one step.
            this.exportedObjectsList.CheckAll();
        }

        void clearAllButton_Click(object sender, EventArgs e)
        {
            // After this, Next is refused until a table is checked again.
            this.exportedObjectsList.UnCheckAll();
        }

        void wizardControl_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {

            // Only forward moves off the tables page are checked; Back is always allowed.
            if (e.PrevPage == tablesWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {

                // At least one table must be checked, e.g. zero checked shows the resource message
                // and stays on the page.
                if (this.exportedObjectsList.CheckedIndices.Count <= 0)
                {
                    MessageBox.Show(ResourceLookup.GetString(110),
                        ResourceLookup.GetString(198), MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    // Cancelling the change keeps the wizard on the tables page.
                    e.Cancel = true;
                }
            }
        }

        private void StartImport()
        {
            // One bar step per checked table; the worker raises its counter once per table, so
            // three checked tables give a bar that ends at 3 of 3.
            this.progressBar.Properties.Maximum = this.exportedObjectsList.CheckedItems.Count;
            // Back and Cancel stay off while the worker runs; the worker's error handler turns
            // them back on.
            this.progressWizardPage.AllowBack = false;
            this.progressWizardPage.AllowCancel = false;

            // A fresh worker each run; the field keeps it for the closing check.
            this.backgroundWorker = new BackgroundWorker();
            this.backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.DoWork += new DoWorkEventHandler(this.backgroundWorker_DoWork);
            // ReportProgress needs this flag set before the worker starts, or it throws
            // InvalidOperationException.
            this.backgroundWorker.WorkerReportsProgress = true;
            // No completion handler is attached; DoWork itself moves to the next page or shows the
            // error.
            this.backgroundWorker.RunWorkerAsync();
        }

        void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread; the value is the table counter, not a percentage, and matches
            // the Maximum set in StartImport.
            this.progressBar.EditValue = e.ProgressPercentage;

            // ReportProgress calls with only a number pass no state, so they move the bar without
            // adding a status line.
            if (e.UserState != null)
            {
                AddStatusMessage((string)e.UserState);
            }
        }

        private void AddStatusMessage(string message)
        {
            DateTime now = DateTime.Now;
            // Appends the previous text, a resource prefix, the local time in current-culture
            // format, a resource separator, the message and a newline, so the log grows one line
            // per call.
            this.wizardStatus.Text = string.Concat(new string[] { this.wizardStatus.Text, ResourceLookup.GetString(278), now.ToString(), ResourceLookup.GetString(284), message, Environment.NewLine });
            // Moving the caret to the end and scrolling keeps the newest line in view.
            this.wizardStatus.SelectionStart = this.wizardStatus.Text.Length;
            this.wizardStatus.ScrollToCaret();
        }

        void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The sender is the worker created in StartImport, used here for progress reports.
            var worker = sender as BackgroundWorker;
            // Counts processed tables; it stays 0 through the user and picklist steps, so the bar
            // does not move until tables start.
            int i = 0;

            try
            {
                /* lock the database */
                worker.ReportProgress(i, ResourceLookup.GetString(294));
                // The lock call runs on the UI thread through Invoke, which blocks until it
                // returns, so the lock is in place before any schema change below.
                this.Invoke((MethodInvoker)delegate
                {
                    ActHelper.GetActFwk().Database.LockDatabase(
                        Act.Framework.DatabaseLockReason.SchemaExport);

                });

                worker.ReportProgress(i, ResourceLookup.GetString(330));
                // Suspended notifications are resumed after the tables step and again in the
                // finally block, so they are resumed on both success and failure.
                this.Invoke((MethodInvoker)delegate
                {
                    ActHelper.GetActFwk().Fields.SuspendSchemaChangeNotification();
                });

                /* import users */
                if (createUsers.Checked)
                {
                    worker.ReportProgress(i, "");
                    // Only runs when the create-users option on the options page is checked.
                    foreach (DatabaseUser user in this.schemaObject.Users)
                    {
                        worker.ReportProgress(i, string.Concat(ResourceLookup.GetString(364), user.UserLogOn));

                        // Logins are compared in lower case, e.g. an incoming login that differs
                        // only in case from an existing one counts as present and is skipped
                        // without any change.
                        if (ActHelper.GetActFwk().Users.Users.Where(x => x.UserLogOn.ToLower() == user.UserLogOn.ToLower()).FirstOrDefault() != null)
                        {
                            worker.ReportProgress(i, ResourceLookup.GetString(400));
                        }
                        else
                        {
                            worker.ReportProgress(i, ResourceLookup.GetString(440));

                            // The role is fetched by the ID stored in the file.
                            Act.Framework.Roles.Role userRole = ActHelper.GetActFwk().Roles.GetRole(user.RoleID);
                            // A contact is created and saved first because CreateUser takes that
                            // contact as the user's record.
                            Act.Framework.Contacts.Contact userContact = ActHelper.GetActFwk().Contacts.CreateContact();
                            userContact.FullName = user.DisplayName;
                            userContact.Update();

                            // The user is created with an empty password. The status text from the
                            // file is parsed by enum name, and an unknown name throws, which the
                            // outer catch turns into an aborted import.
                            Act.Framework.Users.User newUser =
                                (Act.Framework.Users.User)ActHelper.GetActFwk().Users.CreateUser(
                                user.UserLogOn, string.Empty, userRole, userContact,
                                 //Converts the string status to the enum value
                                (Act.Framework.Users.Status)Enum.Parse(typeof(Act.Framework.Users.Status), user.Status),
                                user.AllowHandheldDeviceSync, user.UseAccountingLink);

                            // These flags are copied after creation because CreateUser takes only
                            // login, password, role, contact, status and the two sync flags.
                            newUser.AllowDelete = user.AllowDelete;
                            newUser.CanChangePassword = user.CanChangePassword;
                            newUser.DisplayName = user.DisplayName;
                            newUser.ManageSyncSubscriptionList = user.ManageSyncSubscriptionList;
                            newUser.MustChangePassword = user.MustChangePassword;
                            newUser.PasswordExpires = user.PasswordExpires;

                            // set export data permission
                            try
                            {
                                // Any exception from adding or removing the export permission is
                                // swallowed by the empty catch, so user creation continues either
                                // way.
                                if (user.AllowExport == true)
                                {
                                    newUser.AddPermission((Act.Framework.Features.CustomFeature)Act.Framework.Features.FeatureManager.DataExchange_ExportData);
                                }

                                else
                                {
                                    newUser.RemovePermission((Act.Framework.Features.CustomFeature)Act.Framework.Features.FeatureManager.DataExchange_ExportData);
                                }
                            }
                            catch
                            { }

                            // set manage remote db permission
                            try
                            {
                                // Same pattern for the remote database permission: failures are
                                // ignored and the loop moves on.
                                if (user.AllowRemoteAdmin == true)
                                {
                                    newUser.AddPermission(Act.Framework.Features.FeatureManager.Database_ManageRemoteDatabases);
                                }

                                else
                                {
                                    newUser.RemovePermission(Act.Framework.Features.FeatureManager.Database_ManageRemoteDatabases);
                                }
                            }
                            catch
                            { }

                            // Reported only for newly created users; existing ones got their own
                            // message above.
                            worker.ReportProgress(i, ResourceLookup.GetString(478));
                        }
                    }
                }

                /* import picklists */
                logger.Log(ResourceLookup.GetString(504));
                // Picklists are always imported, whatever the options, and before the tables, so a
                // linked-dropdown field further down can find its picklist by name.
                worker.ReportProgress(i, ResourceLookup.GetString(546));

                foreach (ActPickList pickList in this.schemaObject.Picklists)
                {
                    logger.Log(string.Concat(ResourceLookup.GetString(588), pickList.PicklistName));
                    worker.ReportProgress(i, string.Concat(ResourceLookup.GetString(632), pickList.PicklistName));

                    // Lookup by name decides between leaving the picklist as is and creating it.
                    Act.Framework.PickLists.PickList existingPickList = ActHelper.GetActFwk().PickLists.GetPickListByName(pickList.PicklistName);

                    // if picklist already exists, do not modify or overwrite
                    if (existingPickList != null)
                    {
                        logger.Log(ResourceLookup.GetString(658));
                        worker.ReportProgress(i, ResourceLookup.GetString(658));
                    }

                    else
                    {
                        // create picklist
                        Act.Framework.PickLists.PickList newPickList = (Act.Framework.PickLists.PickList)ActHelper.GetActFwk().PickLists.CreatePickList(Act.Framework.PickLists.PickListType.Custom, pickList.PicklistName);
                        // The auto-insert and editable flags come straight from the file.
                        newPickList.IsAutoInsert = pickList.AutomaticallyAddItems;
                        newPickList.IsEditable = pickList.AllowEdit;

                        // add items
                        List<string> items = new List<string>();
                        // Items are de-duplicated by their string form, e.g. values A, B, A add A
                        // and B only, and the first A keeps its description.
                        foreach (PickListItemValue pickListItem in pickList.Items)
                        {
                            // Value is compared by its ToString text, while the new item below is
                            // built from the original Value.
                            string value = pickListItem.Value.ToString();

                            // do not add items that already exist
                            if (items.Contains(value))
                            {
                                continue;
                            }

                            items.Add(value);

                            Act.Framework.PickLists.PickListItem newPickListItem = new Act.Framework.PickLists.PickListItem(pickListItem.Value, pickListItem.Description.ToString());
                            newPickList.Items.Add(newPickListItem);
                        }

                        // Items are only added in memory above; this call stores the picklist with
                        // them.
                        ActHelper.GetActFwk().PickLists.UpdatePickList(newPickList);
                        logger.Log(ResourceLookup.GetString(710));
                        worker.ReportProgress(i, ResourceLookup.GetString(744));
                    }
                }

                logger.Log(ResourceLookup.GetString(776));
                worker.ReportProgress(i, ResourceLookup.GetString(838));

                // Walks the tables checked on the tables page, in list order.
                foreach (object checkedItem in this.exportedObjectsList.CheckedItems)
                {
                    // Incremented before reporting, so the bar shows 1 for the first table and
                    // reaches Maximum on the last.
                    i++;
                    worker.ReportProgress(i);

                    string tableName = checkedItem.ToString();
                    worker.ReportProgress(i, string.Concat(ResourceLookup.GetString(898), tableName));

                    CRecordType type = CRecordType.Contact;

                    // The checked name came from this schema's own TableName list, so the
                    // case-insensitive match finds the same table.
                    TableSchemaForExport tsForExport = schemaObject.TableSchemas.Where(x => x.TableName.ToLower() == tableName.ToLower()).FirstOrDefault();

                    // Only the four table names that the branches below map to contact, group,
                    // company and opportunity records are processed; any other checked table gets
                    // its progress step and nothing else.
                    if (tsForExport.TableName == ResourceLookup.GetString(938) || tsForExport.TableName == ResourceLookup.GetString(956) || tsForExport.TableName == ResourceLookup.GetString(970) || tsForExport.TableName == ResourceLookup.GetString(988))
                    {

                        worker.ReportProgress(i, ResourceLookup.GetString(1014));
                        // sort the fields
                        tsForExport.Fields.Sort(delegate(TableField b, TableField a) { return a.FieldDisplayName.CompareTo(b.FieldDisplayName); });


                        // The counter feeds messages like 3 of 12; skipped fields still count.
                        int numberOfFields = tsForExport.Fields.Count;
                        int ct = 0;
                        foreach (TableField f in tsForExport.Fields)
                        {
                            ct++;
                            worker.ReportProgress(i, string.Concat(ResourceLookup.GetString(1050), ct, ResourceLookup.GetString(1088), numberOfFields, ResourceLookup.GetString(1094), f.FieldDisplayName));

                            Act.Framework.Database.FieldDescriptor field = null;

                            // For these names, which use resource 1104 where the filter above used
                            // 988, a field whose type text equals resource 1128 is skipped before
                            // any lookup.
                            if (tableName == ResourceLookup.GetString(938) || tableName == ResourceLookup.GetString(970) ||
                                tableName == ResourceLookup.GetString(956) || tableName == ResourceLookup.GetString(1104))
                            {
                                CustomFieldType ctype = f.FieldType;

                                if (ctype.ToString() == ResourceLookup.GetString(1128))
                                {
                                    continue;
                                }
                            }

                            // Contact branch. The file's CustomFieldType name is parsed into
                            // FieldDataType by name, so a type name with no match throws and
                            // aborts the import.
                            if (tableName == ResourceLookup.GetString(938))
                            {
                                // Contact table
                                type = CRecordType.Contact;
                                Act.Framework.Database.FieldDataType fieldDataType = (Act.Framework.Database.FieldDataType)Enum.Parse(typeof(Act.Framework.Database.FieldDataType), f.FieldType.ToString());

                                Act.Framework.MutableEntities.MutableEntityFieldDescriptor existingField = null;
                                // Phone fields are matched by the name returned from
                                // GetRealPhoneFieldName, while other fields use the display name
                                // as stored.
                                if (fieldDataType == Act.Framework.Database.FieldDataType.Phone)
                                {
                                    existingField = ActHelper.GetContactFieldByDisplayName(ActHelper.GetRealPhoneFieldName(f.FieldDisplayName));
                                }
                                else
                                {
                                    existingField = ActHelper.GetContactFieldByDisplayName(f.FieldDisplayName);
                                }

                                // Only missing fields are created; an existing field is reported
                                // and left unchanged.
                                if (existingField == null)
                                {
                                    if (fieldDataType == Act.Framework.Database.FieldDataType.Phone)
                                    {
                                        // A phone becomes a phone template, not a field, and is
                                        // saved on the UI thread. Exceptions whose message
                                        // contains resource 7224 are ignored. Others are rethrown,
                                        // come back out of Invoke and end the import through the
                                        // outer catch.
                                        this.Invoke((MethodInvoker)delegate
                                        {
                                            string phoneName = ActHelper.GetRealPhoneFieldName(f.FieldDisplayName);
                                            try
                                            {
                                                // The record type is converted by enum name from
                                                // CRecordType to the Act RecordType.
                                                PhoneTemplate phone = new PhoneTemplate(phoneName, (Act.Framework.RecordType)Enum.Parse(typeof(Act.Framework.RecordType), type.ToString()));
                                                Act.Framework.Database.TemplateManager tm = new TemplateManager(ActHelper.GetActFwk());
                                                // Only the contact branch fetches the contact phone
                                                // templates before saving; the returned list is not
                                                // used.
                                                tm.GetPhoneTemplates(Act.Framework.RecordType.Contact);
                                                tm.Save(phone);
                                            }
                                            catch (Exception ex)
                                            {
                                                if (!ex.Message.Contains(ResourceLookup.GetString(7224)))
                                                {
                                                    throw ex;
                                                }
                                            }
                                        });
                                        // No FieldDescriptor is built for phones, so the save
                                        // steps below are skipped.
                                        continue;
                                    }
                                    else
                                    {
                                        // The contact descriptor gets only the display name, while
                                        // the other branches also pass f.FieldName.
                                        field = new FieldDescriptor(f.FieldDisplayName, RecordType.Contact, fieldDataType);
                                        worker.ReportProgress(i, ResourceLookup.GetString(1148));
                                    }
                                }
                                else
                                {
                                    // Existing contact field: report it and move to the next
                                    // field.
                                    worker.ReportProgress(i, ResourceLookup.GetString(1178));
                                    continue;
                                }
                            }
                            else if (tableName == ResourceLookup.GetString(970))
                            {
                                //Company
                                type = CRecordType.Company;
                                // Company branch: same lookup, phone-template and create-or-skip
                                // steps as the contact branch, using company lookups and passing
                                // FieldName to the descriptor.
                                Act.Framework.Database.FieldDataType fieldDataType = (Act.Framework.Database.FieldDataType)Enum.Parse(typeof(Act.Framework.Database.FieldDataType), f.FieldType.ToString());

                                Act.Framework.MutableEntities.MutableEntityFieldDescriptor existingField = null;
                                if (fieldDataType == Act.Framework.Database.FieldDataType.Phone)
                                {
                                    existingField = ActHelper.GetCompanyFieldByDisplayName(ActHelper.GetRealPhoneFieldName(f.FieldDisplayName));
                                }
                                else
                                {
                                    existingField = ActHelper.GetCompanyFieldByDisplayName(f.FieldDisplayName);
                                }

                                if (existingField == null)
                                {
                                    if (fieldDataType == Act.Framework.Database.FieldDataType.Phone)
                                    {
                                        this.Invoke((MethodInvoker)delegate
                                        {
                                            string phoneName = ActHelper.GetRealPhoneFieldName(f.FieldDisplayName);
                                            try
                                            {
                                                PhoneTemplate phone = new PhoneTemplate(phoneName, (Act.Framework.RecordType)Enum.Parse(typeof(Act.Framework.RecordType), type.ToString()));
                                                Act.Framework.Database.TemplateManager tm = new TemplateManager(ActHelper.GetActFwk());
                                                tm.Save(phone);
                                            }
                                            catch (Exception ex)
                                            {
                                                if (!ex.Message.Contains(ResourceLookup.GetString(7224)))
                                                {
                                                    throw ex;
                                                }
                                            }
                                        });

                                        continue;
                                    }

                                    else
                                    {
                                        field = new FieldDescriptor(f.FieldDisplayName, f.FieldName, RecordType.Company, (Act.Framework.Database.FieldDataType)Enum.Parse(typeof(Act.Framework.Database.FieldDataType), f.FieldType.ToString()));
                                        worker.ReportProgress(i, ResourceLookup.GetString(1148));
                                    }
                                }
                                else
                                {
                                    worker.ReportProgress(i, ResourceLookup.GetString(1178));
                                    continue;
                                }
                            }
                            else if (tableName == ResourceLookup.GetString(956))
                            {
                                //Group
                                type = CRecordType.Group;
                                // Group branch: same steps as the company branch with group
                                // lookups and the Group record type.
                                Act.Framework.Database.FieldDataType fieldDataType = (Act.Framework.Database.FieldDataType)Enum.Parse(typeof(Act.Framework.Database.FieldDataType), f.FieldType.ToString());

                                Act.Framework.MutableEntities.MutableEntityFieldDescriptor existingField = null;
                                if (fieldDataType == Act.Framework.Database.FieldDataType.Phone)
                                {
                                    existingField = ActHelper.GetGroupFieldByDisplayName(ActHelper.GetRealPhoneFieldName(f.FieldDisplayName));
                                }
                                else
                                {
                                    existingField = ActHelper.GetGroupFieldByDisplayName(f.FieldDisplayName);
                                }

                                if (existingField == null)
                                {
                                    if (fieldDataType == Act.Framework.Database.FieldDataType.Phone)
                                    {
                                        this.Invoke((MethodInvoker)delegate
                                        {
                                            string phoneName = ActHelper.GetRealPhoneFieldName(f.FieldDisplayName);
                                            try
                                            {
                                                PhoneTemplate phone = new PhoneTemplate(phoneName, (Act.Framework.RecordType)Enum.Parse(typeof(Act.Framework.RecordType), type.ToString()));
                                                Act.Framework.Database.TemplateManager tm = new TemplateManager(ActHelper.GetActFwk());
                                                tm.Save(phone);
                                            }
                                            catch (Exception ex)
                                            {
                                                if (!ex.Message.Contains(ResourceLookup.GetString(7224)))
                                                {
                                                    throw ex;
                                                }
                                            }
                                        });

                                        continue;
                                    }

                                    else
                                    {
                                        field = new FieldDescriptor(f.FieldDisplayName, f.FieldName, RecordType.Group, (Act.Framework.Database.FieldDataType)Enum.Parse(typeof(Act.Framework.Database.FieldDataType), f.FieldType.ToString()));
                                        worker.ReportProgress(i, ResourceLookup.GetString(1148));
                                    }
                                }
                                else
                                {
                                    worker.ReportProgress(i, ResourceLookup.GetString(1178));
                                    continue;
                                }
                            }
                            else if (tableName == ResourceLookup.GetString(988))
                            {
                                //must be Opportunity
                                type = CRecordType.Opporunity;
                                // Opportunity branch: same steps again with opportunity lookups
                                // and the Opportunity record type.
                                Act.Framework.Database.FieldDataType fieldDataType = (Act.Framework.Database.FieldDataType)Enum.Parse(typeof(Act.Framework.Database.FieldDataType), f.FieldType.ToString());

                                Act.Framework.MutableEntities.MutableEntityFieldDescriptor existingField = null;
                                if (fieldDataType == Act.Framework.Database.FieldDataType.Phone)
                                {
                                    existingField = ActHelper.GetOpportunityFieldByDisplayName(ActHelper.GetRealPhoneFieldName(f.FieldDisplayName));
                                }
                                else
                                {
                                    existingField = ActHelper.GetOpportunityFieldByDisplayName(f.FieldDisplayName);
                                }

                                if (existingField == null)
                                {
                                    if (fieldDataType == Act.Framework.Database.FieldDataType.Phone)
                                    {
                                        this.Invoke((MethodInvoker)delegate
                                        {
                                            string phoneName = ActHelper.GetRealPhoneFieldName(f.FieldDisplayName);
                                            try
                                            {
                                                PhoneTemplate phone = new PhoneTemplate(phoneName, (Act.Framework.RecordType)Enum.Parse(typeof(Act.Framework.RecordType), type.ToString()));
                                                Act.Framework.Database.TemplateManager tm = new TemplateManager(ActHelper.GetActFwk());
                                                tm.Save(phone);
                                            }
                                            catch (Exception ex)
                                            {
                                                if (!ex.Message.Contains(ResourceLookup.GetString(7224)))
                                                {
                                                    throw ex;
                                                }
                                            }
                                        });
                                        continue;
                                    }

                                    else
                                    {
                                        field = new FieldDescriptor(f.FieldDisplayName, f.FieldName, RecordType.Opportunity, (Act.Framework.Database.FieldDataType)Enum.Parse(typeof(Act.Framework.Database.FieldDataType), f.FieldType.ToString()));
                                        worker.ReportProgress(i, ResourceLookup.GetString(1148));
                                    }
                                }
                                else
                                {
                                    worker.ReportProgress(i, ResourceLookup.GetString(1178));
                                    continue;
                                }
                            }
                            else
                            {
                                type = CRecordType.CustomTable;
                                continue; //don't handle here
                            }

                            // Calculated fields get a descriptor above but are never saved.
                            if (f.IsCalculated != true) //cannot handle these
                            {
                                // Blank and tracking rules come from the file.
                                field.AllowEmpty = f.IsAllowBlank;
                                field.IsTracked = f.IsTracked;

                                Act.Framework.Database.FieldDataType dataType = field.FieldDataType;

                                // Text-like types always receive the file's default value.
                                if (dataType == Act.Framework.Database.FieldDataType.Character
                                    || dataType == Act.Framework.Database.FieldDataType.InitialCaps
                                    || dataType == Act.Framework.Database.FieldDataType.Lowercase
                                    || dataType == Act.Framework.Database.FieldDataType.Uppercase
                                    || dataType == Act.Framework.Database.FieldDataType.Email)
                                {
                                    //set default value
                                    field.Attributes[Act.Framework.Database.FieldProperty.DefaultProperty] = (new Act.Framework.Database.DefaultValueAttribute(f.DefaultValue));
                                }

                                // Types outside the listed ones, for example YesNo, get the file's
                                // default only if the new descriptor already holds a default
                                // attribute; the text types above are set again here.
                                switch (dataType)
                                {
                                    case Act.Framework.Database.FieldDataType.Date:
                                    case Act.Framework.Database.FieldDataType.DateTime:
                                    case Act.Framework.Database.FieldDataType.Currency:
                                    case Act.Framework.Database.FieldDataType.Decimal:
                                    case Act.Framework.Database.FieldDataType.Memo:
                                    case Act.Framework.Database.FieldDataType.Number:
                                    case Act.Framework.Database.FieldDataType.Picture:
                                    case Act.Framework.Database.FieldDataType.Time:
                                        break;
                                    default:
                                        {
                                            if (field.Attributes.Contains(Act.Framework.Database.FieldProperty.DefaultProperty))
                                            {
                                                field.Attributes[Act.Framework.Database.FieldProperty.DefaultProperty] = (new Act.Framework.Database.DefaultValueAttribute(f.DefaultValue));
                                            }
                                        }
                                        break;
                                }

                                // Currency and Decimal take left and right precision from the
                                // file. The listed types get no length. Every other type gets the
                                // file's length only when it is above 0 and the descriptor already
                                // has a length attribute, e.g. length 0 keeps the descriptor's own
                                // value.
                                switch (dataType)
                                {
                                    case Act.Framework.Database.FieldDataType.Currency:
                                    case Act.Framework.Database.FieldDataType.Decimal:
                                        {
                                            field.Attributes[Act.Framework.Database.FieldProperty.DecimalPrecision] = (new Act.Framework.Database.DecimalPrecisionAttribute(f.LeftPrecision, f.RightPrecision));
                                        }
                                        break;

                                    case Act.Framework.Database.FieldDataType.YesNo:
                                    case Act.Framework.Database.FieldDataType.Date:
                                    case Act.Framework.Database.FieldDataType.DateTime:
                                    case Act.Framework.Database.FieldDataType.Memo:
                                    case Act.Framework.Database.FieldDataType.Number:
                                    case Act.Framework.Database.FieldDataType.Picture:
                                    case Act.Framework.Database.FieldDataType.Time:
                                        {

                                        }
                                        break;
                                    default:
                                        {

                                            if (f.Length > 0 && field.Attributes.Contains(Act.Framework.Database.FieldProperty.Length))
                                            {
                                                field.Attributes[Act.Framework.Database.FieldProperty.Length] = (new Act.Framework.Database.LengthAttribute(f.Length));
                                            }
                                        }
                                        break;
                                }

                                // The dropdown is found by name, which the picklist step above has
                                // created if it was missing from the database.
                                if (f.IsLinkedDropdown == true)
                                {
                                    Act.Framework.PickLists.PickList dropdown = (Act.Framework.PickLists.PickList)ActHelper.GetActFwk().PickLists.GetPickListByName(f.LinkedDropdown);
                                    field.Attributes[Act.Framework.Database.FieldProperty.PickListProperty] = (new Act.Framework.Database.PickListAttribute(dropdown, f.IsLimitedToList, f.IsAllowMultiSelect, f.IsTypeAhead, f.IsDescriptionVisible));
                                }

                                try
                                {
                                    // Save runs through Invoke, and an exception thrown inside it
                                    // comes back out of Invoke into this catch.
                                    this.Invoke((MethodInvoker)delegate
                                    {
                                        if (f.FieldType != CustomFieldType.Phone)
                                        {
                                            ActHelper.GetActFwk().Fields.Save(field);
                                        }
                                    });
                                }
                                catch (Exception ex)
                                {

                                    // The message is lowercased and checked against two resource
                                    // strings; a match skips this field, and any other error is
                                    // rethrown and ends the whole import.
                                    if (ex.Message.ToLower().Contains(ResourceLookup.GetString(1222)) || ex.Message.ToLower().Contains(ResourceLookup.GetString(1272)))
                                    {
                                        //field cannot be saved, ignore the error
                                    }
                                    else
                                        throw ex;
                                }
                                // Reset before the next field; each field builds its own
                                // descriptor.
                                field = null;

                            }
                        }
                    }
                }

                // Resumed and refreshed here so the new fields are live before layouts are
                // written; the finally block does both again.
                this.Invoke((MethodInvoker)delegate
                {
                    ActHelper.GetActFwk().Fields.ResumeSchemaChangeNotification();
                });

                this.Invoke((MethodInvoker)delegate
                {
                    ActHelper.GetActFwk().Fields.RefreshSchema(true);
                });

                // Layouts are written only when the create-layouts option is checked.
                if (createLayouts.Checked)
                {
                    string layoutFolder = ActHelper.GetLayoutsFolder();

                    foreach (ActLayout act in this.schemaObject.ActLayouts)
                    {
                        string layoutName = act.LayoutName;

                        worker.ReportProgress(i, string.Concat(ResourceLookup.GetString(1354), act.LayoutName));
                        worker.ReportProgress(i, ResourceLookup.GetString(1392));

                        // Turns the stored layout type and data into the text written to disk.
                        string layout = LayoutExportManager.EncodeLayoutForImport(act.LayoutType, act.LayoutData);

                        worker.ReportProgress(i, ResourceLookup.GetString(1426));
                        // The name comes from the file, so a rooted or parent-relative name could
                        // point outside the layouts folder; IsPathInsideFolder guards against
                        // that.
                        string filePath = Path.Combine(layoutFolder, layoutName);
                        if (!IsPathInsideFolder(layoutFolder, filePath))
                        {
                            // Throwing stops the remaining layouts and steps through the outer
                            // catch; layouts already written stay on disk.
                            throw new InvalidDataException(string.Concat("Invalid layout name: ", layoutName));
                        }
                        // An existing layout file of the same name is overwritten, in UTF-8.
                        File.WriteAllText(filePath, layout, Encoding.UTF8);
                        worker.ReportProgress(i, ResourceLookup.GetString(1458));
                    }
                }
                // Reached only when every step succeeded; it moves from the progress page to the
                // completion page on the UI thread.
                this.Invoke(new MethodInvoker(this.MoveToNextPage));
            }
            catch (Exception ex)
            {
                // On any error the message is shown and Back and Cancel are enabled again, so the
                // user can leave the progress page.
                this.Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show(ex.Message, ResourceLookup.GetString(198), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    progressWizardPage.AllowBack = true;
                    progressWizardPage.AllowCancel = true;
                });
            }
            finally
            {
                // Runs after success and failure alike: unlock, resume and refresh each go through
                // their own Invoke, so on success resume and refresh run a second time.
                this.Invoke((MethodInvoker)delegate
                {
                    ActHelper.GetActFwk().Database.UnlockDatabase();
                });
                this.Invoke((MethodInvoker)delegate
                {
                    ActHelper.GetActFwk().Fields.ResumeSchemaChangeNotification();
                });
                this.Invoke((MethodInvoker)delegate
                {
                    ActHelper.GetActFwk().Fields.RefreshSchema(true);
                });
            }

        }

        private static bool IsPathInsideFolder(string folder, string path)
        {
            // An empty or null folder means the current directory. The trailing separator stops a
            // sibling such as a folder named Layouts2 from matching a base named Layouts.
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves parent segments, e.g. base C:\L with path C:\L\..\x gives C:\x,
            // which fails the prefix test.
            string full = Path.GetFullPath(path);
            // The comparison ignores case, and the length test rejects the folder itself, so only
            // paths strictly inside it pass.
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase) && full.Length > baseFull.Length;
        }

        private void MoveToNextPage()
        {
            // Called only from the worker via Invoke; from the progress page, index 5, it moves to
            // the completion page, index 6.
            this.wizardControl.SelectedPageIndex = this.wizardControl.SelectedPageIndex + 1;
        }

        private void thisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Blocks every close, whether from the title bar or Finish, while the worker is busy,
            // so the finally block that unlocks the database is not cut short by closing.
            if (this.backgroundWorker != null && this.backgroundWorker.IsBusy == true)
            {
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer pattern: components is null in this form, so only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportSchemaForm));
            this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            this.ribbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.tablesWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.clearAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.selectAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.listInstructionLabelText = new DevExpress.XtraEditors.LabelControl();
            this.exportedObjectsList = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.completionWizardPage = new DevExpress.XtraWizard.CompletionWizardPage();
            this.fileWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.fileNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.selectFileText = new DevExpress.XtraEditors.LabelControl();
            this.confirmWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.selectConfirmText = new DevExpress.XtraEditors.LabelControl();
            this.progressWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.statusText = new DevExpress.XtraEditors.LabelControl();
            this.wizardStatus = new DevExpress.XtraEditors.MemoEdit();
            this.progressText = new DevExpress.XtraEditors.LabelControl();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.optionsWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.createLayouts = new DevExpress.XtraEditors.CheckEdit();
            this.createUsers = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.tablesWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportedObjectsList)).BeginInit();
            this.fileWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileNameTextEdit.Properties)).BeginInit();
            this.confirmWizardPage.SuspendLayout();
            this.progressWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.optionsWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.createLayouts.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createUsers.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonPage
            // 
            this.ribbonPage.Name = ResourceLookup.GetString(1492);
            this.ribbonPage.Text = ResourceLookup.GetString(1492);
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 1;
            this.ribbon.Name = ResourceLookup.GetString(1518);
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbon.ShowQatLocationSelector = false;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(639, 27);
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            // 
            // wizardControl
            // 
            this.wizardControl.Controls.Add(this.welcomeWizardPage);
            this.wizardControl.Controls.Add(this.tablesWizardPage);
            this.wizardControl.Controls.Add(this.completionWizardPage);
            this.wizardControl.Controls.Add(this.fileWizardPage);
            this.wizardControl.Controls.Add(this.confirmWizardPage);
            this.wizardControl.Controls.Add(this.progressWizardPage);
            this.wizardControl.Controls.Add(this.optionsWizardPage);
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.Location = new System.Drawing.Point(0, 27);
            this.wizardControl.Name = ResourceLookup.GetString(1550);
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage,
            this.fileWizardPage,
            this.tablesWizardPage,
            this.optionsWizardPage,
            this.confirmWizardPage,
            this.progressWizardPage,
            this.completionWizardPage});
            this.wizardControl.Size = new System.Drawing.Size(639, 482);
            this.wizardControl.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl_SelectedPageChanged);
            this.wizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
            // 
            // welcomeWizardPage
            // 
            this.welcomeWizardPage.Name = ResourceLookup.GetString(1566);
            this.welcomeWizardPage.Size = new System.Drawing.Size(422, 349);
            this.welcomeWizardPage.Visible = false;
            // 
            // tablesWizardPage
            // 
            this.tablesWizardPage.Controls.Add(this.clearAllButton);
            this.tablesWizardPage.Controls.Add(this.selectAllButton);
            this.tablesWizardPage.Controls.Add(this.listInstructionLabelText);
            this.tablesWizardPage.Controls.Add(this.exportedObjectsList);
            this.tablesWizardPage.DescriptionText = ResourceLookup.GetString(1606);
            this.tablesWizardPage.Name = ResourceLookup.GetString(1748);
            this.tablesWizardPage.Size = new System.Drawing.Size(607, 337);
            this.tablesWizardPage.Text = ResourceLookup.GetString(1784);
            // 
            // clearAllButton
            // 
            this.clearAllButton.Location = new System.Drawing.Point(497, 286);
            this.clearAllButton.Name = ResourceLookup.GetString(1834);
            this.clearAllButton.Size = new System.Drawing.Size(107, 23);
            this.clearAllButton.TabIndex = 3;
            this.clearAllButton.Text = ResourceLookup.GetString(1866);
            this.clearAllButton.Click += new System.EventHandler(this.clearAllButton_Click);
            // 
            // selectAllButton
            // 
            this.selectAllButton.Location = new System.Drawing.Point(384, 286);
            this.selectAllButton.Name = ResourceLookup.GetString(1896);
            this.selectAllButton.Size = new System.Drawing.Size(107, 23);
            this.selectAllButton.TabIndex = 2;
            this.selectAllButton.Text = ResourceLookup.GetString(1924);
            this.selectAllButton.Click += new System.EventHandler(this.selectAllButton_Click);
            // 
            // listInstructionLabelText
            // 
            this.listInstructionLabelText.Location = new System.Drawing.Point(3, 14);
            this.listInstructionLabelText.Name = ResourceLookup.GetString(1950);
            this.listInstructionLabelText.Size = new System.Drawing.Size(81, 13);
            this.listInstructionLabelText.TabIndex = 1;
            this.listInstructionLabelText.Text = ResourceLookup.GetString(1980);
            // 
            // exportedObjectsList
            // 
            this.exportedObjectsList.CheckOnClick = true;
            this.exportedObjectsList.Cursor = System.Windows.Forms.Cursors.Default;
            this.exportedObjectsList.Location = new System.Drawing.Point(3, 33);
            this.exportedObjectsList.Name = ResourceLookup.GetString(2018);
            this.exportedObjectsList.Size = new System.Drawing.Size(604, 247);
            this.exportedObjectsList.TabIndex = 0;
            // 
            // completionWizardPage
            // 
            this.completionWizardPage.AllowBack = false;
            this.completionWizardPage.AllowCancel = false;
            this.completionWizardPage.FinishText = ResourceLookup.GetString(2036);
            this.completionWizardPage.Name = ResourceLookup.GetString(2314);
            this.completionWizardPage.Size = new System.Drawing.Size(422, 349);
            this.completionWizardPage.Text = ResourceLookup.GetString(2338);
            // 
            // fileWizardPage
            // 
            this.fileWizardPage.AllowBack = false;
            this.fileWizardPage.Controls.Add(this.browseButton);
            this.fileWizardPage.Controls.Add(this.fileNameTextEdit);
            this.fileWizardPage.Controls.Add(this.selectFileText);
            this.fileWizardPage.DescriptionText = "";
            this.fileWizardPage.Name = ResourceLookup.GetString(2408);
            this.fileWizardPage.Size = new System.Drawing.Size(607, 337);
            this.fileWizardPage.Text = ResourceLookup.GetString(2440);
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(565, 34);
            this.browseButton.Name = ResourceLookup.GetString(2466);
            this.browseButton.Size = new System.Drawing.Size(39, 23);
            this.browseButton.TabIndex = 2;
            this.browseButton.Text = ResourceLookup.GetString(2488);
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // fileNameTextEdit
            // 
            this.fileNameTextEdit.Location = new System.Drawing.Point(3, 36);
            this.fileNameTextEdit.MenuManager = this.ribbon;
            this.fileNameTextEdit.Name = ResourceLookup.GetString(2498);
            this.fileNameTextEdit.Properties.ReadOnly = true;
            this.fileNameTextEdit.Size = new System.Drawing.Size(556, 20);
            this.fileNameTextEdit.TabIndex = 1;
            // 
            // selectFileText
            // 
            this.selectFileText.Location = new System.Drawing.Point(3, 17);
            this.selectFileText.Name = ResourceLookup.GetString(2522);
            this.selectFileText.Size = new System.Drawing.Size(326, 13);
            this.selectFileText.TabIndex = 0;
            this.selectFileText.Text = ResourceLookup.GetString(2552);
            // 
            // confirmWizardPage
            // 
            this.confirmWizardPage.Controls.Add(this.selectConfirmText);
            this.confirmWizardPage.DescriptionText = "";
            this.confirmWizardPage.Name = ResourceLookup.GetString(2694);
            this.confirmWizardPage.Size = new System.Drawing.Size(607, 337);
            this.confirmWizardPage.Text = ResourceLookup.GetString(2716);
            // 
            // selectConfirmText
            // 
            this.selectConfirmText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.selectConfirmText.Location = new System.Drawing.Point(3, 12);
            this.selectConfirmText.Name = ResourceLookup.GetString(2744);
            this.selectConfirmText.Size = new System.Drawing.Size(601, 13);
            this.selectConfirmText.TabIndex = 0;
            this.selectConfirmText.Text = ResourceLookup.GetString(2774);
            // 
            // progressWizardPage
            // 
            this.progressWizardPage.AllowBack = false;
            this.progressWizardPage.AllowCancel = false;
            this.progressWizardPage.AllowDrop = true;
            this.progressWizardPage.AllowFinish = false;
            this.progressWizardPage.AllowNext = false;
            this.progressWizardPage.Controls.Add(this.statusText);
            this.progressWizardPage.Controls.Add(this.wizardStatus);
            this.progressWizardPage.Controls.Add(this.progressText);
            this.progressWizardPage.Controls.Add(this.progressBar);
            this.progressWizardPage.DescriptionText = "";
            this.progressWizardPage.Name = ResourceLookup.GetString(2982);
            this.progressWizardPage.Size = new System.Drawing.Size(607, 337);
            this.progressWizardPage.Text = ResourceLookup.GetString(3006);
            // 
            // statusText
            // 
            this.statusText.Location = new System.Drawing.Point(3, 67);
            this.statusText.Name = ResourceLookup.GetString(3042);
            this.statusText.Size = new System.Drawing.Size(52, 13);
            this.statusText.TabIndex = 3;
            this.statusText.Text = ResourceLookup.GetString(3072);
            // 
            // wizardStatus
            // 
            this.wizardStatus.Location = new System.Drawing.Point(3, 86);
            this.wizardStatus.MenuManager = this.ribbon;
            this.wizardStatus.Name = ResourceLookup.GetString(3096);
            this.wizardStatus.Properties.ReadOnly = true;
            this.wizardStatus.Size = new System.Drawing.Size(599, 248);
            this.wizardStatus.TabIndex = 2;
            // 
            // progressText
            // 
            this.progressText.Location = new System.Drawing.Point(3, 14);
            this.progressText.Name = ResourceLookup.GetString(3110);
            this.progressText.Size = new System.Drawing.Size(242, 13);
            this.progressText.TabIndex = 1;
            this.progressText.Text = ResourceLookup.GetString(3140);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(3, 33);
            this.progressBar.MenuManager = this.ribbon;
            this.progressBar.Name = ResourceLookup.GetString(3242);
            this.progressBar.Size = new System.Drawing.Size(599, 18);
            this.progressBar.TabIndex = 0;
            // 
            // optionsWizardPage
            // 
            this.optionsWizardPage.Controls.Add(this.createLayouts);
            this.optionsWizardPage.Controls.Add(this.createUsers);
            this.optionsWizardPage.DescriptionText = "";
            this.optionsWizardPage.Name = ResourceLookup.GetString(3284);
            this.optionsWizardPage.Size = new System.Drawing.Size(607, 337);
            this.optionsWizardPage.Text = ResourceLookup.GetString(3314);
            // 
            // createLayouts
            // 
            this.createLayouts.EditValue = true;
            this.createLayouts.Location = new System.Drawing.Point(10, 38);
            this.createLayouts.MenuManager = this.ribbon;
            this.createLayouts.Name = ResourceLookup.GetString(3368);
            this.createLayouts.Properties.Caption = ResourceLookup.GetString(3404);
            this.createLayouts.Size = new System.Drawing.Size(200, 19);
            this.createLayouts.TabIndex = 3;
            // 
            // createUsers
            // 
            this.createUsers.AutoSizeInLayoutControl = true;
            this.createUsers.EditValue = true;
            this.createUsers.Location = new System.Drawing.Point(10, 13);
            this.createUsers.MenuManager = this.ribbon;
            this.createUsers.Name = ResourceLookup.GetString(3444);
            this.createUsers.Properties.Caption = ResourceLookup.GetString(3476);
            this.createUsers.Size = new System.Drawing.Size(200, 19);
            this.createUsers.TabIndex = 0;
            // 
            // ImportSchemaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 509);
            this.Controls.Add(this.wizardControl);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceLookup.GetString(3504))));
            this.Name = ResourceLookup.GetString(3528);
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = ResourceLookup.GetString(3564);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.thisForm_FormClosing);
            this.Load += new System.EventHandler(this.thisForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.tablesWizardPage.ResumeLayout(false);
            this.tablesWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exportedObjectsList)).EndInit();
            this.fileWizardPage.ResumeLayout(false);
            this.fileWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileNameTextEdit.Properties)).EndInit();
            this.confirmWizardPage.ResumeLayout(false);
            this.progressWizardPage.ResumeLayout(false);
            this.progressWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.optionsWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.createLayouts.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createUsers.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Stays null here because no designer component is added to a container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.FormAssistant formAssistant1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage;
        private DevExpress.XtraWizard.WizardPage tablesWizardPage;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage;
        /// <summary>
        /// Holds table names as strings; its checked items define which tables the worker imports.
        /// </summary>
        private DevExpress.XtraEditors.CheckedListBoxControl exportedObjectsList;
        private DevExpress.XtraEditors.LabelControl listInstructionLabelText;
        private DevExpress.XtraWizard.WizardPage fileWizardPage;
        private DevExpress.XtraEditors.SimpleButton browseButton;
        private DevExpress.XtraEditors.TextEdit fileNameTextEdit;
        private DevExpress.XtraEditors.LabelControl selectFileText;
        private DevExpress.XtraWizard.WizardPage confirmWizardPage;
        private DevExpress.XtraEditors.LabelControl selectConfirmText;
        private DevExpress.XtraWizard.WizardPage progressWizardPage;
        private DevExpress.XtraEditors.LabelControl progressText;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.LabelControl statusText;
        private DevExpress.XtraEditors.MemoEdit wizardStatus;
        private DevExpress.XtraWizard.WizardPage optionsWizardPage;
        /// <summary>
        /// Both options start checked and are read by the worker when it reaches the user step and
        /// the layout step.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit createUsers;
        private DevExpress.XtraEditors.CheckEdit createLayouts;
        private DevExpress.XtraEditors.SimpleButton clearAllButton;
        private DevExpress.XtraEditors.SimpleButton selectAllButton;

    }
}
