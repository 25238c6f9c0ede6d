/*
 * Adds menu items to the host's explorer after a user logs on, and each item opens the
 * ImportSchemaForm or ExportSchemaForm dialog. OnLoad keeps the ActApplication in a static field
 * and subscribes to the logon and logoff events. Every later step reaches the command bar through
 * that field, so OnLoad must run before any menu work. AddSubMenu registers each command globally
 * and attaches its button under a parent control found from the item's name, and RemoveSubMenu
 * undoes both steps. The small static helpers at the end each wrap one host or framework call,
 * casting their object arguments to concrete types.
 */
namespace SchemaManager.ActPlugin {
    using Act.UI.Core;
    using Act.UI;
    using System;
    using System.Windows.Forms;
    using ValroTix.UI.Entry.Forms;
    
    
    /// <summary>
    /// Explorer插件
    /// </summary>
    public partial class EvlaVikActPlugin : IPlugin {
        
        /// <summary>
        /// 应用插件的容器
        /// </summary>
        private static ActApplication application;
        
        /// <summary>
        /// Entry point called by the host. The application is stored before the handlers are
        /// attached, because both handlers read the static field rather than the sender.
        /// </summary>
        public void OnLoad(ActApplication app) {
            application = app;
            AddAfterLogonHandler(app, new EventHandler(OnAfterLogon));
            AddBeforeLogoffHandler(application, new EventHandler(OnBeforeLogoff));
        }
        
        /// <summary>
        /// Only the item created first in OnAfterLogon, the one with the same resource key, is
        /// removed here. The import and export items stay registered unless they are removed some
        /// other way.
        /// </summary>
        private void OnBeforeLogoff(object sender, EventArgs e) {
            this.RemoveSubMenu(((string)(GetResourceText(3716))));
        }
        
        private void OnMenuGroupCommand(string commandName) {
        }
        
        /// <summary>
        /// AddSubMenu rethrows its errors, so a failure on one item skips the items after it. The
        /// error is shown in a message box instead of reaching the host.
        /// </summary>
        private void OnAfterLogon(object sender, EventArgs e) {
            try {
                this.AddSubMenu(((string)(GetResourceText(3716))), ((string)(GetResourceText(198))), null, false, new CommandHandler(this.OnMenuGroupCommand), false, true);
                this.AddSubMenu(((string)(GetResourceText(3816))), ((string)(GetResourceText(3930))), null, false, new CommandHandler(this.OnImportSchemaCommand), false, true);
                this.AddSubMenu(((string)(GetResourceText(3960))), ((string)(GetResourceText(4074))), null, false, new CommandHandler(this.OnExportSchemaCommand), false, true);
            }
            catch (System.Exception ex) {
                ShowMessage(GetExceptionMessage(ex));
            }
        }
        
        /// <summary>
        /// ShowForm runs the dialog modally and disposes it afterwards, so a new form is created on
        /// each click.
        /// </summary>
        private void OnExportSchemaCommand(string commandName) {
            ShowForm(new ExportSchemaForm());
        }
        
        /// <summary>
        /// Detaching works with new delegate instances because delegate removal compares the target
        /// and the method, not the reference. The static application field is left set.
        /// </summary>
        public void OnUnLoad() {
            application.AfterLogon -= new EventHandler(OnAfterLogon);
            application.BeforeLogoff -= new EventHandler(OnBeforeLogoff);
        }
        
        /// <summary>
        /// 删除菜单
        /// </summary>
        private void RemoveMenu(string name) {
            // Both the lookup and the removal rebuild the same chain from application to control
            // collection. Any exception, including a missing bar or control, is swallowed, so
            // removing a menu item that is not there has no effect.
            try {
                CommandBarControl control = ((CommandBarControl)(FindControl(GetControlCollection(GetCommandBar(GetCommandBarCollection(GetExplorer(application)), GetResourceText(4104))), name)));
                RemoveControl(GetControlCollection(GetCommandBar(GetCommandBarCollection(GetExplorer(application)), GetResourceText(4104))), control);
            }
            catch {
            }
        }
        
