// Stand-in of ArcObjects' ESRI.ArcGIS.Framework, ArcMapUI, Editor and Desktop.AddIns for running
// the add-in without ArcGIS: only the types and members that the add-in calls, written from those
// calls, and the internal calls through which the ArcMap stand-in plays the host.
using System;
using System.Runtime.CompilerServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;

[assembly: InternalsVisibleTo("ArcMap")]

namespace ESRI.ArcGIS.Framework
{
    public interface ICommandItem
    {
    }

    public interface IDocument
    {
    }

    public interface IApplication
    {
        IDocument Document { get; }
        ICommandItem CurrentTool { get; set; }
        object FindExtensionByCLSID(UID extensionCLSID);
    }

    public interface IDockableWindowManager
    {
    }
}

namespace ESRI.ArcGIS.ArcMapUI
{
    public interface IMxApplication
    {
    }

    public interface IMxDocument
    {
        IMap FocusMap { get; }
    }

    public interface IDocumentEvents_Event
    {
    }
}

namespace ESRI.ArcGIS.Editor
{
    public interface IEditor
    {
    }

    public interface IEditor3 : IEditor
    {
        Framework.IApplication Parent { get; }
    }
}

namespace ESRI.ArcGIS.Desktop.AddIns
{
    /// <summary>Marks the class that the host creates and initialises when it loads the add-in.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
    }

    public abstract class AddInEntryPoint
    {
        protected virtual bool Initialize(object hook)
        {
            return true;
        }

        protected virtual void Shutdown()
        {
        }

        internal bool Load(object hook)
        {
            return Initialize(hook);
        }

        internal void Unload()
        {
            Shutdown();
        }
    }

    public abstract class Button
    {
        public bool Enabled { get; set; }

        protected virtual void OnClick()
        {
        }

        protected virtual void OnUpdate()
        {
        }

        internal void Click()
        {
            OnClick();
        }

        internal void Update()
        {
            OnUpdate();
        }
    }
}
