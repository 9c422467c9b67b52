/*
 * Holds constant strings shared across the add-in: a config file name, a help PDF path, and the
 * DialogTitle used by its message boxes.
 */
namespace TELLAVEL.Tools.RandomSampleGenerator
{
    public static class Static
    {

        public const string configFileName = "TELLAVEL.Tools.RandomSampleTool.config";

        public const string helpPDFFileName = @"Documentation\TELLAVEL Random Sample Generator Add-in for ArcGIS Desktop.pdf";

        public const string DialogTitle = "TELLAVEL Random Sample Generator";
        
    }
}
