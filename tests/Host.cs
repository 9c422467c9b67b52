using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArcMap;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using TELLAVEL.Tools.RandomSampleGenerator.Forms;

namespace RandomSampleTool.Tests
{
    /// <summary>
    /// The ArcMap stand-in with the add-in loaded, once for all tests (the add-in keeps the first
    /// application it is given), and the tool window that its button opens.
    /// </summary>
    internal static class Host
    {
        public const string Button = "Random Sample Tool";

        public static readonly ArcMapApplication App = Start();

        private static ArcMapApplication Start()
        {
            ArcMapApplication app = null;
            Ui.Run(() => app = ArcMapApplication.Open());
            return app;
        }

        public static string Parcels
        {
            get
            {
                var folder = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(folder, "README.md"))) folder = Path.GetDirectoryName(folder);
                return Path.Combine(folder, "stubs", "ArcMap", "data", "Parcels.shp");
            }
        }

        /// <summary>Closes the tool window and leaves the map holding these layers, and no graphics.</summary>
        public static MapClass Reset(params ILayer[] layers)
        {
            Ui.Run(() =>
            {
                // Closing checks the box being left; a message that this gives is answered.
                Ui.Answering(() => Tool?.Close());
                foreach (var layer in App.Map.Layers.ToList()) App.Map.DeleteLayer(layer);
                App.Map.DeleteAllElements();
                foreach (var layer in layers) App.Map.AddLayer(layer);
            });
            return App.Map;
        }

        /// <summary>The open tool window, or null. (Mono keeps a window closed in its Load among the open ones.)</summary>
        public static frmSampleTool Tool
        {
            get { return Application.OpenForms.OfType<frmSampleTool>().SingleOrDefault(f => !f.IsDisposed); }
        }

        /// <summary>Presses the toolbar button; the tool window it opens.</summary>
        public static frmSampleTool Open()
        {
            frmSampleTool tool = null;
            Ui.Run(() =>
            {
                App.PressButton(Button);
                tool = Tool;
            });
            return tool;
        }

        public static T Get<T>(this Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Clicks inside the feature's polygon, as a user selects it.</summary>
        public static void Select(FeatureLayerClass layer, int feature, bool add = false)
        {
            var point = ((IArea)ArcMapApplication.FeaturesOf(layer).ElementAt(feature).Shape).LabelPoint;
            Ui.Run(() => App.SelectAt(point.X, point.Y, add));
        }
    }
}
