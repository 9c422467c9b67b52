/*
 * Places sample points in each selected polygon of the layer to process and returns them, each
 * paired with a feature buffer holding that polygon's attributes. GeneratePoints walks the
 * selection and can shrink each polygon inward first. For the Regular layout it takes points from
 * Settings, for Random it draws points that must pass overlap and spacing tests, and for Fishnet
 * it draws one seed that CreateRegularPoints turns into a grid from a TransectGenerator's crossing
 * lines. Every kept point passes through AddPoint, which builds the pair, appends it to the result
 * array and draws it when a graphics container is at hand. Settings and Map must be set before
 * GeneratePoints runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.DataSourcesFile;

namespace TELLAVEL.Tools.RandomSampleGenerator.Classes
{
    public class PointGenerator : Generator
    {
        #region Public Methods

        /// <summary>
        /// Returns an empty array when there is no layer or no selection; points that could not be
        /// placed lead to one warning after all polygons are done.
        /// </summary>
        public IArray GeneratePoints()
        {
            IActiveView activeView = Map as IActiveView;
            // The map is used as the graphics container that AddPoint draws into; if the cast
            // yields null, points are still collected but not drawn.
            IGraphicsContainer graphicsContainer = activeView as IGraphicsContainer;
            Utility.DeleteAllActiveLayerGraphics(Map);

            
            // Cleared by any failed point or empty polygon, and checked once at the end to decide
            // on the warning.
            var allPointsGenerated = true;

            // Result shared by all polygons: each element is a two-element IArray of the point and
            // its attribute buffer, and the overlap and spacing tests scan it, so points of
            // earlier polygons constrain later ones.
            IArray pointArray = new ESRI.ArcGIS.esriSystem.Array();
            IArray spatialArray = null;
            // The sample count warning is asked only once per run, for the first selected polygon;
            // its answer holds for every polygon.
            bool promptedUser = false;


            try
            {
                // With no layer to process nothing is generated, and the empty array is returned
                // without a warning.
                ESRI.ArcGIS.Carto.IFeatureLayer layertoprocess = Settings.Process.layertoprocess;

                if (layertoprocess != null)
                {
                    IFeatureSelection layerfeatureselection = layertoprocess as IFeatureSelection;
                    ISelectionSet pSelSet = layerfeatureselection.SelectionSet;
                    // DO NOT TEST IF PSELECTION IS NULL...
                    if (pSelSet.Count > 0)
                    {
                        IFeature pointFeature = null;
                        ICursor pFCursor;
                        // Recycling cursor over all selected features; AddPoint copies each
                        // feature's values before NextFeature moves on.
                        pSelSet.Search(null, true, out pFCursor);
                        pointFeature = ((IFeatureCursor) pFCursor).NextFeature();
                        // Carries across polygons: AllSameRandom draws a fresh value between
                        // minazimuth and maxazimuth on every try, AllSame resets it to minazimuth,
                        // and other types keep this starting value. It shapes only the Fishnet
                        // grid's direction.
                        double azimuth = Settings.Parameters.minazimuth;
                        IPoint generatedpointPoint = null;
                        var pointFailureCount = 0;

                        while (pointFeature != null)
                        {
                            //this is becasue arcgis wouldn't allow casting straight from the feature object
                            IPolygon basePolygon = pointFeature.Shape as IPolygon;

                            // negative buffer edge spacing
                            if (Settings.Parameters.edgespacing > 0)
                            {
                                IClone geoClone = basePolygon as IClone;
                                ITopologicalOperator topologicalOperator = geoClone.Clone() as ITopologicalOperator;
                                // Shrinks the polygon inward by edgespacing, so a value of 10
                                // moves every edge 10 units in. A polygon too narrow for that can
                                // buffer to empty, and each of its samples then counts as a
                                // failure.
                                basePolygon = topologicalOperator.Buffer(Settings.Parameters.edgespacing * -1) as IPolygon;
                            }

                            spatialArray = null;
                            bool regularfishnet = false;
                            int samplecount = 0;

                            // Random and Regular ask for number points, while Fishnet draws a
                            // single seed for the grid; any other layout throws out of the whole
                            // run.
                            switch (Settings.Parameters.layouttype)
                            {
                                case SampleSettings.enumLayoutType.Random:
                                case SampleSettings.enumLayoutType.Regular:
                                    samplecount = Settings.Parameters.number;
                                    break;
                                case SampleSettings.enumLayoutType.Fishnet:
                                    regularfishnet = true;
                                    samplecount = 1;
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }

                            bool proceed = true;
                            if (!promptedUser)
                            {
                                // If the user declines the large-run prompt, no points are drawn
                                // for any polygon.
                                proceed = EstimateSampleCount(basePolygon);
                                promptedUser = true;
                                if (!proceed)
                                {
                                    // Leaves the feature loop with allPointsGenerated still true,
                                    // so the empty array is returned with no warning.
                                    break;
                                }
                            }

                            IList<IPoint> pointPoints = null;
                            if (Settings.Parameters.layouttype == SampleSettings.enumLayoutType.Regular)
                            {
                                // Regular points come ready-made from Settings for this polygon
                                // and this generator, so a Regular polygon never reaches the
                                // random draw below.
                                pointPoints = Settings.PreSeededPoints(basePolygon,this);
                                // if requested points are not generated, mark this as a fail
                                if (pointPoints == null || pointPoints.Count == 0)
                                {
                                    allPointsGenerated = false;
                                    proceed = false;
                                }
                            }


                            if (pointPoints != null && pointPoints.Count > 0)
                            {
                                // Ready-made points skip the overlap and spacing tests; empty ones
                                // are dropped without flagging a failure.
                                for (int pp = 0; pp < pointPoints.Count; pp++)
                                {
                                    generatedpointPoint = pointPoints[pp];
                                    if (!generatedpointPoint.IsEmpty)
                                    {
                                        AddPoint(generatedpointPoint, layertoprocess, pointFeature, pointArray,
                                            graphicsContainer);
                                    }
                                }
                                // Ends work on this polygon here, so the random draw below is
                                // skipped.
                                proceed = false;
                            }


                            if (proceed == true)
                            {
                                // One pass per requested point: number passes for Random, a single
                                // pass for the Fishnet seed.
                                for (int i = 1; i <= samplecount; i++)
                                {
                                    //retrieve the base polygon and generate random points to check
                                    if (!basePolygon.IsEmpty)
                                    {
                                        // Tries are counted per point, so a hard point does not
                                        // use up the budget of the next one.
                                        pointFailureCount = 0;
                                        // Starts empty so the try loop runs at least once.
                                        generatedpointPoint = new ESRI.ArcGIS.Geometry.Point();
                                        ESRI.ArcGIS.Geometry.IPoint seedpointPoint = null;
                                        // if this is a regular sample set seed points as previously generated sample set
                                        if (Settings.Parameters.layouttype == SampleSettings.enumLayoutType.Regular)
                                        {
                                            seedpointPoint = pointPoints[i - 1];
                                        }
                                        //generate points as long as the submitted one is empty or if the test count has reached it's maximum
                                        while (generatedpointPoint.IsEmpty &
                                               pointFailureCount <= Settings.Process.maxtransecttries)
                                        {
                                            if (Settings.Parameters.azimuthtype ==
                                                SampleSettings.enumOrientationType.AllSameRandom)
                                            {
                                                azimuth = Generator.RandomNumber(Settings.Parameters.minazimuth,
                                                    Settings.Parameters.maxazimuth);
                                            }
                                            else if (Settings.Parameters.azimuthtype == SampleSettings.enumOrientationType.AllSame)
                                            {
                                                azimuth = Settings.Parameters.minazimuth;
                                            }
                                            // CreateRandomPoint gives null when none of its own
                                            // tries landed inside; an empty point stands in so
                                            // this try counts as failed.
                                            generatedpointPoint = CreateRandomPoint(Settings, basePolygon, azimuth);
                                            if (generatedpointPoint == null)
                                            {
                                                generatedpointPoint = new ESRI.ArcGIS.Geometry.Point();
                                            }

                                            // extra tests if the point exists
                                            if (!generatedpointPoint.IsEmpty)
                                            {
                                                //test the new point for intersection with existing points
                                                if (!Settings.Parameters.overlap)
                                                {
                                                    for (int j = 0; j <= pointArray.Count - 1; j++)
                                                    {
                                                        var sourceGeometry = pointArray.get_Element(j) as IArray;
                                                        var testGeometry = sourceGeometry.get_Element(0) as IPoint;
                                                        IRelationalOperator relationalOperator = testGeometry as IRelationalOperator;
                                                        // For two points, containment means the same
                                                        // location, so only a candidate sitting exactly on a
                                                        // kept point is emptied.
                                                        if (relationalOperator.Contains(generatedpointPoint))
                                                        {
                                                            generatedpointPoint.SetEmpty();
                                                            break;
                                                        }
                                                    }
                                                }
                                                // With overlap off, a candidate closer than spacing
                                                // to any kept point, from this or an earlier
                                                // polygon, is emptied and tried again; e.g. with
                                                // spacing 50, one 30 units from a kept point is
                                                // rejected.
                                                if (!Settings.Parameters.overlap & Settings.Parameters.spacing > 0 & !generatedpointPoint.IsEmpty)
                                                {
                                                    if (pointArray.Count > 0)
                                                    {
                                                        for (int j = 0; j <= pointArray.Count - 1; j++)
                                                        {

                                                            spatialArray = pointArray.get_Element(j) as IArray;
                                                            var testGeometry = spatialArray.get_Element(0) as IPoint;
                                                            IProximityOperator proximityOperator = testGeometry as IProximityOperator;
                                                            if (proximityOperator.ReturnDistance(generatedpointPoint) < Settings.Parameters.spacing)
                                                            {
                                                                generatedpointPoint.SetEmpty();
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            
                                            if (!generatedpointPoint.IsEmpty)
                                            {
                                                // A Fishnet seed point is not kept: the grid built
                                                // from it below takes its place.
                                                if (!regularfishnet)
                                                {
                                                    AddPoint(generatedpointPoint, layertoprocess, pointFeature, pointArray, graphicsContainer);
                                                }
                                                // A kept candidate ends the tries; for Fishnet it
                                                // stays in generatedpointPoint as the grid seed.
                                                break;
                                            }

                                            pointFailureCount += 1;
                                        }

                                        // A point whose tries all failed marks the run as
                                        // incomplete.
                                        if (pointFailureCount > Settings.Process.maxtransecttries)
                                        {
                                            // The loop allows maxtransecttries + 1 tries: with 3,
                                            // tries run at counts 0 to 3, and a fourth miss leaves
                                            // the count at 4, which is over the limit.
                                            allPointsGenerated = false;
                                        }
                                    }
                                    else
                                    {
                                        // An empty polygon, such as one buffered away by
                                        // edgespacing, flags a failure for each requested point.
                                        allPointsGenerated = false;
                                    }
                                }

                                // if we're generating a fishnet then we start using the regularfishnet test for the second time around
                                // if we can create transects, then we can create the points via around lines
                                // For Fishnet the grid intersections built from this polygon's
                                // seed point, when one was found, join the points of earlier polygons.
                                if (regularfishnet && !basePolygon.IsEmpty && !generatedpointPoint.IsEmpty)
                                {
                                    // Grid points are already drawn and labelled inside
                                    // CreateRegularPoints, so labels count from 1 for each
                                    // polygon; here they are only appended to the shared result.
                                    IArray gridArray = CreateRegularPoints(generatedpointPoint, basePolygon, layertoprocess, pointFeature, azimuth, graphicsContainer);
                                    for (int g = 0; g < gridArray.Count; g++)
                                    {
                                        pointArray.Add(gridArray.get_Element(g));
                                    }
                                }

                            }

                            //clear the current point to get ready for the next one
                            pointPoints = null;
                            // Advances the cursor; it is reached after Regular points and after
                            // failed polygons too, so every selected feature is visited unless the
                            // prompt was declined.
                            pointFeature = ((IFeatureCursor) pFCursor).NextFeature();
                        }
                    }
                }

                if (!allPointsGenerated)
                {
                    // One warning covers every failed point in the run; the points that were
                    // placed are still returned.
                    MessageBox.Show("Could not generate all requested transects. This may be due to selected area(s) shape or size, or the Edge Spacing value is too large.", Static.DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                
            }
            catch (Exception e)
            {
                throw e;
            }

            return pointArray;
        }

        /// <summary>
        /// Turns one seed into grid points. A short baseline through the seed at the azimuth goes
        /// to a TransectGenerator set for a Fishnet layout, and the returned lines are merged.
        /// Their crossings become points, added through AddPoint to a local array that is returned.
        /// </summary>
        private IArray CreateRegularPoints(IPoint pointPoint, IPolygon basePolygon, IFeatureLayer pFLayer, IFeature pFeature, double azimuth, IGraphicsContainer pGraphicsContainer)
        {
            IArray pointArray = new ESRI.ArcGIS.esriSystem.ArrayClass();

            try
            {
                // our azimuth angle
                // calculate the azimuth indicated in the settings, and convert it to radians
                double dAzimuth = System.Math.PI * (azimuth / 180.0);
                // our sample length, an arbitrary size is set
                double dLength = 1;
                // create the first line
                IPolyline baseLine = new PolylineClass();
                // set our starting point of our line to be our calculated random point
                baseLine.FromPoint = pointPoint;
                //now move this to the end of our line (as we need to create a start and    end point)
                IPoint temppoint = new PointClass();
                // A separate point is moved, so the seed point itself stays where it is.
                temppoint.PutCoords(pointPoint.X, pointPoint.Y);
                ITransform2D moveToPoint = (temppoint as ITransform2D);
                // Sine gives the x shift and cosine the y shift, so the azimuth is read clockwise
                // from north. The move is half of dLength against the azimuth: 90 gives (-0.5, 0),
                // putting ToPoint half a unit west of the seed.
                moveToPoint.Move(System.Math.Sin(dAzimuth) * dLength * -1 / 2, System.Math.Cos(dAzimuth) * dLength * -1 / 2);
                //set this as our 'to' point of our line
                baseLine.ToPoint = moveToPoint as IPoint;

                // The transect generator gets fresh Settings that copy only spacing, edge spacing,
                // magnetic declination and the azimuth range from this run, with labelling off and
                // edge-to-edge length; all else stays at the constructors' values.
                var transecttool = new TransectGenerator
                {
                    Map = Map,
                    Settings = new Settings(Settings.Type.Transects)
                    {
                        Parameters =
                            new SampleSettings(Settings.Type.Transects)
                            {
                                addtodataview = SampleSettings.enumDataViewAdd.NeverAdd,
                                layouttype = SampleSettings.enumLayoutType.Fishnet,
                                azimuthtype = SampleSettings.enumOrientationType.AllRandom,
                                edgespacing = Settings.Parameters.edgespacing,
                                labelling = false,
                                lengthtype = SampleSettings.enumLengthType.EdgeToEdge,
                                magneticdeclination = Settings.Parameters.magneticdeclination,
                                maxazimuth = Settings.Parameters.maxazimuth,
                                minazimuth = Settings.Parameters.minazimuth,
                                spacing = Settings.Parameters.spacing
                            }
                    }
                };

                // No graphics container is passed; each returned element is an IArray whose first
                // element is a transect polyline, as the loop below reads it.
                IArray lineFeatureArray = transecttool.GenerateRegularTransects(baseLine, basePolygon, pFLayer, pFeature, null, SampleSettings.enumLayoutType.Fishnet);

                // now remove the lines
                ITopologicalOperator topotool = null;
                IPolyline unionlines = new PolylineClass();

                for (int i = 0; i < lineFeatureArray.Count; i++)
                {
                    var templine = ((IArray)lineFeatureArray.get_Element(i)).get_Element(0) as IPolyline;
                    if (unionlines.IsEmpty)
                    {
                        // The first line is taken as-is; each later one is unioned into the
                        // running result.
                        unionlines = templine;
                    }
                    else
                    {
                        topotool = unionlines as ITopologicalOperator;
                        unionlines = topotool.Union(templine) as IPolyline;
                    }
                }
                // need to simplify the lines
                var simpToper = unionlines as ITopologicalOperator2;
                simpToper.IsKnownSimple = false;
                // IsKnownSimple set to false makes Simplify do its full work; the vertex count
                // below relies on each crossing showing up as a vertex of the merged lines.
                simpToper.Simplify();

                // get the new points
                IPointCollection lineVertexPoints = unionlines as IPointCollection;

                // Maps the first vertex found at each location to the number of vertices sharing
                // that location.
                Dictionary<IPoint, int> vertPoints = new Dictionary<IPoint, int>();

                for (int v = 0; v < lineVertexPoints.PointCount; v++)
                {
                    var testPoint = lineVertexPoints.get_Point(v);
                    IRelationalOperator2 testIROOp = testPoint as IRelationalOperator2;

                    bool vertPointFlag = false;
                    // http://stackoverflow.com/questions/3359270/iterate-or-for-each-the-keys-in-a-c-sharp-dictionary-while-changing-the-valu
                    List<IPoint> keysList = new List<IPoint>(vertPoints.Keys);

                    // Keys are iterated from a copy so their counts can be changed inside the
                    // loop; IsNear with 0 matches only vertices at exactly the same location.
                    foreach (IPoint key in keysList)
                    {
                        if (testIROOp.IsNear(key, 0))
                        {
                            vertPointFlag = true;
                            vertPoints[key] = vertPoints[key] + 1;
                        }
                    }

                    if (!vertPointFlag)
                    {
                        vertPoints.Add(testPoint, 1);
                    }
                }


                // A location shared by four vertices is treated as a crossing: two lines each
                // split where they cross leave four line ends at that spot. Ends on the polygon
                // boundary occur fewer times and are left out.
                var crossingPoints = vertPoints.Where(inter => inter.Value == 4);

                foreach (var inter in crossingPoints)
                {
                    // Each crossing becomes a pair in the local array, and is drawn and labelled
                    // by its position in that array.
                    AddPoint(inter.Key, pFLayer, pFeature, pointArray, pGraphicsContainer);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                
            }
            return pointArray;
        }


        /// <summary>
        /// Traces the polygon's envelope as a closed five-vertex ring, starting at the lower-left
        /// corner and going up the left side first; Envelope is read afresh for each corner.
        /// </summary>
        private static IPointCollection ConvertEnvelopeToPolygon(IPolygon basePolygon)
        {
            var envelope = new PolygonClass();
            envelope.AddPoint(basePolygon.Envelope.LowerLeft);
            envelope.AddPoint(basePolygon.Envelope.UpperLeft);
            envelope.AddPoint(basePolygon.Envelope.UpperRight);
            envelope.AddPoint(basePolygon.Envelope.LowerRight);
            envelope.AddPoint(basePolygon.Envelope.LowerLeft);
            return envelope;
        }

        /// <summary>
        /// Pairs the point with a new feature buffer from the layer's own feature class, appends
        /// the pair to pointArray, and draws the point when a graphics container is given.
        /// </summary>
        private void AddPoint(IPoint pointPoint, IFeatureLayer pFLayer, IFeature pFeature, IArray pointArray,
            IGraphicsContainer pGraphicsContainer)
        {
            // copying attributes from the parent polygon
            var nestedarray = new ESRI.ArcGIS.esriSystem.Array();
            nestedarray.Add(pointPoint);

            var featureClass = pFLayer.FeatureClass;
            IFeatureBuffer featureBuffer = featureClass.CreateFeatureBuffer();

            // Values are copied by field index from the parent feature into a buffer of the same
            // layer's class, skipping geometry, object ID and non-editable fields; the buffer's
            // shape is not set here.
            for (int j = 0; j <= pFeature.Fields.FieldCount - 1; j++)
            {
                if (featureBuffer.Fields.get_Field(j).Type != esriFieldType.esriFieldTypeGeometry & featureBuffer.Fields.get_Field(j).Type != esriFieldType.esriFieldTypeOID & featureBuffer.Fields.get_Field(j).Editable)
                {
                    try
                    {
                        featureBuffer.set_Value(j, pFeature.get_Value(j));
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
            // The buffer is filled but not stored or inserted here; the caller receives it as
            // element 1 of the pair.
            nestedarray.Add(featureBuffer);

            pointArray.Add(nestedarray);

            if (pGraphicsContainer != null)
            {
                Utility.VisualisePoint(pGraphicsContainer, pointPoint, 5, "100,100,100");

                if (Settings.Parameters.labelling)
                {
                    ITextSymbol t = Utility.CreateTextSymbolFromSetting(Settings);
                    // The label is pointArray's count after the append, so the first point in that
                    // array is labelled 1.
                    Utility.VisualiseText(pGraphicsContainer, pointPoint, pointArray.Count.ToString(), t);
                }
            }
        }

        /// <summary>
        /// Creates one random point within the bounds of the polygon provided
        /// </summary>
        /// <param name="pointSettings">the settings to draw from</param>
        /// <param name="basePolygon">the polygon to test against</param>
        /// <param name="azimuth">The angle to generate the </param>
        /// <returns></returns>
        public IPoint CreateRandomPoint(Settings pointSettings, IPolygon basePolygon, double azimuth)
        {
            // Rejection sampling: coordinates are drawn uniformly over the envelope and kept only
            // if they fall on the polygon, so a triangle covering half its envelope is hit on
            // about half the tries. After maxseedstartpoints misses, or when no tries are allowed,
            // null is returned.
            IPoint seedPoint = null;

            IEnvelope pEnvelope = basePolygon.Envelope;
            ITopologicalOperator topotool = basePolygon as ITopologicalOperator;

            //generate the point
            IPoint newPoint = new PointClass();
            int tries = 0;
            double x = 0;
            double y = 0;

            while (tries < pointSettings.Process.maxseedstartpoints)
            {
                x = RandomNumber(pEnvelope.XMin, pEnvelope.XMax);
                y = RandomNumber(pEnvelope.YMin, pEnvelope.YMax);
                newPoint.PutCoords(x, y);
                // A non-empty zero-dimensional intersection means the point lies inside the
                // polygon or on its boundary.
                if (!topotool.Intersect(newPoint, esriGeometryDimension.esriGeometry0Dimension).IsEmpty)
                {
                    // The same point object is reused across tries and handed out only on a hit.
                    seedPoint = newPoint;
                    break;
                }
                
                tries += 1;
            }

            return seedPoint;
        }

        /// <summary>
        /// Only layouts other than Random and Regular, which here means Fishnet, need a spacing
        /// above 0; otherwise an error box is shown and false returned. A spacing of 0 would make
        /// EstimateSampleCount divide by zero, and Convert.ToInt32 would throw on the result.
        /// </summary>
        public bool ValidateSettings()
        {
            bool Ret = true; // Assume no error
            string s = null;

            if (Settings.Parameters.layouttype != SampleSettings.enumLayoutType.Random & Settings.Parameters.layouttype != SampleSettings.enumLayoutType.Regular)
            {
                if (Settings.Parameters.spacing <= 0f)
                {
                    s = string.Format("Please specify a Spacing greater than 0.");
                }
            }

            if (!string.IsNullOrEmpty(s))
            {
                Ret = false;
                MessageBox.Show(s, Static.DialogTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return Ret;
        }

        /// <summary>
        /// Returns false only when the user answers No to the prompt; when the count is at or under
        /// the threshold, no prompt appears and true is returned.
        /// </summary>
        private bool EstimateSampleCount(IPolygon basePolygon)
        {
            var Ret = true;
            int sampleCount = 0;
            int sampleCountWarningThreshold = Settings.Process.samplecountwarningthreshold;
            // Any other layout leaves the count at 0, so no prompt is shown.
            switch (Settings.Parameters.layouttype)
            {
                case SampleSettings.enumLayoutType.Random:
                case SampleSettings.enumLayoutType.Regular:                    
                    sampleCount = Settings.Parameters.number;
                    break;
                case SampleSettings.enumLayoutType.Fishnet:
                    double envelopeMaxDim = basePolygon.Envelope.Height > basePolygon.Envelope.Width
                        ? basePolygon.Envelope.Height
                        : basePolygon.Envelope.Width;
                    // The longer envelope side over spacing, doubled; e.g. 1000 by 400 with
                    // spacing 50 gives 20, then 40. An empty polygon gives none.
                    sampleCount = basePolygon.IsEmpty ? 0 : Convert.ToInt32(envelopeMaxDim / Settings.Parameters.spacing);
                    sampleCount = sampleCount * 2; // Multiply by two so it aligns with older version

                    break;
            }
            // The test is strictly greater: with a threshold of 1000, a count of 1000 passes
            // silently and 1001 prompts.
            if (sampleCount > sampleCountWarningThreshold)
            {

                DialogResult confresult = MessageBox.Show(string.Format("The current Point Sample settings might result in more than {0} samples and may take some time to generate.\r Do you wish to proceed?", sampleCountWarningThreshold),
                Static.DialogTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (confresult == DialogResult.No)
                {
                    Ret = false;
                }

            }
            return Ret;
        }

        #endregion Public Methods
    }
}
