/*
 * Groups the sample, label, process and storage settings for a run, building each group in the
 * constructor. PreSeededPoints repeatedly runs a PointGenerator in fishnet layout over a polygon's
 * envelope, adjusting the spacing until the point count matches the requested number or the tries
 * run out. It draws progress graphics on the map during the search, and afterwards resets the
 * layout type and returns the last set of points.
 */
namespace TELLAVEL.Tools.RandomSampleGenerator
{
    using System;
    using System.Collections.Generic;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geometry;
    using ESRI.ArcGIS.esriSystem;
    using Classes;

    [Serializable]
    public class Settings
    {
        /// <summary>
        /// Only the sample settings receive this value, through their constructor.
        /// </summary>
        public enum Type
        {
            Transects,
            Points,
            Dual
        }



        #region Constructor(s)

        public Settings(Settings.Type type)
        {

            Parameters = new SampleSettings(type);
            Label = new LabelSettings();
            Process = new ProcessSettings();
            Storage = new StorageSettings();

        }



        #endregion


        public SampleSettings Parameters { get; set; }
        public LabelSettings Label { get; set; }
        public ProcessSettings Process { get; set; }
        public StorageSettings Storage { get; set; }

        public string ConfigFilePath { get; set; }



        /// <summary>
        /// The points come from the generator's last attempt, even when the tries ran out before
        /// the count matched. Null is returned when the requested number is 0 or the generator
        /// reports an empty geometry.
        /// </summary>
        public IList<IPoint> PreSeededPoints(IPolygon basePolygon, Generator generator)
        {
            IGraphicsContainer graphicsContainer = generator.Map as IGraphicsContainer;

            IList<IPoint> preSeededPoints = null;

            PointGenerator pointGenerator = null;

            try
            {
                // The generator is given the same Settings object as the caller's generator, so
                // the layout, edge-spacing and spacing changes below alter those shared settings.
                pointGenerator = new PointGenerator { Map = generator.Map, Settings = generator.Settings };
                pointGenerator.Settings.Parameters.layouttype = SampleSettings.enumLayoutType.Fishnet;
                // The edge spacing is raised to the maximum length whenever it is not already
                // larger.
                if (pointGenerator.Settings.Parameters.edgespacing <= pointGenerator.Settings.Parameters.maxlength)
                {
                    pointGenerator.Settings.Parameters.edgespacing = pointGenerator.Settings.Parameters.maxlength;
                }

                int sampleCount = 0;
                // The start is the envelope's longer side divided by the requested number, then
                // halved. For example, 1000 by 500 with number 10 gives 100, then 50.
                double spacing = (basePolygon.Envelope.Height > basePolygon.Envelope.Width) ? basePolygon.Envelope.Height / pointGenerator.Settings.Parameters.number : basePolygon.Envelope.Width / pointGenerator.Settings.Parameters.number;

                spacing /= 2;

                System.Diagnostics.Debug.WriteLine($"Seed Spacing: {spacing}");


                int tries = 0;
                IArray pointArray = null;
                // The loop runs until the count matches or tries exceeds maxtransecttries, so at
                // most maxtransecttries + 1 attempts are made.
                while ((pointArray == null || pointArray.Count != pointGenerator.Settings.Parameters.number) && tries <= pointGenerator.Settings.Process.maxtransecttries)
                {

                    // When the requested number is 0, this breaks on the first pass before
                    // anything is generated, and the method returns null.
                    if (sampleCount != pointGenerator.Settings.Parameters.number)
                    {
                        if (sampleCount > 0)
                        {
                            double relativeMiss = (Math.Abs(sampleCount - this.Parameters.number)) / Convert.ToDouble(this.Parameters.number);

                            // The spacing moves by a tenth of itself, scaled by how far the count
                            // missed. Getting 8 of 10 points gives a relative miss of 0.2, and 50
                            // shrinks to 49. Too many points grow the spacing the same way.
                            spacing = (sampleCount < pointGenerator.Settings.Parameters.number) ? spacing - (spacing / 10) * relativeMiss : spacing + (spacing / 10) * relativeMiss;

                        }
                    }
                    else
                    {
                        break;
                    }


                    System.Diagnostics.Debug.Write($"Seed Spacing: {spacing}...");

                    // The generator is given the doubled value, so the 49 from the example becomes
                    // a spacing of 98.
                    pointGenerator.Settings.Parameters.spacing = spacing * 2;

                    preSeededPoints = new List<IPoint>();



                    pointArray = pointGenerator.GeneratePoints();



                    sampleCount = pointArray.Count;

                    System.Diagnostics.Debug.WriteLine($"Sample Count {sampleCount}");

                    IArea area = basePolygon as IArea;

                    ITextSymbol textSymbol = Utility.CreateTextSymbol("red", "arial", false, false, false, 10, 1);
                    Utility.VisualiseText(graphicsContainer, area.LabelPoint, "Optimising Layout...", textSymbol);

                    // Each generated element is an array holding the point at index 0, the same
                    // layout StoreSamples reads from SampleArray.
                    for (int i = 0; i < pointArray.Count; i++)
                    {
                        IArray pointListArray = pointArray.Element[i] as IArray;
                        IPoint point = (IPoint)pointListArray.Element[0];

                        Utility.VisualisePoint(graphicsContainer, point, 1, "0,255,0");

                    }
                    ((IActiveView)generator.Map).PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
                    // DoEvents processes pending window messages so the refreshed graphics appear
                    // between tries.
                    System.Windows.Forms.Application.DoEvents();
                    tries++;

                }

                if (pointArray != null && pointArray.Count > 0)
                {
                    for (int i = 0; i < pointArray.Count; i++)
                    {
                        IArray pointListArray = pointArray.Element[i] as IArray;
                        IPoint point = (IPoint)pointListArray.Element[0];
                        preSeededPoints.Add(point);
                    }
                }

            }
            catch (Exception ex)
            {
                // Only this exact exception message turns into a null result; every other
                // exception is rethrown.
                if (ex.Message == "The operation was attempted on an empty geometry.")
                {
                    return null;
                }
                throw ex;

            }
            finally
            {
                // This cleanup runs whether the search finished or threw.
                System.Windows.Forms.Application.DoEvents();
                Utility.DeleteAllActiveLayerGraphics(generator.Map);

                System.Windows.Forms.Application.DoEvents();
                pointGenerator = null;
                // The layout is reset on this object's Parameters, not through
                // pointGenerator.Settings.
                this.Parameters.layouttype = SampleSettings.enumLayoutType.Regular;

            }

            return preSeededPoints;
        }

    }

}
