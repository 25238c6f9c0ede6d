using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Act.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What the tests share: a stand-in host on a fresh database, and ways to drive a window.</summary>
internal static class Support
{
    /// <summary>A host with a copy of the sample database, or of the given one, in a folder of its own.</summary>
    public static ActApplication Host(out string databasePath, string json = null)
    {
        string folder = Path.Combine(Path.GetTempPath(), "schema-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        databasePath = Path.Combine(folder, "database.json");
        if (json == null)
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample", "database.json"), databasePath);
        }
        else
        {
            File.WriteAllText(databasePath, json);
        }
        ActApplication host = new ActApplication();
        host.OpenDatabase(databasePath);
        return host;
    }

    public static T Get<T>(object owner, string field) =>
        (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

    /// <summary>Presses the visible button with that text, as a user would.</summary>
    public static void Click(Control root, string text)
    {
        Button button = All(root).OfType<Button>().Single(b => b.Text == text && b.Visible);
        Assert.True(button.Enabled, text + " is disabled");
        button.PerformClick();
        Application.DoEvents();
    }

    public static bool IsEnabled(Control root, string text) => All(root).OfType<Button>().Single(b => b.Text == text).Enabled;

    public static void WaitFor(Func<bool> condition)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>Runs the action, closing each message box that it shows; answers their captions.</summary>
    public static List<string> ClosingMessageBoxes(Action action)
    {
        List<string> captions = new List<string>();
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name == "MessageBoxForm").ToList())
            {
                captions.Add(box.Text);
                box.Close();
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Stop();
        }
        return captions;
    }

    private static IEnumerable<Control> All(Control root) =>
        root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
}
