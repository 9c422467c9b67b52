// Stand-in of ArcObjects' ESRI.ArcGIS.Display for running the add-in without ArcGIS: only the
// types and members that the add-in calls, written from those calls. Symbols hold their settings
// for the ArcMap stand-in to draw with.
namespace ESRI.ArcGIS.Display
{
    public enum esriSimpleLineStyle { esriSLSSolid = 0 }

    public enum esriSimpleMarkerStyle { esriSMSCircle = 0 }

    public enum esriSimpleFillStyle { esriSFSSolid = 0 }

    public enum esriMaskStyle { esriMSNone = 0, esriMSHalo = 1 }

    public enum esriTextVerticalAlignment { esriTVATop = 0, esriTVACenter = 1, esriTVABaseline = 2, esriTVABottom = 3 }

    public interface IColor
    {
        /// <summary>Red in the low byte, then green, then blue.</summary>
        int RGB { get; set; }
    }

    public class RgbColorClass : IColor
    {
        public int RGB { get; set; }
    }

    public interface ILineSymbol
    {
        IColor Color { get; set; }
        double Width { get; set; }
    }

    public interface ISimpleLineSymbol : ILineSymbol
    {
        esriSimpleLineStyle Style { get; set; }
    }

    public class SimpleLineSymbolClass : ISimpleLineSymbol
    {
        public IColor Color { get; set; } = new RgbColorClass();
        public double Width { get; set; } = 1;
        public esriSimpleLineStyle Style { get; set; }
    }

    public class SimpleLineSymbol : SimpleLineSymbolClass
    {
    }

    public interface IMarkerSymbol
    {
        IColor Color { get; set; }
        double Size { get; set; }
    }

    public interface ISimpleMarkerSymbol : IMarkerSymbol
    {
        esriSimpleMarkerStyle Style { get; set; }
    }

    public class SimpleMarkerSymbolClass : ISimpleMarkerSymbol
    {
        public IColor Color { get; set; } = new RgbColorClass();
        public double Size { get; set; } = 8;
        public esriSimpleMarkerStyle Style { get; set; }
    }

    public interface IFillSymbol
    {
        IColor Color { get; set; }
        ILineSymbol Outline { get; set; }
    }

    public interface ISimpleFillSymbol : IFillSymbol
    {
        esriSimpleFillStyle Style { get; set; }
    }

    public class SimpleFillSymbolClass : ISimpleFillSymbol
    {
        public IColor Color { get; set; } = new RgbColorClass();
        public ILineSymbol Outline { get; set; } = new SimpleLineSymbolClass();
        public esriSimpleFillStyle Style { get; set; }
    }

    public interface ITextSymbol
    {
        IColor Color { get; set; }
        stdole.IFontDisp Font { get; set; }
        double Size { get; set; }
        esriTextVerticalAlignment VerticalAlignment { get; set; }
    }

    public interface IMask
    {
        double MaskSize { get; set; }
        esriMaskStyle MaskStyle { get; set; }
        IFillSymbol MaskSymbol { get; set; }
    }

    public class TextSymbolClass : ITextSymbol, IMask
    {
        public IColor Color { get; set; } = new RgbColorClass();
        public stdole.IFontDisp Font { get; set; } = new StdFont { Name = "Arial", Size = 8 };
        /// <summary>
        /// Size is kept apart from Font.Size here, so setting one leaves the other as it was,
        /// unlike ArcObjects, where a text symbol's size and its font's size are one value.
        /// </summary>
        public double Size { get; set; } = 8;
        public esriTextVerticalAlignment VerticalAlignment { get; set; } = esriTextVerticalAlignment.esriTVABaseline;
        public double MaskSize { get; set; }
        public esriMaskStyle MaskStyle { get; set; }
        public IFillSymbol MaskSymbol { get; set; }
    }

    /// <summary>The stand-in's own font object, in place of COM's StdFont.</summary>
    public class StdFont : stdole.IFontDisp
    {
        public string Name { get; set; }
        public decimal Size { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public bool Strikethrough { get; set; }
        public short Weight { get; set; }
        public short Charset { get; set; }
    }
}
