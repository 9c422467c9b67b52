/*
 * Gives static access to the host ArcMap application and to objects reached through it.
 * Application is the root: on first read it asks the add-in startup object for the IMxApplication
 * hook, falls back to the parent of the IEditor hook, and caches the result in s_app. Document,
 * ThisApplication, DockableWindowManager, Events and Editor are all derived from Application on
 * every read, so each follows whatever it returns.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

namespace TELLAVEL.Tools.RandomSampleGenerator
{
    internal static class ArcMap
    {
        private static IApplication s_app = null;
        private static IDocumentEvents_Event s_docEvent;

        public static IApplication Application
        {
            get
            {
                // Only a non-null result is cached, so a failed lookup is tried again on the next
                // read.
                if (s_app == null)
                {
                    s_app = Internal.AddInStartupObject.GetHook<IMxApplication>() as IApplication;

                    // if we are in an editing environment, the internal Editor's parent is the actual Application object
                    if (s_app == null)
                    {
                        IEditor3 editor3 = Internal.AddInStartupObject.GetHook<IEditor>() as IEditor3;
                        if (editor3 != null)
                            s_app = editor3.Parent;
                    }
                }
                    

                return s_app;
            }
        }

        public static IMxDocument Document
        {
            get
            {
                // Returns null instead of throwing when no host application was found.
                if (Application != null)
                    return Application.Document as IMxDocument;
                else
                    return null;
            }
        }

        public static IMxApplication ThisApplication
        {
            get { return Application as IMxApplication; }
        }

        public static IDockableWindowManager DockableWindowManager
        {
            get { return Application as IDockableWindowManager; }
        }

        public static IDocumentEvents_Event Events
        {
            get
            {
                // Reassigned on every read; it is null when the document doesn't implement the
                // events interface.
                s_docEvent = Document as IDocumentEvents_Event;
                return s_docEvent;
            }
        }

        public static IEditor Editor
        {
            get
            {
                var id = new UIDClass { Value = "esriEditor.Editor" };
                return Application.FindExtensionByCLSID(id) as IEditor;
            }
        }
    }
}
