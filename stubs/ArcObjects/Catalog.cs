// Stand-in of ArcObjects' ESRI.ArcGIS.Catalog and CatalogUI for running the add-in without ArcGIS:
// only the types and members that the add-in calls, written from those calls. The save dialog is
// a plain modal window holding the full path to save to.
using System;
using System.IO;
using System.Windows.Forms;

namespace ESRI.ArcGIS.Catalog
{
    public interface IGxObject
    {
        /// <summary>The location's path, with '\' between its parts as ArcGIS writes it.</summary>
        string FullName { get; }
        string Category { get; }
    }

    public interface IGxObjectFilter
    {
    }

    public class GxFilterFeatureClassesClass : IGxObjectFilter
    {
    }

    public class GxFilterShapefilesClass : IGxObjectFilter
    {
    }

    internal class GxObject : IGxObject
    {
        public string FullName { get; set; }
        public string Category { get; set; }
    }
}

namespace ESRI.ArcGIS.CatalogUI
{
    using ESRI.ArcGIS.Catalog;

    public interface IGxObjectFilterCollection
    {
        void AddFilter(IGxObjectFilter filter, bool defaultFilter);
    }

    public interface IGxDialog
    {
        bool AllowMultiSelect { get; set; }
        bool RememberLocation { get; set; }
        string Title { get; set; }
        string Name { get; set; }
        bool ReplacingObject { get; }
        IGxObject FinalLocation { get; }
        bool DoModalSave(int hParent);
    }

    public class GxDialogClass : IGxDialog, IGxObjectFilterCollection
    {
        private static string s_lastLocation;

        public bool AllowMultiSelect { get; set; }
        public bool RememberLocation { get; set; }
        public string Title { get; set; }
        public string Name { get; set; }
        public bool ReplacingObject { get; private set; }
        public IGxObject FinalLocation { get; private set; }

        /// <summary>The path box takes any name, so a filter narrows nothing.</summary>
        public void AddFilter(IGxObjectFilter filter, bool defaultFilter)
        {
        }

        /// <summary>Shows the window; false when it is cancelled.</summary>
        public bool DoModalSave(int hParent)
        {
            var folder = RememberLocation && s_lastLocation != null ? s_lastLocation : Environment.CurrentDirectory;
            using (var form = new Form { Text = Title, Width = 560, Height = 130, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                var path = new TextBox { Text = Path.Combine(folder, Name ?? string.Empty), Left = 10, Top = 12, Width = 520 };
                var save = new Button { Text = "Save", DialogResult = DialogResult.OK, Left = 370, Top = 45 };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 455, Top = 45 };
                form.Controls.AddRange(new Control[] { path, save, cancel });
                form.AcceptButton = save;
                form.CancelButton = cancel;
                // The window is shown with no owner, so hParent is ignored; ArcGIS makes the
                // dialog a child of the window that handle names.
                if (form.ShowDialog() != DialogResult.OK) return false;

                var fullPath = Path.GetFullPath(path.Text);
                folder = Path.GetDirectoryName(fullPath);
                Name = Path.GetFileName(fullPath);
            }

            s_lastLocation = folder;
            FinalLocation = new GxObject { FullName = folder.Replace('/', '\\'), Category = CategoryOf(folder) };
            // ReplacingObject is true only when a shapefile of that name already lies in the
            // chosen folder, even where that folder is a geodatabase. In ArcGIS it tells whether
            // the user chose an existing object to replace.
            ReplacingObject = File.Exists(Path.Combine(folder, Path.GetFileNameWithoutExtension(Name) + ".shp"));
            return true;
        }

        private static string CategoryOf(string folder)
        {
            var parent = Path.GetDirectoryName(folder) ?? string.Empty;
            foreach (var kind in new[] { Tuple.Create(".gdb", "File Geodatabase"), Tuple.Create(".mdb", "Personal Geodatabase") })
            {
                if (folder.EndsWith(kind.Item1, StringComparison.OrdinalIgnoreCase)) return kind.Item2;
                if (parent.EndsWith(kind.Item1, StringComparison.OrdinalIgnoreCase)) return kind.Item2 + " Feature Dataset";
            }
            return "Folder";
        }
    }
}
