/*
 * Runs each sample layout through the tool window the way a user does. Open resets the host with
 * one layer, Area, that holds the given polygons. Set fills controls by name, and Click presses a
 * button on the UI thread and returns the text of any message boxes it raises. Lines and Points
 * then read back the line and marker graphics on the map, and the tests check their counts,
 * lengths, spacing, bearings and containment. A new generation replaces earlier graphics. Dispose
 * resets the host after each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using TELLAVEL.Tools.RandomSampleGenerator.Forms;
using Xunit;
using static RandomSampleTool.Tests.Fixtures;

namespace RandomSampleTool.Tests
{
    /// <summary>Every layout generated from the tool window as a user does it, and the checks they rest on.</summary>
    public class GenerateTests : IDisposable
    {
        public void Dispose()
        {
            Host.Reset();
        }

        [Fact]
        public void RandomMeasuredTransectsHaveTheirLengthsAndStayInside()
        {
            var tool = Open(Square());
            // The config defaults apply here: 10 transects with a maximum length of 200.
            var messages = Click(tool, "btnGenerateTransects");

            Assert.Empty(messages);
            Assert.Equal(10, Lines().Count);
            Assert.All(Lines(), l => Assert.InRange(l.Length, 50, 200));
            Assert.All(Lines(), l => Assert.True(((IRelationalOperator)l).Within(Square())));
            Assert.True(tool.Get<Button>("btnStore").Enabled);
        }

        [Fact]
        public void EdgeToEdgeTransectsEndOnThePolygonsEdge()
        {
            var tool = Open(U());
            // rbLengthEdge extends each transect to the boundary; the U's notch gives some lines a
            // nearer edge to stop at.
            Set(tool, ("rbLengthEdge", null), ("tbTransectNumber", "5"));
            Click(tool, "btnGenerateTransects");

            // The ring's points are copied into a polyline so that distances are measured to the
            // edge; a distance to the polygon itself would be zero anywhere inside.
            var ring = (IPointCollection)U();
            var boundary = new PolylineClass();
            for (var i = 0; i < ring.PointCount; i++) boundary.AddPoint(ring.get_Point(i));
            Assert.Equal(5, Lines().Count);
            Assert.All(Lines(), l => Assert.True(boundary.ReturnDistance(l.FromPoint) < 0.01 && boundary.ReturnDistance(l.ToPoint) < 0.01));
        }

        [Fact]
        public void ParallelAndFishnetTransectsLieAtTheSpacing()
        {
            var tool = Open(Square());
            Set(tool, ("rbLayoutTransectParallel", null), ("rbAngleAllSet", null), ("tbMinTransectAzimuth", "30"), ("tbMinTransectSpacing", "100"));
            Click(tool, "btnGenerateTransects");

            var parallel = Lines();
            // Taking the bearing mod 180 folds both directions of a line together, so 30 and 210
            // both read 30.
            Assert.All(parallel, l => Assert.Equal(30, Bearing(l) % 180, 3));
            // The offsets across the lines, from a line through the origin at that bearing.
            var offsets = parallel.Select(l => l.FromPoint.X * Math.Cos(Math.PI / 6) - l.FromPoint.Y * Math.Sin(Math.PI / 6)).OrderBy(o => o).ToList();
            // A 1000 square at a spacing of 100 holds at least ten lines at any bearing.
            Assert.True(offsets.Count >= 10);
            Assert.All(offsets.Skip(1).Zip(offsets, (a, b) => a - b), gap => Assert.Equal(100, gap, 2));

            Set(tool, ("rbLayoutTransectFishnet", null));
            Click(tool, "btnGenerateTransects");

            // Fishnet adds a set at right angles to the first, so the rounded, folded bearings
            // group into 30 and 120.
            var directions = Lines().GroupBy(l => Math.Round(Bearing(l) % 180)).OrderBy(g => g.Key).ToList();
            Assert.Equal(new double[] { 30, 120 }, directions.Select(g => g.Key));
            Assert.All(directions, g => Assert.True(g.Count() >= 10));
        }

        [Fact]
        public void ParallelAndFishnetLayoutsCoverEverySelectedPolygon()
        {
            // An edge spacing of 60 empties the small square, which comes first.
            var tool = Open(Polygon(-300, 0, -300, 100, -200, 100, -200, 0), Square(), Square(2000));
            // The small square produces the single message, but the loop must still reach both
            // large squares.
            const string Incomplete = "Could not generate all requested transects. This may be due to selected area(s) shape or size, or the Edge Spacing value is too large.";
            foreach (var layout in new[] { "rbLayoutTransectParallel", "rbLayoutTransectFishnet" })
            {
                Set(tool, (layout, null), ("tbMinTransectSpacing", "100"), ("tbMinEdgeTransectSpacing", "60"));
                Assert.Equal(new[] { Incomplete }, Click(tool, "btnGenerateTransects"));
                // An x below 1000 finds the square at 0 and an x above 2000 finds the one at 2000:
                // an emptied polygon must not stop the polygons after it.
                Assert.Contains(Lines(), l => l.FromPoint.X < 1000);
                Assert.Contains(Lines(), l => l.FromPoint.X > 2000);
            }

            // Pinning both point azimuths to 0 keeps the grid unrotated.
            Set(tool, ("tcpPoints", null), ("rbLayoutPointFishnet", null), ("tbMinPointSpacing", "100"), ("tbMinEdgePointSpacing", "60"),
                ("tbMinPointAzimuth", "0"), ("tbMaxPointAzimuth", "0"));
            Assert.Equal(new[] { Incomplete }, Click(tool, "btnGeneratePoints"));
            Assert.Contains(Points(), p => p.X < 1000);
            Assert.Contains(Points(), p => p.X > 2000);
        }

        [Fact]
        public void RegularLayoutsPlaceTheNumberAsked()
        {
            var tool = Open(Square());
            Set(tool, ("rbLayoutTransectRegular", null), ("tbTransectNumber", "4"));
            Click(tool, "btnGenerateTransects");

            Assert.Equal(4, Lines().Count);
            Assert.All(Lines(), l => Assert.True(((IRelationalOperator)l).Within(Square())));

            Set(tool, ("tcpPoints", null), ("rbLayoutPointRegular", null), ("tbPointNumber", "4"));
            Click(tool, "btnGeneratePoints");

            Assert.Equal(4, Points().Count);
            // Generating points removes the transects drawn before.
            Assert.Empty(Lines());
        }

        [Fact]
        public void RandomPointsStayInsideAtTheSpacingAndEdgeSpacing()
        {
            var tool = Open(Square());
            // An edge spacing of 100 keeps points at least 100 inside each side, which gives the
            // 100 to 900 bounds below.
            Set(tool, ("tcpPoints", null), ("tbPointNumber", "20"), ("tbMinPointSpacing", "50"), ("tbMinEdgePointSpacing", "100"));
            Click(tool, "btnGeneratePoints");

            var points = Points();
            Assert.Equal(20, points.Count);
            Assert.All(points, p => Assert.True(p.X >= 100 && p.X <= 900 && p.Y >= 100 && p.Y <= 900));
            // Every pair of points must be at least the spacing of 50 apart.
            Assert.All(points, p => Assert.All(points.Where(q => q != p), q => Assert.True(((IProximityOperator)p).ReturnDistance(q) >= 50)));
        }

        [Fact]
        public void FishnetPointsLieOnAGridAtTheSpacing()
        {
            var tool = Open(Square());
            Set(tool, ("tcpPoints", null), ("rbLayoutPointFishnet", null), ("tbMinPointSpacing", "100"),
                ("tbMinPointAzimuth", "0"), ("tbMaxPointAzimuth", "0"));
            Click(tool, "btnGeneratePoints");

            var points = Points();
            // An unrotated grid at 100 in a 1000 square fits 9 or 10 nodes per side, depending on
            // where the first node falls, so 81 to 100 points.
            Assert.InRange(points.Count, 81, 100);
            // Remainder measures the distance to the nearest multiple of 100 from the first point,
            // so an offset of 199.95 counts as 0.05.
            Assert.All(points, p => Assert.Equal(0, Remainder(p.X - points[0].X, 100), 1));
            Assert.All(points, p => Assert.Equal(0, Remainder(p.Y - points[0].Y, 100), 1));
        }

        [Fact]
        public void LabellingAddsATextForEachSample()
        {
            var tool = Open(Square());
            // Any value other than "false" checks the box.
            Set(tool, ("cbLabelSamples", "true"), ("tbTransectNumber", "5"));
            Click(tool, "btnGenerateTransects");

            var labels = Host.App.Map.Elements.OfType<TextElementClass>().ToList();
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, labels.Select(t => t.Text));
            Assert.Equal("Arial", labels[0].Symbol.Font.Name);
        }

        [Fact]
        public void WithoutOverlapNoTwoTransectsCross()
        {
            var tool = Open(Square());
            // With long lines and zero spacing, the rule against overlap is the only thing that
            // can keep the lines apart.
            Set(tool, ("tbMinTransLength", "250"), ("tbMaxTransLength", "400"), ("tbMinTransectSpacing", "0"));
            Click(tool, "btnGenerateTransects");

            var lines = Lines();
            Assert.Equal(10, lines.Count);
            Assert.All(lines, l => Assert.All(lines.Where(m => m != l), m => Assert.False(((IRelationalOperator)l).Crosses(m))));
        }

        [Fact]
        public void MoreSamplesThanTheThresholdAreDrawnOnlyWhenTheUserSaysYes()
        {
            // The answer holds for every selected polygon.
            var tool = Open(Square(), Square(2000));
            // A threshold of 5, against the default 10 transects per polygon, raises the warning.
            Set(tool, ("tbSampleCountWarningThreshold", "5"));

            var messages = Click(tool, "btnGenerateTransects", Ui.Press(DialogResult.No));
            Assert.StartsWith("The current Transect Sample settings might result in more than 5 samples", messages[0]);
            Assert.Empty(Lines());
            Assert.Equal("No Transects were Generated", messages.Last());

            Click(tool, "btnGenerateTransects", Ui.Press(DialogResult.Yes));
            // 20 lines means 10 for each of the two squares.
            Assert.Equal(20, Lines().Count);

            Set(tool, ("tcpPoints", null));
            messages = Click(tool, "btnGeneratePoints", Ui.Press(DialogResult.No));
            Assert.StartsWith("The current Point Sample settings might result in more than 5 samples", messages[0]);
            Assert.Empty(Points());
            Assert.Equal("No Points were Generated", messages.Last());
        }

        [Fact]
        public void ParallelAndFishnetLayoutsNeedASpacing()
        {
            var tool = Open(Square());
            Set(tool, ("rbLayoutTransectParallel", null), ("tbMinTransectSpacing", "0"));
            Assert.Equal("Please specify a Spacing greater than 0.", Assert.Single(Click(tool, "btnGenerateTransects")));

            Set(tool, ("tcpPoints", null), ("rbLayoutPointFishnet", null), ("tbMinPointSpacing", "0"));
            Assert.Equal("Please specify a Spacing greater than 0.", Assert.Single(Click(tool, "btnGeneratePoints")));
            // Neither refused click drew anything.
            Assert.Empty(Host.App.Map.Elements);
        }

        [Fact]
        public void TheBoxesRefuseAnAngleOutOfRangeAndANumberThatIsNot()
        {
            var tool = Open(Square());
            // Leaving a box runs its check: 400 is outside 0 to 359, while 359 passes.
            Assert.Equal(new[] { "Minimum Azimuth value is between 0 and 359 degrees" }, Leave(tool, "tbMinTransectAzimuth", "400"));
            Assert.Empty(Leave(tool, "tbMinTransectAzimuth", "359"));
            Assert.Equal(new[] { "Number of Transects value is not a number" }, Leave(tool, "tbTransectNumber", "abc"));
            Assert.Empty(Leave(tool, "tbTransectNumber", "5"));
        }

        /// <summary>Types into a box and moves on to the Generate button; the messages that its check gives.</summary>
        private static List<string> Leave(frmSampleTool tool, string box, string text)
        {
            List<string> messages = null;
            Ui.Run(() =>
            {
                // Focus moves only within an active form, so the form is activated first;
                // otherwise moving focus away would not run the box's check.
                tool.Activate();
                tool.Get<TextBox>(box).Focus();
                tool.Get<TextBox>(box).Text = text;
                // Moving focus to the Generate button triggers the check, and any message it shows
                // is captured.
                messages = Ui.Answering(() => tool.Get<Button>("btnGenerateTransects").Focus());
            });
            return messages;
        }

        [Fact]
        public void ClearRemovesTheGraphicsAndCancelAlsoCloses()
        {
            var tool = Open(Square());
            Click(tool, "btnGenerateTransects");
            Assert.NotEmpty(Lines());

            Click(tool, "btnClear");
            Assert.Empty(Host.App.Map.Elements);

            Click(tool, "btnGenerateTransects");
            Click(tool, "btnCancel");
            Assert.Empty(Host.App.Map.Elements);
            // Cancel also closes the window, so the host no longer holds a tool.
            Assert.Null(Host.Tool);
        }

        private static double Bearing(IPolyline line)
        {
            // The polyline's two ends become one segment so that the tool's own azimuth function
            // measures it.
            ILine segment = new LineClass();
            segment.PutCoords(line.FromPoint, line.ToPoint);
            return TELLAVEL.Tools.RandomSampleGenerator.Utility.Angleazimuth(segment);
        }

        private static double Remainder(double value, double step)
        {
            // This is the distance to the nearest multiple of step, whatever the sign: 230 with a
            // step of 100 gives 30, and 290 gives 10.
            var remainder = Math.Abs(value) % step;
            return Math.Min(remainder, step - remainder);
        }

        internal static frmSampleTool Open(params IPolygon[] polygons)
        {
            Host.Reset(PolygonLayer("Area", polygons));
            return Host.Open();
        }

        /// <summary>Fills text boxes, checks radio buttons and check boxes, or selects a tab.</summary>
        internal static void Set(frmSampleTool tool, params (string control, string value)[] settings)
        {
            Ui.Run(() =>
            {
                foreach (var setting in settings)
                {
                    // The search includes nested controls; Single throws if a name is missing or
                    // repeated, so a renamed control fails the test at once.
                    var control = tool.Controls.Find(setting.control, true).Single();
                    if (control is TabPage page) ((TabControl)page.Parent).SelectedTab = page;
                    else if (control is RadioButton radio) radio.Checked = true;
                    else if (control is CheckBox check) check.Checked = setting.value != "false";
                    else control.Text = setting.value;
                }
            });
        }

        internal static List<string> Click(frmSampleTool tool, string button, params Action<Form>[] answers)
        {
            List<string> messages = null;
            // The click runs on the UI thread; any dialog it raises is answered with answers, and
            // its text is returned.
            Ui.Run(() => messages = Ui.Answering(() => tool.Get<Button>(button).PerformClick(), answers));
            return messages;
        }

        internal static List<IPolyline> Lines()
        {
            return Host.App.Map.Elements.OfType<LineElementClass>().Select(e => (IPolyline)e.Geometry).ToList();
        }

        internal static List<IPoint> Points()
        {
            return Host.App.Map.Elements.OfType<MarkerElementClass>().Select(e => (IPoint)e.Geometry).ToList();
        }
    }
}
