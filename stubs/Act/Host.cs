// Stand-in for the Act! host program that loads this plug-in: its main window, its command bars and
// the commands that plug-ins register. Not the real program: it opens a stand-in database (see
// Framework.cs) and raises the log-on and log-off events when told to. Written from this project's
// calls only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Act.Framework;
using Act.UI.Core;

namespace Act.UI
{
    public delegate void CommandHandler(string commandName);

    public enum RegisterType { Global }

    public class ActApplication : Form
    {
        private readonly Dictionary<string, CommandHandler> commands = new Dictionary<string, CommandHandler>();
        private readonly Control mainView = new Panel { Dock = DockStyle.Fill };

        /// <summary>The first control is the panel that holds the main view.</summary>
        public ActApplication()
        {
            Panel mainPanel = new Panel { Dock = DockStyle.Fill };
            mainPanel.Controls.Add(mainView);
            Controls.Add(mainPanel);
            Instance = this;
        }

        public static ActApplication Instance { get; private set; }

        public ActFramework ActFramework { get; private set; }
        public bool isMDI { get; set; }
        public Control CurrentView => mainView;
        public Explorer Explorer { get; } = new Explorer();
        public IReadOnlyDictionary<string, CommandHandler> Commands => commands;

        public event EventHandler AfterLogon;
        public event EventHandler BeforeLogoff;

        public void OpenDatabase(string databasePath)
        {
            ActFramework = new ActFramework(databasePath);
        }

        public void LogOn() => AfterLogon?.Invoke(this, EventArgs.Empty);

        public void LogOff() => BeforeLogoff?.Invoke(this, EventArgs.Empty);

        /// <summary>A name already registered keeps its first handler.</summary>
        public bool RegisterCommand(string name, CommandHandler handler, RegisterType registerType)
        {
            if (commands.ContainsKey(name))
            {
                return false;
            }
            commands.Add(name, handler);
            return true;
        }

        public void RevokeCommand(string name) => commands.Remove(name);
    }

    public interface IPlugin
    {
        void OnLoad(ActApplication app);

        void OnUnLoad();
    }
}

namespace Act.UI.Core
{
    public class Explorer
    {
        public CommandBars CommandBarCollection { get; } = new CommandBars();
    }

    /// <summary>The host's command bars by name; a bar is there for every name asked for.</summary>
    public class CommandBars
    {
        private readonly Dictionary<string, CommandBar> bars = new Dictionary<string, CommandBar>();

        public CommandBar this[string name]
        {
            get
            {
                if (!bars.TryGetValue(name, out CommandBar bar))
                {
                    bars.Add(name, bar = new CommandBar());
                }
                return bar;
            }
        }
    }

    public class CommandBar
    {
        public CommandBarControls ControlCollection { get; } = new CommandBarControls();
    }

    public class CommandBarControls
    {
        private readonly List<CommandBarControl> controls = new List<CommandBarControl>();

        /// <summary>The control of that name on this bar, or null.</summary>
        public CommandBarControl this[string name] => controls.FirstOrDefault(c => c.Name == name);

        public int Add(CommandBarControl control)
        {
            controls.Add(control);
            return controls.Count - 1;
        }

        public void Remove(CommandBarControl control) => controls.Remove(control);

        public bool Contains(string name) => this[name] != null;

        /// <summary>Looks through the sub-items too.</summary>
        public CommandBarControl Find(string name) => controls.Select(c => c.Find(name)).FirstOrDefault(c => c != null);
    }

    public class CommandBarControl : IDisposable
    {
        public enum ItemDisplayStyle { Image }

        private readonly List<CommandBarControl> subItems = new List<CommandBarControl>();

        public string Name { get; set; }
        public string Description { get; set; }
        public ItemDisplayStyle DisplayStyle { get; set; }
        public CommandBarControls Parent { get; set; }
        public Icon Icon { get; set; }
        public bool HasSeparator { get; set; }

        public void AddSubItem(CommandBarControl item) => subItems.Add(item);

        public void RemoveSubItem(CommandBarControl item) => subItems.Remove(item);

        public void Dispose() => subItems.Clear();

        internal CommandBarControl Find(string name) => Name == name ? this : subItems.Select(s => s.Find(name)).FirstOrDefault(c => c != null);
    }

    public class CommandBarButton : CommandBarControl
    {
        public CommandBarButton(string name, string description, Icon icon, string command, Image largeImage, Image image)
        {
            Name = name;
            Description = description;
            Icon = icon;
            Command = command;
        }

        public string Command { get; }
    }
}
