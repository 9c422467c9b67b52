/*
 * Runs the random sample tool on the focused ArcMap map. On load it reads an XML config file from
 * beside the assembly into a Settings object and uses it to fill the controls. It lists layers
 * that have a selection, and it subscribes to active-view events so those lists rebuild when the
 * map's selection or contents change. Each Generate click builds a new Settings from the current
 * control values and passes it to TransectGenerator or PointGenerator. The returned array is kept,
 * and Save can then hand it to SampleStorage. SampleMode, set on tab change, decides which array
 * Save uses, and FormClosing removes the map subscriptions that Load added.
 */
namespace TELLAVEL.Tools.RandomSampleGenerator.Forms {
    #region Using directives

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Classes;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.DataSourcesFile;
    using ESRI.ArcGIS.DataSourcesGDB;
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;

    #endregion

    public partial class frmSampleTool : Form {
        #region Private Fields

        /// <summary>
        /// The four delegates are kept in fields so that FormClosing can remove the same delegate
        /// instances that frmTransectTool_Load added to the map's events.
        /// </summary>
        private IActiveViewEvents_SelectionChangedEventHandler m_ActiveViewEventsSelectionChanged;
        private IActiveViewEvents_ContentsChangedEventHandler m_ActiveViewEventsContentsChanged;
        private IActiveViewEvents_ItemAddedEventHandler m_ActiveViewEventsItemAdded;
        private IActiveViewEvents_ItemDeletedEventHandler m_ActiveViewEventsItemDeleted;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Only the controls are built here. The map, the config file and the layer lists are read
        /// in frmTransectTool_Load.
        /// </summary>
        public frmSampleTool() {
            InitializeComponent();
        }

        #endregion

        #region Public Enums

        /// <summary>
        /// Chooses which generated array btnStore_Click saves and is passed to SampleStorage's
        /// constructor.
        /// </summary>
        public enum enumSampleMode {
            Transect,
            Point
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Settings loaded from the config file. It supplies the control defaults, and its Label
        /// and Storage settings are reused on every generate run.
        /// </summary>
        public Settings ToolSettings { get; set; }

        /// <summary>
        /// Settings built from the controls at the last Generate click. Save passes these to
        /// SampleStorage, so a save uses the values of that run, not whatever the controls show
        /// when Save is clicked.
        /// </summary>
        private Settings GeneratorSettings { get; set; }

        /// <summary>
        /// Transects from the last transect run. Both generate handlers null this and
        /// GeneratedPointArray, so at most one of the two is set after a run.
        /// </summary>
        private IArray GeneratedTransectArray { get; set; }

        /// <summary>
        /// Points from the last point run. tcTransectTool_SelectedIndexChanged checks it to decide
        /// whether Save is enabled on the Points tab.
        /// </summary>
        private IArray GeneratedPointArray { get; set; }

        /// <summary>
        /// Focus map captured once in frmTransectTool_Load. Every layer lookup, generator, storage
        /// call, refresh and event subscription uses this map.
        /// </summary>
        private IMap cMap { get; set; }