        /// <summary>
        /// 添加菜单
        /// </summary>
        private void AddMenu(string name, string description, string parentName, System.Drawing.Image largeImage, System.Drawing.Image image) {
            // The control's parent is set to the bar's collection before the contains check. It is
            // only added to that collection when no control named parentName is already there.
            CommandBarButton control = new CommandBarButton(name, description, null, parentName, largeImage, image);
            SetDisplayStyle(control, CommandBarControl.ItemDisplayStyle.Image);
            SetParent(control, GetControlCollection(GetCommandBar(GetCommandBarCollection(GetExplorer(application)), GetResourceText(4104))));
            if (!ContainsControl(GetControlCollection(GetCommandBar(GetCommandBarCollection(GetExplorer(application)), GetResourceText(4104))), parentName)) {
                AddControl(GetControlCollection(GetCommandBar(GetCommandBarCollection(GetExplorer(application)), GetResourceText(4104))), control);
            }
        }
        
        /// <summary>
        /// 添加菜单
        /// </summary>
        private void AddSubMenu(string name, string description, System.Drawing.Icon icon, bool hasSeparator, CommandHandler handler, bool noHandler = false, bool isSubMenu = true) {
            // The first two locals are declared outside the try block. The catch only rethrows, so
            // callers such as OnAfterLogon see every failure.
            CommandBarControl first = null;
            CommandBarButton button = null;
            try {
                // If a control with this name is already present, it is removed first, together
                // with its registered command. This lets the method run again on each logon
                // without creating duplicates.
                if (this.CommandExists(name)) {
                    this.RemoveSubMenu(name);
                }
                // The parent control is looked up by the prefix that GetParentName cuts from the
                // name, so the name must contain the separator that function searches for.
                first = ((CommandBarControl)(GetControl(GetControlCollection(GetCommandBar(GetCommandBarCollection(GetExplorer(application)), GetResourceText(4104))), this.GetParentName(name))));
                button = new CommandBarButton(description, description, null, name, null, null);
                SetDisplayStyle(button, CommandBarControl.ItemDisplayStyle.Image);
                if (icon != null) {
                    SetIcon(button, icon);
                }
                SetSeparator(button, hasSeparator);
                // The handler is wrapped in a new CommandHandler and registered under the item's
                // name with global scope. RemoveSubMenu revokes a command by that same name.
                RegisterCommand2(application, name, new CommandHandler(handler), Act.UI.RegisterType.Global);
                // When isSubMenu is false, the command is still registered and the button is
                // configured, but the button is never attached to any parent.
                if (isSubMenu) {
                    AddSubItem2(first, button);
                }
            }
            catch {
                throw;
            }
        }
        
        /// <summary>
        /// 检查Command是否存在
        /// </summary>
        private bool CommandExists(string name) {
            // This checks the bar's control collection by name, not the host's command registry.
            return (GetControl(GetControlCollection(GetCommandBar(GetCommandBarCollection(GetExplorer(application)), GetResourceText(4104))), name) != null);
        }
        
        /// <summary>
        /// 获取父节点名称
        /// </summary>
        private string GetParentName(string name) {
            // The result is everything before the last occurrence of the separator text. For
            // example, if that occurrence starts at index 5, the first five characters are
            // returned. If the separator is absent, LastIndexOf gives -1 and Substring throws
            // ArgumentOutOfRangeException.
            return ((string)(Substring2(name, 0, FindLastIndex(name, GetResourceText(1088)))));
        }
        
