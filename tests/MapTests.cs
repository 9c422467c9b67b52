/*
 * Checks the layer helpers in Utility against a map built in memory: lookup by name, the list of
 * selected layers, and clearing the graphics the generators draw.
 */
using System.Linq;
using ESRI.ArcGIS.Carto;
using TELLAVEL.Tools.RandomSampleGenerator;
using Xunit;
using static RandomSampleTool.Tests.Fixtures;

namespace RandomSampleTool.Tests
{
    public class MapTests
    {
        [Fact]
        public void LayersAreFoundByNameInAnyCaseAndListedWhenSelected()
        {
            var map = new MapClass();
            var parcels = PolygonLayer("Parcels", Square());
            map.AddLayer(parcels);
            map.AddLayer(PolygonLayer("Fields"));

            // "PARCELS" finds the layer named "Parcels", the very same instance, so the match
            // ignores case; an unknown name gives null.
            Assert.Same(parcels, Utility.get_FeatureLayer("PARCELS", map));
            Assert.Null(Utility.get_FeatureLayer("Rivers", map));
            // Fields, built without a shape, is not listed; only Parcels is.
            Assert.Equal(new[] { "Parcels" }, Utility.get_SelectedFeatureLayers(map).Cast<string>());
        }

        [Fact]
        public void DeletingTheActiveLayerGraphicsClearsWhatTheGeneratorsDrew()
        {
            var map = new MapClass();
            var refreshed = 0;
            // The counter is attached before drawing, so the single refresh asserted below covers
            // both the drawing and the delete together.
            map.Refreshed += () => refreshed++;
            Utility.VisualisePoint(map, Point(1, 2), 5, "0,0,255");

            Utility.DeleteAllActiveLayerGraphics(map);

            Assert.Empty(map.Elements);
            Assert.Equal(1, refreshed);
        }
    }
}
