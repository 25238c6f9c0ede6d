/*
 * Dialog that lets the user pick a dataset schema from a drop-down list and see its preview image.
 * On Load the combo box is filled with two SchemaOption entries and the first is selected. That
 * selection raises SelectedIndexChanged, which shows the first preview, and later selections swap
 * the image the same way.
 */
#region Using

using System;
using System.Drawing;
using System.Windows.Forms;
using Domain;
using Options;

#endregion

namespace SchemaManager.ActPlugin
{
	public class SchemaManagerForm : Form
	{
		#region Fields

		private System.ComponentModel.IContainer components;
		private Label lbl_heading;
		private Button btn_addSchema;
		private PictureBox pictureBox;
		private Label lbl_description;
		private Button btn_cancel;
		/// <summary>
		/// The field is visible outside the class, so subclasses or code in the same assembly can
		/// read SelectedItem after the dialog returns.
		/// </summary>
		protected internal ComboBox cbSchema;

		#endregion

		#region Constructors

		public SchemaManagerForm()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				components?.Dispose();

			base.Dispose(disposing);
		}

		#endregion

		#region Private Methods

		private void InitializeComponent()
		{
			lbl_heading = new Label();
			cbSchema = new ComboBox();
			btn_addSchema = new Button();
			pictureBox = new PictureBox();
			lbl_description = new Label();
			btn_cancel = new Button();
			((System.ComponentModel.ISupportInitialize) pictureBox).BeginInit();
			SuspendLayout();
			// 
			// lbl_heading
			// 
			lbl_heading.AutoSize = true;
			lbl_heading.Location = new Point(12, 9);
			lbl_heading.Name = "lbl_heading";
			lbl_heading.Size = new Size(49, 13);
			lbl_heading.TabIndex = 0;
			lbl_heading.Text = "Dataset:";
			// 
			// cbSchema
			// 
			cbSchema.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			cbSchema.DropDownStyle = ComboBoxStyle.DropDownList;
			cbSchema.FormattingEnabled = true;
			cbSchema.Location = new Point(76, 6);
			cbSchema.Name = "cbSchema";
			cbSchema.Size = new Size(491, 21);
			cbSchema.TabIndex = 1;
			cbSchema.SelectedIndexChanged += cbSchema_SelectedIndexChanged;
			// 
			// btn_addSchema
			// 
			btn_addSchema.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			btn_addSchema.Location = new Point(581, 5);
			btn_addSchema.Name = "btn_addSchema";
			btn_addSchema.Size = new Size(75, 23);
			btn_addSchema.TabIndex = 2;
			btn_addSchema.Text = "Add Schema";
			btn_addSchema.UseVisualStyleBackColor = true;
			btn_addSchema.Click += btn_AddSchema_Click;
			// 
			// pictureBox
			// 
			pictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pictureBox.Location = new Point(15, 66);
			pictureBox.Name = "pictureBox";
			pictureBox.Size = new Size(641, 466);
			pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
			pictureBox.TabIndex = 3;
			pictureBox.TabStop = false;
			// 
			// lbl_description
			// 
			lbl_description.AutoSize = true;
			lbl_description.Location = new Point(12, 50);
			lbl_description.Name = "lbl_description";
			lbl_description.Size = new Size(48, 13);
			lbl_description.TabIndex = 0;
			lbl_description.Text = "Preview:";
			// 
			// btn_cancel
			// 
			btn_cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btn_cancel.Location = new Point(581, 545);
			btn_cancel.Name = "btn_cancel";
			btn_cancel.Size = new Size(75, 23);
			btn_cancel.TabIndex = 4;
			btn_cancel.Text = "OK";
			btn_cancel.UseVisualStyleBackColor = true;
			btn_cancel.Click += btn_cancel_Click;
			// 
			// SchemaManagerForm
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(668, 580);
			Controls.Add(btn_cancel);
			Controls.Add(pictureBox);
			Controls.Add(btn_addSchema);
			Controls.Add(cbSchema);
			Controls.Add(lbl_description);
			Controls.Add(lbl_heading);
			Name = "SchemaManagerForm";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Schema Manager";
			Load += SchemaManagerForm_Load;
			((System.ComponentModel.ISupportInitialize) pictureBox).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		private void btn_AddSchema_Click(
			object sender,
			EventArgs e)
		{
			// When the form is shown modally, setting DialogResult closes it and returns OK to the
			// caller.
			DialogResult = DialogResult.OK;
		}

		private void btn_cancel_Click(
			object sender,
			EventArgs e)
		{
			Close();
		}

		private void SchemaManagerForm_Load(
			object sender,
			EventArgs e)
		{
			LoadSchemas();
		}

		private void LoadSchemas()
		{
			SchemaOption advisorSchema =
				new SchemaOption(
					StringResources.Advisor,
					UiResources.Advisor,
					UiResources.GetAdvisorPreview(),
					false);

			cbSchema.Items.Add(item: advisorSchema);

			SchemaOption mortgageSchema =
				new SchemaOption(
					StringResources.Mortgages,
					UiResources.Mortgages,
					UiResources.GetMortgagesPreview(),
					false);

			cbSchema.Items.Add(item: mortgageSchema);

			// Setting the index raises SelectedIndexChanged, which shows the first option's
			// preview image.
			cbSchema.SelectedIndex = 0;
		}

		private void cbSchema_SelectedIndexChanged(
			object sender,
			EventArgs e)
		{
			if (!(cbSchema.SelectedItem is SchemaOption item))
				return;

			pictureBox.Image = item.Image;
		}

		#endregion
	}
}