        /// <summary>
        /// 删除子menu
        /// </summary>
        private void RemoveSubMenu(string name) {
            CommandBarControl sub = null;
            try {
                // The command is revoked before the control lookup, so it is unregistered even
                // when no control with this name exists and the method returns early.
                RevokeCommand2(application, name);
                sub = ((CommandBarControl)(GetControl(GetControlCollection(GetCommandBar(GetCommandBarCollection(GetExplorer(application)), GetResourceText(4104))), name)));
                if ((sub == null)) {
                    return;
                }
                // The control is detached from its parent before its icon and the control itself
                // are disposed. Any exception in these steps is swallowed, so removal is best
                // effort.
                RemoveSubItem2(GetControl(GetControlCollection(GetCommandBar(GetCommandBarCollection(GetExplorer(application)), GetResourceText(4104))), this.GetParentName(name)), sub);
                System.Drawing.Icon icon = ((System.Drawing.Icon)(GetIcon(sub)));
                if (icon != null) {
                    DisposeIcon(icon);
                }
                DisposeControl(sub);
            }
            catch {
            }
        }
        
        private void OnImportSchemaCommand(string commandName) {
            ShowForm(new ImportSchemaForm());
        }
        
        /// <summary>
        /// Each instance runs the library initialization again, in addition to the run done by the
        /// static constructor.
        /// </summary>
        public EvlaVikActPlugin() {
            InitializeLibrary();
            InitializeInstance(this);
        }
        
        /// <summary>
        /// Launcher.Bootstrapper.Run is called before LibraryInitializer.Initialize, once per type,
        /// before the first instance is created.
        /// </summary>
        static EvlaVikActPlugin() {
            InitializeNativeLibrary();
            InitializeLibrary();
        }
        
        /// <summary>
        /// Like the helpers below, this casts its object arguments directly, so a value of the
        /// wrong type throws InvalidCastException.
        /// </summary>
        internal static void AddAfterLogonHandler(object target, object handler) {
            ActApplication typedTarget = ((ActApplication)(target));
            typedTarget.AfterLogon += ((System.EventHandler)(handler));
        }
        
        internal static void AddBeforeLogoffHandler(object target, object handler) {
            ActApplication typedTarget = ((ActApplication)(target));
            typedTarget.BeforeLogoff += ((System.EventHandler)(handler));
        }
        
        internal static bool AlwaysTrue() {
            return true;
        }
        
        internal static bool AlwaysFalse() {
            return false;
        }
        
        /// <summary>
        /// Menu names, captions and the command bar name all come from ResourceLookup by numeric
        /// id.
        /// </summary>
        internal static object GetResourceText(int id) {
            return ResourceLookup.GetString(id);
        }
        
        internal static object GetExceptionMessage(object exception) {
            return ((System.Exception)(exception)).Message;
        }
        
        internal static System.Windows.Forms.DialogResult ShowMessage(object text) {
            return System.Windows.Forms.MessageBox.Show(((string)(text)));
        }
        
        /// <summary>
        /// The using block disposes the form once ShowDialog returns, and the dialog result is
        /// passed back to the caller.
        /// </summary>
        internal static System.Windows.Forms.DialogResult ShowForm(object form) {
            System.Windows.Forms.Form typedTarget = ((System.Windows.Forms.Form)(form));
            using (typedTarget) {
                return typedTarget.ShowDialog();
            }
        }
        
        internal static object GetExplorer(object target) {
            ActApplication typedTarget = ((ActApplication)(target));
            return typedTarget.Explorer;
        }
        
        internal static object GetCommandBarCollection(object target) {
            Explorer typedTarget = ((Explorer)(target));
            return typedTarget.CommandBarCollection;
        }
        
        /// <summary>
        /// The command bar is chosen from the explorer's collection by its name, using the
        /// collection's string indexer.
        /// </summary>
        internal static object GetCommandBar(object commandBars, object barName) {
            CommandBars typedTarget = ((CommandBars)(commandBars));
            return typedTarget[((string)(barName))];
        }
        
        internal static object GetControlCollection(object target) {
            CommandBar typedTarget = ((CommandBar)(target));
            return typedTarget.ControlCollection;
        }
        
