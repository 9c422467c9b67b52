using System;
using System.Collections;

using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;



namespace TELLAVEL.Tools.RandomSampleGenerator
{
    /// <summary>
    /// This class contains the Utility methods.
    /// </summary>
    public class Utility
    {
        #region Private fields
        // Utility Fields
        internal static object missing = Type.Missing;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public Utility()
        {
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Get the list of feature layers data frame.
        /// </summary>
        /// <param name="pMap">An ESRI.ArcGIS.Carto.IMap</param>
        /// <returns>The array list of string containing layer names.</returns>
        public static ArrayList get_SelectedFeatureLayers(IMap pMap)
        {
            ArrayList arrSelLayerList = new ArrayList();

            // A null map or one with no layers yields an empty list, never null.
            if (pMap == null) return arrSelLayerList;
            if (pMap.LayerCount == 0) return arrSelLayerList;

            UID pUID = null;
            IFeatureLayer pFeatureLayer = null;
            IFeatureSelection pFeatureSelection = null;
            IEnumLayer pEnumL = null;
            ILayer pLayer = null;



            try
            {
                pUID = new UIDClass();
                // This UID filters the enumeration to feature layers; the true argument makes
                // get_Layers recurse into group layers.
                pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
                pEnumL = pMap.get_Layers(pUID, true);
                pLayer = pEnumL.Next();
                while (pLayer != null)
                {
                    pFeatureLayer = pLayer as IFeatureLayer;
                    // Assumes every enumerated layer casts to IFeatureLayer; a layer whose data
                    // source is broken has a null FeatureClass and is skipped.
                    if (pFeatureLayer.FeatureClass != null)
                    {
                        pFeatureSelection = pLayer as IFeatureSelection;
                        if (pFeatureSelection != null)
                        {
                            // Only layers with at least one selected feature are listed, by name,
                            // so two layers sharing a name both appear.
                            if (pFeatureSelection.SelectionSet.Count > 0)
                            {
                                arrSelLayerList.Add(pLayer.Name);
                            }
                        }

                    }
                    pLayer = pEnumL.Next();

                }

            }

            catch (Exception)
            {
                pFeatureLayer = null;
            }

            finally
            {
                pLayer = null;
                pEnumL = null;
                pFeatureSelection = null;
                pFeatureLayer = null;
            }

            return arrSelLayerList;
        }


        /// <summary>
        /// Calculate the azimuth of a line.
        /// </summary>
        /// <param name="transectLine">ILine</param>
        /// <returns>The azimuth in decimal degrees.</returns>
        public static double Angleazimuth(ILine transectLine)
        {
            double azimuth = Double.NaN;
            // ILine.Angle is the arithmetic angle in radians, counter-clockwise from east, in the
            // range -pi to pi.
            double dblRadians = transectLine.Angle;
            double dblAngle = dblRadians * (180 / Math.PI);

            // Converts the arithmetic angle to a compass bearing measured clockwise from north.
            // For example 30 degrees gives 60, and 135 gives 315.
            if (dblAngle >= 0 & dblAngle < 90)
            {
                azimuth = 90 - dblAngle;
            }
            else if (dblAngle >= 90 & dblAngle <= 180)
            {
                azimuth = 360 - (dblAngle - 90);
            }
            else if (dblAngle < 0 & dblAngle > -180)
            {
                azimuth = (-90 + dblAngle) * -1;
            }

            // An angle of exactly -180 falls in no branch, so NaN is returned.
            return azimuth;
        }

        /// <summary>
        /// Create a Polyline.
        /// </summary>
        /// <param name="fromPoint">The from point as IPoint.</param>
        /// <param name="toPoint">The to point as IPoint.</param>
        /// <returns>An IPolyline</returns>
        public static IPolyline ConstructLine(IPoint fromPoint, IPoint toPoint)
        {
            IPointCollection4 pointCollection = new PolylineClass();
            // Type.Missing for before and after appends each point to the end, so the line runs
            // from fromPoint to toPoint.
            pointCollection.AddPoint(fromPoint, ref missing, ref missing);
            pointCollection.AddPoint(toPoint, ref missing, ref missing);

            return pointCollection as IPolyline;
        }

