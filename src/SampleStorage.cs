/*
 * Writes generated samples to a new feature class and can add it to the map as a layer.
 * StoreSamples asks the user for a save location, then calls CreateFeatureClass to build the
 * schema. It then inserts one feature per element of SampleArray, filling an ID, the geometry
 * measures and a magnetic bearing, plus joined polygon fields when spatial join is on. The field
 * order set by CreateFeatureClass is relied on when StoreSamples copies joined values. Settings,
 * Map and SampleArray must be set before StoreSamples is called.
 */
using System;

namespace TELLAVEL.Tools.RandomSampleGenerator
{
    using System.Windows.Forms;
    using System.IO;
    using System.Xml.Linq;

    using ESRI.ArcGIS.Geometry;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.CatalogUI;
    using ESRI.ArcGIS.Catalog;
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.DataSourcesFile;
    using ESRI.ArcGIS.DataSourcesGDB;
    using ESRI.ArcGIS.Carto;

    using Forms;
    using Classes;

    internal class SampleStorage
    {
        /// <summary>
        /// The mode is fixed for the object's lifetime and decides the geometry type, the
        /// coordinate fields and how each sample is measured.
        /// </summary>
        public SampleStorage(frmSampleTool.enumSampleMode sampleMode)
        {
            this.SampleMode = sampleMode;
        }

        /// <summary>
        /// The setters are public but the getters are private, so callers can assign these values
        /// but only this class reads them.
        /// </summary>
        public Settings Settings { private get; set; }
        public IMap Map { private get; set; }

        /// <summary>
        /// Each element is an array holding the geometry at index 0 and the row of the polygon it
        /// lies in at index 1, from which a spatial join copies its fields.
        /// </summary>
        public IArray SampleArray { private get; set; }

        private frmSampleTool.enumSampleMode SampleMode { get; set; }

