/*
 * Drives the add-in through the host application, then reads the tool window's controls by name. A
 * test resets the host, loads a layer, selects features and opens the window. Dispose resets the
 * host again so no window or map carries over to the next test. The tests cover four things: the
 * window's defaults come from the config file, a second open returns the same window, the layer
 * lists follow selection and map changes, and a missing config file gives only a message.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArcMap;
using ESRI.ArcGIS.Carto;
using TELLAVEL.Tools.RandomSampleGenerator;
using TELLAVEL.Tools.RandomSampleGenerator.Forms;
using Xunit;
using static RandomSampleTool.Tests.Fixtures;

namespace RandomSampleTool.Tests
{
    /// <summary>ArcMap loads the add-in; its button opens the tool window, filled from the config file.</summary>
    public class AddInTests : IDisposable
    {
        public void Dispose()
        {
            // Resetting after every test as well as at its start means a failed assertion cannot
            // leave a window or layers behind for the next test.
            Host.Reset();
        }

        [Fact]
        public void TheButtonOpensOneToolWindowFilledFromTheConfig()
        {
            Host.Reset();
            var parcels = Host.App.AddShapefile(Host.Parcels);
            // The button is checked only after a feature is selected.
            Host.Select(parcels, 1);
            Assert.True(Host.App.FindButton(Host.Button).Enabled);

            var tool = Host.Open();

            Assert.True(tool.Visible);
            // All three layer lists should hold just the one loaded layer's name.
            foreach (var list in new[] { "cbLayerToTransect", "cbLayerToSample", "cbSPJoinLayers" })
                Assert.Equal(new[] { "Parcels" }, ((IList)tool.Get<ComboBox>(list).DataSource).Cast<string>());
            // These three values and the two radio buttons below are the config file's defaults.
            Assert.Equal("10", tool.Get<TextBox>("tbTransectNumber").Text);
            Assert.Equal("200", tool.Get<TextBox>("tbMaxTransLength").Text);
            Assert.Equal("500", tool.Get<TextBox>("tbSampleCountWarningThreshold").Text);
            // The config's AllRandom (a bearing per transect) is the "Each Random" option.
            Assert.True(tool.Get<RadioButton>("rbAngleEachRandom").Checked);
            Assert.True(tool.Get<RadioButton>("rbPrompt").Checked);
            Assert.EndsWith(Static.configFileName, tool.Get<TextBox>("tbHelpConfigFileLocation").Text);

            // Opening again must hand back the same form object; the next line also counts
            // undisposed tool forms, so only one window exists.
            Assert.Same(tool, Host.Open());
            Assert.Single(Application.OpenForms.OfType<frmSampleTool>(), f => !f.IsDisposed);
        }

        [Fact]
        public void LayersAreListedWhenTheirSelectionOrTheMapChanges()
        {
            var map = Host.Reset();
            var parcels = Host.App.AddShapefile(Host.Parcels);
            var tool = Host.Open();
            // With nothing selected, generating is disabled and the sample layer list is greyed
            // out.
            Assert.False(tool.Get<Button>("btnGenerateTransects").Enabled);
            Assert.False(tool.Get<ComboBox>("cbLayerToSample").Enabled);

            // The selection is made after the window is open, so the list must update while the
            // window is showing.
            Host.Select(parcels, 0);
            Assert.Equal("Parcels", tool.Get<ComboBox>("cbLayerToTransect").SelectedItem);
            Assert.True(tool.Get<Button>("btnGeneratePoints").Enabled);

            // A layer added later is listed first, ahead of Parcels.
            Ui.Run(() => map.AddLayer(PolygonLayer("Square", Square())));
            Assert.Equal(new[] { "Square", "Parcels" }, ((IList)tool.Get<ComboBox>("cbLayerToTransect").DataSource).Cast<string>());

            Ui.Run(() => tool.Close());
            // Once the window is closed, every delegate field on the map except Refreshed must be
            // null: a handler left behind would still reference the closed form.
            var handlers = typeof(MapClass).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType) && f.Name != "Refreshed")
                .Select(f => (Delegate)f.GetValue(map));
            Assert.All(handlers, Assert.Null);
        }

        [Fact]
        public void AMissingConfigFileGivesItsMessageAndNoWindow()
        {
            Host.Reset();
            // The config is moved aside rather than deleted so the finally block can restore it
            // for the other tests.
            var config = Path.Combine(Path.GetDirectoryName(typeof(Static).Assembly.Location), Static.configFileName);
            File.Move(config, config + ".away");
            try
            {
                // The message box is answered with OK and its text is returned for the assertions.
                var messages = Ui.Answering(() => Host.App.PressButton(Host.Button), Ui.Press(DialogResult.OK));

                Assert.StartsWith("Could not find the configuration xml file 'TELLAVEL.Tools.RandomSampleTool.config'", Assert.Single(messages));
                // No tool window is created when the config cannot be read.
                Assert.Null(Host.Tool);
            }
            finally
            {
                File.Move(config + ".away", config);
            }
        }
    }
}
