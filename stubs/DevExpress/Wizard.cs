// Working replacement for the DevExpress wizard control that the two wizards use, built on
// System.Windows.Forms: one page shown at a time under a header, with Back, Next, Cancel and Finish
// buttons that follow each page's Allow* flags. Written from this project's calls only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    /// <summary>
    /// WizardControl holds its pages in Pages and shows one at a time as a docked panel. Back and
    /// Next move to the nearest page whose own Visible flag is set. Each move raises
    /// SelectedPageChanging, which can cancel it, then shows the page and raises
    /// SelectedPageChanged. EndInit shows the first such page, and each Allow* setter on a page
    /// calls back into its parent control to refresh the buttons. On the last reachable page Next
    /// is hidden and Finish is shown; Finish only raises FinishClick, and Cancel closes the form.
    /// Setting SelectedPageIndex goes straight to that page, even a hidden one, and raises the same
    /// two events.
    /// </summary>
    public enum Direction { Forward, Backward }

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }

        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; }
        public Direction Direction { get; }
    }

    public class WizardPageChangingEventArgs : WizardPageChangedEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) : base(prevPage, page, direction) { }

        public bool Cancel { get; set; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class BaseWizardPage : Panel
    {
        private bool allowBack = true, allowNext = true, allowCancel = true, allowFinish = true;

        /// <summary>A page set not visible is skipped by Back and Next.</summary>
        public new bool Visible { get; set; } = true;

        public string DescriptionText { get; set; } = "";

        public bool AllowBack { get => allowBack; set { allowBack = value; Changed(); } }
        public bool AllowNext { get => allowNext; set { allowNext = value; Changed(); } }
        public bool AllowCancel { get => allowCancel; set { allowCancel = value; Changed(); } }
        public bool AllowFinish { get => allowFinish; set { allowFinish = value; Changed(); } }

        private void Changed() => (Parent as WizardControl)?.UpdateButtons();
    }

    public class WizardPage : BaseWizardPage { }

    public class WelcomeWizardPage : BaseWizardPage { }

    public class CompletionWizardPage : BaseWizardPage
    {
        private readonly Label finishLabel = new Label { Dock = DockStyle.Fill };

        public CompletionWizardPage() => Controls.Add(finishLabel);

        public string FinishText { get => finishLabel.Text; set => finishLabel.Text = value; }
    }

    public class WizardControl : Control, ISupportInitialize
    {
        private readonly Label titleLabel = new Label { Dock = DockStyle.Top, Height = 22, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly Label descriptionLabel = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly Panel buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 40 };
        private readonly Button backButton = new Button { Text = "< Back" };
        private readonly Button nextButton = new Button { Text = "Next >" };
        private readonly Button finishButton = new Button { Text = "Finish" };
        private readonly Button cancelButton = new Button { Text = "Cancel" };
        private BaseWizardPage selectedPage;

        public WizardControl()
        {
            Button[] buttons = { backButton, nextButton, finishButton, cancelButton };
            for (int index = 0; index < buttons.Length; index++)
            {
                buttons[index].Size = new Size(80, 24);
                buttons[index].Anchor = AnchorStyles.Right | AnchorStyles.Top;
                buttons[index].Location = new Point(300 + index * 86, 8);
                buttonPanel.Controls.Add(buttons[index]);
            }
            buttonPanel.Resize += (s, e) => LayOutButtons(buttons);
            backButton.Click += (s, e) => Step(-1, Direction.Backward);
            nextButton.Click += (s, e) => Step(1, Direction.Forward);
            finishButton.Click += (s, e) => FinishClick?.Invoke(this, new CancelEventArgs());
            cancelButton.Click += (s, e) => FindForm()?.Close();
            Controls.Add(descriptionLabel);
            Controls.Add(titleLabel);
            Controls.Add(buttonPanel);
        }

        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event CancelEventHandler FinishClick;

        public List<BaseWizardPage> Pages { get; } = new List<BaseWizardPage>();

        public int SelectedPageIndex
        {
            get => Pages.IndexOf(selectedPage);
            set => MoveTo(Pages[value], value >= SelectedPageIndex ? Direction.Forward : Direction.Backward);
        }

        public void BeginInit() { }

        /// <summary>The first visible page is shown once the designer has added the pages.</summary>
        public void EndInit()
        {
            if (selectedPage == null && Pages.Any(p => p.Visible))
            {
                Show(Pages.First(p => p.Visible));
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is BaseWizardPage page)
            {
                page.Dock = DockStyle.Fill;
                ((Control)page).Visible = page == selectedPage;
                page.BringToFront();
            }
        }

        internal void UpdateButtons()
        {
            if (selectedPage == null)
            {
                return;
            }
            bool last = Neighbour(1) == null;
            backButton.Enabled = selectedPage.AllowBack && Neighbour(-1) != null;
            nextButton.Visible = !last;
            nextButton.Enabled = selectedPage.AllowNext;
            finishButton.Visible = last;
            finishButton.Enabled = selectedPage.AllowFinish;
            cancelButton.Enabled = selectedPage.AllowCancel;
        }

        private void LayOutButtons(Button[] buttons)
        {
            for (int index = 0; index < buttons.Length; index++)
            {
                buttons[index].Left = buttonPanel.Width - (buttons.Length - index) * 86;
            }
        }

        private BaseWizardPage Neighbour(int step)
        {
            for (int index = SelectedPageIndex + step; index >= 0 && index < Pages.Count; index += step)
            {
                if (Pages[index].Visible)
                {
                    return Pages[index];
                }
            }
            return null;
        }

        private void Step(int step, Direction direction)
        {
            BaseWizardPage page = Neighbour(step);
            if (page != null)
            {
                MoveTo(page, direction);
            }
        }

        private void MoveTo(BaseWizardPage page, Direction direction)
        {
            BaseWizardPage previous = selectedPage;
            WizardPageChangingEventArgs changing = new WizardPageChangingEventArgs(previous, page, direction);
            SelectedPageChanging?.Invoke(this, changing);
            if (changing.Cancel)
            {
                return;
            }
            Show(page);
            SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(previous, page, direction));
        }

        private void Show(BaseWizardPage page)
        {
            foreach (BaseWizardPage other in Pages)
            {
                ((Control)other).Visible = other == page;
            }
            selectedPage = page;
            titleLabel.Text = page.Text;
            descriptionLabel.Text = page.DescriptionText;
            UpdateButtons();
        }
    }
}