        /// <summary>
        /// Holds the enum default, Transect, until the first tab change. That matches the Transects
        /// tab, which is shown first (SelectedIndex 0).
        /// </summary>
        private enumSampleMode SampleMode { get; set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Method to Set Layers on Selection Change or Contents Change
        /// </summary>
        private void OnActiveViewEventsChanged(object item) {
            // This overload matches the ItemAdded and ItemDeleted delegates, which pass the
            // changed item. The item is ignored and every list is rebuilt.
            GetLayers();
        }

        /// <summary>
        /// Method to Set Layers on Selection Change or Contents Change
        /// </summary>
        private void OnActiveViewEventsChanged() {
            // This overload matches the parameterless SelectionChanged and ContentsChanged
            // delegates.
            GetLayers();
        }

        /// <summary>
        ///     Loads the config file for this add-in
        /// </summary>
        private static Settings LoadConfigurationFile() {
            // Returns null only when the config file is missing. Any other failure, such as
            // malformed XML, an absent element or a value that cannot be converted, is thrown to
            // the caller.
            Settings objSettings = null;

            try {
                objSettings = new Settings(Settings.Type.Dual);

                var strcAssemblyDir = GetAssemblyDirectoryName();

                // The path is the assembly's folder, a backslash and Static.configFileName. The
                // file is expected to sit beside the add-in DLL.
                var strcConfigFile = strcAssemblyDir + @"\" + Static.configFileName;

                // The path is stored before any parsing, so the Help tab can show it and
                // btnHelpConfigFileEdit_Click can open it.
                objSettings.ConfigFilePath = strcConfigFile;

                var configFile = new FileInfo(strcConfigFile);

                if (configFile.Exists) {
                    XDocument doc = null;
                    XElement settingsNode = null;

                    if (File.Exists(strcConfigFile)) {
                        // XDocument.Load throws on malformed XML, and the catch below rethrows it
                        // to frmTransectTool_Load.
                        doc = XDocument.Load(strcConfigFile);

                        // Get SampleSettings

                        settingsNode = doc.Root.Element("sample");

                        // Each public property of SampleSettings is filled by reflection from the
                        // child element of "sample" whose name matches the property name exactly
                        // (XML names are case-sensitive). A missing element or section makes
                        // .Value dereference null, so loading fails for that file.
                        var sampleSettingsProps = typeof(SampleSettings).GetProperties();

                        foreach (var sampleSettingProp in sampleSettingsProps) {
                            // Cases are chosen by the short type name. For example, an int
                            // property matches "Int32" and a double matches "Double". Properties
                            // of any other type are skipped and keep the values the Settings
                            // constructor gave them.
                            switch (sampleSettingProp.PropertyType.Name) {
                                case "Int32":

                                    // Convert.ToInt32 on a string accepts only whole numbers. A
                                    // value such as "12.5" throws FormatException, and one outside
                                    // the Int32 range throws OverflowException.
                                    sampleSettingProp.SetValue(
                                        objSettings.Parameters, 
                                        Convert.ToInt32(settingsNode.Element(sampleSettingProp.Name).Value),
                                        null);

                                    break;
                                case "Double":

                                    sampleSettingProp.SetValue(
                                        objSettings.Parameters,
                                        Convert.ToDouble(settingsNode.Element(sampleSettingProp.Name).Value), 
                                        null);

                                    break;
                                case "Boolean":

                                    // Convert.ToBoolean accepts only "True" or "False" in any
                                    // letter case, with surrounding spaces trimmed. "1" or "yes"
                                    // throws FormatException.
                                    sampleSettingProp.SetValue(
                                        objSettings.Parameters,
                                        Convert.ToBoolean(settingsNode.Element(sampleSettingProp.Name).Value), 
                                        null);

                                    break;
                                case "String":

                                    sampleSettingProp.SetValue(
                                        objSettings.Parameters,
                                        Convert.ToString(settingsNode.Element(sampleSettingProp.Name).Value), 
                                        null);

                                    break;
                                case "enumOrientationType":

                                    // This two-argument Enum.Parse is case-sensitive. The element
                                    // must hold the exact member name or a numeric value;
                                    // otherwise ArgumentException is thrown.
                                    sampleSettingProp.SetValue(
                                        objSettings.Parameters,
                                        Enum.Parse(typeof(SampleSettings.enumOrientationType), settingsNode.Element(sampleSettingProp.Name).Value),
                                        null);

                                    break;
                                case "enumDataViewAdd":                                  
                                    sampleSettingProp.SetValue(
                                        objSettings.Parameters,
                                        Enum.Parse(typeof(SampleSettings.enumDataViewAdd), settingsNode.Element(sampleSettingProp.Name).Value),
                                        null);
                            
                                    break;
                            }
                        }

                        // Get Labelling settings

                        settingsNode = doc.Root.Element("labelling");

                        // The same reflection pattern fills objSettings.Label from the "labelling"
                        // section. Only the four primitive type names are handled here, with no
                        // enum cases.
                        var labelSettingsProps = typeof(LabelSettings).GetProperties();

                        foreach (var labelSettingProp in labelSettingsProps) {
                            switch (labelSettingProp.PropertyType.Name) {
                                case "Int32":

                                    labelSettingProp.SetValue(
                                        objSettings.Label,
                                        Convert.ToInt32(settingsNode.Element(labelSettingProp.Name).Value), null);

                                    break;
                                case "Double":

                                    labelSettingProp.SetValue(
                                        objSettings.Label,
                                        Convert.ToDouble(settingsNode.Element(labelSettingProp.Name).Value), null);

                                    break;
                                case "Boolean":

                                    labelSettingProp.SetValue(
                                        objSettings.Label,
                                        Convert.ToBoolean(settingsNode.Element(labelSettingProp.Name).Value), null);

                                    break;
                                case "String":

                                    labelSettingProp.SetValue(
                                        objSettings.Label,
                                        Convert.ToString(settingsNode.Element(labelSettingProp.Name).Value), null);

                                    break;
                            }
                        }

                        // Get Processing settings

                        settingsNode = doc.Root.Element("processing");

                        // Fills objSettings.Process from the "processing" section. Properties of
                        // types not listed, such as the layer or field list set later by the
                        // Get...Settings methods, are left untouched.
                        var processSettingsProps = typeof(ProcessSettings).GetProperties();

                        foreach (var processSettingProp in processSettingsProps) {
                            switch (processSettingProp.PropertyType.Name) {
                                case "Int32":

                                    processSettingProp.SetValue(
                                        objSettings.Process,
                                        Convert.ToInt32(settingsNode.Element(processSettingProp.Name).Value), null);

                                    break;
                                case "Double":

                                    processSettingProp.SetValue(
                                        objSettings.Process,
                                        Convert.ToDouble(settingsNode.Element(processSettingProp.Name).Value), null);

                                    break;
                                case "Boolean":

                                    processSettingProp.SetValue(
                                        objSettings.Process,
                                        Convert.ToBoolean(settingsNode.Element(processSettingProp.Name).Value), null);

                                    break;
                                case "String":

                                    processSettingProp.SetValue(
                                        objSettings.Process,
                                        Convert.ToString(settingsNode.Element(processSettingProp.Name).Value), null);

                                    break;
                            }
                        }

                        // Get Storage Settings

                        settingsNode = doc.Root.Element("storage");

                        // Fills objSettings.Storage from the "storage" section, with the same rule
                        // that every handled property needs a matching element.
                        var storageSettingsProps = typeof(StorageSettings).GetProperties();

                        foreach (var storageSettingProp in storageSettingsProps) {
                            switch (storageSettingProp.PropertyType.Name) {
                                case "Int32":

                                    storageSettingProp.SetValue(
                                        objSettings.Storage,
                                        Convert.ToInt32(settingsNode.Element(storageSettingProp.Name).Value), null);

                                    break;
                                case "Double":

                                    storageSettingProp.SetValue(
                                        objSettings.Storage,
                                        Convert.ToDouble(settingsNode.Element(storageSettingProp.Name).Value), null);

                                    break;
                                case "Boolean":

                                    storageSettingProp.SetValue(
                                        objSettings.Storage,
                                        Convert.ToBoolean(settingsNode.Element(storageSettingProp.Name).Value), null);

                                    break;
                                case "String":

                                    storageSettingProp.SetValue(
                                        objSettings.Storage,
                                        Convert.ToString(settingsNode.Element(storageSettingProp.Name).Value), null);

                                    break;
                            }
                        }
                    }
                    else {
                        // Reached only when File.Exists disagrees with the FileInfo.Exists check
                        // above. The exception goes through the rethrow to the caller.
                        throw new Exception("Could not locate AddIn config file 'TELLAVEL.Tools.RandomSampleTool.config' in the Desktop AddIns Directory.");
                    }
                }
                else {
                    // A missing file is reported here and then signalled by returning null.
                    // frmTransectTool_Load treats null as the cue to close the form.
                    MessageBox.Show("Could not find the configuration xml file '" + configFile.Name + "' in folder '" + configFile.DirectoryName, 
                        Static.DialogTitle, 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Asterisk);
                    return null;
                }
            }
            catch (Exception) {
                // A bare throw keeps the original stack trace, so parse errors reach
                // frmTransectTool_Load unchanged.
                throw;
            }

            return objSettings;
        }

        /// <summary>
        ///     Get Assembly Directory
        /// </summary>
        /// <returns>Assembly Directory as string</returns>
        private static string GetAssemblyDirectoryName() {
            // Get assembly path
            Assembly currentAssem = Assembly.GetExecutingAssembly();
            // Location is the full path of the loaded add-in DLL. Its directory is used both for
            // the config file and for the help PDF.
            var fileInfo = new FileInfo(currentAssem.Location);
            return fileInfo.DirectoryName;
        }

        /// <summary>
        ///     Load Default Settings for the Form objects
        /// </summary>
        private void LoadDefaultFormSettings() {
            // Set default number of transects
            tbTransectNumber.Text = ToolSettings.Parameters.number.ToString();
            // The transect and point tabs share one config value for count, and the same holds for
            // spacing, edge spacing and azimuths. Both tabs start with the same numbers.
            tbPointNumber.Text = ToolSettings.Parameters.number.ToString();

            tbMinTransLength.Text = ToolSettings.Parameters.minlength.ToString();
            tbMaxTransLength.Text = ToolSettings.Parameters.maxlength.ToString();

            tbMinTransectAzimuth.Text = ToolSettings.Parameters.minazimuth.ToString();
            tbMaxTransectAzimuth.Text = ToolSettings.Parameters.maxazimuth.ToString();

            tbMinPointAzimuth.Text = ToolSettings.Parameters.minazimuth.ToString();
            tbMaxPointAzimuth.Text = ToolSettings.Parameters.maxazimuth.ToString();

            // These assignments raise rbTransectAzimuth_CheckedChanged only when Checked actually
            // changes. For AllSame, the designer has already checked All Set, so no handler runs.
            // Any other enum value leaves the designer's choice as it is.
            switch (ToolSettings.Parameters.azimuthtype) {
                case SampleSettings.enumOrientationType.AllSame:
                    rbAngleAllSet.Checked = true;
                    break;
                case SampleSettings.enumOrientationType.AllRandom:
                    rbAngleEachRandom.Checked = true;
                    break;
                case SampleSettings.enumOrientationType.AllSameRandom:
                    rbAngleAllRandom.Checked = true;
                    break;
            }

            // This raises cbAllowTransectOverlap_CheckedChanged only if the value differs from the
            // designer's true. The if/else below sets the spacing controls explicitly so that both
            // cases end in the same state.
            cbAllowTransectOverlap.Checked = ToolSettings.Parameters.overlap;

            if (ToolSettings.Parameters.overlap) {
                // Transect overlap allowed
                lblMinTransSpacing.Enabled = false;
                tbMinTransectSpacing.Enabled = false;
            }
            else {
                lblMinTransSpacing.Enabled = true;
                tbMinTransectSpacing.Enabled = true;
            }

            // The spacing text is filled even when the box is disabled. GetCurrentTransectSettings
            // reads it either way.
            tbMinTransectSpacing.Text = ToolSettings.Parameters.spacing.ToString();
            tbMinEdgeTransectSpacing.Text = ToolSettings.Parameters.edgespacing.ToString();

            tbMinPointSpacing.Text = ToolSettings.Parameters.spacing.ToString();
            tbMinEdgePointSpacing.Text = ToolSettings.Parameters.edgespacing.ToString();

            // The config's maxtransecttries fills the box labelled "Max Sample Seeds". Both
            // generate paths read it back from that box.
            tbMaxSampleSeedTries.Text = ToolSettings.Process.maxtransecttries.ToString();
            tbMaxStartSeeds.Text = ToolSettings.Process.maxseedstartpoints.ToString();
            tbMaxEndSeeds.Text = ToolSettings.Process.maxseedendpoints.ToString();

            tbSampleCountWarningThreshold.Text =
                ToolSettings.Process.samplecountwarningthreshold.ToString();

            cbLabelSamples.Checked = ToolSettings.Parameters.labelling;

            tbMagDecl.Text = ToolSettings.Parameters.magneticdeclination.ToString();

            // An enum value outside these three cases leaves the designer's default, Always Add.
            switch (ToolSettings.Parameters.addtodataview) {
                case SampleSettings.enumDataViewAdd.AutoAdd:
                    rbAutoAdd.Checked = true;
                    break;
                case SampleSettings.enumDataViewAdd.NeverAdd:
                    rbNeverAdd.Checked = true;
                    break;
                case SampleSettings.enumDataViewAdd.Prompt:
                    rbPrompt.Checked = true;
                    break;
            }

            // The field group follows the checkbox here as well, because the CheckedChanged
            // handler does not fire when the loaded value equals the designer's unchecked state.
            cbSpatialJoin.Checked = ToolSettings.Parameters.spatialjoin;
            gbFields.Enabled = cbSpatialJoin.Checked;

            // When no config path is known, the Edit button is disabled and the box is left empty,
            // so Notepad is never started with an empty path.
            if (!string.IsNullOrEmpty(ToolSettings.ConfigFilePath)) {
                tbHelpConfigFileLocation.Text = ToolSettings.ConfigFilePath;
                btnHelpConfigFileEdit.Enabled = true;
            }
            else {
                tbHelpConfigFileLocation.Text = "";
                btnHelpConfigFileEdit.Enabled = false;
            }

            // Version labels show ThisAddIn.Version and the executing assembly's version.
            lblAddinVersion.Text = string.Format("Add-in Version: {0}", ThisAddIn.Version);
            lblAssemblyVersion.Text = string.Format("Assembly Version: {0}", Assembly.GetExecutingAssembly().GetName().Version);
        }

        /// <summary>
        ///     Gets the layers for the combo boxes
        /// </summary>
        private void GetLayers() {
            // Get Feature Layers that have Selected Objects

            var cSelFeatLayerArraylist = Utility.get_SelectedFeatureLayers(cMap);

            // Setting DataSource and then SelectedIndex 0 raises
            // cbSPJoinLayers_SelectedIndexChanged, which reloads and ticks clbFields. When nothing
            // is selected, the combo keeps its previous list and is only disabled.
            if (cSelFeatLayerArraylist.Count > 0) {
                cbSPJoinLayers.DataSource = cSelFeatLayerArraylist;
                cbSPJoinLayers.SelectedIndex = 0;
                cbSPJoinLayers.Enabled = true;
            }
            else {
                cbSPJoinLayers.Enabled = false;
            }

            var cPolygonFeatLayerArraylist = new ArrayList();

            // Each entry is treated as a layer name, looked up on the map, and kept only if the
            // layer's feature class is polygon. For example, selections on a polygon layer
            // "Parcels" and a point layer "Wells" put both names in the join combo but only
            // "Parcels" in the two sampling combos.
            foreach (string layerName in cSelFeatLayerArraylist) {
                var cFeatLayer = Utility.get_FeatureLayer(layerName, cMap);

                if (cFeatLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolygon) {
                    cPolygonFeatLayerArraylist.Add(cFeatLayer.Name);
                }
            }

            // Get Polygon Feature Layers
            if (cPolygonFeatLayerArraylist.Count > 0) {
                // This combo and cbLayerToSample are bound to the same ArrayList instance. Through
                // the form's shared BindingContext they share one position, so picking a layer in
                // one combo also moves the other.
                this.cbLayerToTransect.DataSource = cPolygonFeatLayerArraylist;
                this.cbLayerToTransect.SelectedIndex = 0;
                this.cbLayerToTransect.Enabled = true;
                this.btnGenerateTransects.Enabled = true;
            } else {
                this.cbLayerToTransect.Enabled = false;
                // With no polygon layer selected, the hint text is shown and Generate is disabled.
                // This keeps GetCurrentTransectSettings from reading a missing SelectedItem.
                this.cbLayerToTransect.Text = "Ensure a Polygon Layer has a Selection";
                this.btnGenerateTransects.Enabled = false;
            }

            // The point tab follows the same rule as the transect tab. Both Generate buttons are
            // enabled or disabled together.
            if (cPolygonFeatLayerArraylist.Count > 0) {
                cbLayerToSample.DataSource = cPolygonFeatLayerArraylist;
                cbLayerToSample.SelectedIndex = 0;
                cbLayerToSample.Enabled = true;
                btnGeneratePoints.Enabled = true;
            }
            else {
                cbLayerToSample.Enabled = false;
                cbLayerToSample.Text = "Ensure a Polygon Layer has a Selection";
                btnGeneratePoints.Enabled = false;
            }
        }

        #endregion

        #region Event Handling

        private void frmTransectTool_Load(object sender, EventArgs e) {
            // The focus map at open time is used for the form's whole life, even if the user later
            // changes the focus map.
            cMap = ArcMap.Document.FocusMap;

            // Null when the config file is missing; its message has been shown already.
            ToolSettings = LoadConfigurationFile();

            // Closing here still raises FormClosing, which runs its unsubscribe code while the
            // four delegate fields are still null.
            if (ToolSettings == null) {
                this.Close();
                return;
            }

            // Defaults are applied before the layer lists are filled. The lists are filled once
            // before the subscriptions, so later map events only refresh them.
            LoadDefaultFormSettings();
            GetLayers();

            // The layer lists follow the map's selection and contents.
            m_ActiveViewEventsSelectionChanged = new IActiveViewEvents_SelectionChangedEventHandler(OnActiveViewEventsChanged);
            m_ActiveViewEventsContentsChanged = new IActiveViewEvents_ContentsChangedEventHandler(OnActiveViewEventsChanged);
            m_ActiveViewEventsItemAdded = new IActiveViewEvents_ItemAddedEventHandler(OnActiveViewEventsChanged);
            m_ActiveViewEventsItemDeleted = new IActiveViewEvents_ItemDeletedEventHandler(OnActiveViewEventsChanged);

            // The map is cast to its active-view event interface to subscribe.
            // frmTransectTool_FormClosing uses the same cast to unsubscribe.
            var activeViewEvents = (IActiveViewEvents_Event)cMap;
            activeViewEvents.SelectionChanged += m_ActiveViewEventsSelectionChanged;
            activeViewEvents.ContentsChanged += m_ActiveViewEventsContentsChanged;
            activeViewEvents.ItemAdded += m_ActiveViewEventsItemAdded;
            activeViewEvents.ItemDeleted += m_ActiveViewEventsItemDeleted;
        }

        /// <summary>
        /// Removing the handlers stops the map from holding this form and calling GetLayers on its
        /// controls after it closes.
        /// </summary>
        private void frmTransectTool_FormClosing(object sender, FormClosingEventArgs e) {
            var activeViewEvents = (IActiveViewEvents_Event)cMap;
            activeViewEvents.SelectionChanged -= m_ActiveViewEventsSelectionChanged;
            activeViewEvents.ContentsChanged -= m_ActiveViewEventsContentsChanged;
            activeViewEvents.ItemAdded -= m_ActiveViewEventsItemAdded;
            activeViewEvents.ItemDeleted -= m_ActiveViewEventsItemDeleted;
        }

        private void btnGenerateTransects_Click(object sender, EventArgs e) {
            try {
                // Get input settings
                GeneratorSettings = GetCurrentTransectSettings();
                // Only this run's samples can be saved, with these settings.
                GeneratedTransectArray = null;
                GeneratedPointArray = null;

                // Disable Settings Form
                this.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                // True only when settings validate and at least one transect is produced. That
                // result alone decides whether Save becomes available.
                bool bolGenerated = GenerateTransects();

                this.Cursor = Cursors.Default;
                this.Enabled = true;

                this.btnStore.Enabled = bolGenerated;
            }
            catch (Exception ex) {
                // Exceptions land here, for example a FormatException or OverflowException from
                // Convert on a box's text, or one from the generator or map refresh. The cursor
                // and the form are restored before the message.
                this.Cursor = Cursors.Default;
                this.Enabled = true;

                // The message adds the inner exception's message when one exists, and an empty
                // string otherwise.
                MessageBox.Show("An Error Occurred Generating the Parameters: " + Environment.NewLine + ex.Message + Environment.NewLine + (ex.InnerException != null ? ex.InnerException.Message : string.Empty), Static.DialogTitle);
            }
        }

        /// <summary>
        /// Same flow as btnGenerateTransects_Click, but it builds point settings and calls
        /// GeneratePoints.
        /// </summary>
        private void btnGeneratePoints_Click(object sender, EventArgs e) {
            try {
                // Get input settings
                GeneratorSettings = GetCurrentPointSettings();
                // Only this run's samples can be saved, with these settings.
                GeneratedTransectArray = null;
                GeneratedPointArray = null;

                // Disable Settings Form
                this.Enabled = false;
                this.Cursor = Cursors.WaitCursor;

                bool bolGenerated = this.GeneratePoints();

                this.Cursor = Cursors.Default;
                this.Enabled = true;

                this.btnStore.Enabled = bolGenerated;
            }
            catch (Exception ex) {
                this.Cursor = Cursors.Default;
                this.Enabled = true;

                MessageBox.Show("An Error Occurred Generating the Parameters: " + Environment.NewLine + ex.Message + Environment.NewLine + (ex.InnerException != null ? ex.InnerException.Message : string.Empty), Static.DialogTitle);
            }
        }

        /// <summary>
        /// Builds a Points-type Settings from the Points tab and the shared Advanced and Spatial
        /// Joining tabs. Overlap, length and end-seed values are not set here and keep the
        /// constructor's values.
        /// </summary>
        private Settings GetCurrentPointSettings() {
            var objSettings = new Settings(Settings.Type.Points);

            // SelectedItem is the layer name shown in the combo. If no polygon layer is listed it
            // is null, ToString throws, and the click handler reports the error.
            objSettings.Process.layertoprocess = Utility.get_FeatureLayer(cbLayerToSample.SelectedItem.ToString(), cMap);

            // Layout
            if (rbLayoutPointRandom.Checked) {
                objSettings.Parameters.layouttype = SampleSettings.enumLayoutType.Random;
            }
            else if (rbLayoutPointFishnet.Checked) {
                objSettings.Parameters.layouttype = SampleSettings.enumLayoutType.Fishnet;
            }
            else if (rbLayoutPointRegular.Checked) {
                objSettings.Parameters.layouttype = SampleSettings.enumLayoutType.Regular;
            }

            // Number
            objSettings.Parameters.number = Convert.ToInt32(tbPointNumber.Text);

            // Spacing           
            objSettings.Parameters.spacing = Convert.ToDouble(tbMinPointSpacing.Text);
            objSettings.Parameters.edgespacing = Convert.ToDouble(tbMinEdgePointSpacing.Text);       

            // Orientation
            objSettings.Parameters.azimuthtype = SampleSettings.enumOrientationType.AllSameRandom;
            // Point azimuth mode is always AllSameRandom. Min and max are read even when Random or
            // Regular layout has disabled the boxes, so their last text is still sent.
            objSettings.Parameters.minazimuth = Convert.ToDouble(tbMinPointAzimuth.Text);
            objSettings.Parameters.maxazimuth = Convert.ToDouble(tbMaxPointAzimuth.Text);

            // Add to Data View
            if (rbAutoAdd.Checked) {
                // The data-view choice comes from the Advanced tab. It is shared with transects.
                objSettings.Parameters.addtodataview = SampleSettings.enumDataViewAdd.AutoAdd;
            }
            else if (rbPrompt.Checked) {
                objSettings.Parameters.addtodataview = SampleSettings.enumDataViewAdd.Prompt;
            }
            else if (rbNeverAdd.Checked) {
                objSettings.Parameters.addtodataview = SampleSettings.enumDataViewAdd.NeverAdd;
            }

            // Seed Tries
            objSettings.Process.maxtransecttries = Convert.ToInt32(tbMaxSampleSeedTries.Text);

            // Start Seeds
            objSettings.Process.maxseedstartpoints = Convert.ToInt32(tbMaxStartSeeds.Text);

            // Sample Warning Count
            objSettings.Process.samplecountwarningthreshold = Convert.ToInt32(tbSampleCountWarningThreshold.Text);

            // Labelling
            objSettings.Parameters.labelling = cbLabelSamples.Checked;
            // Labelling style and storage come from the loaded config, not from any control.
            objSettings.Label = ToolSettings.Label;

            // Declination
            objSettings.Parameters.magneticdeclination = Convert.ToDouble(tbMagDecl.Text);

            // Spatial Join
            objSettings.Parameters.spatialjoin = cbSpatialJoin.Checked;

            // The field list is created only when spatial join is on. Otherwise fieldstostore
            // keeps whatever the Settings constructor gave it.
            if (objSettings.Parameters.spatialjoin) {
                objSettings.Process.fieldstostore = new ArrayList();
                // CheckedItems holds the bound field-name strings set by
                // cbSPJoinLayers_SelectedIndexChanged, so the cast to string holds.
                foreach (string strField in this.clbFields.CheckedItems) {
                    objSettings.Process.fieldstostore.Add(strField);
                }
            }

            // Storage
            objSettings.Storage = ToolSettings.Storage;

            return objSettings;
        }

        /// <summary>
        /// Builds a Transects-type Settings from the Transects tab plus the shared tabs. Unlike the
        /// point version, it also carries length, length type, overlap and end seeds.
        /// </summary>
        private Settings GetCurrentTransectSettings() {
            var objSettings = new Settings(Settings.Type.Transects);

            // The transect layer is looked up by the name in the combo. This is the only layer the
            // generator samples.
            objSettings.Process.layertoprocess = Utility.get_FeatureLayer(cbLayerToTransect.SelectedItem.ToString(), cMap);

            if (rbLayoutTransectRandom.Checked) {
                objSettings.Parameters.layouttype = SampleSettings.enumLayoutType.Random;
            }
            else if (rbLayoutTransectParallel.Checked) {
                objSettings.Parameters.layouttype = SampleSettings.enumLayoutType.Parallel;
            }
            else if (rbLayoutTransectFishnet.Checked) {
                objSettings.Parameters.layouttype = SampleSettings.enumLayoutType.Fishnet;
            }
            else if (rbLayoutTransectRegular.Checked) {
                objSettings.Parameters.layouttype = SampleSettings.enumLayoutType.Regular;
            }

            objSettings.Parameters.number = Convert.ToInt32(tbTransectNumber.Text);

            objSettings.Parameters.minlength = Convert.ToDouble(tbMinTransLength.Text);
            objSettings.Parameters.maxlength = Convert.ToDouble(tbMaxTransLength.Text);

            // The length boxes are read above even when Edge to Edge has disabled them, so their
            // text must still convert.
            if (rbLengthMeasured.Checked) {
                objSettings.Parameters.lengthtype = SampleSettings.enumLengthType.Measured;
            }
            else if (rbLengthEdge.Checked) {
                objSettings.Parameters.lengthtype = SampleSettings.enumLengthType.EdgeToEdge;
            }

            // Spacing is read whether or not overlap is allowed, even though overlap disables its
            // box.
            objSettings.Parameters.overlap = cbAllowTransectOverlap.Checked;

            objSettings.Parameters.edgespacing = Convert.ToDouble(tbMinEdgeTransectSpacing.Text);
            objSettings.Parameters.spacing = Convert.ToDouble(tbMinTransectSpacing.Text);

            objSettings.Parameters.minazimuth = Convert.ToDouble(tbMinTransectAzimuth.Text);
            objSettings.Parameters.maxazimuth = Convert.ToDouble(tbMaxTransectAzimuth.Text);

            // Note the pairing: "All Random" maps to AllSameRandom (one shared random bearing)
            // and "Each Random" maps to AllRandom (a bearing per transect), as
            // LoadDefaultFormSettings loads the defaults.
            if (rbAngleAllSet.Checked) {
                objSettings.Parameters.azimuthtype = SampleSettings.enumOrientationType.AllSame;
            }
            else if (rbAngleAllRandom.Checked) {
                objSettings.Parameters.azimuthtype = SampleSettings.enumOrientationType.AllSameRandom;
            }
            else if (rbAngleEachRandom.Checked) {
                objSettings.Parameters.azimuthtype = SampleSettings.enumOrientationType.AllRandom;
            }

            // The same three-way mapping as the point settings.
            if (rbAutoAdd.Checked) {
                objSettings.Parameters.addtodataview = SampleSettings.enumDataViewAdd.AutoAdd;
            }
            else if (rbPrompt.Checked) {
                objSettings.Parameters.addtodataview = SampleSettings.enumDataViewAdd.Prompt;
            }
            else if (rbNeverAdd.Checked) {
                objSettings.Parameters.addtodataview = SampleSettings.enumDataViewAdd.NeverAdd;
            }

            // The three seed limits come from the Advanced tab. Only transects use the end-seed
            // limit.
            objSettings.Process.maxtransecttries = Convert.ToInt32(tbMaxSampleSeedTries.Text);
            objSettings.Process.maxseedstartpoints = Convert.ToInt32(tbMaxStartSeeds.Text);
            objSettings.Process.maxseedendpoints = Convert.ToInt32(tbMaxEndSeeds.Text);

            objSettings.Process.samplecountwarningthreshold = Convert.ToInt32(tbSampleCountWarningThreshold.Text);

            objSettings.Parameters.labelling = cbLabelSamples.Checked;

            objSettings.Parameters.magneticdeclination = Convert.ToDouble(tbMagDecl.Text);

            objSettings.Parameters.spatialjoin = this.cbSpatialJoin.Checked;

            // Label and Storage come from ToolSettings, and Storage is later used by SampleStorage
            // through GeneratorSettings.
            objSettings.Label = ToolSettings.Label;
            objSettings.Storage = ToolSettings.Storage;

            if (objSettings.Parameters.spatialjoin) {
                objSettings.Process.fieldstostore = new ArrayList();
                foreach (string strField in this.clbFields.CheckedItems) {
                    objSettings.Process.fieldstostore.Add(strField);
                }
            }

            return objSettings;
        }

        /// <summary>
        /// Returns true only when ValidateSettings passes and the generator returns a non-empty
        /// array. When validation fails, nothing is shown here and false is returned.
        /// </summary>
        private bool GeneratePoints() {
            PointGenerator cPointGenerator = null;

            bool bolExportToShapefile = false;

            try {
                // Initialise point generator
                cPointGenerator = new PointGenerator {
                    Map = cMap, 
                    Settings = GeneratorSettings
                };

                // GeneratorSettings must already be set by btnGeneratePoints_Click. This method
                // reads no controls itself.
                if (cPointGenerator.ValidateSettings()) {
                    this.GeneratedPointArray = cPointGenerator.GeneratePoints();

                    // A null or empty result leaves Save disabled and shows an error.
                    if ((GeneratedPointArray != null) && (GeneratedPointArray.Count > 0)) {
                        bolExportToShapefile = true;
                    }
                    else {
                        MessageBox.Show("No Points were Generated", 
                                        Static.DialogTitle, 
                                        MessageBoxButtons.OK, 
                                        MessageBoxIcon.Error);
                    }
                }
            }
            finally {
                ((IActiveView)this.cMap).PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
                // The finally block redraws the graphics phase whether generation succeeded,
                // failed validation or threw. An exception then still propagates to the click
                // handler.
                cPointGenerator = null;
            }

            return bolExportToShapefile;
        }

        /// <summary>
        /// Mirrors GeneratePoints for transects, storing the result in GeneratedTransectArray.
        /// </summary>
        private bool GenerateTransects() {
            TransectGenerator cTransectGenerator;

            var bolExportToShapefile = false;

            try {
                // Initialise transect generator
                cTransectGenerator = new TransectGenerator {
                    Map = cMap, 
                    Settings = GeneratorSettings
                };

                if (cTransectGenerator.ValidateSettings()) {
                    this.GeneratedTransectArray = cTransectGenerator.GenerateTransects();

                    if ((GeneratedTransectArray != null) && (GeneratedTransectArray.Count > 0)) {
                        bolExportToShapefile = true;
                    }
                    else {
                        MessageBox.Show("No Transects were Generated", 
                                        Static.DialogTitle, 
                                        MessageBoxButtons.OK, 
                                        MessageBoxIcon.Error);
                    }

                    ((IActiveView)this.cMap).PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
                }
            }
            finally {
                ((IActiveView)this.cMap).PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
                // The refresh in this finally runs on every path, including when the generator
                // throws.
                cTransectGenerator = null;
            }

            return bolExportToShapefile;
        }
        #endregion

        /// <summary>
        /// Removes the tool's graphics from the map before closing. Any exception from either call
        /// is discarded, so if the delete throws the form stays open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            try {
                Utility.DeleteAllActiveLayerGraphics(this.cMap);

                this.Close();
            }
            catch (Exception) {

            }
        }

