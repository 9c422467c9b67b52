using System;

using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;


namespace TELLAVEL.Tools.RandomSampleGenerator
{
    public class TELLAVELTools_RandomSampleTool : ESRI.ArcGIS.Desktop.AddIns.Button
    {
        private Forms.frmSampleTool _frmSample;

        /// <summary>
        /// onclick event, runs when the tool is invoked
        /// </summary>
        protected override void OnClick()
        {
            // Clear other active tools if applicable
            ArcMap.Application.CurrentTool = null;
            try
            {
                // Create and show main user interface as a non-modal dialog. 
                if (_frmSample == null || _frmSample.IsDisposed)
                {
                    _frmSample = new Forms.frmSampleTool();
                }
                // Show keeps the form non-modal so the map stays usable; Focus brings an already
                // open form forward.
                _frmSample.Show();
                _frmSample.Focus();
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected override void OnUpdate()
        {
            // The button is enabled only once the application hook is available.
            Enabled = ArcMap.Application != null;
        }
    }
}