        /// <summary>
        /// Returns true both when the user cancels the dialog and when the features are written.
        /// Any error from the dialog, the schema or the inserts is rethrown unchanged to the
        /// caller.
        /// </summary>
        public bool StoreSamples()
        {
            bool returnValue = false;
            IGxDialog dlg = null;

            string parentFolderPath = null;
            string sampleFileName = null;
            string sampleFileType = null;

            bool replaceObject = false;

            IArray sampleGeometry = null;
            try
            {

                // GxDialogClass implements both the filter collection and IGxDialog, so the same
                // object is cast to IGxDialog further down.
                IGxObjectFilterCollection filters = new GxDialogClass();

                IGxObjectFilter esriFilterFeatureClasses = new GxFilterFeatureClassesClass();
                IGxObjectFilter esriFilterShapefiles = new GxFilterShapefilesClass();

                filters.AddFilter(esriFilterFeatureClasses, false);
                // The true argument makes the shapefile filter the default one shown in the
                // dialog.
                filters.AddFilter(esriFilterShapefiles, true);

                dlg = filters as IGxDialog;

                dlg.AllowMultiSelect = false;
                dlg.RememberLocation = true;
                dlg.Title = $"Save Random Sample ({this.SampleMode}) FeatureClass";
                // The suggested name keeps its .shp extension here. CreateFeatureClass strips the
                // extension before creating the class.
                dlg.Name = $"{this.Settings.Storage.defaultfeatureclassname}_{this.SampleMode}.shp";

                // DoModalSave returns false when the user cancels. Nothing is then written, and
                // the method still reports true.
                if (!dlg.DoModalSave(0))
                {
                    returnValue = true;
                }
                else
                {

                    replaceObject = dlg.ReplacingObject;
                    parentFolderPath = dlg.FinalLocation.FullName;
                    sampleFileName = dlg.Name;
                    // The location's category string, for example "Folder" or "File Geodatabase",
                    // is what CreateFeatureClass uses to pick a workspace factory.
                    sampleFileType = dlg.FinalLocation.Category;


                    IFields spFields = null;

                    // The joined schema is taken from the row attached to the first sample only,
                    // so this path needs SampleArray to hold at least one element. Every other
                    // sample's row is then read by field name against that schema.
                    if (this.Settings.Parameters.spatialjoin)
                    {

                        sampleGeometry = this.SampleArray.Element[0] as IArray;
                        IRow sampleRow = (IRow)sampleGeometry.Element[1];
                        spFields = sampleRow.Fields;

                    }

                    IFeatureClass sampleFeatureClass = CreateFeatureClass(parentFolderPath, sampleFileName, sampleFileType, replaceObject, spFields, SampleMode);

                    if (sampleFeatureClass != null)
                    {
                        // Open theFeatureCursor for Inserting
                        IGeometry sampleGeom = null;
                        IRow sampleRow = null;

                        IFeatureBuffer featureBuffer = null;
                        IFeatureCursor featureCursor = null;

                        // The argument true asks for a buffered insert cursor. The Flush after the
                        // loop is what commits the last buffered features.
                        featureCursor = sampleFeatureClass.Insert(true);
                        // A single buffer is reused for every sample. Each field is assigned again
                        // on every pass, so no value from the previous sample carries over.
                        featureBuffer = sampleFeatureClass.CreateFeatureBuffer();

                        for (int i = 0; i < this.SampleArray.Count; i++)
                        {

                            sampleGeometry = this.SampleArray.Element[i] as IArray;

                            sampleGeom = (IGeometry)sampleGeometry.Element[0];
                            sampleRow = (IRow)sampleGeometry.Element[1];

                            featureBuffer.Shape = sampleGeom;
                            // IDs are 1-based, following the sample's position in SampleArray; the
                            // third sample gets ID 3.
                            featureBuffer.set_Value(featureBuffer.Fields.FindField("ID"), i + 1);


                            // These stay 0 for point samples. A point therefore gets Azimuth 0 and
                            // Length 0, and with a declination of 5 its MagBrg becomes 355.
                            double lineAzimuth = 0;
                            double lineLength = 0;

                            double x1 = 0;
                            double y1 = 0;
                            double x2 = 0;
                            double y2 = 0;

                            double x = 0;
                            double y = 0;

                            switch (this.SampleMode)
                            {
                                case frmSampleTool.enumSampleMode.Transect:
                                    ILine angleLine = new LineClass();

                                    IGeometryCollection gc = (IGeometryCollection)sampleGeom;
                                    // A single-part line is measured from its start to its end.
                                    // For a multipart line, the angle line runs from the end of
                                    // the last part back to the start of the first part.
                                    if (gc.GeometryCount == 1)
                                    {
                                        angleLine.PutCoords(((IPolyline)sampleGeom).FromPoint, ((IPolyline)sampleGeom).ToPoint);

                                    }
                                    else
                                    {
                                        angleLine.PutCoords(((IPath)gc.Geometry[gc.GeometryCount - 1]).ToPoint, ((IPath)gc.Geometry[0]).FromPoint);
                                    }

                                    lineAzimuth = Utility.Angleazimuth(angleLine);
                                    // The length is the whole polyline, all parts included, while
                                    // X1/Y1 and X2/Y2 are the polyline's overall start and end
                                    // points.
                                    lineLength = ((IPolyline)sampleGeom).Length;

                                    x1 = ((IPolyline)sampleGeom).FromPoint.X;
                                    y1 = ((IPolyline)sampleGeom).FromPoint.Y;
                                    x2 = ((IPolyline)sampleGeom).ToPoint.X;
                                    y2 = ((IPolyline)sampleGeom).ToPoint.Y;

                                    break;
                                case frmSampleTool.enumSampleMode.Point:
                                    x = ((IPoint)sampleGeom).X;
                                    y = ((IPoint)sampleGeom).Y;
                                    break;
                                default:
                                    // Only Transect and Point are handled. Any other mode throws
                                    // here, and again in CreateFeatureClass.
                                    throw new ArgumentOutOfRangeException();
                            }



                            // Values are rounded to three decimals, so 45.12345 is stored as
                            // 45.123. The same rounded azimuth feeds the magnetic bearing below.
                            featureBuffer.set_Value(featureBuffer.Fields.FindField("Azimuth"), Math.Round(lineAzimuth, 3));
                            featureBuffer.set_Value(featureBuffer.Fields.FindField("Length"), Math.Round(lineLength, 3));

                            switch (this.SampleMode)
                            {
                                case frmSampleTool.enumSampleMode.Transect:
                                    featureBuffer.set_Value(featureBuffer.Fields.FindField("X1"), x1);
                                    featureBuffer.set_Value(featureBuffer.Fields.FindField("Y1"), y1);
                                    featureBuffer.set_Value(featureBuffer.Fields.FindField("X2"), x2);
                                    featureBuffer.set_Value(featureBuffer.Fields.FindField("Y2"), y2);
                                    break;
                                case frmSampleTool.enumSampleMode.Point:
                                    featureBuffer.set_Value(featureBuffer.Fields.FindField("X"), x);
                                    featureBuffer.set_Value(featureBuffer.Fields.FindField("Y"), y);
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }



                            // Subtracting the declination and wrapping the result keeps the
                            // bearing from 0 to below 360. Example: azimuth 2 with declination 5
                            // gives 357, and azimuth 358 with declination -5 gives 3.
                            double magneticBearing = Math.Round(lineAzimuth, 3) - this.Settings.Parameters.magneticdeclination;

                            if (magneticBearing < 0)
                            {
                                magneticBearing = 360 + magneticBearing;
                            }
                            else if (magneticBearing >= 360)
                            {
                                magneticBearing = magneticBearing - 360;
                            }

                            featureBuffer.set_Value(featureBuffer.Fields.FindField("MagBrg"), magneticBearing);


                            // spFields is only non-null when spatial join is on, so without a join
                            // only the fixed fields are filled.
                            if (spFields != null)
                            {

                                IField field = null;

                                // Each joined field is copied under its own name, except one named
                                // as a field of the sample (ID, Length, X...), all of which come
                                // before MagBrg: it goes to its name with _2, as CreateFeatureClass
                                // renamed it.
                                foreach (string fieldname in this.Settings.Process.fieldstostore)
                                {
                                    // The field is looked up in the joined schema by its
                                    // configured name. Its actual Name is then used to find both
                                    // the target field and the source value.
                                    field = spFields.Field[spFields.FindField(fieldname)];

                                    if (featureBuffer.Fields.FindField(field.Name) > featureBuffer.Fields.FindField("MagBrg"))
                                    {
                                        featureBuffer.set_Value(featureBuffer.Fields.FindField(field.Name), sampleRow.Value[sampleRow.Fields.FindField(field.Name)]);
                                    }
                                    else
                                    {
                                        featureBuffer.set_Value(featureBuffer.Fields.FindField($"{field.Name}_2"), sampleRow.Value[sampleRow.Fields.FindField(field.Name)]);
                                    }
                                }

                            }

                            // InsertFeature takes the buffer's current values as a new feature,
                            // which is why the buffer can be overwritten on the next pass.
                            featureCursor.InsertFeature(featureBuffer);
                        }


                        featureCursor.Flush();

                    }

                    // The layer is named with the dialog's name, extension included, for example
                    // "Samples_Point.shp".
                    IGeoFeatureLayer featureLayer = new FeatureLayerClass();
                    featureLayer.FeatureClass = sampleFeatureClass;
                    featureLayer.Name = dlg.Name;

                    if (this.Settings.Parameters.labelling)
                    {
                        // With labelling on, features are labelled by their sample ID.
                        featureLayer.DisplayAnnotation = true;
                        featureLayer.DisplayField = "ID";
                    }

                    // The layer is added automatically for AutoAdd, after a Yes answer for Prompt,
                    // and never for any other setting.
                    bool add = false;

                    if (this.Settings.Parameters.addtodataview == global::TELLAVEL.Tools.RandomSampleGenerator.SampleSettings.enumDataViewAdd.AutoAdd)
                    {
                        add = true;
                    }
                    else if (this.Settings.Parameters.addtodataview == global::TELLAVEL.Tools.RandomSampleGenerator.SampleSettings.enumDataViewAdd.Prompt)
                    {

                        DialogResult result = MessageBox.Show($"Would you like to add the Sample {this.SampleMode}layer to the current Data View?", Static.DialogTitle, MessageBoxButtons.YesNo);

                        if (result == DialogResult.Yes)
                        {
                            add = true;
                        }

                    }

                    if (add)
                    {
                        // Utility.DeleteAllActiveLayerGraphics is called on the map before the new
                        // layer is added.
                        Utility.DeleteAllActiveLayerGraphics(this.Map);

                        Map.AddLayer(featureLayer);
                    }
                    returnValue = true;
                }
                
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }

            return returnValue;
        }