        /// <summary>
        /// Builds the storage object for the current mode, gives it the matching array, the map and
        /// the run's settings, and saves.
        /// </summary>
        private void btnStore_Click(object sender, EventArgs e) {
            var cSampleStorage = new SampleStorage(SampleMode);

            try {
                // The mode comes from the current tab, whose Save is enabled only when the last
                // generate produced that tab's samples.
                switch (SampleMode) {
                    case (enumSampleMode.Transect):

                        cSampleStorage.SampleArray = (GeneratedTransectArray);

                        break;
                    case (enumSampleMode.Point):

                        cSampleStorage.SampleArray = (GeneratedPointArray);

                        break;
                    default:
                        // Reached only by an enumSampleMode value outside the two members, for
                        // example one made by a cast.
                        throw new ArgumentOutOfRangeException();
                }   

                cSampleStorage.Map = cMap;
                // The settings are those of the last Generate click. Edits made to the controls
                // since then do not affect the save.
                cSampleStorage.Settings = this.GeneratorSettings;

                // StoreSamples reports success as a bool. A false result produces a message and
                // does not throw.
                var blnSaved = cSampleStorage.StoreSamples();

                if (!blnSaved) {
                    MessageBox.Show("Transects were not Saved", 
                                    Static.DialogTitle, 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Error);
                }

                ((IActiveView)cMap).PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
            }
            catch (Exception ex) {
                // Exceptions from storage or refresh are reported, and the generated array is
                // kept, so Save can be tried again.
                MessageBox.Show("An Error Occurred Saving the Parameters: " + Environment.NewLine + ex.Message, Static.DialogTitle);
            }
        }

