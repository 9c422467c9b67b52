/*
 * Builds the geometry and in-memory polygon layers that the tests feed to the tool and its
 * generators. Polygon turns a flat list of x, y pairs into a closed ring, and Square and U call it
 * with fixed coordinates. PolygonLayer wraps polygons in a feature class with every feature
 * selected. Feature and Near let tests read a layer's features back and compare points within a
 * tolerance.
 */
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace RandomSampleTool.Tests
{
    /// <summary>Geometries and in-memory layers for the tests.</summary>
    internal static class Fixtures
    {
        /// <summary>A 1000 by 1000 square, its lower left corner at (x, 0).</summary>
        public static IPolygon Square(double x = 0)
        {
            // Corners run clockwise from the lower left: (x,0), (x,1000), (x+1000,1000),
            // (x+1000,0); Polygon closes the ring.
            return Polygon(x, 0, x, 1000, x + 1000, 1000, x + 1000, 0);
        }

        /// <summary>A U: a 1000 by 1000 square with a notch 200 wide from the top down to y = 300.</summary>
        public static IPolygon U()
        {
            // The notch runs from x = 400 to 600, so each arm is 400 wide and the solid base is
            // 300 high.
            return Polygon(0, 0, 0, 1000, 400, 1000, 400, 300, 600, 300, 600, 1000, 1000, 1000, 1000, 0);
        }

        public static IPolygon Polygon(params double[] xy)
        {
            var polygon = new PolygonClass();
            // xy must hold an even number of values, each x followed by its y.
            for (var i = 0; i < xy.Length; i += 2) polygon.AddPoint(Point(xy[i], xy[i + 1]));
            // The first point is repeated so the ring is explicitly closed.
            polygon.AddPoint(Point(xy[0], xy[1]));
            return polygon;
        }

        public static IPoint Point(double x, double y)
        {
            var point = new PointClass();
            point.PutCoords(x, y);
            return point;
        }

        public static IPolyline Line(double x1, double y1, double x2, double y2)
        {
            IPolyline line = new PolylineClass();
            line.FromPoint = Point(x1, y1);
            line.ToPoint = Point(x2, y2);
            return line;
        }

        /// <summary>A polygon layer with fields FID, Shape, ID and NAME, all of its features selected.</summary>
        public static FeatureLayerClass PolygonLayer(string name, params IPolygon[] polygons)
        {
            var fields = new FieldsClass();
            fields.AddField(new FieldClass { Name = "FID", Type = esriFieldType.esriFieldTypeOID });
            // The epsg value only fills the WKT's authority code; the same spatial reference is
            // handed on to the feature class.
            var shapeDef = new GeometryDefClass { GeometryType_2 = esriGeometryType.esriGeometryPolygon, SpatialReference_2 = new SpatialReference(Wkt(27700)) };
            fields.AddField(new FieldClass { Name = "Shape", Type = esriFieldType.esriFieldTypeGeometry, GeometryDef_2 = shapeDef });
            fields.AddField(new FieldClass { Name = "ID", Type = esriFieldType.esriFieldTypeInteger });
            fields.AddField(new FieldClass { Name = "NAME", Type = esriFieldType.esriFieldTypeString });
            var featureClass = new MemoryFeatureClass(name, fields, esriGeometryType.esriGeometryPolygon, shapeDef.SpatialReference);
            var layer = new FeatureLayerClass { Name = name, FeatureClass = featureClass };
            foreach (var polygon in polygons)
            {
                var feature = new Feature(fields) { Shape = polygon };
                // Values are set by field position: 0 is FID, 2 is ID and 3 is NAME, while Shape
                // (1) is set through its property. The count is read before Add, so the first
                // feature gets FID 1, ID 100 and NAME "Parcel 0", and the second gets 2, 101 and
                // "Parcel 1". Each feature is also added to the layer's selection set.
                feature.set_Value(0, featureClass.Features.Count + 1);
                feature.set_Value(2, 100 + featureClass.Features.Count);
                feature.set_Value(3, "Parcel " + featureClass.Features.Count);
                featureClass.Features.Add(feature);
                ((SelectionSet)layer.SelectionSet).Features.Add(feature);
            }
            return layer;
        }

        public static string Wkt(int epsg)
        {
            // Only the authority code varies; every other parameter is fixed text.
            return "PROJCS[\"Test\",GEOGCS[\"GCS\",DATUM[\"D\",SPHEROID[\"S\",6378137,298.257223563]],PRIMEM[\"Greenwich\",0],UNIT[\"Degree\",0.0174532925199433]],"
                   + "PROJECTION[\"Transverse_Mercator\"],UNIT[\"Meter\",1],AUTHORITY[\"EPSG\",\"" + epsg + "\"]]";
        }

        public static IFeature Feature(IFeatureLayer layer, int index)
        {
            // The index is zero-based, in the order the features were added.
            return ((MemoryFeatureClass)layer.FeatureClass).Features[index];
        }

        public static bool Near(IPoint point, double x, double y, double tolerance = 0.01)
        {
            // Each of the x and y differences must lie within tolerance, which makes this a square
            // box test rather than a distance: a point 0.01 off on both axes still passes.
            return new[] { point.X - x, point.Y - y }.All(d => System.Math.Abs(d) <= tolerance);
        }
    }
}
