// Working replacement for the DevExpress editors, ribbon form and ribbon that the two wizards use,
// each built on the System.Windows.Forms control that does the same work. Written from this
// project's calls only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { False }
}

namespace DevExpress.XtraBars
{
    public class FormAssistant : Component { }

    public class BarItem
    {
        public int Id { get; set; }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    using DevExpress.Utils;

    public enum RibbonControlStyle { Office2013, MacOffice }

    public enum ShowPageHeadersMode { Show, Hide }

    public class RibbonForm : Form
    {
        public RibbonControl Ribbon { get; set; }
    }

    public class RibbonPage
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    /// <summary>A plain strip across the top of the form; it holds the settings it is given.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        /// <summary>
        /// This ribbon only stores the settings it is given and draws no pages, items or toolbar,
        /// unlike the DevExpress ribbon, which shows them.
        /// </summary>
        public RibbonControl()
        {
            Dock = DockStyle.Top;
        }

        public BarItem ExpandCollapseItem { get; } = new BarItem();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public int MaxItemId { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public bool ShowCategoryInCaption { get; set; }
        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public bool ShowQatLocationSelector { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItem
    {
        public CheckedListBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public override string ToString() => Value?.ToString() ?? "";
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The Properties of an editor: each setting is handed on to the control it belongs to.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        private readonly Control owner;

        public RepositoryItem(Control owner)
        {
            this.owner = owner;
        }

        public bool ReadOnly
        {
            get => ((TextBoxBase)owner).ReadOnly;
            set => ((TextBoxBase)owner).ReadOnly = value;
        }

        public int Maximum
        {
            get => ((ProgressBar)owner).Maximum;
            set => ((ProgressBar)owner).Maximum = value;
        }

        public string Caption
        {
            get => owner.Text;
            set => owner.Text = value;
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors
{
    using DevExpress.XtraEditors.Repository;

    public enum LabelAutoSizeMode { Vertical }

    public class SimpleButton : Button { }

    public class LabelControl : Label
    {
        public LabelAutoSizeMode AutoSizeMode { get; set; }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }

    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public void CheckAll() => SetAll(true);

        public void UnCheckAll() => SetAll(false);

        public void BeginInit() { }

        public void EndInit() { }

        private void SetAll(bool check)
        {
            for (int index = 0; index < Items.Count; index++)
            {
                SetItemChecked(index, check);
            }
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItem(this);
        }

        public RepositoryItem Properties { get; }
        public object MenuManager { get; set; }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl()
        {
            Properties = new RepositoryItem(this);
        }

        public RepositoryItem Properties { get; }
        public object MenuManager { get; set; }

        public object EditValue
        {
            get => Value;
            set => Value = Math.Min(Maximum, Math.Max(Minimum, Convert.ToInt32(value)));
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItem(this);
        }

        public RepositoryItem Properties { get; }
        public object MenuManager { get; set; }
        public bool AutoSizeInLayoutControl { get; set; }

        public object EditValue
        {
            get => Checked;
            set => Checked = Convert.ToBoolean(value);
        }
    }
}