        /// <summary>
        /// Loads the chosen join layer's fields into clbFields and ticks them. It runs whenever
        /// GetLayers rebinds the combo, so ticks are reset to all on each map change.
        /// </summary>
        private void cbSPJoinLayers_SelectedIndexChanged(object sender, EventArgs e) {
            var selectedLayers = new ArrayList { cbSPJoinLayers.SelectedItem };
            var fieldNames = new ArrayList();
            IFeatureLayer cTmpFeatLayer = null;
            IField cField = null;

            try {
                // Populate the field list with the field names of the chosen layer
                foreach (string strLayerName in selectedLayers) {
                    // Cast the selected item to a layer
                    cTmpFeatLayer = Utility.get_FeatureLayer(strLayerName, cMap);

                    // Get the field names and add to the field list.
                    for (int intField = 0; intField <= cTmpFeatLayer.FeatureClass.Fields.FieldCount - 1; intField++) {
                        // Fields are read by index from 0 to FieldCount-1. OID and geometry fields
                        // are left out; both tests are evaluated, and the result is the same as
                        // with &&.
                        cField = cTmpFeatLayer.FeatureClass.Fields.get_Field(intField);

                        // Don't add object ids and geometry
                        if (!Equals(cField.Type, esriFieldType.esriFieldTypeOID) & !Equals(cField.Type, esriFieldType.esriFieldTypeGeometry)) {
                            // Example: fields OBJECTID (OID), Shape (geometry), NAME and AREA
                            // produce the list NAME, AREA.
                            fieldNames.Add(cField.Name);
                        }
                    }

                    // Bind before ticking, as binding a list clears its ticks.
                    clbFields.DataSource = fieldNames;

                    string strFieldName = null;

                    // Check all the fields
                    for (int intItem = 0; intItem <= this.clbFields.Items.Count - 1; intItem++) {
                        // Items are the bound strings, so ToString returns the field name.
                        strFieldName = this.clbFields.Items[intItem].ToString();

                        // A remaining field named "shape" in any letter case is listed but left
                        // unticked. Every other field starts ticked.
                        if (strFieldName.ToLower() != "shape") {
                            this.clbFields.SetItemChecked(intItem, true);
                        }
                    }
                }

                // Repaints the list after the bind and the ticks.
                clbFields.Refresh();
            }
            catch (Exception) {
                // Errors from layer or field lookup are rethrown out of the event handler.
                throw;
            }
        }

