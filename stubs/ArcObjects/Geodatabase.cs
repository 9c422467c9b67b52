// Stand-in of ArcObjects' ESRI.ArcGIS.Geodatabase for running the add-in without ArcGIS: only the
// types and members that the add-in calls, written from those calls, plus what the ArcMap
// stand-in needs. Feature classes live in memory; the workspaces persist them as shapefiles.
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public enum esriFieldType
    {
        esriFieldTypeSmallInteger = 0,
        esriFieldTypeInteger = 1,
        esriFieldTypeSingle = 2,
        esriFieldTypeDouble = 3,
        esriFieldTypeString = 4,
        esriFieldTypeDate = 5,
        esriFieldTypeOID = 6,
        esriFieldTypeGeometry = 7
    }

    public enum esriDatasetType { esriDTAny = 1, esriDTFeatureDataset = 4, esriDTFeatureClass = 5 }

    public enum esriFeatureType { esriFTSimple = 1 }

    public interface IGeometryDef
    {
        esriGeometryType GeometryType { get; }
        ISpatialReference SpatialReference { get; }
    }

    public interface IGeometryDefEdit : IGeometryDef
    {
        esriGeometryType GeometryType_2 { set; }
        ISpatialReference SpatialReference_2 { set; }
    }

    public class GeometryDefClass : IGeometryDefEdit
    {
        public esriGeometryType GeometryType { get; private set; }
        public ISpatialReference SpatialReference { get; private set; }
        public esriGeometryType GeometryType_2 { set { GeometryType = value; } }
        public ISpatialReference SpatialReference_2 { set { SpatialReference = value; } }
    }

    public interface IField
    {
        string Name { get; }
        string AliasName { get; }
        esriFieldType Type { get; }
        bool Editable { get; }
        IGeometryDef GeometryDef { get; }
    }

    public interface IFieldEdit : IField
    {
        new string Name { get; set; }
        new string AliasName { get; set; }
        new esriFieldType Type { get; set; }
        IGeometryDef GeometryDef_2 { set; }
    }

    public class FieldClass : IFieldEdit, IClone
    {
        public string Name { get; set; }
        public string AliasName { get; set; }
        public esriFieldType Type { get; set; }
        public IGeometryDef GeometryDef { get; private set; }
        public IGeometryDef GeometryDef_2 { set { GeometryDef = value; } }

        /// <summary>The object ID is kept by the feature class; every other field takes values.</summary>
        public bool Editable
        {
            get { return Type != esriFieldType.esriFieldTypeOID; }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>A value as this field's type keeps it.</summary>
        internal object Convert(object value)
        {
            if (value == null || value is DBNull) return null;
            switch (Type)
            {
                case esriFieldType.esriFieldTypeSmallInteger:
                case esriFieldType.esriFieldTypeInteger:
                case esriFieldType.esriFieldTypeOID:
                    return System.Convert.ToInt32(value);
                case esriFieldType.esriFieldTypeSingle:
                case esriFieldType.esriFieldTypeDouble:
                    return System.Convert.ToDouble(value);
                case esriFieldType.esriFieldTypeString:
                    return System.Convert.ToString(value);
                case esriFieldType.esriFieldTypeDate:
                    return System.Convert.ToDateTime(value);
                default:
                    return value;
            }
        }
    }

    public interface IFields
    {
        int FieldCount { get; }
        Indexed<int, IField> Field { get; }
        IField get_Field(int index);
        int FindField(string name);
    }

    public interface IFieldsEdit : IFields
    {
        void AddField(IField field);
    }

    public class FieldsClass : IFieldsEdit
    {
        private readonly List<IField> _fields = new List<IField>();

        public int FieldCount { get { return _fields.Count; } }
        public Indexed<int, IField> Field { get { return new Indexed<int, IField>(get_Field); } }
        public IField get_Field(int index) { return _fields[index]; }
        public void AddField(IField field) { _fields.Add(field); }

        /// <summary>The index of the field of that name, in any case, or -1.</summary>
        public int FindField(string name)
        {
            return _fields.FindIndex(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    public interface IRowBuffer
    {
        IFields Fields { get; }
        Indexed<int, object> Value { get; }
        object get_Value(int index);
        void set_Value(int index, object value);
    }

    public interface IRow : IRowBuffer
    {
    }

    public interface IFeatureBuffer : IRowBuffer
    {
        IGeometry Shape { get; set; }
    }

    public interface IFeature : IRow
    {
        IGeometry Shape { get; set; }
    }

    /// <summary>A row of a feature class, also serving as its feature buffer.</summary>
    public class Feature : IFeature, IFeatureBuffer
    {
        private readonly object[] _values;

        public Feature(IFields fields)
        {
            Fields = fields;
            _values = new object[fields.FieldCount];
        }

        public IFields Fields { get; private set; }

        public Indexed<int, object> Value
        {
            get { return new Indexed<int, object>(get_Value, set_Value); }
        }

        public object get_Value(int index)
        {
            return _values[index];
        }

        public void set_Value(int index, object value)
        {
            _values[index] = ((FieldClass)Fields.get_Field(index)).Convert(value);
        }

        public IGeometry Shape
        {
            get { return (IGeometry)_values[ShapeIndex]; }
            // Any geometry is stored as given, with no check against the class's geometry type,
            // unlike ArcObjects, which rejects a shape of the wrong type.
            set { _values[ShapeIndex] = value; }
        }

        private int ShapeIndex
        {
            get { return Enumerable.Range(0, Fields.FieldCount).First(i => Fields.get_Field(i).Type == esriFieldType.esriFieldTypeGeometry); }
        }

        internal Feature Copy(int oid)
        {
            var copy = new Feature(Fields);
            _values.CopyTo(copy._values, 0);
            for (var i = 0; i < Fields.FieldCount; i++)
                if (Fields.get_Field(i).Type == esriFieldType.esriFieldTypeOID) copy._values[i] = oid;
            if (Shape is IClone shape) copy.Shape = (IGeometry)shape.Clone();
            return copy;
        }
    }

    public interface IQueryFilter
    {
    }

    public interface ICursor
    {
    }

    public interface IFeatureCursor
    {
        IFeature NextFeature();
        object InsertFeature(IFeatureBuffer buffer);
        void Flush();
    }

    /// <summary>A search cursor over a list of features, or an insert cursor into a feature class.</summary>
    public class FeatureCursor : ICursor, IFeatureCursor
    {
        private readonly IEnumerator<IFeature> _features;
        private readonly MemoryFeatureClass _target;
        private readonly List<Feature> _pending = new List<Feature>();

        internal FeatureCursor(IEnumerable<IFeature> features)
        {
            _features = features.ToList().GetEnumerator();
        }

        internal FeatureCursor(MemoryFeatureClass target)
        {
            _target = target;
        }

        public IFeature NextFeature()
        {
            return _features != null && _features.MoveNext() ? _features.Current : null;
        }

        public object InsertFeature(IFeatureBuffer buffer)
        {
            var oid = _target.Features.Count + _pending.Count + 1;
            _pending.Add(((Feature)buffer).Copy(oid));
            return oid;
        }

        public void Flush()
        {
            _target.Features.AddRange(_pending);
            _pending.Clear();
            _target.Flushed?.Invoke(_target);
        }
    }

    public interface ISelectionSet
    {
        int Count { get; }
        void Search(IQueryFilter queryFilter, bool recycling, out ICursor cursor);
    }

    /// <summary>The selected features of a layer, in the order they were selected.</summary>
    public class SelectionSet : ISelectionSet
    {
        public List<IFeature> Features { get; } = new List<IFeature>();

        public int Count
        {
            get { return Features.Count; }
        }

        public void Search(IQueryFilter queryFilter, bool recycling, out ICursor cursor)
        {
            // The query filter and recycling are ignored: the cursor walks every selected feature
            // in selection order, whereas ArcObjects returns only the features that match the
            // filter.
            cursor = new FeatureCursor(Features);
        }
    }

    public interface IGeoDataset
    {
        ISpatialReference SpatialReference { get; }
    }

    public interface IFeatureClass
    {
        IFields Fields { get; }
        esriGeometryType ShapeType { get; }
        IFeatureBuffer CreateFeatureBuffer();
        IFeatureCursor Insert(bool useBuffering);
    }

    /// <summary>A feature class held in memory; Flushed lets a workspace write it out.</summary>
    public class MemoryFeatureClass : IFeatureClass, IGeoDataset
    {
        public MemoryFeatureClass(string name, IFields fields, esriGeometryType shapeType, ISpatialReference spatialReference)
        {
            Name = name;
            Fields = fields;
            ShapeType = shapeType;
            SpatialReference = spatialReference;
        }

        public string Name { get; private set; }
        public IFields Fields { get; private set; }
        public esriGeometryType ShapeType { get; private set; }
        public ISpatialReference SpatialReference { get; private set; }
        public List<Feature> Features { get; } = new List<Feature>();
        public Action<MemoryFeatureClass> Flushed { get; set; }

        public IFeatureBuffer CreateFeatureBuffer()
        {
            return new Feature(Fields);
        }

        /// <summary>
        /// useBuffering is ignored. Inserted features reach the class only when the cursor is
        /// flushed, even when it is false, whereas ArcObjects writes each feature at once when
        /// buffering is off.
        /// </summary>
        public IFeatureCursor Insert(bool useBuffering)
        {
            return new FeatureCursor(this);
        }
    }

    public interface IDataset
    {
        string Name { get; }
        esriDatasetType Type { get; }
        bool CanDelete();
        void Delete();
    }

    public interface IEnumDataset
    {
        void Reset();
        IDataset Next();
    }

    public interface IWorkspace
    {
        Indexed<esriDatasetType, IEnumDataset> Datasets { get; }
    }

    public interface IFeatureWorkspace
    {
        IFeatureClass OpenFeatureClass(string name);
        IFeatureDataset OpenFeatureDataset(string name);
        IFeatureClass CreateFeatureClass(string name, IFields fields, UID clsid, UID extClsid, esriFeatureType featureType, string shapeFieldName, string configKeyword);
    }

    public interface IFeatureDataset
    {
        IEnumDataset Subsets { get; }
        IFeatureClass CreateFeatureClass(string name, IFields fields, UID clsid, UID extClsid, esriFeatureType featureType, string shapeFieldName, string configKeyword);
    }

    public interface IWorkspaceFactory
    {
        IWorkspace OpenFromFile(string fileName, int hWnd);
    }
}
