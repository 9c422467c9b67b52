/*
 * Builds line transects inside the selected polygons of a feature layer and returns them as an
 * array of pairs, each pairing a transect polyline with a feature buffer that carries the source
 * polygon's attributes. GenerateTransects walks the selection, shrinks each polygon by the edge
 * spacing, and retries CreateTransect until a line meets the orientation, overlap and spacing
 * rules. Random and Regular layouts keep each such line. Parallel and Fishnet layouts use it as a
 * seed that GenerateRegularTransects and CreateRegularTransects turn into evenly spaced lines
 * across the polygon. Every pair is made by AddTransect, which also draws and labels it on the
 * map.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;

namespace TELLAVEL.Tools.RandomSampleGenerator.Classes
{
    public class TransectGenerator : Generator
    {
        /// <summary>
        /// Returns every transect pair built in the run, even when some requests failed or an
        /// exception stopped it part way. Failures are reported to the user by message box instead
        /// of being thrown. Existing map graphics are removed first, so only this run's lines are
        /// shown.
        /// </summary>
        public IArray GenerateTransects()
        {
            var pActiveView = Map as IActiveView;
            var pGraphicsContainer = pActiveView as IGraphicsContainer;
            Utility.DeleteAllActiveLayerGraphics(Map);

            var success = true;
            // Each element is an IArray holding the polyline at index 0 and the feature buffer at
            // index 1; the overlap and spacing checks read index 0.
            IArray transectArray = new ESRI.ArcGIS.esriSystem.ArrayClass();
            IArray pFeatureArray = null;
            var promptedUser = false;

            try
            {
                // With no layer, or no selected features, the loop is skipped; Random and Regular
                // runs then report failure because the array is short of the requested number.
                var pFLayer = Settings.Process.layertoprocess;

                if (pFLayer != null)
                {
                    var pFSelection = pFLayer as IFeatureSelection;
                    var selectionSet = pFSelection.SelectionSet;

                    if (selectionSet.Count > 0)
                    {

                        IFeature pFeature = null;

                        // Passing true for recycling means each feature object is reused by the
                        // next NextFeature call.
                        ICursor cursor;
                        selectionSet.Search(null, true, out cursor);
                        pFeature = ((IFeatureCursor) cursor).NextFeature();
                        double azimuth = 0;
                        // AllSame uses the minimum azimuth as its fixed bearing; the maximum is
                        // not used for that type.
                        var azimuthValue = Settings.Parameters.minazimuth;
                        // Drawn once per run, so AllSameRandom gives every transect in every
                        // polygon the same random bearing.
                        var sameRandomAzimuth = RandomNumber(Settings.Parameters.minazimuth,
                            Settings.Parameters.maxazimuth);
                        // Stays null for EdgeToEdge, where CreateTransect uses its own stub
                        // length.
                        double? lineLength = null;
                        // Declared outside the polygon loop because the Parallel/Fishnet step
                        // after the sample loop reads the last seed line built.
                        IPolyline transectPolyline = null;
                        var iTransectTryCount = 0;

                        while (pFeature != null)
                        {
                            var basePolygon = pFeature.Shape as IPolygon;

                            // A negative buffer pulls the boundary inward by edgespacing, on a
                            // clone so the feature's own shape is not altered. For example, a 100
                            // by 100 square with edge spacing 10 becomes an 80 by 80 square; a
                            // polygon too narrow for the buffer becomes empty and every sample for
                            // it fails.
                            if (Settings.Parameters.edgespacing > 0)
                            {
                                var pClone = basePolygon as IClone;
                                var pTopoOp = pClone.Clone() as ITopologicalOperator;
                                basePolygon =
                                    pTopoOp.Buffer(Settings.Parameters.edgespacing*-1) as IPolygon;
                            }

                            ISpatialIndex spatialIndexPolyline = null;
                            var pEnumLengthType = Settings.Parameters.lengthtype;
                            var numberOfSamples = 0;

                            // Parallel and Fishnet need only one seed line per polygon, as the
                            // rest come from the spacing. Any other layout throws, and the outer
                            // catch reports it.
                            switch (Settings.Parameters.layouttype)
                            {
                                case SampleSettings.enumLayoutType.Random:
                                case SampleSettings.enumLayoutType.Regular:
                                    numberOfSamples = Settings.Parameters.number;
                                    break;
                                case SampleSettings.enumLayoutType.Parallel:
                                case SampleSettings.enumLayoutType.Fishnet:
                                    numberOfSamples = 1;
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }

                            var proceed = true;

                            // The warning prompt is shown at most once per run, and for Parallel
                            // or Fishnet it is based on the first polygon only. If the user
                            // declines, no polygon is run.
                            if (!promptedUser)
                            {
                                if (Settings.Parameters.layouttype == SampleSettings.enumLayoutType.Parallel ||
                                    Settings.Parameters.layouttype == SampleSettings.enumLayoutType.Fishnet)
                                {
                                    proceed = EstimateSampleCount(basePolygon);
                                    promptedUser = true;
                                }

                                else if (numberOfSamples > Settings.Process.samplecountwarningthreshold)
                                {
                                    proceed = PromptToProceed();
                                    promptedUser = true;
                                }

                                if (!proceed)
                                {
                                    break;
                                }
                            }

                            IList<IPoint> preseededPoints = null;

                            // Regular transects start from points supplied by
                            // Settings.PreSeededPoints, taken in order one per sample, so the list
                            // needs at least numberOfSamples points. An empty or null list marks
                            // the run as failed and skips this polygon.
                            if (Settings.Parameters.layouttype == SampleSettings.enumLayoutType.Regular)
                            {
                                preseededPoints = Settings.PreSeededPoints(basePolygon, this);
                                if (preseededPoints == null || preseededPoints.Count == 0)
                                {
                                    success = false;
                                    proceed = false;
                                }
                            }
                            if (proceed)
                            {
                                for (var i = 1; i <= numberOfSamples; i++)
                                {
                                    // An edge buffer can leave the polygon empty; each sample then
                                    // counts as a failure without any tries.
                                    if (!basePolygon.IsEmpty)
                                    {
                                        // The try counter is reset for each sample, and checked
                                        // for each sample after its tries.
                                        iTransectTryCount = 0;
                                        transectPolyline = new PolylineClass();
                                        spatialIndexPolyline = transectPolyline as ISpatialIndex;
                                        IPoint preSeededPoint = null;


                                        if (Settings.Parameters.layouttype == SampleSettings.enumLayoutType.Regular)
                                        {
                                            preSeededPoint = preseededPoints[i - 1];
                                        }

                                        // Because the counter starts at 0 and the test is <=, a
                                        // sample gets maxtransecttries + 1 tries: with a limit of
                                        // 5, tries 0 to 5 run, and a failure leaves the counter at
                                        // 6.
                                        while (transectPolyline.IsEmpty &
                                               iTransectTryCount <= Settings.Process.maxtransecttries)
                                        {
                                            if (pEnumLengthType == SampleSettings.enumLengthType.Measured)
                                            {
                                                // The Measured length is redrawn on each try,
                                                // between minlength and maxlength.
                                                lineLength = RandomNumber(Settings.Parameters.minlength,
                                                    Settings.Parameters.maxlength);
                                            }

                                            // If azimuthtype matches none of the three types, the
                                            // line stays empty and every try fails.
                                            if (Settings.Parameters.azimuthtype ==
                                                SampleSettings.enumOrientationType.AllSame)
                                            {
                                                transectPolyline = CreateTransect(Settings, basePolygon, azimuthValue, lineLength,
                                                    pEnumLengthType, preSeededPoint);
                                            }
                                            else if (Settings.Parameters.azimuthtype ==
                                                     SampleSettings.enumOrientationType.AllRandom)
                                            {
                                                azimuth = RandomNumber(Settings.Parameters.minazimuth,
                                                    Settings.Parameters.maxazimuth);

                                                transectPolyline = CreateTransect(Settings, basePolygon, azimuth, lineLength,
                                                    pEnumLengthType, preSeededPoint);
                                            }
                                            else if (Settings.Parameters.azimuthtype ==
                                                     SampleSettings.enumOrientationType.AllSameRandom)
                                            {
                                                transectPolyline = CreateTransect(Settings, basePolygon, sameRandomAzimuth,
                                                    lineLength, pEnumLengthType, preSeededPoint);
                                            }

                                            if (!transectPolyline.IsEmpty)
                                            {
                                                spatialIndexPolyline.Invalidate();

                                                // Without overlap, a candidate that crosses any
                                                // stored transect, from this polygon or an earlier
                                                // one, is emptied and retried. A line that only
                                                // touches a stored one at an end is not a crossing.
                                                if (!Settings.Parameters.overlap)
                                                {
                                                    IRelationalOperator pRelGeometry = null;

                                                    for (var X = 0; X <= transectArray.Count - 1; X++)
                                                    {
                                                        pFeatureArray = transectArray.Element[X] as IArray;
                                                        pRelGeometry =
                                                            pFeatureArray.Element[0] as IRelationalOperator;
                                                        if (pRelGeometry.Crosses(transectPolyline))
                                                        {
                                                            transectPolyline.SetEmpty();
                                                            break;
                                                        }
                                                    }
                                                }

                                                // The spacing check runs only when overlap is off
                                                // and spacing is positive. For example, with spacing
                                                // 50, a candidate 40 units from an earlier line is
                                                // emptied and retried.
                                                if (!Settings.Parameters.overlap & Settings.Parameters.spacing > 0 &
                                                    !transectPolyline.IsEmpty)
                                                {
                                                    if (transectArray.Count > 0)
                                                    {
                                                        IProximityOperator pProxiOperatorPointLocation = null;

                                                        for (var X = 0; X <= transectArray.Count - 1; X++)
                                                        {
                                                            pFeatureArray = transectArray.Element[X] as IArray;
                                                            pProxiOperatorPointLocation =
                                                                pFeatureArray.Element[0] as IProximityOperator;


                                                            if (
                                                                pProxiOperatorPointLocation.ReturnDistance(
                                                                    transectPolyline) < Settings.Parameters.spacing)
                                                            {
                                                                transectPolyline.SetEmpty();
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            if (!transectPolyline.IsEmpty)
                                            {
                                                // The break ends the retry loop, so the try counter
                                                // stays within the limit for a success. A Parallel or
                                                // Fishnet seed line is not kept: the set built from
                                                // it below takes its place.
                                                if (Settings.Parameters.layouttype == SampleSettings.enumLayoutType.Random ||
                                                    Settings.Parameters.layouttype == SampleSettings.enumLayoutType.Regular)
                                                {
                                                    AddTransect(transectPolyline, pFLayer, pFeature, transectArray,
                                                        pGraphicsContainer);
                                                }
                                                break;
                                            }
                                            iTransectTryCount++;
                                        }

                                        if (iTransectTryCount > Settings.Process.maxtransecttries)
                                        {
                                            success = false;
                                        }
                                    }
                                    else
                                    {
                                        success = false;
                                    }
                                }
                                // The polygon's seed line, when one was built, is expanded into the
                                // full parallel or fishnet set, which joins the sets of earlier
                                // polygons.
                                switch (Settings.Parameters.layouttype)
                                {
                                    case SampleSettings.enumLayoutType.Parallel:
                                    case SampleSettings.enumLayoutType.Fishnet:
                                        // The seed is expanded only when the polygon is not empty
                                        // and a seed survived its tries; otherwise this polygon
                                        // adds nothing.
                                        if (!basePolygon.IsEmpty && !transectPolyline.IsEmpty)
                                        {
                                            var regularTransects = GenerateRegularTransects(transectPolyline, basePolygon,
                                                pFLayer, pFeature, pGraphicsContainer, Settings.Parameters.layouttype);
                                            for (var r = 0; r < regularTransects.Count; r++)
                                            {
                                                transectArray.Add(regularTransects.Element[r]);
                                            }
                                        }
                                        break;
                                }
                            }

                            // pFeature is only read, by AddTransect, before this call, as cursor
                            // recycling requires.
                            pFeature = ((IFeatureCursor) cursor).NextFeature();
                        }
                    }
                }



                // Only Random and Regular ask for a number of transects; Parallel and Fishnet
                // take theirs from the spacing.
                if ((Settings.Parameters.layouttype == SampleSettings.enumLayoutType.Random ||
                     Settings.Parameters.layouttype == SampleSettings.enumLayoutType.Regular) &&
                    transectArray.Count < Settings.Parameters.number)
                {
                    // The count checked is the total over all selected polygons, set against the
                    // single number requested.
                    success = false;
                }

                if (!success)
                {
                    // Partial results are still returned after the warning.
                    MessageBox.Show(
                        "Could not generate all requested transects. This may be due to selected area(s) shape or size, or the Edge Spacing value is too large.",
                        Static.DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception e)
            {
                // Any exception, including those passed on by CreateRegularTransects, ends the run
                // here; the transects gathered so far are still returned.
                MessageBox.Show(string.Format("Could not generate all requested transects: {0}", e.Message),
                    Static.DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return transectArray;
        }



        /// <summary>
        /// Fills graph with the full distance matrix of the points: row r's list gets the distance
        /// from point r to every point in column order, including 0 for itself. graph needs keys 0
        /// to Count - 1, each with a list, and preSeededPoints needs at least graph.Count points.
        /// Values are appended, so lists must start empty for the columns to line up.
        /// </summary>
        private static void CalcDistances(IDictionary<int, IList<double>> graph, IList<IPoint> preSeededPoints)
        {
            IProximityOperator pointOperator;

            for (var row = 0; row < graph.Count; row++)
            {
                var point = preSeededPoints[row];
                pointOperator = point as IProximityOperator;

                for (var col = 0; col < graph.Count; col++)
                {
                    var point2 = preSeededPoints[col];

                    var distCalc = pointOperator.ReturnDistance(point2);

                    graph[row].Add(distCalc);
                }
            }
        }

        /// <summary>
        /// Returns the evenly spaced set for one polygon, built from a seed line. Fishnet adds a
        /// second set at right angles, so its array holds both families one after the other. Each
        /// set numbers its labels from 1, since CreateRegularTransects labels against its own
        /// array.
        /// </summary>
        public IArray GenerateRegularTransects(IPolyline transectPolyline, IPolygon basePolygon,
            IFeatureLayer pFLayer,
            IFeature pFeature, IGraphicsContainer pGraphicsContainer, SampleSettings.enumLayoutType layout)
        {
            var transectArray = new ArrayClass();

            var allTransects = CreateRegularTransects(transectPolyline, basePolygon, pFLayer, pFeature,
                pGraphicsContainer);

            for (var i = 0; i < allTransects.Count; i++)
            {
                transectArray.Add(allTransects.Element[i]);
            }

            if (layout == SampleSettings.enumLayoutType.Fishnet)
            {
                var centerPoint = GetPolylineCenterPoint(transectPolyline);

                // rotate 90 then run again if fishnet
                var rotatedTransect = transectPolyline as ITransform2D;
                // Rotate turns the caller's seed polyline itself, not a copy, by 1.5708 radians
                // (about 90 degrees) around its midpoint, so the second set is perpendicular to
                // the first.
                rotatedTransect.Rotate(centerPoint, 1.5708);

                var allTransects2 = CreateRegularTransects(rotatedTransect as IPolyline, basePolygon, pFLayer,
                    pFeature,
                    pGraphicsContainer);

                for (var i = 0; i < allTransects2.Count; i++)
                {
                    transectArray.Add(allTransects2.Element[i]);
                }
            }


            return transectArray;
        }

        /// <summary>
        /// Returns the point halfway along the polyline's length, measured as a distance rather
        /// than a ratio; for a straight seed line this is its midpoint.
        /// </summary>
        private static IPoint GetPolylineCenterPoint(IPolyline transectPolyline)
        {
            IPoint centerPoint = new PointClass();
            var distanceAlongCurve = transectPolyline.Length / 2;
            transectPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, distanceAlongCurve, false, centerPoint);
            return centerPoint;
        }

        /// <summary>
        /// Builds lines parallel to the seed line at multiples of spacing, each spanning the
        /// polygon's bounding rectangle and then clipped to the polygon. Exceptions pass to the
        /// caller.
        /// </summary>
        private IArray CreateRegularTransects(IPolyline transectPolyline, IPolygon basePolygon, IFeatureLayer pFLayer,
            IFeature pFeature, IGraphicsContainer pGraphicsContainer)
        {
            var transectArray = new ArrayClass();
            IRelationalOperator relOp;

            try
            {
                // Working against the bounding rectangle lets every offset line reach across the
                // whole polygon before clipping, whatever the polygon's shape.
                var envelopePolygon = ConvertEnvelopeToPolygon(basePolygon);

                // clip new line by parallel
                var pPolygon = envelopePolygon as IPolygon;

                // The seed line is stretched or trimmed to the rectangle's edges, and all offsets
                // are measured from its two ends.
                var vLine = ExtendTransectEdgeToEdge(pPolygon, transectPolyline);

                IList<int> directions = new List<int> {1, -1};

                foreach (var direction in directions)
                {
                    // startLoc begins at 0 going one way and 1 the other, so the seed position is
                    // built once. With spacing 30, direction 1 gives offsets 0, 30, 60 and so on,
                    // and direction -1 gives -30, -60 and so on.
                    var startLoc = direction > 0 ? 0 : 1;

                    // CREATE VERTICAL LINES IN BOTH DIRECTIONS FROM MIDPOINT OF HORIZONTAL LINE UNTIL ENTIRE POLYGON PROCESSED
                    var terminateloop = false;

                    while (!terminateloop)
                    {
                        IConstructPoint pConstructPointFrom = new PointClass();
                        IConstructPoint pConstructPointTo = new PointClass();
                        ILine pSourceLine = new LineClass();

                        pSourceLine.PutCoords(vLine.FromPoint, vLine.ToPoint);
                        // Both ends of the seed are moved perpendicular to it by the same offset,
                        // so the new line is parallel to the seed.
                        pConstructPointFrom.ConstructPerpendicular(pSourceLine,
                            esriSegmentExtension.esriNoExtension, pSourceLine.FromPoint,
                            Settings.Parameters.spacing*(startLoc)*direction,
                            true);
                        pConstructPointTo.ConstructPerpendicular(pSourceLine,
                            esriSegmentExtension.esriNoExtension, pSourceLine.ToPoint,
                            Settings.Parameters.spacing*(startLoc)*direction,
                            true);

                        IPolyline newTransectPolyline = new PolylineClass();

                        newTransectPolyline.FromPoint = pConstructPointFrom as IPoint;
                        newTransectPolyline.ToPoint = pConstructPointTo as IPoint;

                        var pLineN = ExtendTransectEdgeToEdge(pPolygon, newTransectPolyline);

                        // test if line is Disjoint
                        relOp = pLineN as IRelationalOperator;

                        // Each direction stops at the first offset line that does not meet the
                        // polygon.
                        if (!relOp.Disjoint(basePolygon))
                        {
                            var topologicalOperator = pLineN as ITopologicalOperator;
                            // Intersect in dimension 1 keeps only the parts of the line inside the
                            // polygon; a concave or multipart polygon can give a multipart line,
                            // which is stored as one transect.
                            pLineN =
                                topologicalOperator.Intersect(basePolygon, esriGeometryDimension.esriGeometry1Dimension)
                                    as IPolyline;

                            // A line that only touches the polygon clips to nothing.
                            if (!pLineN.IsEmpty)
                            {
                                AddTransect(pLineN, pFLayer, pFeature, transectArray, pGraphicsContainer);
                            }
                        }
                        else
                        {
                            terminateloop = true;
                        }

                        startLoc = startLoc + 1;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                relOp = null;
            }

            return transectArray;
        }


        /// <summary>
        /// Returns the polygon's bounding rectangle as a closed five-point ring, with the corners
        /// in clockwise order from lower left back to lower left. Type.Missing leaves AddPoint's
        /// before and after arguments unset, so each point is appended.
        /// </summary>
        private static IPointCollection ConvertEnvelopeToPolygon(IPolygon basePolygon)
        {
            IPointCollection envelopePolygon = new PolygonClass();
            object missing = Type.Missing;

            envelopePolygon.AddPoint(basePolygon.Envelope.LowerLeft, ref missing, ref missing);
            envelopePolygon.AddPoint(basePolygon.Envelope.UpperLeft, ref missing, ref missing);
            envelopePolygon.AddPoint(basePolygon.Envelope.UpperRight, ref missing, ref missing);
            envelopePolygon.AddPoint(basePolygon.Envelope.LowerRight, ref missing, ref missing);
            envelopePolygon.AddPoint(basePolygon.Envelope.LowerLeft, ref missing, ref missing);
            return envelopePolygon;
        }

        /// <summary>
        /// Appends a two-element IArray, holding the polyline and then a new feature buffer of the
        /// layer's feature class, to transectArray. When a graphics container is given, it also
        /// draws the line and, if labelling is on, its number.
        /// </summary>
        private void AddTransect(IPolyline transectPolyline, IFeatureLayer pFLayer, IFeature pFeature,
            IArray transectArray, IGraphicsContainer pGraphicsContainer)
        {
            IArray pFields = new ArrayClass();
            pFields.Add(transectPolyline);

            var pFeatureClass = pFLayer.FeatureClass;
            var pFeatureBuffer = pFeatureClass.CreateFeatureBuffer();

            // copy the editable attributes of the source feature
            for (var i = 0; i <= pFeature.Fields.FieldCount - 1; i++)
            {
                // Field i of the source feature is copied into field i of the buffer, which relies
                // on both having the same field list. Geometry, OID and read-only fields are
                // skipped, so the polyline is not written into the buffer here.
                var pField = pFeatureBuffer.Fields.Field[i];
                if (pField.Type != esriFieldType.esriFieldTypeGeometry &
                    pField.Type != esriFieldType.esriFieldTypeOID & pField.Editable)
                {
                    pFeatureBuffer.Value[i] = pFeature.Value[i];
                }
            }

            pFields.Add(pFeatureBuffer);

            transectArray.Add(pFields);

            if (pGraphicsContainer != null)
            {
                Utility.VisualisePolyline(pGraphicsContainer, transectPolyline, 1, "100,100,100");

                if (Settings.Parameters.labelling)
                {
                    // show sample label
                    IPoint pLabelPoint = new PointClass();
                    // With asRatio true, 0.5 means halfway along the line, so the label sits at
                    // its midpoint.
                    transectPolyline.QueryPoint(esriSegmentExtension.esriNoExtension, 0.5, true, pLabelPoint);

                    var centerLabel = Utility.CreateTextSymbolFromSetting(Settings);
                    // The label is the array's count after this add, which is the transect's
                    // 1-based position: the third transect added is labelled 3.
                    Utility.VisualiseText(pGraphicsContainer, pLabelPoint, transectArray.Count.ToString(), centerLabel);
                }
            }
        }

        

        /// <summary>
        /// Builds one candidate line through a start point at the given azimuth. It returns the
        /// line if it lies within basePolygon, or an empty polyline after maxseedendpoints failed
        /// tries. The start point is preSeededPoint when one is given, otherwise a random point in
        /// the polygon's envelope.
        /// </summary>
        private IPolyline CreateTransect(Settings transectSettings, IPolygon basePolygon, double azimuth,
            double? linelength, SampleSettings.enumLengthType
                enumLengthType, IPoint preSeededPoint = null)
        {
            IPolyline transectPolyline = null;
            var env = basePolygon.Envelope;

            IPoint startPoint = new PointClass();

            var topologicalOperator = basePolygon as ITopologicalOperator;

            if (preSeededPoint == null)
            {
                var iSeedStartPointTries = 0;
                double startPointX = 0;
                double startPointY = 0;
                // Random points in the envelope are drawn until one falls inside the polygon;
                // setting the counter to the limit before the increment ends the loop. If no try
                // lands inside, the last point drawn is used as it is.
                while (iSeedStartPointTries < transectSettings.Process.maxseedstartpoints)
                {
                    startPointX = RandomNumber(env.XMin, env.XMax);
                    startPointY = RandomNumber(env.YMin, env.YMax);

                    startPoint.PutCoords(startPointX, startPointY);
                    // test if random start point has intersection with base polygon
                    var basePolygonIntersection =
                        topologicalOperator.Intersect(startPoint, esriGeometryDimension.esriGeometry0Dimension);

                    if (!basePolygonIntersection.IsEmpty)
                    {
                        iSeedStartPointTries = transectSettings.Process.maxseedstartpoints;
                    }
                    iSeedStartPointTries++;
                }
            }
            else
            {
                startPoint = preSeededPoint;
                // DoEvents lets pending window messages be handled between transects.
                Application.DoEvents();
            }
            Debug.WriteLine("Start Point - " + startPoint.X + "," + startPoint.Y);

            IPoint reversePoint = new PointClass();
            IPoint forwardPoint = new PointClass();

            ITransform2D pTransform2D = null;
            IRelationalOperator relationalOperator = null;

            transectPolyline = new PolylineClass();

            var angle = 0.0;
            var iSeedEndPointTries = 0L;

            // EdgeToEdge needs only a direction: a stub of length 1 is centred on the start point
            // and then extended to the boundary.
            if (linelength == null && enumLengthType == SampleSettings.enumLengthType.EdgeToEdge)
            {
                linelength = 1;
            }

            while (iSeedEndPointTries < transectSettings.Process.maxseedendpoints)
            {
                // Azimuth is in degrees measured from the y axis, and the offset along the line is
                // (sin, cos) of the angle. For azimuth 90, length 100 and start (0, 0), the ends
                // are (-50, 0) and (50, 0).
                angle = Math.PI*(azimuth/180);

                forwardPoint.PutCoords(startPoint.X, startPoint.Y);
                pTransform2D = forwardPoint as ITransform2D;
                pTransform2D.Move(+Math.Sin(angle)*(double) linelength*-1/2,
                    +Math.Cos(angle)*(double) linelength*-1/2);

                reversePoint.PutCoords(startPoint.X, startPoint.Y);

                pTransform2D = reversePoint as ITransform2D;
                pTransform2D.Move(+Math.Sin(angle)*(double) linelength/2, +Math.Cos(angle)*(double) linelength/2);

                transectPolyline.FromPoint = forwardPoint;
                transectPolyline.ToPoint = reversePoint;

                if (enumLengthType
                    ==
                    SampleSettings.enumLengthType.EdgeToEdge)
                {
                    // Extending against basePolygon makes the line run from boundary to boundary,
                    // replacing the stub.
                    transectPolyline = ExtendTransectEdgeToEdge(basePolygon, transectPolyline);
                }

                relationalOperator = transectPolyline as IRelationalOperator;
                // Any part outside the polygon fails Within; the line is then emptied and rebuilt
                // from the same start point, azimuth and length.
                if (relationalOperator.Within(basePolygon))
                {
                    return transectPolyline;
                }
                transectPolyline.SetEmpty();

                iSeedEndPointTries = iSeedEndPointTries + 1;
            }

            // line could not be generated after maxseedendpoints attempts so return an empty line
            return transectPolyline;
        }


        /// <summary>
        /// Uses ConstructExtended with the polygon as the reference curve and esriRelocateEnds, so
        /// the line's ends are moved to where it meets the polygon's boundary. The flag written
        /// back to extensionsPerformed is not read.
        /// </summary>
        public IPolyline ExtendTransectEdgeToEdge(IPolygon basePolygon, IPolyline pTransPolyline)
        {
            IConstructCurve pConstructFromMtoBound = new PolylineClass();
            var extensionsPerformed = true;
            pConstructFromMtoBound.ConstructExtended(pTransPolyline, basePolygon,
                (int) esriCurveExtension.esriRelocateEnds, ref extensionsPerformed);

            return pConstructFromMtoBound as IPolyline;
        }

        /// <summary>
        /// Returns false and shows an error when Parallel or Fishnet has a spacing of 0 or less;
        /// those layouts step by spacing, and EstimatedSampleCount divides by it. Random and
        /// Regular pass without checks here.
        /// </summary>
        public bool ValidateSettings()
        {
            var success = true;
            string message = null;

            // transectspacing
            switch (Settings.Parameters.layouttype)
            {
                case SampleSettings.enumLayoutType.Random:
                case SampleSettings.enumLayoutType.Regular:
                    break;

                    // parallel and fishnet require spacing
                case SampleSettings.enumLayoutType.Parallel:
                case SampleSettings.enumLayoutType.Fishnet:
                    if (Settings.Parameters.spacing <= 0)
                    {
                        message = string.Format("Please specify a Spacing greater than 0.");
                    }
                    break;
            }


            if (!string.IsNullOrEmpty(message))
            {
                success = false;
                MessageBox.Show(message, Static.DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return success;
        }



        /// <summary>
        /// Returns whether to continue after estimating the lines for one polygon; the user is
        /// asked only when the estimate exceeds samplecountwarningthreshold.
        /// </summary>
        private bool EstimateSampleCount(IPolygon basePolygon)
        {
            var proceed = true;
            var numberOfPolylines = 0;
            switch (Settings.Parameters.layouttype)
            {
                case SampleSettings.enumLayoutType.Random:
                case SampleSettings.enumLayoutType.Regular:
                    numberOfPolylines = Settings.Parameters.number;
                    break;
                case SampleSettings.enumLayoutType.Parallel:
                case SampleSettings.enumLayoutType.Fishnet:
                    numberOfPolylines = EstimatedSampleCount(basePolygon, Settings.Parameters.spacing);
                    break;
            }

            if (numberOfPolylines > Settings.Process.samplecountwarningthreshold)
            {
                proceed = PromptToProceed();
            }

            return proceed;
        }

        /// <summary>
        /// Estimates the line count from the longer side of the polygon's envelope, whatever the
        /// line direction. A spacing of 0 makes the division infinite, and Convert.ToInt32 then
        /// throws OverflowException.
        /// </summary>
        private int EstimatedSampleCount(IPolygon basePolygon, double spacing)
        {
            int numberOfPolylines;
            var envelopeMaxDim = (basePolygon.Envelope.Height > basePolygon.Envelope.Width)
                ? basePolygon.Envelope.Height
                : basePolygon.Envelope.Width;
            // Convert.ToInt32 rounds to the nearest whole number. For example, a 1000-unit
            // envelope with a spacing of 30 gives 33 lines, and 66 for Fishnet. An empty polygon,
            // whose envelope has no size, gives none.
            numberOfPolylines = basePolygon.IsEmpty ? 0 : Convert.ToInt32(envelopeMaxDim/spacing);

            if (Settings.Parameters.layouttype == SampleSettings.enumLayoutType.Fishnet)
            {
                numberOfPolylines *= 2;
            }
            return numberOfPolylines;
        }

        /// <summary>
        /// Asks a yes/no question; only a No answer returns false.
        /// </summary>
        private bool PromptToProceed()
        {
            var proceed = true;


            var msgBoxResult = MessageBox.Show(
                string.Format(
                    "The current Transect Sample settings might result in more than {0} samples and may take some time to generate.\r Do you wish to proceed?",
                    Settings.Process.samplecountwarningthreshold), Static.DialogTitle,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
            if (msgBoxResult == DialogResult.No)
            {
                proceed = false;
            }

            return proceed;
        }
    }
}