        private void cbSpatialJoin_CheckedChanged(object sender, EventArgs e) {
            // Field selection is editable only while spatial join is on. This matches the rule
            // that the Get...Settings methods collect fields only in that case.
            this.gbFields.Enabled = this.cbSpatialJoin.Checked;
        }

        private void cbAllowTransectOverlap_CheckedChanged(object sender, EventArgs e) {
            // The minimum spacing box is usable only when overlap is not allowed.
            if (cbAllowTransectOverlap.Checked) {
                // Transect overlap allowed
                lblMinTransSpacing.Enabled = false;
                tbMinTransectSpacing.Enabled = false;
            }
            else {
                // No transect overlap
                lblMinTransSpacing.Enabled = true;
                tbMinTransectSpacing.Enabled = true;
            }
        }

        private void rbTransectAzimuth_CheckedChanged(object sender, EventArgs e) {
            // One handler serves all three angle buttons and tells them apart by control Name, so
            // renaming a button silently drops its branch. It does not test rb.Checked; it relies
            // on WinForms unchecking the siblings before raising the newly checked button's event,
            // so the last call reflects the new choice.
            var rb = (RadioButton) sender;

            if (rb.Name == "rbAngleAllSet") {
                // Transect All Same                
                lblMaxAzimuth.Enabled = false;
                tbMaxTransectAzimuth.Enabled = false;
            }
            else if (rb.Name == "rbAngleAllRandom") {
                // Transect All Random                
                lblMaxAzimuth.Enabled = true;
                tbMaxTransectAzimuth.Enabled = true;
            }
            else if (rb.Name == "rbAngleEachRandom") {
                // Transect Each Random
                lblMaxAzimuth.Enabled = true;
                tbMaxTransectAzimuth.Enabled = true;
            }
        }

