// Stand-in of ArcMap that loads the add-in as ArcMap does: its main window, with the add-in's
// buttons on a toolbar and a view that draws the map (layers, selection, graphics) and selects
// the feature under a click.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using Point = System.Drawing.Point;

namespace ArcMap
{
    public class MapWindow : Form
    {
        private const int Margin_ = 20;
        private static readonly Color SelectionColor = Color.FromArgb(0, 255, 255);

        private IEnvelope _extent;
        private readonly Timer _updateTimer = new Timer { Interval = 250 };
        private readonly Dictionary<ToolStripButton, AddInButton> _toolButtons = new Dictionary<ToolStripButton, AddInButton>();

        public MapWindow(ArcMapApplication application)
        {
            Application = application;
            Text = "ArcMap - " + string.Join(", ", application.Map.Layers.Select(l => l.Name));
            Size = new Size(900, 700);

            ToolBar = new ToolStrip();
            foreach (var button in application.Buttons)
            {
                var toolButton = new ToolStripButton(button.Caption) { Enabled = button.Enabled };
                toolButton.Click += (sender, e) => button.Press();
                _toolButtons.Add(toolButton, button);
                ToolBar.Items.Add(toolButton);
            }

            MapView = new MapViewPanel { Dock = DockStyle.Fill, BackColor = Color.White };
            MapView.Paint += (sender, e) => DrawMap(e.Graphics);
            MapView.MouseClick += (sender, e) => ClickAt(e.Location, (ModifierKeys & Keys.Control) != 0);
            Controls.Add(MapView);
            Controls.Add(ToolBar);

            application.Map.Refreshed += OnMapRefreshed;
            _updateTimer.Tick += (sender, e) => UpdateButtons();
            _updateTimer.Start();
        }

        public ArcMapApplication Application { get; private set; }
        public ToolStrip ToolBar { get; private set; }
        public Control MapView { get; private set; }

        /// <summary>Asks each button for its state (OnUpdate) and shows it, as ArcMap does when idle.</summary>
        public void UpdateButtons()
        {
            foreach (var pair in _toolButtons)
                pair.Key.Enabled = pair.Value.Enabled;
        }

        /// <summary>A click on the map view at a point of the view: selects there (Ctrl adds).</summary>
        public void ClickAt(Point location, bool add)
        {
            var map = ToMap(location);
            Application.SelectAt(map.X, map.Y, add, 3 / Scale());
        }

        /// <summary>The map coordinates of a point of the view.</summary>
        public IPoint ToMap(Point location)
        {
            double scale = Scale(), x0, y0;
            Origin(scale, out x0, out y0);
            var point = new PointClass();
            point.PutCoords(x0 + location.X / scale, y0 - location.Y / scale);
            return point;
        }

        /// <summary>The point of the view showing the map coordinates.</summary>
        public PointF ToView(double x, double y)
        {
            double scale = Scale(), x0, y0;
            Origin(scale, out x0, out y0);
            return new PointF((float)((x - x0) * scale), (float)((y0 - y) * scale));
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel) return;
            _updateTimer.Stop();
            Application.Map.Refreshed -= OnMapRefreshed;
            Application.Unload();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _updateTimer.Dispose();
            base.Dispose(disposing);
        }

        private void OnMapRefreshed()
        {
            _extent = null;
            MapView.Invalidate();
        }

        /// <summary>The full extent, computed again only when the map has changed.</summary>
        private IEnvelope Extent
        {
            // The view always fits the map's full extent and has no pan or zoom, unlike ArcMap,
            // where the user moves and scales the view freely.
            get { return _extent ?? (_extent = Application.FullExtent()); }
        }

        /// <summary>Pixels per map unit, fitting the full extent with a margin.</summary>
        private double Scale()
        {
            var extent = Extent;
            double width = Math.Max(MapView.ClientSize.Width - 2 * Margin_, 1), height = Math.Max(MapView.ClientSize.Height - 2 * Margin_, 1);
            if (extent == null || extent.Width <= 0 || extent.Height <= 0) return 1;
            return Math.Min(width / extent.Width, height / extent.Height);
        }

