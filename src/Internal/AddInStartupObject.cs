using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using ESRI.ArcGIS.Desktop.AddIns;


namespace TELLAVEL.Tools.RandomSampleGenerator.Internal
{
	/// <summary>
	/// This class is the host of the ArcGIS add-in. You can cache information within this class and expose them as public properties.
	/// Use the following code to get the AddInStartupObject: 
	/// 
	///		// C#
	///		ESRI.ArcGIS.Desktop.AddIns.AddIn.FromID<AddInStartupObject>(ThisAddIn.IDs.AddInStartupObject))
	///		
	///		' VB.NET
	///		ESRI.ArcGIS.Desktop.AddIns.AddIn.FromID(Of AddInStartupObject)(ThisAddIn.IDs.AddInStartupObject)
	/// </summary>
	/// 
	/// <remarks>
	/// When the AddInStartupObject gets loaded by ArcGIS, the Initialize method gets called first. Once Initialize has executed
	/// (typically doing things like Events.OnDocumentLoaded, Events.OnDocumentClosing, Events.OnMapFrameLoaded, Events.OnMapFrameLoaded,
	/// ArcMap.Events etc; also see this this page for more information: http://resources.arcgis.com/gallery/file/geoprocessing-gp/details?entryID=721BD0E9-1422-2418-A4C4-865348128C2F)
	/// OnStartupComplete will be called.  This signals that all add-ins have been loaded by ArcGIS.
	/// </remarks>
	[StartupObject]
	[DebuggerNonUserCode()]
	public sealed class AddInStartupObject : AddInEntryPoint
	{
        // Static instance of this Add-In
        private static AddInStartupObject _sAddInHostManager;
        

		#region Constructor
		[EditorBrowsable(EditorBrowsableState.Never)]
		public AddInStartupObject(): base()
		{
		}
		#endregion

        [DebuggerNonUserCode(), EditorBrowsable(EditorBrowsableState.Never)]
        protected override bool Initialize(object hook)
		{
            // The first Initialize call becomes the singleton; later calls only add their hook if
            // it is new.
            bool isFirstTime = (_sAddInHostManager == null);
            if (isFirstTime)
            {
                System.Diagnostics.Debug.WriteLine("Static Singleton created for class " + GetType().Name);
                _sAddInHostManager = this;
                m_addinHooks = new List<object>();
                m_addinHooks.Add(hook);
            }
            else if (!_sAddInHostManager.m_addinHooks.Contains(hook))
                _sAddInHostManager.m_addinHooks.Add(hook);

            // Only the first call returns true.
            return isFirstTime;
            
		}
		[DebuggerNonUserCode(), EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Shutdown()
		{
            // Clearing the static makes GetHook return null after shutdown.
            _sAddInHostManager = null;
            m_addinHooks = null;
		}

	    List<object> m_addinHooks = null;

	    [DebuggerNonUserCode(), EditorBrowsable(EditorBrowsableState.Never)]
        internal static T GetHook<T>() where T: class
        {
            // Returns the first stored hook of type T, or null when none matches or the add-in is
            // not loaded.
            if (_sAddInHostManager!=null)
            {
                foreach (object item in _sAddInHostManager.m_addinHooks)
                {
                    if (item is T)
                        return item as T;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Static utility method to get the Add-in manager singleton
        /// </summary>
        /// <returns></returns>
        public static AddInStartupObject GetThis()
        {
            // Null before Initialize and after Shutdown.
            return _sAddInHostManager;
        }

    }

}