        private void btnHelpPDF_Click(object sender, EventArgs e) {
            // Looks for the help PDF beside the DLL. If that file is missing, it retries the name
            // with spaces written as %20.
            string strAssemblyDir = GetAssemblyDirectoryName();

            var pdfPath = strAssemblyDir + @"\" + Static.helpPDFFileName;
            
            // Debug.Write is compiled only into debug builds. It logs each path tried.
            System.Diagnostics.Debug.Write(pdfPath);

            if (!File.Exists(pdfPath))
            {
                pdfPath = strAssemblyDir + @"\" + Static.helpPDFFileName.Replace(" ", "%20");
                System.Diagnostics.Debug.Write(pdfPath);
            }

            try
            {         
                // Process.Start with a document path opens it in the associated viewer. If neither
                // name exists, the failure is reported in the catch below.
                System.Diagnostics.Process.Start(pdfPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("An Error Occurred Opening the Help PDF: " + Environment.NewLine + ex.Message, Static.DialogTitle);
            }
        }

        private void rbLengthEdge_CheckedChanged(object sender, EventArgs e) {
            // Edge to Edge derives length from the polygon, so the min and max length boxes are
            // disabled.
            this.EnableLengthMeasuredControls(false);
        }

        /// <summary>
        /// Enables or disables the min and max length labels and boxes together.
        /// </summary>
        private void EnableLengthMeasuredControls(bool enabled) {
            lblMinTransLength.Enabled = enabled;
            tbMinTransLength.Enabled = enabled;
            lblMaxTransLength.Enabled = enabled;
            tbMaxTransLength.Enabled = enabled;
        }

        private void rbLengthMeasured_CheckedChanged(object sender, EventArgs e) {
            // CheckedChanged fires for both length buttons on a switch, and the newly checked one
            // fires last and decides the final state.
            this.EnableLengthMeasuredControls(true);
        }

        private void rbLayoutRandom_CheckedChanged(object sender, EventArgs e) {
            // These handlers also run when their button is unchecked. Leaving Parallel for Random
            // first runs EnableOffsetLayoutControls, which forces Edge to Edge and clears overlap,
            // and then re-enables controls without restoring those values.
            lblNumOfTransects.Enabled = true;
            tbTransectNumber.Enabled = true;

            this.EnableRandomLayoutControls();
        }

        private void rbLayoutParallel_CheckedChanged(object sender, EventArgs e)
        {
            // Parallel and Fishnet share one rule set, described in EnableOffsetLayoutControls.
            this.EnableOffsetLayoutControls();
        }

        private void rbLayoutFishnet_CheckedChanged(object sender, EventArgs e) {
            this.EnableOffsetLayoutControls();
        }

        private void rbLayoutTransectRegular_CheckedChanged(object sender, EventArgs e)
        {
            // Regular layout locks length to Measured, overlap on and azimuth to All Set or All
            // Random.
            this.EnableRegularLayoutControls();
        }

        private void EnableRegularLayoutControls()
        {
            lblNumOfTransects.Enabled = true;
            tbTransectNumber.Enabled = true;

            // Unchecking Edge to Edge and then checking Measured raises both length handlers.
            // Measured runs last, so the length boxes end up enabled.
            rbLengthEdge.Checked = false;
            rbLengthEdge.Enabled = false;

            rbLengthMeasured.Checked = true;

            // Forcing overlap on raises cbAllowTransectOverlap_CheckedChanged, which disables the
            // spacing box, and the checkbox is then locked.
            cbAllowTransectOverlap.Checked = true;
            cbAllowTransectOverlap.Enabled = false;

            // Each Random is not allowed here. If it was selected, All Set takes over, which also
            // disables the max azimuth box through rbTransectAzimuth_CheckedChanged.
            if (rbAngleEachRandom.Checked)
            {
                rbAngleAllSet.Checked = true;
            }

            rbAngleEachRandom.Enabled = false;
        }

        /// <summary>
        /// Only re-enables controls. Values forced by a previous layout stay as they were.
        /// </summary>
        private void EnableRandomLayoutControls()
        {
            lblNumOfTransects.Enabled = true;
            tbTransectNumber.Enabled = true;
            rbLengthEdge.Enabled = true;
            cbAllowTransectOverlap.Enabled = true;
            rbAngleEachRandom.Enabled = true;
        }

        /// <summary>
        /// Offset layouts ignore the count, and they force Edge to Edge length, no overlap and no
        /// per-transect random angle.
        /// </summary>
        private void EnableOffsetLayoutControls() {
            lblNumOfTransects.Enabled = false;
            tbTransectNumber.Enabled = false;
            // Checking Edge to Edge raises rbLengthEdge_CheckedChanged, which disables the min and
            // max length boxes.
            rbLengthEdge.Checked = true;
            rbLengthEdge.Enabled = true;

            // Clearing overlap raises its handler, which enables the spacing box. The checkbox is
            // then locked.
            cbAllowTransectOverlap.Checked = false;
            cbAllowTransectOverlap.Enabled = false;

            if (rbAngleEachRandom.Checked) {
                rbAngleAllSet.Checked = true;
            }

            // The same angle fallback as EnableRegularLayoutControls.
            rbAngleEachRandom.Enabled = false;
        }

        private void rbLayoutPointRandom_CheckedChanged(object sender, EventArgs e) {
            // Random points use count and spacing but no azimuth. The azimuth boxes are still read
            // into the settings at Generate.
            tbMinPointAzimuth.Enabled = false;
            lblMinPointAzimuth.Enabled = false;
            tbMaxPointAzimuth.Enabled = false;
            lblMaxPointAzimuth.Enabled = false;

            lblMinPointSpacing.Enabled = true;
            tbMinPointSpacing.Enabled = true;
            tbPointNumber.Enabled = true;
            lblPointNumber.Enabled = true;
        }

        private void rbLayoutPointRegular_CheckedChanged(object sender, EventArgs e) {
            // Regular points use only the count. Spacing and azimuth are disabled.
            this.tbMinPointAzimuth.Enabled = false;
            this.lblMinPointAzimuth.Enabled = false;
            this.tbMaxPointAzimuth.Enabled = false;
            this.lblMaxPointAzimuth.Enabled = false;

            this.lblMinPointSpacing.Enabled = false;
            this.tbMinPointSpacing.Enabled = false;
            this.tbPointNumber.Enabled = true;
            this.lblPointNumber.Enabled = true;
        }

        private void rbLayoutPointFishnet_CheckedChanged(object sender, EventArgs e) {
            // Fishnet points use spacing and azimuth, and the count is disabled.
            tbMinPointAzimuth.Enabled = true;
            lblMinPointAzimuth.Enabled = true;
            tbMaxPointAzimuth.Enabled = true;
            lblMaxPointAzimuth.Enabled = true;

            lblMinPointSpacing.Enabled = true;
            tbMinPointSpacing.Enabled = true;
            tbPointNumber.Enabled = false;
            lblPointNumber.Enabled = false;
        }

        private void tcTransectTool_SelectedIndexChanged(object sender, EventArgs e) {
            // The tab is identified by its lowercased caption. Renaming a tab's Text changes which
            // branch runs.
            if (tcTransectTool.SelectedTab.Text.ToLower() == "transects")
            {
                // Save is re-enabled on this tab only if the last run left transects. A point run
                // has nulled them.
                this.btnStore.Enabled = (GeneratedTransectArray != null) && (GeneratedTransectArray.Count > 0);
                // SampleMode decides which generated array btnStore_Click saves. Before any tab
                // change it holds the enum default, Transect.
                SampleMode = enumSampleMode.Transect;
                this.btnStore.Text = "Save Transects";
                this.btnStore.Visible = true;
            }
            else if (tcTransectTool.SelectedTab.Text.ToLower() == "points")
            {
                // The Points tab mirrors the Transects tab, switching Save to the point array.
                this.btnStore.Enabled = (GeneratedPointArray != null) && (GeneratedPointArray.Count > 0);
                this.btnStore.Text = "Save Points";
                SampleMode = enumSampleMode.Point;
                this.btnStore.Visible = true;
            }
            else
            {
                // Tabs other than these two hide Save and leave SampleMode at its last value.
                this.btnStore.Enabled = false;
                this.btnStore.Text = "Unavailable";
                this.btnStore.Visible = false;
             }
        }

        private static void ShowValidationErrorMessage(string errorMsg) {
            // All validation failures use this modal error box with the tool's dialog title.
            MessageBox.Show(errorMsg, 
                            Static.DialogTitle, 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Error);
        }

        /// <summary>
        /// int.TryParse accepts only whole numbers in the Int32 range, with an optional sign and
        /// surrounding spaces. "2.5", "1e3" and "" all fail.
        /// </summary>
        private static bool IsNumeric(string value) {
            int num;

            return (int.TryParse(value, out num));
        }

        /// <summary>
        /// Shared by the count, length and spacing boxes. Each box's Tag supplies the name used in
        /// the message.
        /// </summary>
        private void tbInputNumber_Validating(object sender, CancelEventArgs e) {
            string errorMsg;
            string userInput = ((TextBox) sender).Text;

            bool isNumeric = IsNumeric(userInput);

            if (string.IsNullOrEmpty(userInput) || !isNumeric) {
                // Cancel keeps focus in the box, and a button click that would move focus out is
                // blocked. For example, "12.5" in the minimum length box gives "Minimum Length
                // value is not a number".
                e.Cancel = true;
                errorMsg = string.Format("{0} value is not a number", ((Control) sender).Tag);
                ShowValidationErrorMessage(errorMsg);
            }
        }

        /// <summary>
        /// Shared by the azimuth boxes. It accepts whole degrees from 0 to 359.
        /// </summary>
        private void tbInputAngle_Validating(object sender, CancelEventArgs e) {
            string errorMsg = null;
            string userInput = ((TextBox) sender).Text;

            bool isNumeric = IsNumeric(userInput);

            if (string.IsNullOrEmpty(userInput) || !isNumeric) {
                errorMsg = string.Format("{0} value is not a number", ((Control) sender).Tag);
            }
            else if ((Convert.ToInt32(userInput) < 0) || Convert.ToInt32(userInput) >= 360) {
                errorMsg = string.Format("{0} value is between 0 and 359 degrees", ((Control) sender).Tag);
            }

            if (!string.IsNullOrEmpty(errorMsg)) {
                e.Cancel = true;
                ShowValidationErrorMessage(errorMsg);
            }
        }

        private void btnHelpConfigFileEdit_Click(object sender, EventArgs e) {
            try {
                // Opens the config file path in Notepad. The button is enabled only when
                // LoadDefaultFormSettings found a path.
                System.Diagnostics.Process.Start("notepad.exe", this.ToolSettings.ConfigFilePath);
            }
            catch (Exception) {
                throw;
            }
        }

        private void btnClear_Click(object sender, EventArgs e) {
            // Clears the map graphics only. The generated arrays and Save's enabled state are
            // unchanged.
            Utility.DeleteAllActiveLayerGraphics(this.cMap);
        }
    }
}
