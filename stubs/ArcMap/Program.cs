// Stand-in of ArcMap that loads the add-in as ArcMap does: opens the shapefiles named on the command
// line as layers of one map, loads the add-in from the program's own folder, and shows the map.
using System;
using System.Windows.Forms;

namespace ArcMap
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            var application = ArcMapApplication.Open(args);
            Application.Run(new MapWindow(application));
        }
    }
}