        /// <summary>
        /// Creates an empty feature class for the samples in the folder, geodatabase or feature
        /// dataset the dialog chose, and returns it. The schema is Shape, ID, Azimuth, Length, the
        /// mode's coordinate fields, MagBrg and then the cloned join fields, in that order. A
        /// feature class with the same name is deleted first, and a locked one stops the call with
        /// an exception.
        /// </summary>
        private IFeatureClass CreateFeatureClass(string filePath, string fileName, string fileType, bool replaceObject, IFields spFields, frmSampleTool.enumSampleMode sampleMode)
        {
            IFeatureClass theFC = null;

            IFeatureWorkspace theFeatureWorkspace = null;
            IWorkspaceFactory workspaceFactory = null;
            IWorkspace theWorkspace = null;
            IDataset theDataSet = null;
            IEnumDataset theEnumDataset = null;

            IFields fields = null;
            IFieldsEdit fieldsEdit = null;

            IField field = null;
            IFieldEdit fieldEdit = null;

            IGeometryDef geometryDef = null;
            IGeometryDefEdit geometryDefEdit = null;

            bool inFeatureDataset = false;
            string featureDatasetName = string.Empty;
            IFeatureDataset parentFeatureDataset = null;

            try
            {

                // The extension is removed by replacing its text in the name, so
                // "Samples_Point.shp" becomes "Samples_Point". A name without an extension is kept
                // as it is.
                FileInfo theFile = new FileInfo(fileName);
                if (theFile.Extension.Length > 0)
                {
                    fileName = theFile.Name.Replace(theFile.Extension, "");
                }


                // The dialog's category string selects the workspace type: plain folders get
                // shapefiles, and each geodatabase kind gets its own factory.
                switch (fileType)
                {
                    case "Folder":
                    case "Folder Connection":
                        workspaceFactory = new ShapefileWorkspaceFactoryClass();
                        break;
                    case "File Geodatabase Feature Dataset":
                    case "File Geodatabase":
                        workspaceFactory = new FileGDBWorkspaceFactoryClass();
                        break;
                    case "Personal Geodatabase Feature Dataset":
                    case "Personal Geodatabase":
                        workspaceFactory = new AccessWorkspaceFactoryClass();
                        break;
                    default:
                        // Any category not listed, for example an enterprise database, is rejected
                        // here before anything is opened or deleted.
                        throw new Exception("Unsupported Source Data Format. Please Contact TELLAVEL.");
                }

                // For a feature dataset, the last backslash segment of the location is the
                // dataset's name, and the rest is the geodatabase path. A location ending in
                // x.gdb\fd gives the dataset fd and a path ending in x.gdb.
                if (fileType.Contains("Feature Dataset"))
                {
                    inFeatureDataset = true;
                    featureDatasetName = filePath.Split('\\')[filePath.Split('\\').Length - 1];
                    filePath = filePath.Remove(filePath.Length - (featureDatasetName.Length + 1));
                }

                theWorkspace = workspaceFactory.OpenFromFile(filePath, 0);
                theFeatureWorkspace = theWorkspace as IFeatureWorkspace;
                // Only the workspace's top-level datasets are listed here. Feature classes inside
                // a feature dataset are searched separately below.
                theEnumDataset = theWorkspace.Datasets[esriDatasetType.esriDTAny];
                theEnumDataset.Reset();
                theDataSet = theEnumDataset.Next();

                while (theDataSet != null)
                {

                    if (theDataSet.Name == fileName && theDataSet.Type == esriDatasetType.esriDTFeatureClass)
                    {
                        // Only the first feature class with a matching name is deleted. If it
                        // cannot be deleted, the whole creation stops with the exception below.
                        if (theDataSet.CanDelete())
                        {
                            theDataSet.Delete();
                            break;
                        }
                        else
                        {

                            throw new Exception($"Could not replace FeatureClass '{fileName}'. It may be locked.");
                        }


                    }

                    theDataSet = theEnumDataset.Next();

                }

                // Feature classes inside the chosen feature dataset are its subsets, so a
                // same-named one there is deleted by this second search.
                if (inFeatureDataset)
                {
                    parentFeatureDataset = theFeatureWorkspace.OpenFeatureDataset(featureDatasetName);

                    theEnumDataset = parentFeatureDataset.Subsets;
                    theEnumDataset.Reset();
                    theDataSet = theEnumDataset.Next();

                    while (theDataSet != null)
                    {

                        if (theDataSet.Name == fileName && theDataSet.Type == esriDatasetType.esriDTFeatureClass)
                        {
                            if (theDataSet.CanDelete())
                            {
                                theDataSet.Delete();
                                break;
                            }
                            else
                            {

                                throw new Exception($"Could not replace FeatureClass '{fileName}'. It may be locked.");
                            }


                        }

                        theDataSet = theEnumDataset.Next();

                    }

                }

                fields = new FieldsClass();
                fieldsEdit = fields as IFieldsEdit;

                field = new FieldClass();
                fieldEdit = field as IFieldEdit;
                fieldEdit.Name = "Shape";
                fieldEdit.Type = esriFieldType.esriFieldTypeGeometry;

                geometryDef = new GeometryDefClass();
                geometryDefEdit = geometryDef as IGeometryDefEdit;

                // Transects are stored as polylines and points as points; this must agree with the
                // geometries StoreSamples casts to.
                switch (sampleMode)
                {
                    case frmSampleTool.enumSampleMode.Transect:
                        geometryDefEdit.GeometryType_2 = esriGeometryType.esriGeometryPolyline;
                        break;
                    case frmSampleTool.enumSampleMode.Point:
                        geometryDefEdit.GeometryType_2 = esriGeometryType.esriGeometryPoint;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(sampleMode), sampleMode, null);
                }



                IFeatureLayer featureLayer = this.Settings.Process.layertoprocess;
                IGeoDataset geoDataSet = (IGeoDataset)featureLayer;
                // The spatial reference comes from the layer being processed, obtained by casting
                // that layer to IGeoDataset.
                geometryDefEdit.SpatialReference_2 = geoDataSet.SpatialReference;

                fieldEdit.GeometryDef_2 = geometryDef;

                fieldsEdit.AddField(field);

                field = new FieldClass();
                fieldEdit = field as IFieldEdit;
                fieldEdit.Name = "ID";
                fieldEdit.Type = esriFieldType.esriFieldTypeInteger;

                fieldsEdit.AddField(field);

                field = new FieldClass();
                fieldEdit = field as IFieldEdit;
                fieldEdit.Name = "Azimuth";
                // Bearings, lengths and coordinates keep their decimals.
                fieldEdit.Type = esriFieldType.esriFieldTypeDouble;
                fieldsEdit.AddField(field);

                field = new FieldClass();
                fieldEdit = field as IFieldEdit;
                fieldEdit.Name = "Length";
                fieldEdit.Type = esriFieldType.esriFieldTypeDouble;

                fieldsEdit.AddField(field);

                // Transects get start and end coordinates (X1, Y1, X2, Y2), and points get a
                // single X and Y.
                switch (sampleMode)
                {
                    case frmSampleTool.enumSampleMode.Transect:
                        field = new FieldClass();
                        fieldEdit = field as IFieldEdit;
                        fieldEdit.Name = "X1";
                        fieldEdit.Type = esriFieldType.esriFieldTypeDouble;

                        fieldsEdit.AddField(field);

                        field = new FieldClass();
                        fieldEdit = field as IFieldEdit;
                        fieldEdit.Name = "Y1";
                        fieldEdit.Type = esriFieldType.esriFieldTypeDouble;

                        fieldsEdit.AddField(field);

                        field = new FieldClass();
                        fieldEdit = field as IFieldEdit;
                        fieldEdit.Name = "X2";
                        fieldEdit.Type = esriFieldType.esriFieldTypeDouble;

                        fieldsEdit.AddField(field);

                        field = new FieldClass();
                        fieldEdit = field as IFieldEdit;
                        fieldEdit.Name = "Y2";
                        fieldEdit.Type = esriFieldType.esriFieldTypeDouble;

                        fieldsEdit.AddField(field);
                        break;
                    case frmSampleTool.enumSampleMode.Point:
                        field = new FieldClass();
                        fieldEdit = field as IFieldEdit;
                        fieldEdit.Name = "X";
                        fieldEdit.Type = esriFieldType.esriFieldTypeDouble;

                        fieldsEdit.AddField(field);

                        field = new FieldClass();
                        fieldEdit = field as IFieldEdit;
                        fieldEdit.Name = "Y";
                        fieldEdit.Type = esriFieldType.esriFieldTypeDouble;

                        fieldsEdit.AddField(field);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(sampleMode), sampleMode, null);
                }


