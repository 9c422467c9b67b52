// Stand-in of ArcObjects' ESRI.ArcGIS.Carto for running the add-in without ArcGIS: only the types
// and members that the add-in calls, written from those calls, plus what the ArcMap stand-in
// needs to draw the map and raise its events.
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public enum esriViewDrawPhase { esriViewGeography = 1, esriViewGraphics = 4 }

    public delegate void IActiveViewEvents_SelectionChangedEventHandler();

    public delegate void IActiveViewEvents_ContentsChangedEventHandler();

    public delegate void IActiveViewEvents_ItemAddedEventHandler(object Item);

    public delegate void IActiveViewEvents_ItemDeletedEventHandler(object Item);

    public interface IActiveViewEvents_Event
    {
        event IActiveViewEvents_SelectionChangedEventHandler SelectionChanged;
        event IActiveViewEvents_ContentsChangedEventHandler ContentsChanged;
        event IActiveViewEvents_ItemAddedEventHandler ItemAdded;
        event IActiveViewEvents_ItemDeletedEventHandler ItemDeleted;
    }

    public interface IActiveView
    {
        void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope);
    }

    public interface ILayer
    {
        string Name { get; set; }
    }

    public interface IEnumLayer
    {
        ILayer Next();
    }

    public interface IElement
    {
        IGeometry Geometry { get; set; }
    }

    public interface ILineElement
    {
        ILineSymbol Symbol { get; set; }
    }

    public interface IMarkerElement
    {
        IMarkerSymbol Symbol { get; set; }
    }

    public interface ITextElement
    {
        ITextSymbol Symbol { get; set; }
        string Text { get; set; }
    }

    public class LineElementClass : IElement, ILineElement
    {
        public IGeometry Geometry { get; set; }
        public ILineSymbol Symbol { get; set; } = new SimpleLineSymbolClass();
    }

    public class MarkerElementClass : IElement, IMarkerElement
    {
        public IGeometry Geometry { get; set; }
        public IMarkerSymbol Symbol { get; set; } = new SimpleMarkerSymbolClass();
    }

    public class TextElementClass : IElement, ITextElement
    {
        public IGeometry Geometry { get; set; }
        public ITextSymbol Symbol { get; set; } = new TextSymbolClass();
        public string Text { get; set; }
    }

    public interface IGraphicsContainer
    {
        void AddElement(IElement element, int zorder);
        void DeleteAllElements();
    }

    public interface ICompositeGraphicsLayer
    {
    }

    public interface IFeatureLayer : ILayer
    {
        IFeatureClass FeatureClass { get; set; }
    }

    public interface IGeoFeatureLayer : IFeatureLayer
    {
        bool DisplayAnnotation { get; set; }
        string DisplayField { get; set; }
    }

    public interface IFeatureSelection
    {
        ISelectionSet SelectionSet { get; }
    }

    public class FeatureLayerClass : IGeoFeatureLayer, IFeatureSelection, IGeoDataset
    {
        public string Name { get; set; }
        public IFeatureClass FeatureClass { get; set; }
        public bool DisplayAnnotation { get; set; }
        public string DisplayField { get; set; }
        /// <summary>
        /// A layer keeps this one selection set for its whole life, with no setter, unlike
        /// ArcObjects, where IFeatureSelection also lets a new selection set be assigned.
        /// </summary>
        public ISelectionSet SelectionSet { get; } = new SelectionSet();

        public ISpatialReference SpatialReference
        {
            get { return (FeatureClass as IGeoDataset)?.SpatialReference; }
        }
    }

    public interface IMap
    {
        int LayerCount { get; }
        IEnumLayer get_Layers(UID uid, bool recursive);
        void AddLayer(ILayer layer);
        ILayer ActiveGraphicsLayer { get; }
    }

    /// <summary>
    /// A map: its layers, its graphics (one list, shared with its active graphics layer), its
    /// active view events, and Refreshed for whoever draws it.
    /// </summary>
    public class MapClass : IMap, IActiveView, IGraphicsContainer, IActiveViewEvents_Event
    {
        /// <summary>The UID that get_Layers takes for feature layers.</summary>
        public const string FeatureLayerUID = "{40A9E885-5533-11d0-98BE-00805F7CED21}";

        public List<ILayer> Layers { get; } = new List<ILayer>();
        public List<IElement> Elements { get; } = new List<IElement>();

        public event IActiveViewEvents_SelectionChangedEventHandler SelectionChanged;
        public event IActiveViewEvents_ContentsChangedEventHandler ContentsChanged;
        public event IActiveViewEvents_ItemAddedEventHandler ItemAdded;
        public event IActiveViewEvents_ItemDeletedEventHandler ItemDeleted;
        public event Action Refreshed;

        public int LayerCount
        {
            get { return Layers.Count; }
        }

        public ILayer ActiveGraphicsLayer
        {
            get { return new CompositeGraphicsLayer(this); }
        }

        public IEnumLayer get_Layers(UID uid, bool recursive)
        {
            // Only the feature-layer UID narrows the list, and recursive is ignored. Any other UID
            // gives every layer, whereas ArcObjects keeps only the layers that have the interface
            // that UID names.
            var featureLayersOnly = uid != null && string.Equals(uid.Value as string, FeatureLayerUID, StringComparison.OrdinalIgnoreCase);
            return new EnumLayer(Layers.Where(l => !featureLayersOnly || l is IFeatureLayer).ToList());
        }

        public void AddLayer(ILayer layer)
        {
            Layers.Insert(0, layer);
            ItemAdded?.Invoke(layer);
            ContentsChanged?.Invoke();
            PartialRefresh(esriViewDrawPhase.esriViewGeography, null, null);
        }

        public void DeleteLayer(ILayer layer)
        {
            Layers.Remove(layer);
            ItemDeleted?.Invoke(layer);
            ContentsChanged?.Invoke();
            PartialRefresh(esriViewDrawPhase.esriViewGeography, null, null);
        }

        /// <summary>Raised by whoever changes a layer's selection.</summary>
        public void OnSelectionChanged()
        {
            SelectionChanged?.Invoke();
            PartialRefresh(esriViewDrawPhase.esriViewGeography, null, null);
        }

        public void AddElement(IElement element, int zorder)
        {
            Elements.Add(element);
        }

        public void DeleteAllElements()
        {
            Elements.Clear();
        }

        public void PartialRefresh(esriViewDrawPhase phase, object data, IEnvelope envelope)
        {
            // Phase, data and envelope are ignored: every refresh raises Refreshed once, and the
            // whole map is drawn again. ArcObjects redraws only that phase within the envelope.
            Refreshed?.Invoke();
        }

        private sealed class EnumLayer : IEnumLayer
        {
            private readonly IEnumerator<ILayer> _layers;

            public EnumLayer(IEnumerable<ILayer> layers)
            {
                _layers = layers.GetEnumerator();
            }

            public ILayer Next()
            {
                return _layers.MoveNext() ? _layers.Current : null;
            }
        }

        private sealed class CompositeGraphicsLayer : ILayer, ICompositeGraphicsLayer, IGraphicsContainer
        {
            private readonly MapClass _map;

            public CompositeGraphicsLayer(MapClass map)
            {
                _map = map;
            }

            public string Name { get; set; } = "<Default>";

            public void AddElement(IElement element, int zorder)
            {
                _map.AddElement(element, zorder);
            }

            public void DeleteAllElements()
            {
                _map.DeleteAllElements();
            }
        }
    }
}
