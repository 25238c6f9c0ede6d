using System;
using System.Windows.Forms;
using Act.UI;
using SchemaManager.ActPlugin;
using ValroTix.UI.Entry.Forms;

// Plays the host's part: opens a stand-in database, loads the plug-in, logs on, opens the window
// asked for as the plug-in's commands do, logs off and unloads the plug-in.
internal static class Program
{
    [STAThread]
    private static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("usage: Example.exe <database.json> export|import|schemas");
            return 2;
        }
        Application.EnableVisualStyles();
        ActApplication host = new ActApplication();
        host.OpenDatabase(args[0]);
        EvlaVikActPlugin plugin = new EvlaVikActPlugin();
        plugin.OnLoad(host);
        host.LogOn();
        Form window = args[1] == "export" ? new ExportSchemaForm()
            : args[1] == "import" ? new ImportSchemaForm()
            : (Form)new SchemaManagerForm();
        window.ShowDialog();
        host.LogOff();
        plugin.OnUnLoad();
        return 0;
    }
}
