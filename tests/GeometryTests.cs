/*
 * Calls the generators and Utility directly, without the window, on the square and U shapes.
 * ExtendTransectEdgeToEdge is checked with a short seed in one arm, a seed across the notch and a
 * seed off the polygon. CreateRandomPoint must stay inside the U and return null for an empty
 * polygon. GenerateRegularTransects is checked for line positions, clipping and the fishnet's
 * crossing set, and Angleazimuth for its compass bearings.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using TELLAVEL.Tools.RandomSampleGenerator;
using TELLAVEL.Tools.RandomSampleGenerator.Classes;
using Xunit;
using static RandomSampleTool.Tests.Fixtures;

namespace RandomSampleTool.Tests
{
    /// <summary>The generators' geometry, which the ArcObjects stand-in hands to NetTopologySuite.</summary>
    public class GeometryTests
    {
        [Fact]
        public void EdgeToEdgeStopsAtTheNearerEdgeOfAConcavePolygon()
        {
            var generator = new TransectGenerator();

            // A 10-long seed at y = 600 in the left arm extends to that arm's walls at x = 0 and
            // 400.
            var inArm = generator.ExtendTransectEdgeToEdge(U(), Line(100, 600, 110, 600));
            Assert.True(Near(inArm.FromPoint, 0, 600) && Near(inArm.ToPoint, 400, 600));
            Assert.True(((IRelationalOperator)inArm).Within(U()));

            // Its middle in the notch: the line reaches the outermost crossings.
            var acrossNotch = generator.ExtendTransectEdgeToEdge(U(), Line(450, 600, 460, 600));
            Assert.True(Near(acrossNotch.FromPoint, 0, 600) && Near(acrossNotch.ToPoint, 1000, 600));

            // A seed wholly above the U meets no edge and comes back unchanged.
            var missing = generator.ExtendTransectEdgeToEdge(U(), Line(100, 1600, 110, 1600));
            Assert.True(Near(missing.FromPoint, 100, 1600) && Near(missing.ToPoint, 110, 1600));
        }

        [Fact]
        public void RandomPointsFallInsideAndAnEmptiedPolygonGivesNone()
        {
            var generator = new PointGenerator();
            var settings = new Settings(Settings.Type.Points);
            settings.Process.maxseedstartpoints = 1000;

            for (var i = 0; i < 50; i++)
            {
                var point = generator.CreateRandomPoint(settings, U(), 0);
                Assert.False(((IRelationalOperator)point).Disjoint(U()));
                // No point may land in the notch, where x is between 400 and 600 and y is above
                // 300.
                Assert.False(point.X > 400 && point.X < 600 && point.Y > 300);
            }

            // A −600 buffer pulls each side of the 1000 square in by 600, more than its half-width
            // of 500, so nothing is left.
            var emptied = (IPolygon)((ITopologicalOperator)Square()).Buffer(-600);
            Assert.True(emptied.IsEmpty);
            Assert.Null(generator.CreateRandomPoint(settings, emptied, 0));
        }

        [Fact]
        public void RegularTransectsAreParallelAtTheSpacingAndFishnetAddsTheCrossingSet()
        {
            var layer = PolygonLayer("Parcels", U());
            var settings = new Settings(Settings.Type.Transects);
            settings.Parameters.spacing = 100;
            var generator = new TransectGenerator { Map = new MapClass(), Settings = settings };

            // A vertical seed at x = 150 with a spacing of 100 gives lines every 100 on both sides
            // until the edges: x = 50, 150, … 950.
            var parallel = Lines(generator.GenerateRegularTransects(Line(150, 100, 150, 110), U(), layer, Feature(layer, 0), null, SampleSettings.enumLayoutType.Parallel));
            Assert.Equal(new double[] { 50, 150, 250, 350, 450, 550, 650, 750, 850, 950 }, parallel.Select(l => Math.Round(l.FromPoint.X)).OrderBy(x => x));
            // Equal x at both ends means each line is vertical, like the seed.
            Assert.All(parallel, l => Assert.Equal(l.FromPoint.X, l.ToPoint.X, 6));
            Assert.All(parallel, l => Assert.True(((IRelationalOperator)l).Within(U())));
            // Clipped to the U: the lines through the notch stop at its bottom.
            Assert.Equal(300, parallel.Single(l => Math.Round(l.FromPoint.X) == 450).Length, 3);

            // The seed is vertical again; the fishnet must add ten horizontal lines to the ten
            // vertical ones.
            var fishnet = Lines(generator.GenerateRegularTransects(Line(150, 150, 150, 160), U(), layer, Feature(layer, 0), null, SampleSettings.enumLayoutType.Fishnet));
            var horizontal = fishnet.Where(l => Math.Abs(l.FromPoint.Y - l.ToPoint.Y) < 0.01).ToList();
            Assert.Equal(10, fishnet.Count - horizontal.Count);
            Assert.Equal(10, horizontal.Count);
        }

        [Fact]
        public void AzimuthIsTheCompassBearingOfTheLine()
        {
            // Due north falls in the 90 to 180 degree branch, so it reads 360.
            Assert.Equal(360, Utility.Angleazimuth(Segment(0, 0, 0, 10)), 6);
            Assert.Equal(45, Utility.Angleazimuth(Segment(0, 0, 10, 10)), 6);
            Assert.Equal(135, Utility.Angleazimuth(Segment(0, 0, 10, -10)), 6);
            Assert.Equal(180, Utility.Angleazimuth(Segment(0, 0, 0, -10)), 6);
            // A bearing of 300 is 60 degrees west of north: dx = −10√3 and dy = 10, and tan 60° =
            // √3.
            Assert.Equal(300, Utility.Angleazimuth(Segment(0, 0, -10 * Math.Sqrt(3), 10)), 6);
            Assert.Equal(270, Utility.Angleazimuth(Segment(0, 0, -10, 0)), 6);

            // ConstructLine keeps the points' order; the 3-4-5 triangle gives a length of 5.
            var line = Utility.ConstructLine(Point(1, 2), Point(4, 6));
            Assert.True(Near(line.FromPoint, 1, 2) && Near(line.ToPoint, 4, 6));
            Assert.Equal(5, line.Length, 6);
        }

        private static ILine Segment(double x1, double y1, double x2, double y2)
        {
            ILine line = new LineClass();
            line.PutCoords(Point(x1, y1), Point(x2, y2));
            return line;
        }

        private static System.Collections.Generic.List<IPolyline> Lines(IArray samples)
        {
            // Each element of samples is itself an array whose first entry is that transect's
            // polyline.
            return Enumerable.Range(0, samples.Count).Select(i => (IPolyline)((IArray)samples.Element[i]).Element[0]).ToList();
        }
    }
}
