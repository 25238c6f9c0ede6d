/*
 * Tests the plugin's command registration, which follows log on and log off, and the schema
 * manager form's list of datasets with its preview image.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Act.UI;
using Options;
using SchemaManager.ActPlugin;
using Xunit;
using static Support;

public class PluginTests
{
    [Fact]
    public void LogOnRegistersThePluginsCommandAndLogOffRevokesIt()
    {
        ActApplication host = Host(out _);
        EvlaVikActPlugin plugin = new EvlaVikActPlugin();
        // Loading alone registers nothing; the command appears only after LogOn.
        plugin.OnLoad(host);
        Assert.Empty(host.Commands);

        // The menu's parent is found by a hidden name, so adding the entries fails and says so.
        Assert.Single(ClosingMessageBoxes(() => host.LogOn()));
        Assert.Single(host.Commands);

        // LogOff removes the command again before the plugin is unloaded.
        host.LogOff();
        Assert.Empty(host.Commands);
        plugin.OnUnLoad();
    }

    [Fact]
    public void SchemaManagerListsBothDatasetsPreviewsTheChosenOneAndCloses()
    {
        SchemaManagerForm form = new SchemaManagerForm();
        form.Show();
        PictureBox preview = Get<PictureBox>(form, "pictureBox");
        SchemaOption[] options = form.cbSchema.Items.Cast<SchemaOption>().ToArray();

        Assert.Equal(new[] { "Advisor", "Mortgages" }, options.Select(o => o.ToString()));
        Assert.Equal(new[] { "<dataset name=\"Advisor\" />", "<dataset name=\"Mortgages\" />" }, options.Select(o => o.Description));
        // The first dataset is selected from the start and its image is shown.
        Assert.Same(options[0], form.cbSchema.SelectedItem);
        Assert.IsType<Bitmap>(preview.Image);
        Assert.Same(options[0].Image, preview.Image);
        // Changing the selection switches the preview to that option's own image.
        form.cbSchema.SelectedIndex = 1;
        Assert.Same(options[1].Image, preview.Image);

        Click(form, "Add Schema");
        // Add Schema sets an OK result, and the form stays open until OK is clicked.
        Assert.Equal(DialogResult.OK, form.DialogResult);
        Click(form, "OK");
        Assert.True(form.IsDisposed);
    }
}
