/*
 * Drives the save step after generating samples. It checks the fields and values written to the
 * shapefile and the .prj beside it. It also checks when Save is enabled, replacing and cancelling,
 * and copying fields through a spatial join. The remaining tests cover refusing a feature dataset
 * whose spatial reference differs, and whether the saved layer joins the map. Each test gets its
 * own temp folder, removed in Dispose after Host.Reset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.IO.Esri;
using TELLAVEL.Tools.RandomSampleGenerator;
using Xunit;
using static RandomSampleTool.Tests.Fixtures;
using static RandomSampleTool.Tests.GenerateTests;

namespace RandomSampleTool.Tests
{
    /// <summary>Save Transects / Save Points: the save dialog, the workspaces and the fields written.</summary>
    public class SaveTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance keeps parallel or repeated runs from writing into the same
        /// folder.
        /// </summary>
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "samples-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Host.Reset();
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void PointsAreSavedWithTheirIdsCoordinatesAndMagneticBearing()
        {
            var tool = Open(Square());
            // Each pair names a control and a value; null stands for a tab or radio button with no
            // text to enter. rbNeverAdd keeps the saved layer off the map, which is checked at the
            // end.
            Set(tool, ("tcpPoints", null), ("tbPointNumber", "5"), ("tbMagDecl", "5"), ("rbNeverAdd", null));
            Click(tool, "btnGeneratePoints");
            var points = Points();

            // Click returns the texts shown while it runs; Ui.SaveAs answers the save dialog with
            // the given path.
            var messages = Click(tool, "btnStore", Ui.SaveAs(Path.Combine(_folder, "points.shp")));

            Assert.Equal(new[] { "Save Random Sample (Point) FeatureClass" }, messages);
            var saved = Shapefile.ReadAllFeatures(Path.Combine(_folder, "points.shp"));
            Assert.Equal(new[] { "ID", "Azimuth", "Length", "X", "Y", "MagBrg" }, saved[0].Attributes.GetNames());
            // IDs are numbered from 1 in the order the points were generated.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, saved.Select(f => Convert.ToInt32(f.Attributes["ID"])));
            for (var i = 0; i < points.Count; i++)
            {
                Assert.Equal(points[i].X, (double)saved[i].Attributes["X"], 6);
                Assert.Equal(points[i].Y, (double)saved[i].Attributes["Y"], 6);
            }
            // For a declination of 5, every point gets the same MagBrg of 355, whatever its
            // position.
            Assert.All(saved, f => Assert.Equal(355, Convert.ToInt32(f.Attributes["MagBrg"])));
            // The stored geometry agrees with the X attribute, not only the attribute with the
            // sample.
            Assert.Equal(points[2].X, saved[2].Geometry.Coordinate.X, 6);
            Assert.DoesNotContain(Host.App.Map.Layers, l => l.Name == "points.shp");
        }

        [Fact]
        public void TransectsAreSavedWithBearingLengthAndEnds()
        {
            var tool = Open(Square());
            Set(tool, ("tbTransectNumber", "3"), ("rbNeverAdd", null));
            Click(tool, "btnGenerateTransects");
            var lines = Lines();

            Click(tool, "btnStore", Ui.SaveAs(Path.Combine(_folder, "transects.shp")));

            var saved = Shapefile.ReadAllFeatures(Path.Combine(_folder, "transects.shp"));
            Assert.Equal(new[] { "ID", "Azimuth", "Length", "X1", "Y1", "X2", "Y2", "MagBrg" }, saved[0].Attributes.GetNames());
            for (var i = 0; i < lines.Count; i++)
            {
                ILine segment = new LineClass();
                segment.PutCoords(lines[i].FromPoint, lines[i].ToPoint);
                // The expected azimuth is worked out again from each line's ends and rounded to 3
                // places, as the saved Azimuth and Length are.
                var azimuth = Math.Round(Utility.Angleazimuth(segment), 3);
                Assert.Equal(azimuth, (double)saved[i].Attributes["Azimuth"], 6);
                // No declination is set in this run, so MagBrg equals Azimuth.
                Assert.Equal(azimuth, (double)saved[i].Attributes["MagBrg"], 6);
                Assert.Equal(Math.Round(lines[i].Length, 3), (double)saved[i].Attributes["Length"], 6);
                Assert.Equal(lines[i].FromPoint.X, (double)saved[i].Attributes["X1"], 6);
                Assert.Equal(lines[i].ToPoint.Y, (double)saved[i].Attributes["Y2"], 6);
            }
            // The .prj written beside the shapefile must be the same text Wkt gives for 27700.
            Assert.Equal(File.ReadAllText(Path.Combine(_folder, "transects.prj")), Wkt(27700));

            // A westerly declination can take the magnetic bearing past north: it wraps round to 3.
            Set(tool, ("rbAngleAllSet", null), ("tbMinTransectAzimuth", "358"), ("tbMagDecl", "-5"));
            // With rbAngleAllSet every transect takes azimuth 358. For a declination of −5, 358 −
            // (−5) = 363, which wraps to 3.
            Click(tool, "btnGenerateTransects");
            Click(tool, "btnStore", Ui.SaveAs(Path.Combine(_folder, "north.shp")));
            Assert.All(Shapefile.ReadAllFeatures(Path.Combine(_folder, "north.shp")), f => Assert.Equal(3, (double)f.Attributes["MagBrg"], 3));
        }

        [Fact]
        public void SaveIsOfferedOnlyForTheTabsSamplesFromTheLastGenerate()
        {
            var tool = Open(Square());
            Set(tool, ("tcpPoints", null));
            // Save stays off on the points tab until points have been generated.
            Assert.False(tool.Get<Button>("btnStore").Enabled);

            Click(tool, "btnGeneratePoints");
            Set(tool, ("tcpTransects", null));
            Assert.False(tool.Get<Button>("btnStore").Enabled);
            Click(tool, "btnGenerateTransects");
            Set(tool, ("tcpPoints", null));
            // Only the last generate counts: once transects have been generated, the earlier
            // points can no longer be saved from the points tab.
            Assert.False(tool.Get<Button>("btnStore").Enabled);
            Set(tool, ("tcpTransects", null));
            Assert.True(tool.Get<Button>("btnStore").Enabled);
        }

        [Fact]
        public void ASecondSaveReplacesAndCancelSavesNothing()
        {
            var tool = Open(Square());
            Set(tool, ("tcpPoints", null), ("tbPointNumber", "5"), ("rbNeverAdd", null));
            Click(tool, "btnGeneratePoints");
            Click(tool, "btnStore", Ui.SaveAs(Path.Combine(_folder, "points.shp")));
            Set(tool, ("tbPointNumber", "3"));
            Click(tool, "btnGeneratePoints");

            // Saving to the same path again replaces the file: it now holds the 3 new points, not
            // 5.
            Click(tool, "btnStore", Ui.SaveAs(Path.Combine(_folder, "points.shp")));
            Assert.Equal(3, Shapefile.ReadAllFeatures(Path.Combine(_folder, "points.shp")).Length);

            // Cancel records only the dialog's one text and writes nothing, so only points.shp
            // remains.
            var messages = Click(tool, "btnStore", Ui.Press(DialogResult.Cancel));
            Assert.Single(messages);
            Assert.Equal(new[] { "points" }, Directory.GetFiles(_folder, "*.shp").Select(Path.GetFileNameWithoutExtension));
        }

        [Fact]
        public void TheSpatialJoinCopiesTheCheckedFieldsWithIdAsId2()
        {
            var tool = Open(Square());
            Set(tool, ("tcpPoints", null), ("tbPointNumber", "2"), ("rbNeverAdd", null), ("cbSpatialJoin", "true"));
            var fields = tool.Get<CheckedListBox>("clbFields");
            // The join layer's fields are listed and all ticked at the start.
            Assert.Equal(new[] { "ID", "NAME" }, fields.Items.Cast<string>());
            Assert.Equal(new[] { "ID", "NAME" }, fields.CheckedItems.Cast<string>());

            // The window fills the list again on every selection change, and keeps the fields ticked.
            Host.Select((FeatureLayerClass)Host.App.Map.Layers[0], 0);
            Assert.Equal(new[] { "ID", "NAME" }, fields.CheckedItems.Cast<string>());
            Click(tool, "btnGeneratePoints");

            Click(tool, "btnStore", Ui.SaveAs(Path.Combine(_folder, "joined.shp")));

            var saved = Shapefile.ReadAllFeatures(Path.Combine(_folder, "joined.shp"));
            Assert.Equal(new[] { "ID", "Azimuth", "Length", "X", "Y", "MagBrg", "ID_2", "NAME" }, saved[0].Attributes.GetNames());
            // The sample's own ID keeps its name, so the joined ID becomes ID_2. Its value, 100,
            // comes from the polygon each point falls in.
            Assert.All(saved, f => Assert.Equal(100, Convert.ToInt32(f.Attributes["ID_2"])));
            // Trim drops the padding of the fixed-width text field before comparing.
            Assert.All(saved, f => Assert.Equal("Parcel 0", ((string)f.Attributes["NAME"]).Trim()));
            Assert.Equal(new[] { 1, 2 }, saved.Select(f => Convert.ToInt32(f.Attributes["ID"])));

            // Any joined field named as a field of the sample goes to its name with _2.
            var area = PolygonLayer("Area", Square());
            ((FieldClass)area.FeatureClass.Fields.get_Field(2)).Name = "Length";
            // The renamed field is now called Length, which clashes with the sample's own Length.
            // So it is saved as Length_2 while the point keeps its Length of 0.
            Host.Reset(area);
            // A new window is opened on the reset host; the earlier one was built on the old map.
            tool = Host.Open();
            Set(tool, ("tcpPoints", null), ("tbPointNumber", "2"), ("rbNeverAdd", null), ("cbSpatialJoin", "true"));
            Click(tool, "btnGeneratePoints");
            Click(tool, "btnStore", Ui.SaveAs(Path.Combine(_folder, "length.shp")));

            saved = Shapefile.ReadAllFeatures(Path.Combine(_folder, "length.shp"));
            Assert.Equal(new[] { "ID", "Azimuth", "Length", "X", "Y", "MagBrg", "Length_2", "NAME" }, saved[0].Attributes.GetNames());
            Assert.All(saved, f => Assert.Equal(0, (double)f.Attributes["Length"]));
            Assert.All(saved, f => Assert.Equal(100, Convert.ToInt32(f.Attributes["Length_2"])));
        }

        [Fact]
        public void TheJoinListsTheChosenLayersFieldsOnceALayerHasASelection()
        {
            var area = PolygonLayer("Area", Square());
            var other = PolygonLayer("Other", Square(2000));
            ((FieldClass)other.FeatureClass.Fields.get_Field(3)).Name = "OWNER";
            // Clearing both selections makes the join layer box start disabled; it turns on only
            // once a layer has a selection.
            foreach (var layer in new[] { area, other }) ((SelectionSet)layer.SelectionSet).Features.Clear();
            Host.Reset(area, other);
            var tool = Host.Open();
            Set(tool, ("cbSpatialJoin", "true"));
            var layers = tool.Get<ComboBox>("cbSPJoinLayers");
            var fields = tool.Get<CheckedListBox>("clbFields");
            Assert.False(layers.Enabled);

            Host.Select(area, 0);
            Host.Select(other, 0, true);
            Assert.True(layers.Enabled);
            // With both layers selected, Other comes first and is chosen, so its fields (ID,
            // OWNER) fill the list.
            Assert.Equal(new[] { "Other", "Area" }, layers.Items.Cast<string>());
            Assert.Equal(new[] { "ID", "OWNER" }, fields.Items.Cast<string>());
            // Choosing Area refills the field list from that layer.
            Ui.Run(() => layers.SelectedItem = "Area");
            Assert.Equal(new[] { "ID", "NAME" }, fields.Items.Cast<string>());
        }

        [Fact]
        public void GeodatabasesAndFeatureDatasetsTakeTheSamplesWhenTheirSpatialReferenceMatches()
        {
            var gdb = Directory.CreateDirectory(Path.Combine(_folder, "samples.gdb")).FullName;
            var other = Directory.CreateDirectory(Path.Combine(gdb, "Other")).FullName;
            // The folder Other inside samples.gdb acts as a feature dataset whose .prj differs
            // from the sample's; Same inside samples.mdb gets the matching one.
            File.WriteAllText(Path.Combine(other, "Other.prj"), Wkt(4326));
            var same = Directory.CreateDirectory(Path.Combine(_folder, "samples.mdb", "Same")).FullName;
            File.WriteAllText(Path.Combine(same, "Same.prj"), Wkt(27700));
            var tool = Open(Square());
            Set(tool, ("tcpPoints", null), ("tbPointNumber", "2"), ("rbNeverAdd", null));
            Click(tool, "btnGeneratePoints");

            // Saving straight into the .gdb folder needs no spatial reference check and succeeds.
            Click(tool, "btnStore", Ui.SaveAs(Path.Combine(gdb, "top")));
            var refused = Click(tool, "btnStore", Ui.SaveAs(Path.Combine(other, "other")));
            Click(tool, "btnStore", Ui.SaveAs(Path.Combine(same, "same")));

            Assert.Equal(2, Shapefile.ReadAllFeatures(Path.Combine(gdb, "top.shp")).Length);
            // The mismatched dataset is refused with this message, shown last, and no file is
            // written.
            Assert.Equal("An Error Occurred Saving the Parameters: " + Environment.NewLine + "The Spatial Reference of the Feature Dataset does not match.", refused.Last());
            Assert.False(File.Exists(Path.Combine(other, "other.shp")));
            Assert.Equal(2, Shapefile.ReadAllFeatures(Path.Combine(same, "same.shp")).Length);
        }

        [Fact]
        public void TheSavedLayerIsAddedAlwaysAfterAskingOrNever()
        {
            var tool = Open(Square());
            Set(tool, ("tcpPoints", null), ("tbPointNumber", "2"), ("rbAutoAdd", null));
            Click(tool, "btnGeneratePoints");

            Assert.Single(Click(tool, "btnStore", Ui.SaveAs(Path.Combine(_folder, "always.shp"))));
            // rbAutoAdd puts the saved layer first in the map as a point layer. The drawn sample
            // graphics are cleared at the same time.
            var added = (IFeatureLayer)Host.App.Map.Layers[0];
            Assert.Equal("always.shp", added.Name);
            Assert.Equal(esriGeometryType.esriGeometryPoint, added.FeatureClass.ShapeType);
            Assert.Empty(Host.App.Map.Elements);

            // The option is read with the other settings when the samples are generated.
            Set(tool, ("rbPrompt", null));
            // The add option is read when samples are generated, so each change is followed by
            // another Generate before saving.
            Click(tool, "btnGeneratePoints");
            // Answering No to the prompt leaves the layer off the map.
            var messages = Click(tool, "btnStore", Ui.SaveAs(Path.Combine(_folder, "asked.shp")), Ui.Press(DialogResult.No));
            Assert.Equal("Would you like to add the Sample Pointlayer to the current Data View?", messages.Last());
            Set(tool, ("rbNeverAdd", null));
            Click(tool, "btnGeneratePoints");
            Assert.Single(Click(tool, "btnStore", Ui.SaveAs(Path.Combine(_folder, "never.shp"))));

            // Only the layer saved with rbAutoAdd was added; the asked and never saves left the
            // map as it was.
            Assert.Equal(new[] { "always.shp", "Area" }, Host.App.Map.Layers.Select(l => l.Name));
        }
    }
}
