// Stand-in of ArcMap that loads the add-in as ArcMap does: the application and its document (the
// hook that the add-in gets), the map of shapefiles, the add-in's loading from its Config.esriaddinx,
// its buttons, and selection by clicking on the map.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ArcMap
{
    /// <summary>ArcMap's document: it holds the focus map.</summary>
    public class MxDocument : IDocument, IMxDocument, IDocumentEvents_Event
    {
        public MxDocument(MapClass map)
        {
            Map = map;
        }

        public MapClass Map { get; private set; }

        public IMap FocusMap
        {
            get { return Map; }
        }
    }

    /// <summary>A button of the add-in, as declared in its Config.esriaddinx, with its instance.</summary>
    public class AddInButton
    {
        public AddInButton(string id, string caption, Button instance)
        {
            Id = id;
            Caption = caption;
            Instance = instance;
        }

        public string Id { get; private set; }
        public string Caption { get; private set; }
        public Button Instance { get; private set; }

        /// <summary>The state the toolbar shows: the button's own answer after its OnUpdate.</summary>
        public bool Enabled
        {
            get
            {
                Instance.Update();
                return Instance.Enabled;
            }
        }

        /// <summary>Presses the button as the toolbar does: OnClick when it is enabled. Returns whether it was.</summary>
        public bool Press()
        {
            if (!Enabled) return false;
            Instance.Click();
            return true;
        }
    }

    /// <summary>ArcMap's application: the add-in's hook.</summary>
    public class ArcMapApplication : IApplication, IMxApplication, IDockableWindowManager
    {
        public const string AddInsNamespace = "http://schemas.esri.com/Desktop/AddIns";

        private readonly List<AddInButton> _buttons = new List<AddInButton>();

        public ArcMapApplication()
        {
            Map = new MapClass();
            MxDocument = new MxDocument(Map);
        }

        public MapClass Map { get; private set; }
        public MxDocument MxDocument { get; private set; }
        public ICommandItem CurrentTool { get; set; }

        /// <summary>The add-in's object marked [StartupObject], once loaded.</summary>
        public AddInEntryPoint StartupObject { get; private set; }

        public IList<AddInButton> Buttons
        {
            get { return _buttons.AsReadOnly(); }
        }

        public IDocument Document
        {
            get { return MxDocument; }
        }

        /// <summary>There are no extensions (no editor) in this stand-in.</summary>
        public object FindExtensionByCLSID(UID extensionCLSID)
        {
            return null;
        }

        /// <summary>As Program.Main does, without running a window: the shapefiles as layers, then the add-in.</summary>
        public static ArcMapApplication Open(params string[] shapefiles)
        {
            var application = new ArcMapApplication();
            foreach (var shapefile in shapefiles)
                application.AddShapefile(shapefile);
            application.LoadAddIn(AppDomain.CurrentDomain.BaseDirectory);
            return application;
        }

        /// <summary>Adds a shapefile to the map as a feature layer named after the file.</summary>
        public FeatureLayerClass AddShapefile(string path)
        {
            path = Path.GetFullPath(ShapefileStore.LocalPath(path));
            var name = Path.GetFileNameWithoutExtension(path);
            var workspace = new ShapefileWorkspaceFactoryClass().OpenFromFile(Path.GetDirectoryName(path), 0);
            var featureClass = ((IFeatureWorkspace)workspace).OpenFeatureClass(name);
            var layer = new FeatureLayerClass { Name = name, FeatureClass = featureClass };
            Map.AddLayer(layer);
            return layer;
        }

        /// <summary>Loads the add-in described by the Config.esriaddinx in the folder, as ArcMap does.</summary>
        public void LoadAddIn(string folder)
        {
            XNamespace ns = AddInsNamespace;
            var config = XDocument.Load(Path.Combine(folder, "Config.esriaddinx"));
            var addIn = config.Root.Element(ns + "AddIn");
            var library = Assembly.LoadFrom(Path.Combine(folder, (string)addIn.Attribute("library")));
            var typeNamespace = (string)addIn.Attribute("namespace");

            var startupType = library.GetTypes().FirstOrDefault(t => t.IsDefined(typeof(StartupObjectAttribute), false));
            if (startupType != null)
            {
                StartupObject = (AddInEntryPoint)Activator.CreateInstance(startupType);
                StartupObject.Load(this);
            }

            var buttons = addIn.Elements(ns + "ArcMap").Elements(ns + "Commands").Elements(ns + "Button");
            foreach (var button in buttons)
            {
                var type = library.GetType(typeNamespace + "." + (string)button.Attribute("class"), true);
                _buttons.Add(new AddInButton((string)button.Attribute("id"), (string)button.Attribute("caption"),
                    (Button)Activator.CreateInstance(type)));
            }
        }

        /// <summary>The button of that caption or id, or null.</summary>
        public AddInButton FindButton(string captionOrId)
        {
            return _buttons.FirstOrDefault(b => b.Caption == captionOrId || b.Id == captionOrId);
        }

        /// <summary>Presses the button of that caption or id as the toolbar does; false when it is disabled.</summary>
        public bool PressButton(string captionOrId)
        {
            return FindButton(captionOrId).Press();
        }

        /// <summary>As ArcMap does on closing: the add-in's startup object shuts down.</summary>
        public void Unload()
        {
            if (StartupObject != null) StartupObject.Unload();
            StartupObject = null;
        }

        /// <summary>The feature layers, topmost first (the first layer of the map is drawn last).</summary>
        public IEnumerable<FeatureLayerClass> FeatureLayers
        {
            get { return Map.Layers.OfType<FeatureLayerClass>(); }
        }

        public static IEnumerable<IFeature> FeaturesOf(FeatureLayerClass layer)
        {
            var featureClass = layer.FeatureClass as MemoryFeatureClass;
            return featureClass == null ? Enumerable.Empty<IFeature>() : featureClass.Features;
        }

        public static List<IFeature> SelectedFeatures(FeatureLayerClass layer)
        {
            return ((SelectionSet)layer.SelectionSet).Features;
        }

        /// <summary>
        /// A click on the map at (x, y) in map units: selects the feature under it, topmost layer first;
        /// without add the selection of all layers is cleared first. Points and lines are hit within
        /// tolerance (map units). Raises the map's SelectionChanged. Returns the feature hit, or null.
        /// </summary>
        public IFeature SelectAt(double x, double y, bool add, double tolerance = 0)
        {
            var point = new PointClass();
            point.PutCoords(x, y);
            FeatureLayerClass hitLayer = null;
            IFeature hit = null;
            foreach (var layer in FeatureLayers)
            {
                hit = FeaturesOf(layer).Reverse().FirstOrDefault(f => Hits(f.Shape, point, tolerance));
                if (hit == null) continue;
                hitLayer = layer;
                break;
            }

            if (!add)
                foreach (var layer in FeatureLayers)
                    SelectedFeatures(layer).Clear();
            if (hit != null && !SelectedFeatures(hitLayer).Contains(hit))
                SelectedFeatures(hitLayer).Add(hit);
            Map.OnSelectionChanged();
            return hit;
        }

        private static bool Hits(IGeometry shape, IPoint point, double tolerance)
        {
            var geometry = shape as GeometryBase;
            if (geometry == null || geometry.IsEmpty) return false;
            if (geometry is IPolygon) return ((IRelationalOperator)geometry).Contains(point);
            return ((IProximityOperator)geometry).ReturnDistance(point) <= Math.Max(tolerance, GeometryBase.Tolerance);
        }

        /// <summary>The envelope of all features of all layers, or null when there are none.</summary>
        public IEnvelope FullExtent()
        {
            NetTopologySuite.Geometries.Envelope extent = null;
            foreach (var shape in FeatureLayers.SelectMany(FeaturesOf).Select(f => f.Shape as GeometryBase))
            {
                if (shape == null || shape.IsEmpty) continue;
                var envelope = shape.ToNts().EnvelopeInternal;
                if (extent == null) extent = new NetTopologySuite.Geometries.Envelope(envelope);
                else extent.ExpandToInclude(envelope);
            }
            return extent == null ? null : new EnvelopeClass(extent);
        }
    }
}
