/*
 * Exposes fixed add-in identity strings as static read-only properties, plus a string extension
 * that wraps an ID in an ArcObjects UID. The nested IDs class holds the command ID string for the
 * button tool.
 */
using ESRI.ArcGIS.esriSystem;

namespace TELLAVEL.Tools.RandomSampleGenerator
{
    internal static class ThisAddIn
    {
        internal static string Name { get { return "TELLAVEL Random Sample Tool"; } }
        internal static string AddInID { get { return "{e0584e54-487d-4397-a1f4-c7170395bcfc}"; } }
        internal static string Company { get { return "Example Mapping Company"; } }
        internal static string Version { get { return "2.2"; } }
        internal static string Description { get { return "ESRI ArcMap 10.7 AddIn to create random transects based on input parameters."; } }
        internal static string Author { get { return "Example Mapping Company"; } }
        internal static string Date { get { return "15/01/2021"; } }

        /// <summary>
        /// Can be called as someId.ToUID() because the class is static and the parameter is marked
        /// this. Each call creates a new UIDClass whose Value is the given string.
        /// </summary>
        internal static UID ToUID(this string id)
        {
            var uid = new UIDClass();
            uid.Value = id;
            return uid;
        }

        /// <summary>
        /// Class containing the IDs for the tools. Note that Dock Window and Panels and Toolbars derive from Command Items.
        /// </summary>
        internal class IDs
        {
            // Tools
            internal static string TELLAVELTools_RandomSampleTool { get { return "TELLAVEL_Tool_RandomSample_Tool_AddIn"; } }
        }

    }
}