        /// <summary>The map coordinates of the view's top left corner, the extent centred.</summary>
        private void Origin(double scale, out double x0, out double y0)
        {
            var extent = Extent;
            double cx = extent == null ? 0 : (extent.XMin + extent.XMax) / 2, cy = extent == null ? 0 : (extent.YMin + extent.YMax) / 2;
            x0 = cx - MapView.ClientSize.Width / 2.0 / scale;
            y0 = cy + MapView.ClientSize.Height / 2.0 / scale;
        }

        private void DrawMap(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (var layer in Application.FeatureLayers.Reverse())
            {
                var selected = ArcMapApplication.SelectedFeatures(layer);
                foreach (var feature in ArcMapApplication.FeaturesOf(layer))
                {
                    var isSelected = selected.Contains(feature);
                    DrawGeometry(g, feature.Shape, isSelected ? SelectionColor : Color.FromArgb(60, 90, 60), isSelected ? 2.5f : 1f,
                        isSelected ? Color.FromArgb(120, SelectionColor) : Color.FromArgb(200, 230, 200), 6);
                }
            }

            // Graphics are drawn plainly: every line is solid, every marker a round dot, and a
            // text's font, vertical alignment and halo mask go unused, unlike ArcMap, which draws
            // each element as its symbol sets it.
            foreach (var element in Application.Map.Elements)
            {
                if (element is ILineElement line)
                    DrawGeometry(g, element.Geometry, ToColor(line.Symbol.Color), (float)Math.Max(line.Symbol.Width, 1), Color.Empty, 0);
                else if (element is IMarkerElement marker)
                    DrawGeometry(g, element.Geometry, ToColor(marker.Symbol.Color), 1, ToColor(marker.Symbol.Color), (float)marker.Symbol.Size);
                else if (element is ITextElement text && element.Geometry is IPoint at && !at.IsEmpty)
                    using (var font = new Font("Arial", (float)Math.Max(text.Symbol.Size, 1)))
                    using (var brush = new SolidBrush(ToColor(text.Symbol.Color)))
                        g.DrawString(text.Text, font, brush, ToView(at.X, at.Y), new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Far });
            }
        }

        /// <summary>A polygon filled and outlined, a line in the pen, a point as a dot of the size.</summary>
        private void DrawGeometry(Graphics g, object geometry, Color outline, float width, Color fill, float size)
        {
            using (var pen = new Pen(outline, width))
            using (var brush = new SolidBrush(fill))
            {
                if (geometry is IPoint point && !point.IsEmpty)
                {
                    var at = ToView(point.X, point.Y);
                    g.FillEllipse(brush, at.X - size / 2, at.Y - size / 2, size, size);
                }
                else if (geometry is PolycurveBase curve)
                {
                    var parts = curve.Parts.Where(p => p.Count > 1).Select(p => p.Select(c => ToView(c.X, c.Y)).ToArray()).ToList();
                    if (geometry is IPolygon)
                        using (var path = new GraphicsPath(FillMode.Alternate))
                        {
                            foreach (var ring in parts)
                                path.AddPolygon(ring);
                            g.FillPath(brush, path);
                            g.DrawPath(pen, path);
                        }
                    else
                        foreach (var part in parts)
                            g.DrawLines(pen, part);
                }
            }
        }

        /// <summary>ArcObjects' RGB: red in the low byte.</summary>
        private static Color ToColor(IColor color)
        {
            var rgb = color == null ? 0 : color.RGB;
            return Color.FromArgb(rgb & 0xFF, (rgb >> 8) & 0xFF, (rgb >> 16) & 0xFF);
        }

        private sealed class MapViewPanel : Panel
        {
            public MapViewPanel()
            {
                DoubleBuffered = true;
                ResizeRedraw = true;
            }
        }
    }
}
