namespace ValroTix.UI.Entry.Forms
{
    partial class ExportSchemaForm
    {
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.FormAssistant formAssistant1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage tablesWizardPage;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraEditors.CheckedListBoxControl tablesCheckedListBox;
        private DevExpress.XtraWizard.WizardPage locationWizardPage;
        private DevExpress.XtraEditors.SimpleButton browseButton;
        private DevExpress.XtraEditors.TextEdit locationTextEdit;
        private DevExpress.XtraEditors.LabelControl locationLabel;
        private DevExpress.XtraWizard.WizardPage readyWizardPage;
        private DevExpress.XtraEditors.LabelControl readyLabel;
        private DevExpress.XtraWizard.WizardPage progressWizardPage;
        private DevExpress.XtraEditors.LabelControl progressLabel;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraWizard.WizardPage optionsWizardPage;
        private DevExpress.XtraEditors.GroupControl optionsGroupControl;
        private DevExpress.XtraEditors.CheckEdit optionsCheckEdit;
        private DevExpress.XtraWizard.WizardPage listWizardPage;
        private DevExpress.XtraEditors.GroupControl tablesGroupControl;
        private DevExpress.XtraEditors.GroupControl listGroupControl;
        private DevExpress.XtraEditors.CheckedListBoxControl listCheckedListBox;
        private DevExpress.XtraEditors.SimpleButton selectAllButton;
        private DevExpress.XtraEditors.SimpleButton clearAllButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.tablesWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.selectAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.clearAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.tablesGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.tablesCheckedListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.locationWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.browseButton = new DevExpress.XtraEditors.SimpleButton();
            this.locationTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.locationLabel = new DevExpress.XtraEditors.LabelControl();
            this.readyWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.readyLabel = new DevExpress.XtraEditors.LabelControl();
            this.progressWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.progressLabel = new DevExpress.XtraEditors.LabelControl();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.optionsWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.optionsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.optionsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.listWizardPage = new DevExpress.XtraWizard.WizardPage();
            this.listGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.listCheckedListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.tablesWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablesGroupControl)).BeginInit();
            this.tablesGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablesCheckedListBox)).BeginInit();
            this.locationWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.locationTextEdit.Properties)).BeginInit();
            this.readyWizardPage.SuspendLayout();
            this.progressWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.optionsWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionsGroupControl)).BeginInit();
            this.optionsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionsCheckEdit.Properties)).BeginInit();
            this.listWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listGroupControl)).BeginInit();
            this.listGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listCheckedListBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "ribbonPage1";
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 1;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowCategoryInCaption = false;
            this.ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbonControl1.ShowQatLocationSelector = false;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(639, 27);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.tablesWizardPage);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.locationWizardPage);
            this.wizardControl1.Controls.Add(this.readyWizardPage);
            this.wizardControl1.Controls.Add(this.progressWizardPage);
            this.wizardControl1.Controls.Add(this.optionsWizardPage);
            this.wizardControl1.Controls.Add(this.listWizardPage);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.Location = new System.Drawing.Point(0, 27);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.tablesWizardPage,
            this.listWizardPage,
            this.optionsWizardPage,
            this.locationWizardPage,
            this.readyWizardPage,
            this.progressWizardPage,
            this.completionWizardPage1});
            this.wizardControl1.Size = new System.Drawing.Size(639, 482);
            this.wizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl1_SelectedPageChanged);
            this.wizardControl1.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl1_SelectedPageChanging);
            this.wizardControl1.Click += new System.EventHandler(this.wizardControl1_Click);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(422, 349);
            this.welcomeWizardPage1.Visible = false;
            // 
            // tablesWizardPage
            // 
            this.tablesWizardPage.AllowBack = false;
            this.tablesWizardPage.Controls.Add(this.selectAllButton);
            this.tablesWizardPage.Controls.Add(this.clearAllButton);
            this.tablesWizardPage.Controls.Add(this.tablesGroupControl);
            this.tablesWizardPage.DescriptionText = "Select the tables to export.";
            this.tablesWizardPage.Name = "tablesWizardPage";
            this.tablesWizardPage.Size = new System.Drawing.Size(607, 337);
            this.tablesWizardPage.Text = "Tables";
            // 
            // selectAllButton
            // 
            this.selectAllButton.Location = new System.Drawing.Point(487, 281);
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.Size = new System.Drawing.Size(117, 23);
            this.selectAllButton.TabIndex = 3;
            this.selectAllButton.Text = "Select All";
            this.selectAllButton.Click += new System.EventHandler(this.selectAllButton_Click);
            // 
            // clearAllButton
            // 
            this.clearAllButton.Location = new System.Drawing.Point(350, 281);
            this.clearAllButton.Name = "clearAllButton";
            this.clearAllButton.Size = new System.Drawing.Size(131, 23);
            this.clearAllButton.TabIndex = 2;
            this.clearAllButton.Text = "Clear Selection";
            this.clearAllButton.Click += new System.EventHandler(this.clearAllButton_Click);
            // 
            // tablesGroupControl
            // 
            this.tablesGroupControl.Controls.Add(this.tablesCheckedListBox);
            this.tablesGroupControl.Location = new System.Drawing.Point(0, 0);
            this.tablesGroupControl.Name = "tablesGroupControl";
            this.tablesGroupControl.Size = new System.Drawing.Size(607, 277);
            this.tablesGroupControl.TabIndex = 1;
            this.tablesGroupControl.Text = "Tables";
            // 
            // tablesCheckedListBox
            // 
            this.tablesCheckedListBox.CheckOnClick = true;
            this.tablesCheckedListBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.tablesCheckedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablesCheckedListBox.Location = new System.Drawing.Point(2, 20);
            this.tablesCheckedListBox.Name = "tablesCheckedListBox";
            this.tablesCheckedListBox.Size = new System.Drawing.Size(603, 255);
            this.tablesCheckedListBox.TabIndex = 0;
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.AllowBack = false;
            this.completionWizardPage1.AllowCancel = false;
            this.completionWizardPage1.FinishText = "The schema has been exported.";
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.Size = new System.Drawing.Size(422, 349);
            this.completionWizardPage1.Text = "Export Completed";
            // 
            // locationWizardPage
            // 
            this.locationWizardPage.Controls.Add(this.browseButton);
            this.locationWizardPage.Controls.Add(this.locationTextEdit);
            this.locationWizardPage.Controls.Add(this.locationLabel);
            this.locationWizardPage.DescriptionText = "";
            this.locationWizardPage.Name = "locationWizardPage";
            this.locationWizardPage.Size = new System.Drawing.Size(607, 337);
            this.locationWizardPage.Text = "Export Location";
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(565, 34);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(39, 23);
            this.browseButton.TabIndex = 2;
            this.browseButton.Text = "...";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // locationTextEdit
            // 
            this.locationTextEdit.Location = new System.Drawing.Point(3, 36);
            this.locationTextEdit.MenuManager = this.ribbonControl1;
            this.locationTextEdit.Name = "locationTextEdit";
            this.locationTextEdit.Properties.ReadOnly = true;
            this.locationTextEdit.Size = new System.Drawing.Size(556, 20);
            this.locationTextEdit.TabIndex = 1;
            // 
            // locationLabel
            // 
            this.locationLabel.Location = new System.Drawing.Point(3, 17);
            this.locationLabel.Name = "locationLabel";
            this.locationLabel.Size = new System.Drawing.Size(287, 13);
            this.locationLabel.TabIndex = 0;
            this.locationLabel.Text = "Choose where to save the schema file:";
            // 
            // readyWizardPage
            // 
            this.readyWizardPage.Controls.Add(this.readyLabel);
            this.readyWizardPage.DescriptionText = "";
            this.readyWizardPage.Name = "readyWizardPage";
            this.readyWizardPage.Size = new System.Drawing.Size(607, 337);
            this.readyWizardPage.Text = "Ready to Export";
            // 
            // readyLabel
            // 
            this.readyLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.readyLabel.Location = new System.Drawing.Point(3, 12);
            this.readyLabel.Name = "readyLabel";
            this.readyLabel.Size = new System.Drawing.Size(601, 13);
            this.readyLabel.TabIndex = 0;
            this.readyLabel.Text = "Click Next to start the export.";
            // 
            // progressWizardPage
            // 
            this.progressWizardPage.AllowBack = false;
            this.progressWizardPage.AllowCancel = false;
            this.progressWizardPage.AllowDrop = true;
            this.progressWizardPage.AllowFinish = false;
            this.progressWizardPage.AllowNext = false;
            this.progressWizardPage.Controls.Add(this.progressLabel);
            this.progressWizardPage.Controls.Add(this.progressBar);
            this.progressWizardPage.DescriptionText = "";
            this.progressWizardPage.Name = "progressWizardPage";
            this.progressWizardPage.Size = new System.Drawing.Size(607, 337);
            this.progressWizardPage.Text = "Exporting";
            // 
            // progressLabel
            // 
            this.progressLabel.Location = new System.Drawing.Point(3, 14);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(244, 13);
            this.progressLabel.TabIndex = 1;
            this.progressLabel.Text = "Exporting schema, please wait...";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(3, 33);
            this.progressBar.MenuManager = this.ribbonControl1;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(599, 18);
            this.progressBar.TabIndex = 0;
            // 
            // optionsWizardPage
            // 
            this.optionsWizardPage.Controls.Add(this.optionsGroupControl);
            this.optionsWizardPage.DescriptionText = "";
            this.optionsWizardPage.Name = "optionsWizardPage";
            this.optionsWizardPage.Size = new System.Drawing.Size(607, 337);
            this.optionsWizardPage.Text = "Options";
            // 
            // optionsGroupControl
            // 
            this.optionsGroupControl.Controls.Add(this.optionsCheckEdit);
            this.optionsGroupControl.Location = new System.Drawing.Point(3, 3);
            this.optionsGroupControl.Name = "optionsGroupControl";
            this.optionsGroupControl.Size = new System.Drawing.Size(601, 61);
            this.optionsGroupControl.TabIndex = 0;
            this.optionsGroupControl.Text = "Options";
            // 
            // optionsCheckEdit
            // 
            this.optionsCheckEdit.Location = new System.Drawing.Point(17, 28);
            this.optionsCheckEdit.MenuManager = this.ribbonControl1;
            this.optionsCheckEdit.Name = "optionsCheckEdit";
            this.optionsCheckEdit.Properties.Caption = "Export option";
            this.optionsCheckEdit.Size = new System.Drawing.Size(579, 19);
            this.optionsCheckEdit.TabIndex = 0;
            // 
            // listWizardPage
            // 
            this.listWizardPage.Controls.Add(this.listGroupControl);
            this.listWizardPage.DescriptionText = "";
            this.listWizardPage.Name = "listWizardPage";
            this.listWizardPage.Size = new System.Drawing.Size(607, 337);
            this.listWizardPage.Text = "Lists";
            // 
            // listGroupControl
            // 
            this.listGroupControl.Controls.Add(this.listCheckedListBox);
            this.listGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listGroupControl.Location = new System.Drawing.Point(0, 0);
            this.listGroupControl.Name = "listGroupControl";
            this.listGroupControl.Size = new System.Drawing.Size(607, 337);
            this.listGroupControl.TabIndex = 0;
            this.listGroupControl.Text = "Lists";
            // 
            // listCheckedListBox
            // 
            this.listCheckedListBox.CheckOnClick = true;
            this.listCheckedListBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.listCheckedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listCheckedListBox.Location = new System.Drawing.Point(2, 20);
            this.listCheckedListBox.Name = "listCheckedListBox";
            this.listCheckedListBox.Size = new System.Drawing.Size(603, 315);
            this.listCheckedListBox.TabIndex = 1;
            // 
            // ExportSchemaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 509);
            this.Controls.Add(this.wizardControl1);
            this.Controls.Add(this.ribbonControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportSchemaForm";
            this.Ribbon = this.ribbonControl1;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Schema";
            this.Load += new System.EventHandler(this.ExportSchemaForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.tablesWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablesGroupControl)).EndInit();
            this.tablesGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablesCheckedListBox)).EndInit();
            this.locationWizardPage.ResumeLayout(false);
            this.locationWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.locationTextEdit.Properties)).EndInit();
            this.readyWizardPage.ResumeLayout(false);
            this.progressWizardPage.ResumeLayout(false);
            this.progressWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.optionsWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionsGroupControl)).EndInit();
            this.optionsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionsCheckEdit.Properties)).EndInit();
            this.listWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listGroupControl)).EndInit();
            this.listGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listCheckedListBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