        internal static object FindControl(object controls, object name) {
            CommandBarControls typedTarget = ((CommandBarControls)(controls));
            return typedTarget.Find(((string)(name)));
        }
        
        internal static void RemoveControl(object controls, object control) {
            CommandBarControls typedTarget = ((CommandBarControls)(controls));
            typedTarget.Remove(((CommandBarControl)(control)));
        }
        
        internal static void SetDisplayStyle(object control, CommandBarControl.ItemDisplayStyle style) {
            CommandBarControl typedTarget = ((CommandBarControl)(control));
            typedTarget.DisplayStyle = style;
        }
        
        internal static void SetParent(object control, object parent) {
            CommandBarControl typedTarget = ((CommandBarControl)(control));
            typedTarget.Parent = ((CommandBarControls)(parent));
        }
        
        internal static bool ContainsControl(object controls, object name) {
            CommandBarControls typedTarget = ((CommandBarControls)(controls));
            return typedTarget.Contains(((string)(name)));
        }
        
        internal static int AddControl(object controls, object control) {
            CommandBarControls typedTarget = ((CommandBarControls)(controls));
            return typedTarget.Add(((CommandBarControl)(control)));
        }
        
        internal static object GetControl(object controls, object name) {
            CommandBarControls typedTarget = ((CommandBarControls)(controls));
            return typedTarget[((string)(name))];
        }
        
        internal static void SetIcon(object control, object icon) {
            CommandBarControl typedTarget = ((CommandBarControl)(control));
            typedTarget.Icon = ((System.Drawing.Icon)(icon));
        }
        
        internal static void SetSeparator(object control, bool hasSeparator) {
            CommandBarControl typedTarget = ((CommandBarControl)(control));
            typedTarget.HasSeparator = hasSeparator;
        }
        
        internal static bool RegisterCommand2(object target, object name, object handler, Act.UI.RegisterType registerType) {
            ActApplication typedTarget = ((ActApplication)(target));
            return typedTarget.RegisterCommand(((string)(name)), ((Act.UI.CommandHandler)(handler)), registerType);
        }
        
        internal static void AddSubItem2(object parent, object item) {
            CommandBarControl typedTarget = ((CommandBarControl)(parent));
            typedTarget.AddSubItem(((CommandBarControl)(item)));
        }
        
        /// <summary>
        /// String.LastIndexOf returns -1 when the value is not found, and GetParentName passes that
        /// result on to Substring.
        /// </summary>
        internal static int FindLastIndex(object text, object value) {
            string typedTarget = ((string)(text));
            return typedTarget.LastIndexOf(((string)(value)));
        }
        
        internal static object Substring2(object text, int startIndex, int length) {
            string typedTarget = ((string)(text));
            return typedTarget.Substring(startIndex, length);
        }
        
        internal static void RevokeCommand2(object target, object name) {
            ActApplication typedTarget = ((ActApplication)(target));
            typedTarget.RevokeCommand(((string)(name)));
        }
        
        internal static void RemoveSubItem2(object parent, object item) {
            CommandBarControl typedTarget = ((CommandBarControl)(parent));
            typedTarget.RemoveSubItem(((CommandBarControl)(item)));
        }
        
        internal static object GetIcon(object control) {
            CommandBarControl typedTarget = ((CommandBarControl)(control));
            return typedTarget.Icon;
        }
        
        internal static void DisposeIcon(object icon) {
            System.Drawing.Icon typedTarget = ((System.Drawing.Icon)(icon));
            typedTarget.Dispose();
        }
        
        internal static void DisposeControl(object control) {
            CommandBarControl typedTarget = ((CommandBarControl)(control));
            typedTarget.Dispose();
        }
        
        internal static void InitializeLibrary() {
            LibraryInitializer.Initialize();
        }
        
        internal static void InitializeNativeLibrary() {
            Launcher.Bootstrapper.Run();
        }
    }
}