                // MagBrg must stay the last fixed field, because StoreSamples treats any field
                // positioned after it as a joined field written under its own name.
                field = new FieldClass();
                fieldEdit = field as IFieldEdit;
                fieldEdit.Name = "MagBrg";
                fieldEdit.Type = esriFieldType.esriFieldTypeDouble;

                fieldsEdit.AddField(field);

                if (spFields != null)
                {
                    IField theField = null;
                    IField newField = null;

                    ESRI.ArcGIS.esriSystem.IClone fieldClone = null;

                    // Each joined field is cloned from the source schema, so the new class gets
                    // its own copy of the field definition.
                    foreach (var fieldname in this.Settings.Process.fieldstostore)
                    {
                        theField = spFields.Field[spFields.FindField(fieldname.ToString())];
                        fieldClone = theField as ESRI.ArcGIS.esriSystem.IClone;
                        newField = fieldClone.Clone() as IField;

                        // A joined field whose name already exists in the schema is renamed, and
                        // its alias keeps the original name so it still displays as before.
                        if (fieldsEdit.FindField(newField.Name) > 0)
                        {
                            IFieldEdit newfieldEdit = newField as IFieldEdit;
                            string newfieldName = null;
                            // Names shorter than 10 characters get _2 appended, so "ID" becomes
                            // "ID_2". Longer names lose their last two characters first, so the
                            // 10-character "AREA_HECTA" becomes "AREA_HEC_2" and stays within the
                            // 10-character dBASE field-name limit of shapefiles.
                            if (newField.Name.Length < 10)
                            {
                                newfieldName = $"{newField.Name}_2";
                            }
                            else
                            {
                                newfieldName = $"{newField.Name.Substring(0, newField.Name.Length - 2)}_2";
                            }
                            newfieldEdit.Name = newfieldName;
                            newfieldEdit.AliasName = newField.Name;
                        }

                        fieldsEdit.AddField(newField);
                    }
                }



                if (inFeatureDataset)
                {
                    // The feature dataset's spatial reference must have the same factory code as
                    // the processed layer, otherwise creation is refused.
                    if (((IGeoDataset)parentFeatureDataset).SpatialReference.FactoryCode != geoDataSet.SpatialReference.FactoryCode)
                    {
                        throw new Exception("The Spatial Reference of the Feature Dataset does not match.");
                    }
                    else
                    {
                        // Null class IDs let the geodatabase use its default feature class
                        // behaviour. "Shape" names the geometry field built above.
                        theFC = parentFeatureDataset.CreateFeatureClass(fileName, fields, null, null, esriFeatureType.esriFTSimple, "Shape", "");
                    }
                }
                else
                {
                    theFC = theFeatureWorkspace.CreateFeatureClass(fileName, fields, null, null, esriFeatureType.esriFTSimple, "Shape", "");

                }

            }
            catch (Exception)
            {
                throw;
            }

            return theFC;
        }



    }

}