        /// <summary>
        /// Gets an ESRI.ArcGIS.Carto.IFeatureLayer by name.
        /// </summary>
        /// <param name="pLayerName">The layer name.</param>
        /// <param name="pMap">An ESRI.ArcGIS.Carto.IMap.</param>
        /// <returns>The first ESRI.ArcGIS.Carto.IFeatureLayer whose name matches (case-insensitive), otherwise null.</returns>
        public static IFeatureLayer get_FeatureLayer(string pLayerName, IMap pMap)
        {
            UID pUID = null;
            IFeatureLayer pFeatureLayer = null;
            IEnumLayer pEnumL = null;
            ILayer pLayer = null;

            try
            {

                pUID = new UIDClass();
                pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
                pEnumL = pMap.get_Layers(pUID, true);
                pLayer = pEnumL.Next();
                // Returns the first match only; later layers with the same name are ignored.
                while (pLayer != null)
                {
                    // Comparison uses ToLower, which depends on the current culture; a null
                    // pLayerName throws and is turned into a null return.
                    if (pLayer.Name.ToLower() == pLayerName.ToLower())
                    {
                        pFeatureLayer = pLayer as IFeatureLayer;
                        break;
                    }
                    pLayer = pEnumL.Next();
                }
                return pFeatureLayer;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes all graphics objects from the layer registered to the active graphics layer.
        /// </summary>
        /// <param name="pMap">An ESRI.ArcGIS.Carto.IMap.</param>
        public static void DeleteAllActiveLayerGraphics(IMap pMap)
        {
            // Assumes the active graphics layer is composite; otherwise the cast gives null and
            // DeleteAllElements throws.
            ICompositeGraphicsLayer pCompositeLayer = pMap.ActiveGraphicsLayer as ICompositeGraphicsLayer;
            // Cast for IGraphicsContainer
            IGraphicsContainer pGraphicsContainer = pCompositeLayer as IGraphicsContainer;
            // Delete graphic(s)
            pGraphicsContainer.DeleteAllElements();
            // Refresh the active view
            ((IActiveView)pMap).PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }
        #endregion

        #region Display methods
        #region Symbology
        /// <summary>
        /// Adds a polyline element to the graphics container using the parameter specified.
        /// </summary>
        /// <param name="pGraphicsContainer">An ESRI.ArcGIS.Carto.IGraphicsContainer.</param>
        /// <param name="pPolyline">An ESRI.ArcGIS.Geometry.IPolyline.</param>
        /// <param name="pWidth">The line width.</param>
        /// <param name="pColour">The line colour (format "B,G,R").</param>
        public static void VisualisePolyline(IGraphicsContainer pGraphicsContainer, IPolyline pPolyline, double pWidth, string pColour)
        {
            ILineElement pLineElement = new LineElementClass();
            ISimpleLineSymbol pSimpleLineSymbol = new SimpleLineSymbolClass();
            pSimpleLineSymbol.Style = esriSimpleLineStyle.esriSLSSolid;
            pSimpleLineSymbol.Width = pWidth;

            // set the colour from the parameter
            IColor pColor = new RgbColorClass();
            // The colour string is read in reverse order, "B,G,R", and FromArgb takes red, green,
            // blue. For example "0,0,255" gives pure red. A string with fewer than three parts
            // throws.
            System.Drawing.Color colour = System.Drawing.Color.FromArgb(Convert.ToInt32(pColour.Split(',')[2]), Convert.ToInt32(pColour.Split(',')[1]), Convert.ToInt32(pColour.Split(',')[0]));
            // ToArgb packs alpha into the high byte; IColor.RGB stores colours as red in the low
            // byte, so the bytes land swapped, which is why the setting is written as "B,G,R".
            pColor.RGB = colour.ToArgb();
            pSimpleLineSymbol.Color = pColor;

            // getting set to draw the line on the display.
            pLineElement.Symbol = pSimpleLineSymbol;
            IElement pElement = pLineElement as IElement;
            pElement.Geometry = pPolyline;

            // adding a graphic
            pGraphicsContainer.AddElement(pElement, 0);
        }

        /// <summary>
        /// Adds a marker element to the graphics container using the parameter specified.
        /// </summary>
        /// <param name="pGraphicsContainer">An ESRI.ArcGIS.Carto.IGraphicsContainer.</param>
        /// <param name="pPoint">An ESRI.ArcGIS.Geometry.IPoint.</param>
        /// <param name="pSize">The marker size.</param>
        /// <param name="pColour">The marker colour (format "B,G,R").</param>
        public static void VisualisePoint(IGraphicsContainer pGraphicsContainer, IPoint pPoint, double pSize, string pColour)
        {
            IMarkerElement pMarkerElement = new MarkerElementClass();
            ISimpleMarkerSymbol pSimpleMarkerSymbol = new SimpleMarkerSymbolClass();
            pSimpleMarkerSymbol.Style = esriSimpleMarkerStyle.esriSMSCircle;
            pSimpleMarkerSymbol.Size = pSize;

            // set the colour from the parameter
            IColor pColor = new RgbColorClass();
            // The same "B,G,R" parsing and byte swap as VisualisePolyline.
            System.Drawing.Color colour = System.Drawing.Color.FromArgb(Convert.ToInt32(pColour.Split(',')[2]), Convert.ToInt32(pColour.Split(',')[1]), Convert.ToInt32(pColour.Split(',')[0]));
            pColor.RGB = colour.ToArgb();
            pSimpleMarkerSymbol.Color = pColor;

            // getting set to draw the point on the display.
            pMarkerElement.Symbol = pSimpleMarkerSymbol;
            IElement pElement = pMarkerElement as IElement;
            pElement.Geometry = pPoint;

            // adding a graphic
            pGraphicsContainer.AddElement(pElement, 0);

        }

        /// <summary>
        /// Adds a text element to the graphics container using the parameter specified.
        /// </summary>
        /// <param name="pGraphicsContainer">An ESRI.ArcGIS.Carto.IGraphicsContainer.</param>
        /// <param name="pPoint">An ESRI.ArcGIS.Geometry.IPoint.</param>
        /// <param name="pText">The text.</param>
        /// <param name="pTextSymbol">An ESRI.ArcGIS.Display.ITextSymbol.</param>
        public static void VisualiseText(IGraphicsContainer pGraphicsContainer, IPoint pPoint, string pText, ITextSymbol pTextSymbol)
        {
            // initiate the elements
            IElement pElement = null;
            ITextElement pTextEle = new TextElementClass();
            pTextEle.Symbol.VerticalAlignment = esriTextVerticalAlignment.esriTVACenter;
            // Assigning pTextSymbol replaces the whole symbol, so the vertical alignment set just
            // above does not survive; the text symbol's own alignment applies.
            pTextEle.Symbol = pTextSymbol;
            pTextEle.Text = pText;
            // convert text element to element
            pElement = pTextEle as IElement;
            // assign a geometry to the element (point where text will be placed)
            pElement.Geometry = pPoint;
            // add element to map graphics layer
            pGraphicsContainer.AddElement(pElement, 0);
        }

        /// <summary>
        /// Creates an ESRI.ArcGIS.Display.ITextSymbol.
        /// </summary>
        /// <param name="settings"></param>
        /// <returns>An ESRI.ArcGIS.Display.ITextSymbol.</returns>
        public static ITextSymbol CreateTextSymbolFromSetting(Settings settings)
        {
            // initialise the object
            ITextSymbol pTextSymbol = new TextSymbolClass();

            // get the various properties
            try
            {
                // Settings.Label must not be null, or this throws.
                pTextSymbol = CreateTextSymbol(settings.Label.colour, settings.Label.font, settings.Label.italic, settings.Label.bold, settings.Label.underline, settings.Label.size, settings.Label.masksize);
            }
            catch (Exception ex)
            {
                // Rethrowing with throw ex resets the stack trace to this method.
                throw ex;
            }

            // return theobject 
            return pTextSymbol;
        }

        /// <summary>
        /// Creates an ESRI.ArcGIS.Display.ITextSymbol.
        /// </summary>
        /// <param name="labelColour">The colour of the label text as string.</param>
        /// <param name="labelFont">The font of the label text as string.</param>
        /// <param name="labelItalics">Italics text as bool.</param>
        /// <param name="labelBold">Bold text as bool.</param>
        /// <param name="labelUnderline">Underline text as bool.</param>
        /// <param name="labelSize">Size of the text.</param>
        /// <param name="maskSize">Mask size.</param>
        /// <returns>An ESRI.ArcGIS.Display.ITextSymbol.</returns>
        public static ITextSymbol CreateTextSymbol(string labelColour, string labelFont, bool labelItalics, bool labelBold, bool labelUnderline, double labelSize, double maskSize)
        {
            //Label symbol
            ITextSymbol pTextSymbol = new TextSymbolClass();
            try
            {
                //font color
                IColor pColor = new RgbColorClass();
                // FromName expects a known colour name such as "Red"; an unknown name yields a
                // colour whose components are all zero, so the text comes out black.
                System.Drawing.Color cLabelColour = System.Drawing.Color.FromName(labelColour);
                // Same ToArgb to RGB byte order as above; symmetric colours such as black and
                // white are unaffected.
                pColor.RGB = cLabelColour.ToArgb();
                pTextSymbol.Color = pColor;

                //font
                var font = pTextSymbol.Font;
                font.Name = labelFont;
                font.Italic = labelItalics;
                font.Bold = labelBold;
                font.Underline = labelUnderline;
                pTextSymbol.Font = font;

                //font size
                pTextSymbol.Size = labelSize;

                //mask style
                ISimpleFillSymbol pBackFillSymbol = new SimpleFillSymbolClass();
                IMask pMask = pTextSymbol as IMask;

                //color
                IColor pMaskColor = new RgbColorClass(); //color
                pMaskColor.RGB = System.Drawing.Color.White.ToArgb();

                //outline
                ILineSymbol pOutline = new SimpleLineSymbol();
                // A zero-width outline keeps the halo as a plain fill with no border.
                pOutline.Width = 0;

                //put together
                pBackFillSymbol.Color = pMaskColor;
                pBackFillSymbol.Style = esriSimpleFillStyle.esriSFSSolid;
                pBackFillSymbol.Outline = pOutline;
                // The halo extends maskSize around each glyph in a solid white fill, keeping
                // labels readable over lines.
                pMask.MaskSize = maskSize;
                pMask.MaskStyle = esriMaskStyle.esriMSHalo;
                pMask.MaskSymbol = pBackFillSymbol;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return pTextSymbol;
        }
        #endregion
        #endregion
    }
}
