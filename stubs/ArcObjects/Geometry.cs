// Stand-in of ArcObjects' ESRI.ArcGIS.Geometry for running the add-in without ArcGIS: only the
// types and members that the add-in calls, written from those calls. The geometry work itself is
// done by NetTopologySuite; these classes convert in and out.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using ESRI.ArcGIS.esriSystem;
using NetTopologySuite.Algorithm;
using NetTopologySuite.LinearReferencing;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryType { esriGeometryNull = 0, esriGeometryPoint = 1, esriGeometryPolyline = 3, esriGeometryPolygon = 4 }

    public enum esriGeometryDimension { esriGeometry0Dimension = 1, esriGeometry1Dimension = 2 }

    public enum esriSegmentExtension { esriNoExtension = 0 }

    public enum esriCurveExtension { esriRelocateEnds = 4 }

    public interface ISpatialReference
    {
        int FactoryCode { get; }
    }

    /// <summary>A spatial reference held as the WKT text of a .prj file.</summary>
    public class SpatialReference : ISpatialReference
    {
        public SpatialReference(string wkt)
        {
            Wkt = wkt ?? string.Empty;
        }

        public string Wkt { get; private set; }

        /// <summary>The EPSG code that the WKT names for itself (its last AUTHORITY), else 0.</summary>
        public int FactoryCode
        {
            get
            {
                var codes = Regex.Matches(Wkt, "AUTHORITY\\[\\s*\"EPSG\"\\s*,\\s*\"?(\\d+)\"?\\s*\\]", RegexOptions.IgnoreCase);
                return codes.Count == 0 ? 0 : int.Parse(codes[codes.Count - 1].Groups[1].Value);
            }
        }
    }

    public interface IGeometry
    {
        bool IsEmpty { get; }
        void SetEmpty();
        IEnvelope Envelope { get; }
    }

    public interface IPoint : IGeometry
    {
        double X { get; set; }
        double Y { get; set; }
        void PutCoords(double x, double y);
    }

    public interface IEnvelope : IGeometry
    {
        double XMin { get; }
        double XMax { get; }
        double YMin { get; }
        double YMax { get; }
        double Width { get; }
        double Height { get; }
        IPoint LowerLeft { get; }
        IPoint UpperLeft { get; }
        IPoint UpperRight { get; }
        IPoint LowerRight { get; }
    }

    public interface IPath : IGeometry
    {
        IPoint FromPoint { get; }
        IPoint ToPoint { get; }
    }

    public interface ILine : IGeometry
    {
        IPoint FromPoint { get; }
        IPoint ToPoint { get; }
        double Angle { get; }
        void PutCoords(IPoint from, IPoint to);
    }

    public interface IPolyline : IGeometry
    {
        IPoint FromPoint { get; set; }
        IPoint ToPoint { get; set; }
        double Length { get; }
        void QueryPoint(esriSegmentExtension extension, double distanceAlongCurve, bool asRatio, IPoint outPoint);
        void QueryPointAndDistance(esriSegmentExtension extension, IPoint inPoint, bool asRatio, IPoint outPoint,
            ref double distanceAlongCurve, ref double distanceFromCurve, ref bool bRightSide);
    }

    public interface IPolygon : IGeometry
    {
    }

    public interface IArea
    {
        IPoint LabelPoint { get; }
    }

    public interface IPointCollection
    {
        int PointCount { get; }
        IPoint get_Point(int i);
        void AddPoint(IPoint inPoint);
        void AddPoint(IPoint inPoint, ref object before, ref object after);
    }

    public interface IPointCollection4 : IPointCollection
    {
    }

    public interface IGeometryCollection
    {
        int GeometryCount { get; }
        Indexed<int, IGeometry> Geometry { get; }
    }

    public interface ITopologicalOperator
    {
        IGeometry Buffer(double distance);
        IGeometry Intersect(IGeometry other, esriGeometryDimension resultDimension);
        IGeometry Union(IGeometry other);
    }

    public interface ITopologicalOperator2 : ITopologicalOperator
    {
        bool IsKnownSimple { get; set; }
        void Simplify();
    }

    public interface IRelationalOperator
    {
        bool Contains(IGeometry other);
        bool Crosses(IGeometry other);
        bool Disjoint(IGeometry other);
        bool Within(IGeometry other);
    }

    public interface IRelationalOperator2 : IRelationalOperator
    {
        bool IsNear(IGeometry other, double distance);
    }

    public interface IProximityOperator
    {
        double ReturnDistance(IGeometry other);
    }

    public interface ITransform2D
    {
        void Move(double dx, double dy);
        void Rotate(IPoint origin, double rotationAngle);
    }

    public interface IConstructPoint
    {
        void ConstructPerpendicular(ILine from, esriSegmentExtension extension, IPoint p, double distance, bool bUseParallel);
    }

    public interface IConstructCurve
    {
        void ConstructExtended(IGeometry fromCurve, IGeometry toCurve, int extensionFlags, ref bool extensionsPerformed);
    }

    public interface ISpatialIndex
    {
        void Invalidate();
    }

    /// <summary>
    /// What every geometry shares: the operators, computed by NetTopologySuite on a converted copy.
    /// </summary>
    public abstract class GeometryBase : IGeometry, IClone, ITopologicalOperator2, IRelationalOperator2, IProximityOperator, ITransform2D, ISpatialIndex
    {
        /// <summary>ArcObjects' default XY tolerance, in map units.</summary>
        public const double Tolerance = 0.001;

        internal const string EmptyGeometryMessage = "The operation was attempted on an empty geometry.";

        internal static readonly Nts.GeometryFactory Factory = new Nts.GeometryFactory();

        public abstract bool IsEmpty { get; }
        public abstract void SetEmpty();
        public abstract object Clone();
        public abstract Nts.Geometry ToNts();
        protected abstract void Transform(Func<Nts.Coordinate, Nts.Coordinate> map);

        public IEnvelope Envelope
        {
            get { return new EnvelopeClass(ToNts().EnvelopeInternal); }
        }

        public bool IsKnownSimple { get; set; }

        public virtual void Simplify()
        {
        }

        public IGeometry Buffer(double distance)
        {
            return FromNts(ToNts().Buffer(distance), 2);
        }

        public IGeometry Intersect(IGeometry other, esriGeometryDimension resultDimension)
        {
            var result = ToNts().Intersection(Of(other).ToNts());
            return FromNts(result, resultDimension == esriGeometryDimension.esriGeometry0Dimension ? 0 : 1);
        }

        public IGeometry Union(IGeometry other)
        {
            return FromNts(ToNts().Union(Of(other).ToNts()), Dimension);
        }

        public bool Contains(IGeometry other)
        {
            var geometry = Of(other).ToNts();
            // Contains always tests against a buffer of the fixed Tolerance of 0.001 map units,
            // not against the XY tolerance of the geometry's spatial reference, which ArcObjects
            // uses for its relational operators.
            return !IsEmpty && !geometry.IsEmpty && ToNts().Buffer(Tolerance).Covers(geometry);
        }

        public bool Within(IGeometry other)
        {
            return Of(other).Contains(this);
        }

        public bool Crosses(IGeometry other)
        {
            return ToNts().Crosses(Of(other).ToNts());
        }

        public bool Disjoint(IGeometry other)
        {
            return ToNts().Disjoint(Of(other).ToNts());
        }

        public bool IsNear(IGeometry other, double distance)
        {
            return ReturnDistance(other) <= distance;
        }

        public double ReturnDistance(IGeometry other)
        {
            return ToNts().Distance(Of(other).ToNts());
        }

        public void Move(double dx, double dy)
        {
            Transform(c => new Nts.Coordinate(c.X + dx, c.Y + dy));
        }

        public void Rotate(IPoint origin, double rotationAngle)
        {
            double cos = Math.Cos(rotationAngle), sin = Math.Sin(rotationAngle);
            double ox = origin.X, oy = origin.Y;
            Transform(c => new Nts.Coordinate(
                ox + (c.X - ox) * cos - (c.Y - oy) * sin,
                oy + (c.X - ox) * sin + (c.Y - oy) * cos));
        }

        /// <summary>
        /// Does nothing in this stub, unlike ArcObjects, where it discards the spatial index built
        /// for the geometry.
        /// </summary>
        public void Invalidate()
        {
        }

        /// <summary>0 for points, 1 for lines, 2 for areas.</summary>
        protected abstract int Dimension { get; }

        internal static GeometryBase Of(IGeometry geometry)
        {
            return (GeometryBase)geometry;
        }

        internal static Exception EmptyGeometry()
        {
            return new COMException(EmptyGeometryMessage);
        }

        /// <summary>The parts of a NetTopologySuite result of the given dimension, as a new geometry.</summary>
        public static GeometryBase FromNts(Nts.Geometry geometry, int dimension)
        {
            var parts = Enumerable.Range(0, geometry.NumGeometries).Select(geometry.GetGeometryN).ToList();
            switch (dimension)
            {
                case 0:
                    var point = new PointClass();
                    var first = parts.OfType<Nts.Point>().FirstOrDefault(p => !p.IsEmpty);
                    if (first != null) point.PutCoords(first.X, first.Y);
                    return point;
                case 1:
                    var polyline = new PolylineClass();
                    foreach (var line in parts.OfType<Nts.LineString>().Where(l => !l.IsEmpty))
                        polyline.Parts.Add(line.Coordinates.Select(c => c.Copy()).ToList());
                    return polyline;
                default:
                    var polygon = new PolygonClass();
                    foreach (var area in parts.OfType<Nts.Polygon>().Where(p => !p.IsEmpty))
                    {
                        // ArcObjects' order: outer rings clockwise, holes counter-clockwise.
                        polygon.Parts.Add(Oriented(area.Shell.Coordinates, false));
                        foreach (var hole in area.Holes)
                            polygon.Parts.Add(Oriented(hole.Coordinates, true));
                    }
                    return polygon;
            }
        }

        private static List<Nts.Coordinate> Oriented(Nts.Coordinate[] ring, bool counterClockwise)
        {
            var coordinates = ring.Select(c => c.Copy()).ToList();
            if (Orientation.IsCCW(ring) != counterClockwise) coordinates.Reverse();
            return coordinates;
        }
    }

    public class PointClass : GeometryBase, IPoint, IConstructPoint
    {
        private double _x = double.NaN;
        private double _y = double.NaN;

        public double X
        {
            get { return _x; }
            set { _x = value; }
        }

        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }

        public override bool IsEmpty
        {
            get { return double.IsNaN(_x) || double.IsNaN(_y); }
        }

        protected override int Dimension
        {
            get { return 0; }
        }

        public void PutCoords(double x, double y)
        {
            _x = x;
            _y = y;
        }

        public override void SetEmpty()
        {
            _x = _y = double.NaN;
        }

        public override object Clone()
        {
            return new PointClass { _x = _x, _y = _y };
        }

        public override Nts.Geometry ToNts()
        {
            return IsEmpty ? Factory.CreatePoint() : Factory.CreatePoint(new Nts.Coordinate(_x, _y));
        }

        protected override void Transform(Func<Nts.Coordinate, Nts.Coordinate> map)
        {
            if (IsEmpty) return;
            var moved = map(new Nts.Coordinate(_x, _y));
            PutCoords(moved.X, moved.Y);
        }

        /// <summary>
        /// This point becomes the one at <paramref name="distance"/> from p, at right angles to the
        /// line: to its left for a positive distance, to its right for a negative one.
        /// </summary>
        public void ConstructPerpendicular(ILine from, esriSegmentExtension extension, IPoint p, double distance, bool bUseParallel)
        {
            double dx = from.ToPoint.X - from.FromPoint.X, dy = from.ToPoint.Y - from.FromPoint.Y;
            var length = Math.Sqrt(dx * dx + dy * dy);
            PutCoords(p.X - dy / length * distance, p.Y + dx / length * distance);
        }

        internal static PointClass At(Nts.Coordinate coordinate)
        {
            var point = new PointClass();
            point.PutCoords(coordinate.X, coordinate.Y);
            return point;
        }

        internal Nts.Coordinate Coordinate
        {
            get { return new Nts.Coordinate(_x, _y); }
        }
    }

    public class Point : PointClass
    {
    }

    public class EnvelopeClass : GeometryBase, IEnvelope
    {
        private readonly Nts.Envelope _envelope;

        public EnvelopeClass(Nts.Envelope envelope)
        {
            _envelope = envelope.Copy();
        }

        public double XMin { get { return IsEmpty ? double.NaN : _envelope.MinX; } }
        public double XMax { get { return IsEmpty ? double.NaN : _envelope.MaxX; } }
        public double YMin { get { return IsEmpty ? double.NaN : _envelope.MinY; } }
        public double YMax { get { return IsEmpty ? double.NaN : _envelope.MaxY; } }
        public double Width { get { return IsEmpty ? double.NaN : _envelope.Width; } }
        public double Height { get { return IsEmpty ? double.NaN : _envelope.Height; } }
        public IPoint LowerLeft { get { return Corner(XMin, YMin); } }
        public IPoint UpperLeft { get { return Corner(XMin, YMax); } }
        public IPoint UpperRight { get { return Corner(XMax, YMax); } }
        public IPoint LowerRight { get { return Corner(XMax, YMin); } }

        public override bool IsEmpty
        {
            get { return _envelope.IsNull; }
        }

        protected override int Dimension
        {
            get { return 2; }
        }

        public override void SetEmpty()
        {
            _envelope.SetToNull();
        }

        public override object Clone()
        {
            return new EnvelopeClass(_envelope);
        }

        public override Nts.Geometry ToNts()
        {
            return Factory.ToGeometry(_envelope);
        }

        protected override void Transform(Func<Nts.Coordinate, Nts.Coordinate> map)
        {
            if (IsEmpty) return;
            var corners = new[] { map(new Nts.Coordinate(_envelope.MinX, _envelope.MinY)), map(new Nts.Coordinate(_envelope.MaxX, _envelope.MaxY)) };
            _envelope.Init(corners[0], corners[1]);
        }

        private static IPoint Corner(double x, double y)
        {
            var point = new PointClass();
            point.PutCoords(x, y);
            return point;
        }
    }

    /// <summary>A line segment between two points.</summary>
    public class LineClass : GeometryBase, ILine
    {
        private PointClass _from = new PointClass();
        private PointClass _to = new PointClass();

        public IPoint FromPoint { get { return (IPoint)_from.Clone(); } }
        public IPoint ToPoint { get { return (IPoint)_to.Clone(); } }

        /// <summary>Radians, counter-clockwise from east, from -π to π.</summary>
        public double Angle
        {
            get { return Math.Atan2(_to.Y - _from.Y, _to.X - _from.X); }
        }

        public override bool IsEmpty
        {
            get { return _from.IsEmpty || _to.IsEmpty; }
        }

        protected override int Dimension
        {
            get { return 1; }
        }

        public void PutCoords(IPoint from, IPoint to)
        {
            _from = (PointClass)((PointClass)from).Clone();
            _to = (PointClass)((PointClass)to).Clone();
        }

        public override void SetEmpty()
        {
            _from.SetEmpty();
            _to.SetEmpty();
        }

        public override object Clone()
        {
            var line = new LineClass();
            line.PutCoords(_from, _to);
            return line;
        }

        public override Nts.Geometry ToNts()
        {
            return IsEmpty ? Factory.CreateLineString() : Factory.CreateLineString(new[] { _from.Coordinate, _to.Coordinate });
        }

        protected override void Transform(Func<Nts.Coordinate, Nts.Coordinate> map)
        {
            foreach (var point in new[] { _from, _to })
            {
                if (point.IsEmpty) continue;
                var moved = map(point.Coordinate);
                point.PutCoords(moved.X, moved.Y);
            }
        }
    }

    /// <summary>One part of a polyline, as IGeometryCollection hands it out.</summary>
    public class PathClass : PolycurveBase, IPath
    {
        public IPoint FromPoint { get { return FirstPoint; } }
        public IPoint ToPoint { get { return LastPoint; } }

        protected override int Dimension
        {
            get { return 1; }
        }

        public override Nts.Geometry ToNts()
        {
            return LinesToNts();
        }
    }

    /// <summary>Polylines and polygons: parts (paths or rings) of vertices.</summary>
    public abstract class PolycurveBase : GeometryBase, IPointCollection4, IGeometryCollection
    {
        public List<List<Nts.Coordinate>> Parts { get; } = new List<List<Nts.Coordinate>>();

        public override bool IsEmpty
        {
            get { return Parts.All(part => part.Count == 0); }
        }

        public int PointCount
        {
            get { return Parts.Sum(part => part.Count); }
        }

        public IPoint get_Point(int i)
        {
            return PointClass.At(Parts.SelectMany(part => part).ElementAt(i));
        }

        public void AddPoint(IPoint inPoint)
        {
            if (Parts.Count == 0) Parts.Add(new List<Nts.Coordinate>());
            Parts[Parts.Count - 1].Add(new Nts.Coordinate(inPoint.X, inPoint.Y));
        }

        public void AddPoint(IPoint inPoint, ref object before, ref object after)
        {
            // The before and after arguments are ignored, so the point is always appended to the
            // last part. In ArcObjects, they place the new vertex before or after a given vertex
            // index.
            AddPoint(inPoint);
        }

        public int GeometryCount
        {
            get { return Parts.Count; }
        }

        public Indexed<int, IGeometry> Geometry
        {
            get
            {
                // Each part is handed out as a new PathClass holding copied coordinates, so
                // editing it leaves this geometry unchanged. In ArcObjects, the part returned is a
                // reference into the geometry itself.
                return new Indexed<int, IGeometry>(i =>
                {
                    var path = new PathClass();
                    path.Parts.Add(Parts[i].Select(c => c.Copy()).ToList());
                    return path;
                });
            }
        }

        public override void SetEmpty()
        {
            Parts.Clear();
        }

        public override object Clone()
        {
            var copy = (PolycurveBase)Activator.CreateInstance(GetType());
            copy.CopyParts(this);
            return copy;
        }

        /// <summary>Every crossing becomes a vertex where parts end, as NetTopologySuite nodes lines in a union.</summary>
        public override void Simplify()
        {
            CopyParts((PolycurveBase)FromNts(ToNts().Union(), Dimension));
        }

        protected void CopyParts(PolycurveBase other)
        {
            Parts.Clear();
            Parts.AddRange(other.Parts.Select(part => part.Select(c => c.Copy()).ToList()));
        }

        protected override void Transform(Func<Nts.Coordinate, Nts.Coordinate> map)
        {
            foreach (var part in Parts)
                for (var i = 0; i < part.Count; i++)
                    part[i] = map(part[i]);
        }

        protected IPoint FirstPoint
        {
            get { return IsEmpty ? new PointClass() : PointClass.At(Parts.First(p => p.Count > 0)[0]); }
        }

        protected IPoint LastPoint
        {
            get { return IsEmpty ? new PointClass() : PointClass.At(Parts.Last(p => p.Count > 0).Last()); }
        }

        protected Nts.Geometry LinesToNts()
        {
            var lines = Parts.Where(part => part.Count > 1).Select(part => Factory.CreateLineString(part.ToArray())).ToArray();
            if (lines.Length == 0) return Factory.CreateLineString();
            return lines.Length == 1 ? (Nts.Geometry)lines[0] : Factory.CreateMultiLineString(lines);
        }
    }

    public class PolylineClass : PolycurveBase, IPolyline, IConstructCurve
    {
        protected override int Dimension
        {
            get { return 1; }
        }

        public IPoint FromPoint
        {
            get { return FirstPoint; }
            set
            {
                if (IsEmpty) AddPoint(value);
                else Parts.First(p => p.Count > 0)[0] = new Nts.Coordinate(value.X, value.Y);
            }
        }

        public IPoint ToPoint
        {
            get { return LastPoint; }
            set
            {
                if (PointCount < 2) AddPoint(value);
                else
                {
                    var last = Parts.Last(p => p.Count > 0);
                    last[last.Count - 1] = new Nts.Coordinate(value.X, value.Y);
                }
            }
        }

        public double Length
        {
            get { return ToNts().Length; }
        }

        public override Nts.Geometry ToNts()
        {
            return LinesToNts();
        }

        public void QueryPoint(esriSegmentExtension extension, double distanceAlongCurve, bool asRatio, IPoint outPoint)
        {
            if (IsEmpty) throw EmptyGeometry();
            var line = ToNts();
            var point = new LengthIndexedLine(line).ExtractPoint(asRatio ? distanceAlongCurve * line.Length : distanceAlongCurve);
            outPoint.PutCoords(point.X, point.Y);
        }

        /// <summary>The point of the curve nearest to inPoint, its distance along and from the curve, and its side.</summary>
        public void QueryPointAndDistance(esriSegmentExtension extension, IPoint inPoint, bool asRatio, IPoint outPoint,
            ref double distanceAlongCurve, ref double distanceFromCurve, ref bool bRightSide)
        {
            if (IsEmpty) throw EmptyGeometry();
            var line = ToNts();
            var indexed = new LengthIndexedLine(line);
            var target = new Nts.Coordinate(inPoint.X, inPoint.Y);
            var along = indexed.Project(target);
            var nearest = indexed.ExtractPoint(along);
            outPoint.PutCoords(nearest.X, nearest.Y);
            distanceAlongCurve = asRatio ? along / line.Length : along;
            distanceFromCurve = nearest.Distance(target);
            var ahead = indexed.ExtractPoint(Math.Min(along + Tolerance, line.Length));
            var behind = indexed.ExtractPoint(Math.Max(along - Tolerance, 0));
            bRightSide = Orientation.Index(behind, ahead, target) == OrientationIndex.Clockwise;
        }

        /// <summary>
        /// This polyline becomes fromCurve with its ends moved along its own direction onto the
        /// boundary of toCurve: to the first crossing each way when its middle lies inside toCurve,
        /// else to the outermost crossings. A line whose extension misses toCurve keeps its ends.
        /// </summary>
        public void ConstructExtended(IGeometry fromCurve, IGeometry toCurve, int extensionFlags, ref bool extensionsPerformed)
        {
            var source = (IPolyline)fromCurve;
            var from = ((PointClass)source.FromPoint).Coordinate;
            var to = ((PointClass)source.ToPoint).Coordinate;
            CopyParts((PolycurveBase)((IClone)fromCurve).Clone());
            // extensionFlags is never read here, so the ends are always moved as the summary
            // describes. ArcObjects uses these flags to choose how the ends are extended.
            extensionsPerformed = false;

            var target = Of(toCurve).ToNts();
            var length = from.Distance(to);
            if (length == 0 || target.IsEmpty) return;
            double ux = (to.X - from.X) / length, uy = (to.Y - from.Y) / length;

            var reach = target.EnvelopeInternal.Width + target.EnvelopeInternal.Height + from.Distance(target.EnvelopeInternal.Centre) + length;
            var ray = Factory.CreateLineString(new[]
            {
                new Nts.Coordinate(from.X - ux * reach, from.Y - uy * reach),
                new Nts.Coordinate(to.X + ux * reach, to.Y + uy * reach)
            });
            var boundary = target.Dimension == Nts.Dimension.Surface ? target.Boundary : target;
            var crossings = boundary.Intersection(ray).Coordinates
                .Select(c => new { Coordinate = c, Along = (c.X - from.X) * ux + (c.Y - from.Y) * uy })
                .OrderBy(c => c.Along)
                .ToList();
            if (crossings.Count == 0) return;

            var middle = Factory.CreatePoint(new Nts.Coordinate((from.X + to.X) / 2, (from.Y + to.Y) / 2));
            var start = crossings[0];
            var end = crossings[crossings.Count - 1];
            if (target.Covers(middle))
            {
                start = crossings.LastOrDefault(c => c.Along <= length / 2) ?? start;
                end = crossings.FirstOrDefault(c => c.Along >= length / 2) ?? end;
            }

            Parts.Clear();
            Parts.Add(new List<Nts.Coordinate> { start.Coordinate.Copy(), end.Coordinate.Copy() });
            extensionsPerformed = true;
        }
    }

    public class PolygonClass : PolycurveBase, IPolygon, IArea
    {
        protected override int Dimension
        {
            get { return 2; }
        }

        public IPoint LabelPoint
        {
            get
            {
                if (IsEmpty) throw EmptyGeometry();
                var point = ToNts().InteriorPoint;
                return PointClass.At(point.Coordinate);
            }
        }

        /// <summary>
        /// Clockwise rings are outer rings and counter-clockwise ones holes, as ArcObjects stores
        /// them; a polygon of counter-clockwise rings alone is taken as outer rings.
        /// </summary>
        public override Nts.Geometry ToNts()
        {
            var rings = Parts.Where(part => part.Count > 2)
                .Select(part => part[0].Equals2D(part[part.Count - 1]) ? part : part.Concat(new[] { part[0] }).ToList())
                .Where(part => part.Count > 3)
                .Select(part => Factory.CreateLinearRing(part.Select(c => c.Copy()).ToArray()))
                .ToList();
            var shells = rings.Where(r => !Orientation.IsCCW(r.CoordinateSequence)).ToList();
            if (shells.Count == 0) shells = rings;
            var holes = rings.Except(shells).ToList();
            var polygons = shells.Select(shell =>
            {
                var shellArea = Factory.CreatePolygon(shell);
                var inner = holes.Where(h => shellArea.Contains(Factory.CreatePoint(h.GetCoordinateN(0)))).ToArray();
                return Factory.CreatePolygon(shell, inner);
            }).ToArray();
            if (polygons.Length == 0) return Factory.CreatePolygon();
            return polygons.Length == 1 ? (Nts.Geometry)polygons[0] : Factory.CreateMultiPolygon(polygons);
        }
    }
}
