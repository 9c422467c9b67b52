// Stand-in of ArcObjects' ESRI.ArcGIS.DataSourcesFile and DataSourcesGDB for running the add-in
// without ArcGIS: only the types and members that the add-in calls, written from those calls.
// Shapefiles are read and written by NetTopologySuite.IO.Esri.Shapefile. No served package writes
// a file or personal geodatabase, so those are plain stand-ins: a geodatabase is a folder (*.gdb,
// *.mdb) holding its feature classes as shapefiles, and a feature dataset is a folder inside it
// with a .prj of its own, named after it, as its spatial reference.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using Nts = NetTopologySuite.Geometries;

namespace ESRI.ArcGIS.DataSourcesFile
{
    public class ShapefileWorkspaceFactoryClass : IWorkspaceFactory
    {
        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            return new FolderWorkspace(fileName, false);
        }
    }

    /// <summary>A folder of shapefiles; in a geodatabase its sub-folders are feature datasets.</summary>
    public class FolderWorkspace : IWorkspace, IFeatureWorkspace
    {
        private readonly string _folder;
        private readonly bool _hasFeatureDatasets;

        public FolderWorkspace(string folder, bool hasFeatureDatasets)
        {
            _folder = ShapefileStore.LocalPath(folder);
            _hasFeatureDatasets = hasFeatureDatasets;
            if (!Directory.Exists(_folder)) throw new DirectoryNotFoundException("Could not find the workspace '" + folder + "'.");
        }

        public Indexed<esriDatasetType, IEnumDataset> Datasets
        {
            get { return new Indexed<esriDatasetType, IEnumDataset>(get_Datasets); }
        }

        public IEnumDataset get_Datasets(esriDatasetType datasetType)
        {
            var datasets = ShapefileStore.Datasets(_folder).ToList();
            if (_hasFeatureDatasets)
                datasets.AddRange(Directory.GetDirectories(_folder).Select(d => (IDataset)new FeatureDataset(d)));
            return new EnumDataset(datasets.Where(d => datasetType == esriDatasetType.esriDTAny || d.Type == datasetType));
        }

        public IFeatureClass OpenFeatureClass(string name)
        {
            return ShapefileStore.Read(Path.Combine(_folder, name + ".shp"));
        }

        public IFeatureDataset OpenFeatureDataset(string name)
        {
            var folder = Path.Combine(_folder, name);
            if (!_hasFeatureDatasets || !Directory.Exists(folder)) throw new DirectoryNotFoundException("Could not find the feature dataset '" + name + "'.");
            return new FeatureDataset(folder);
        }

        public IFeatureClass CreateFeatureClass(string name, IFields fields, UID clsid, UID extClsid, esriFeatureType featureType, string shapeFieldName, string configKeyword)
        {
            // Only name and fields are used. The shape field is found as the first field of
            // geometry type, whereas ArcObjects locates it by shapeFieldName; clsid, extClsid,
            // featureType and configKeyword are not read.
            return ShapefileStore.Create(Path.Combine(_folder, name + ".shp"), fields);
        }
    }

    /// <summary>A feature dataset: a folder of shapefiles with a .prj of its own.</summary>
    public class FeatureDataset : IDataset, IFeatureDataset, IGeoDataset
    {
        private readonly string _folder;

        public FeatureDataset(string folder)
        {
            _folder = folder;
        }

        public string Name { get { return Path.GetFileName(_folder); } }
        public esriDatasetType Type { get { return esriDatasetType.esriDTFeatureDataset; } }
        public bool CanDelete() { return true; }
        public void Delete() { Directory.Delete(_folder, true); }

        public IEnumDataset Subsets
        {
            get { return new EnumDataset(ShapefileStore.Datasets(_folder)); }
        }

        public ISpatialReference SpatialReference
        {
            get
            {
                var prj = Path.Combine(_folder, Name + ".prj");
                return new SpatialReference(File.Exists(prj) ? File.ReadAllText(prj) : string.Empty);
            }
        }

        public IFeatureClass CreateFeatureClass(string name, IFields fields, UID clsid, UID extClsid, esriFeatureType featureType, string shapeFieldName, string configKeyword)
        {
            // As in FolderWorkspace.CreateFeatureClass, only name and fields are used, and the
            // shape field is taken by its type, not by shapeFieldName.
            return ShapefileStore.Create(Path.Combine(_folder, name + ".shp"), fields);
        }
    }

    internal class EnumDataset : IEnumDataset
    {
        private readonly List<IDataset> _datasets;
        private int _next;

        public EnumDataset(IEnumerable<IDataset> datasets)
        {
            _datasets = datasets.ToList();
        }

        public void Reset() { _next = 0; }
        public IDataset Next() { return _next < _datasets.Count ? _datasets[_next++] : null; }
    }

    /// <summary>A shapefile as a feature class dataset of its folder.</summary>
    internal class ShapefileDataset : IDataset
    {
        private readonly string _shp;

        public ShapefileDataset(string shp)
        {
            _shp = shp;
        }

        public string Name { get { return Path.GetFileNameWithoutExtension(_shp); } }
        public esriDatasetType Type { get { return esriDatasetType.esriDTFeatureClass; } }
        public bool CanDelete() { return true; }

        /// <summary>Removes all of the shapefile's files.</summary>
        public void Delete()
        {
            foreach (var file in Directory.GetFiles(Path.GetDirectoryName(_shp), Name + ".*"))
                if (Path.GetFileNameWithoutExtension(file) == Name) File.Delete(file);
        }
    }

    /// <summary>Reads and writes feature classes as shapefiles.</summary>
    public static class ShapefileStore
    {
        /// <summary>ArcGIS writes paths with '\'; this machine's file calls take '/'.</summary>
        public static string LocalPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        internal static IEnumerable<IDataset> Datasets(string folder)
        {
            return Directory.GetFiles(folder, "*.shp").OrderBy(f => f).Select(f => (IDataset)new ShapefileDataset(f));
        }

        public static MemoryFeatureClass Read(string shp)
        {
            shp = LocalPath(shp);
            using (var reader = Shapefile.OpenRead(shp))
            {
                var shapeType = ToEsri(Shapefile.GetShapeType(shp));
                var spatialReference = new SpatialReference(reader.Projection);
                var fields = new FieldsClass();
                fields.AddField(new FieldClass { Name = "FID", Type = esriFieldType.esriFieldTypeOID });
                fields.AddField(ShapeField(shapeType, spatialReference));
                foreach (var dbfField in reader.Fields)
                    fields.AddField(new FieldClass { Name = dbfField.Name, Type = ToEsri(dbfField) });

                var featureClass = new MemoryFeatureClass(Path.GetFileNameWithoutExtension(shp), fields, shapeType, spatialReference);
                var dimension = shapeType == esriGeometryType.esriGeometryPoint ? 0 : shapeType == esriGeometryType.esriGeometryPolyline ? 1 : 2;
                while (reader.Read())
                {
                    var feature = new Feature(fields);
                    // Object IDs in this stub count from 1 in file order, unlike ArcGIS, whose
                    // shapefile FIDs count from 0.
                    feature.set_Value(0, featureClass.Features.Count + 1);
                    feature.Shape = GeometryBase.FromNts(reader.Geometry, dimension);
                    for (var i = 0; i < reader.Fields.Count; i++)
                        feature.set_Value(i + 2, reader.Fields[i].Value);
                    featureClass.Features.Add(feature);
                }
                featureClass.Flushed = written => Write(written, shp);
                return featureClass;
            }
        }

        /// <summary>A new, empty shapefile with the fields and the geometry def of the shape field.</summary>
        public static MemoryFeatureClass Create(string shp, IFields fields)
        {
            var shapeField = Enumerable.Range(0, fields.FieldCount).Select(fields.get_Field).First(f => f.Type == esriFieldType.esriFieldTypeGeometry);
            var featureClass = new MemoryFeatureClass(Path.GetFileNameWithoutExtension(shp), fields,
                shapeField.GeometryDef.GeometryType, shapeField.GeometryDef.SpatialReference);
            featureClass.Flushed = written => Write(written, shp);
            Write(featureClass, shp);
            return featureClass;
        }

        private static void Write(MemoryFeatureClass featureClass, string shp)
        {
            var attributes = Enumerable.Range(0, featureClass.Fields.FieldCount)
                .Where(i => featureClass.Fields.get_Field(i).Type != esriFieldType.esriFieldTypeOID
                            && featureClass.Fields.get_Field(i).Type != esriFieldType.esriFieldTypeGeometry)
                .ToList();
            var options = new ShapefileWriterOptions(ToNts(featureClass.ShapeType), attributes.Select(i => ToDbf(featureClass.Fields.get_Field(i))).ToArray());
            var wkt = (featureClass.SpatialReference as SpatialReference)?.Wkt;
            if (!string.IsNullOrEmpty(wkt)) options.Projection = wkt;

            using (var writer = Shapefile.OpenWrite(shp, options))
            {
                foreach (var feature in featureClass.Features)
                {
                    writer.Geometry = ((GeometryBase)feature.Shape).ToNts();
                    for (var a = 0; a < attributes.Count; a++)
                        writer.Fields[a].Value = feature.get_Value(attributes[a]);
                    writer.Write();
                }
            }
        }

        private static FieldClass ShapeField(esriGeometryType shapeType, ISpatialReference spatialReference)
        {
            var geometryDef = new GeometryDefClass { GeometryType_2 = shapeType, SpatialReference_2 = spatialReference };
            return new FieldClass { Name = "Shape", Type = esriFieldType.esriFieldTypeGeometry, GeometryDef_2 = geometryDef };
        }

        private static esriFieldType ToEsri(DbfField field)
        {
            switch (field.FieldType)
            {
                case DbfType.Character:
                case DbfType.Logical:
                    return esriFieldType.esriFieldTypeString;
                case DbfType.Date:
                    return esriFieldType.esriFieldTypeDate;
                default:
                    return field.NumericScale == 0 ? esriFieldType.esriFieldTypeInteger : esriFieldType.esriFieldTypeDouble;
            }
        }

        private static DbfField ToDbf(IField field)
        {
            switch (field.Type)
            {
                case esriFieldType.esriFieldTypeSmallInteger:
                case esriFieldType.esriFieldTypeInteger:
                    return new DbfNumericInt32Field(field.Name);
                case esriFieldType.esriFieldTypeSingle:
                case esriFieldType.esriFieldTypeDouble:
                    return new DbfNumericDoubleField(field.Name);
                case esriFieldType.esriFieldTypeDate:
                    return new DbfDateField(field.Name);
                default:
                    return new DbfCharacterField(field.Name);
            }
        }

        private static esriGeometryType ToEsri(ShapeType shapeType)
        {
            if (shapeType.IsPoint()) return esriGeometryType.esriGeometryPoint;
            return shapeType.IsPolyLine() ? esriGeometryType.esriGeometryPolyline : esriGeometryType.esriGeometryPolygon;
        }

        private static ShapeType ToNts(esriGeometryType geometryType)
        {
            switch (geometryType)
            {
                case esriGeometryType.esriGeometryPoint:
                    return ShapeType.Point;
                case esriGeometryType.esriGeometryPolyline:
                    return ShapeType.PolyLine;
                default:
                    return ShapeType.Polygon;
            }
        }
    }
}

namespace ESRI.ArcGIS.DataSourcesGDB
{
    using ESRI.ArcGIS.DataSourcesFile;

    /// <summary>A file geodatabase stand-in: a *.gdb folder of shapefiles and feature dataset folders.</summary>
    public class FileGDBWorkspaceFactoryClass : IWorkspaceFactory
    {
        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            return new FolderWorkspace(fileName, true);
        }
    }

    /// <summary>A personal geodatabase stand-in: a *.mdb folder of shapefiles and feature dataset folders.</summary>
    public class AccessWorkspaceFactoryClass : IWorkspaceFactory
    {
        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            return new FolderWorkspace(fileName, true);
        }
    }
}
