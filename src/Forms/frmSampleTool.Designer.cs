namespace TELLAVEL.Tools.RandomSampleGenerator.Forms
{
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class frmSampleTool
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
       }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSampleTool));
            this.gbTransectSpacing = new System.Windows.Forms.GroupBox();
            this.tbMinTransectSpacing = new System.Windows.Forms.TextBox();
            this.tbMinEdgeTransectSpacing = new System.Windows.Forms.TextBox();
            this.lblMinEdgeSpacing = new System.Windows.Forms.Label();
            this.cbAllowTransectOverlap = new System.Windows.Forms.CheckBox();
            this.lblMinTransSpacing = new System.Windows.Forms.Label();
            this.rbNeverAdd = new System.Windows.Forms.RadioButton();
            this.rbAutoAdd = new System.Windows.Forms.RadioButton();
            this.pbMagneticDeclination = new System.Windows.Forms.GroupBox();
            this.tbMagDecl = new System.Windows.Forms.TextBox();
            this.lblMagDecl = new System.Windows.Forms.Label();
            this.tcTransectTool = new System.Windows.Forms.TabControl();
            this.tcpTransects = new System.Windows.Forms.TabPage();
            this.gbLayout = new System.Windows.Forms.GroupBox();
            this.rbLayoutTransectRegular = new System.Windows.Forms.RadioButton();
            this.rbLayoutTransectFishnet = new System.Windows.Forms.RadioButton();
            this.rbLayoutTransectParallel = new System.Windows.Forms.RadioButton();
            this.rbLayoutTransectRandom = new System.Windows.Forms.RadioButton();
            this.gbTransectLayer = new System.Windows.Forms.GroupBox();
            this.cbLayerToTransect = new System.Windows.Forms.ComboBox();
            this.gbTransectNumber = new System.Windows.Forms.GroupBox();
            this.tbTransectNumber = new System.Windows.Forms.TextBox();
            this.lblNumOfTransects = new System.Windows.Forms.Label();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.rbAngleEachRandom = new System.Windows.Forms.RadioButton();
            this.rbAngleAllRandom = new System.Windows.Forms.RadioButton();
            this.rbAngleAllSet = new System.Windows.Forms.RadioButton();
            this.tbMinTransectAzimuth = new System.Windows.Forms.TextBox();
            this.tbMaxTransectAzimuth = new System.Windows.Forms.TextBox();
            this.lblMinAzimuth = new System.Windows.Forms.Label();
            this.lblMaxAzimuth = new System.Windows.Forms.Label();
            this.lblAzimuth = new System.Windows.Forms.Label();
            this.gbLength = new System.Windows.Forms.GroupBox();
            this.rbLengthMeasured = new System.Windows.Forms.RadioButton();
            this.rbLengthEdge = new System.Windows.Forms.RadioButton();
            this.tbMaxTransLength = new System.Windows.Forms.TextBox();
            this.tbMinTransLength = new System.Windows.Forms.TextBox();
            this.lblMaxTransLength = new System.Windows.Forms.Label();
            this.lblMinTransLength = new System.Windows.Forms.Label();
            this.btnGenerateTransects = new System.Windows.Forms.Button();
            this.tcpPoints = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbLayoutPointRegular = new System.Windows.Forms.RadioButton();
            this.rbLayoutPointFishnet = new System.Windows.Forms.RadioButton();
            this.rbLayoutPointRandom = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbLayerToSample = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tbPointNumber = new System.Windows.Forms.TextBox();
            this.lblPointNumber = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.tbMinPointAzimuth = new System.Windows.Forms.TextBox();
            this.lblMinPointAzimuth = new System.Windows.Forms.Label();
            this.tbMaxPointAzimuth = new System.Windows.Forms.TextBox();
            this.lblMaxPointAzimuth = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.tbMinPointSpacing = new System.Windows.Forms.TextBox();
            this.tbMinEdgePointSpacing = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblMinPointSpacing = new System.Windows.Forms.Label();
            this.btnGeneratePoints = new System.Windows.Forms.Button();
            this.tcpSpJoin = new System.Windows.Forms.TabPage();
            this.gbFields = new System.Windows.Forms.GroupBox();
            this.cbSPJoinLayers = new System.Windows.Forms.ComboBox();
            this.clbFields = new System.Windows.Forms.CheckedListBox();
            this.gbSPJoin = new System.Windows.Forms.GroupBox();
            this.cbSpatialJoin = new System.Windows.Forms.CheckBox();
            this.tcpAdvanced = new System.Windows.Forms.TabPage();
            this.gbAddToDataFrame = new System.Windows.Forms.GroupBox();
            this.rbPrompt = new System.Windows.Forms.RadioButton();
            this.gbProcessing = new System.Windows.Forms.GroupBox();
            this.tbSampleCountWarningThreshold = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbMaxEndSeeds = new System.Windows.Forms.TextBox();
            this.lblMaxEndSeeds = new System.Windows.Forms.Label();
            this.tbMaxStartSeeds = new System.Windows.Forms.TextBox();
            this.lblMaxStartSeeds = new System.Windows.Forms.Label();
            this.tbMaxSampleSeedTries = new System.Windows.Forms.TextBox();
            this.lblMaxTransectTries = new System.Windows.Forms.Label();
            this.gbLabelling = new System.Windows.Forms.GroupBox();
            this.cbLabelSamples = new System.Windows.Forms.CheckBox();
            this.tcpHelp = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.lblAssemblyVersion = new System.Windows.Forms.Label();
            this.lblAddinVersion = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.btnHelpConfigFileEdit = new System.Windows.Forms.Button();
            this.tbHelpConfigFileLocation = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnHelpPDF = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnStore = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.gbTransectSpacing.SuspendLayout();
            this.pbMagneticDeclination.SuspendLayout();
            this.tcTransectTool.SuspendLayout();
            this.tcpTransects.SuspendLayout();
            this.gbLayout.SuspendLayout();
            this.gbTransectLayer.SuspendLayout();
            this.gbTransectNumber.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.gbLength.SuspendLayout();
            this.tcpPoints.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.tcpSpJoin.SuspendLayout();
            this.gbFields.SuspendLayout();
            this.gbSPJoin.SuspendLayout();
            this.tcpAdvanced.SuspendLayout();
            this.gbAddToDataFrame.SuspendLayout();
            this.gbProcessing.SuspendLayout();
            this.gbLabelling.SuspendLayout();
            this.tcpHelp.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbTransectSpacing
            // 
            this.gbTransectSpacing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbTransectSpacing.Controls.Add(this.tbMinTransectSpacing);
            this.gbTransectSpacing.Controls.Add(this.tbMinEdgeTransectSpacing);
            this.gbTransectSpacing.Controls.Add(this.lblMinEdgeSpacing);
            this.gbTransectSpacing.Controls.Add(this.cbAllowTransectOverlap);
            this.gbTransectSpacing.Controls.Add(this.lblMinTransSpacing);
            this.gbTransectSpacing.Location = new System.Drawing.Point(8, 228);
            this.gbTransectSpacing.Name = "gbTransectSpacing";
            this.gbTransectSpacing.Size = new System.Drawing.Size(287, 82);
            this.gbTransectSpacing.TabIndex = 5;
            this.gbTransectSpacing.TabStop = false;
            this.gbTransectSpacing.Text = "Spacing";
            // 
            // tbMinTransectSpacing
            // 
            this.tbMinTransectSpacing.Enabled = false;
            this.tbMinTransectSpacing.Location = new System.Drawing.Point(206, 30);
            this.tbMinTransectSpacing.Name = "tbMinTransectSpacing";
            this.tbMinTransectSpacing.Size = new System.Drawing.Size(69, 23);
            this.tbMinTransectSpacing.TabIndex = 5;
            this.tbMinTransectSpacing.Tag = "Minimum Spacing";
            this.tbMinTransectSpacing.Text = "0";
            this.tbMinTransectSpacing.Validating += new System.ComponentModel.CancelEventHandler(this.tbInputNumber_Validating);
            // 
            // tbMinEdgeTransectSpacing
            // 
            this.tbMinEdgeTransectSpacing.Location = new System.Drawing.Point(206, 55);
            this.tbMinEdgeTransectSpacing.Name = "tbMinEdgeTransectSpacing";
            this.tbMinEdgeTransectSpacing.Size = new System.Drawing.Size(69, 23);
            this.tbMinEdgeTransectSpacing.TabIndex = 7;
            this.tbMinEdgeTransectSpacing.Tag = "Minimum Edge Spacing";
            this.tbMinEdgeTransectSpacing.Text = "0";
            this.tbMinEdgeTransectSpacing.Validating += new System.ComponentModel.CancelEventHandler(this.tbInputNumber_Validating);
            // 
            // lblMinEdgeSpacing
            // 
            this.lblMinEdgeSpacing.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.lblMinEdgeSpacing.Location = new System.Drawing.Point(9, 58);
            this.lblMinEdgeSpacing.Name = "lblMinEdgeSpacing";
            this.lblMinEdgeSpacing.Size = new System.Drawing.Size(135, 20);
            this.lblMinEdgeSpacing.TabIndex = 6;
            this.lblMinEdgeSpacing.Text = "Min Edge Spacing (m)";
            // 
            // cbAllowTransectOverlap
            // 
            this.cbAllowTransectOverlap.Checked = true;
            this.cbAllowTransectOverlap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAllowTransectOverlap.Location = new System.Drawing.Point(11, 15);
            this.cbAllowTransectOverlap.Name = "cbAllowTransectOverlap";
            this.cbAllowTransectOverlap.Size = new System.Drawing.Size(144, 18);
            this.cbAllowTransectOverlap.TabIndex = 4;
            this.cbAllowTransectOverlap.Text = "Allow Overlap";
            this.cbAllowTransectOverlap.CheckedChanged += new System.EventHandler(this.cbAllowTransectOverlap_CheckedChanged);
            // 
            // lblMinTransSpacing
            // 
            this.lblMinTransSpacing.Enabled = false;
            this.lblMinTransSpacing.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.lblMinTransSpacing.Location = new System.Drawing.Point(8, 35);
            this.lblMinTransSpacing.Name = "lblMinTransSpacing";
            this.lblMinTransSpacing.Size = new System.Drawing.Size(135, 14);
            this.lblMinTransSpacing.TabIndex = 0;
            this.lblMinTransSpacing.Text = "Min Spacing (m)";
            // 
            // rbNeverAdd
            // 
            this.rbNeverAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbNeverAdd.Location = new System.Drawing.Point(8, 36);
            this.rbNeverAdd.Name = "rbNeverAdd";
            this.rbNeverAdd.Size = new System.Drawing.Size(208, 16);
            this.rbNeverAdd.TabIndex = 10;
            this.rbNeverAdd.Text = "Never Add";
            // 
            // rbAutoAdd
            // 
            this.rbAutoAdd.Checked = true;
            this.rbAutoAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbAutoAdd.Location = new System.Drawing.Point(8, 16);
            this.rbAutoAdd.Name = "rbAutoAdd";
            this.rbAutoAdd.Size = new System.Drawing.Size(208, 16);
            this.rbAutoAdd.TabIndex = 9;
            this.rbAutoAdd.TabStop = true;
            this.rbAutoAdd.Text = "Always Add";
            // 
            // pbMagneticDeclination
            // 
            this.pbMagneticDeclination.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pbMagneticDeclination.Controls.Add(this.tbMagDecl);
            this.pbMagneticDeclination.Controls.Add(this.lblMagDecl);
            this.pbMagneticDeclination.Location = new System.Drawing.Point(8, 200);
            this.pbMagneticDeclination.Name = "pbMagneticDeclination";
            this.pbMagneticDeclination.Size = new System.Drawing.Size(285, 48);
            this.pbMagneticDeclination.TabIndex = 10;
            this.pbMagneticDeclination.TabStop = false;
            this.pbMagneticDeclination.Text = "Magnetic Declination ";
            // 
            // tbMagDecl
            // 
            this.tbMagDecl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMagDecl.Location = new System.Drawing.Point(195, 21);
            this.tbMagDecl.Name = "tbMagDecl";
            this.tbMagDecl.Size = new System.Drawing.Size(84, 23);
            this.tbMagDecl.TabIndex = 3;
            this.tbMagDecl.Text = "0";
            // 
            // lblMagDecl
            // 
            this.lblMagDecl.Location = new System.Drawing.Point(8, 23);
            this.lblMagDecl.Name = "lblMagDecl";
            this.lblMagDecl.Size = new System.Drawing.Size(136, 16);
            this.lblMagDecl.TabIndex = 2;
            this.lblMagDecl.Text = "Mag. Declination Angle";
            // 
            // tcTransectTool
            // 
            this.tcTransectTool.Controls.Add(this.tcpTransects);
            this.tcTransectTool.Controls.Add(this.tcpPoints);
            this.tcTransectTool.Controls.Add(this.tcpSpJoin);
            this.tcTransectTool.Controls.Add(this.tcpAdvanced);
            this.tcTransectTool.Controls.Add(this.tcpHelp);
            this.tcTransectTool.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.tcTransectTool.Location = new System.Drawing.Point(5, 7);
            this.tcTransectTool.Name = "tcTransectTool";
            this.tcTransectTool.SelectedIndex = 0;
            this.tcTransectTool.Size = new System.Drawing.Size(312, 445);
            this.tcTransectTool.TabIndex = 3;
            this.tcTransectTool.TabStop = false;
            this.tcTransectTool.SelectedIndexChanged += new System.EventHandler(this.tcTransectTool_SelectedIndexChanged);
            // 
            // tcpTransects
            // 
            this.tcpTransects.Controls.Add(this.gbLayout);
            this.tcpTransects.Controls.Add(this.gbTransectLayer);
            this.tcpTransects.Controls.Add(this.gbTransectNumber);
            this.tcpTransects.Controls.Add(this.GroupBox1);
            this.tcpTransects.Controls.Add(this.gbTransectSpacing);
            this.tcpTransects.Controls.Add(this.gbLength);
            this.tcpTransects.Controls.Add(this.btnGenerateTransects);
            this.tcpTransects.Location = new System.Drawing.Point(4, 22);
            this.tcpTransects.Name = "tcpTransects";
            this.tcpTransects.Size = new System.Drawing.Size(304, 419);
            this.tcpTransects.TabIndex = 0;
            this.tcpTransects.Text = "Transects";
            // 
            // gbLayout
            // 
            this.gbLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbLayout.Controls.Add(this.rbLayoutTransectRegular);
            this.gbLayout.Controls.Add(this.rbLayoutTransectFishnet);
            this.gbLayout.Controls.Add(this.rbLayoutTransectParallel);
            this.gbLayout.Controls.Add(this.rbLayoutTransectRandom);
            this.gbLayout.Location = new System.Drawing.Point(8, 59);
            this.gbLayout.Name = "gbLayout";
            this.gbLayout.Size = new System.Drawing.Size(287, 44);
            this.gbLayout.TabIndex = 10;
            this.gbLayout.TabStop = false;
            this.gbLayout.Text = "Layout";
            // 
            // rbLayoutTransectRegular
            // 
            this.rbLayoutTransectRegular.AutoSize = true;
            this.rbLayoutTransectRegular.Location = new System.Drawing.Point(83, 20);
            this.rbLayoutTransectRegular.Name = "rbLayoutTransectRegular";
            this.rbLayoutTransectRegular.Size = new System.Drawing.Size(65, 19);
            this.rbLayoutTransectRegular.TabIndex = 3;
            this.rbLayoutTransectRegular.Text = "Regular";
            this.rbLayoutTransectRegular.UseVisualStyleBackColor = true;
            this.rbLayoutTransectRegular.CheckedChanged += new System.EventHandler(this.rbLayoutTransectRegular_CheckedChanged);
            // 
            // rbLayoutTransectFishnet
            // 
            this.rbLayoutTransectFishnet.AutoSize = true;
            this.rbLayoutTransectFishnet.Location = new System.Drawing.Point(218, 20);
            this.rbLayoutTransectFishnet.Name = "rbLayoutTransectFishnet";
            this.rbLayoutTransectFishnet.Size = new System.Drawing.Size(63, 19);
            this.rbLayoutTransectFishnet.TabIndex = 2;
            this.rbLayoutTransectFishnet.Text = "Fishnet";
            this.rbLayoutTransectFishnet.UseVisualStyleBackColor = true;
            this.rbLayoutTransectFishnet.CheckedChanged += new System.EventHandler(this.rbLayoutFishnet_CheckedChanged);
            // 
            // rbLayoutTransectParallel
            // 
            this.rbLayoutTransectParallel.AutoSize = true;
            this.rbLayoutTransectParallel.Location = new System.Drawing.Point(151, 20);
            this.rbLayoutTransectParallel.Name = "rbLayoutTransectParallel";
            this.rbLayoutTransectParallel.Size = new System.Drawing.Size(63, 19);
            this.rbLayoutTransectParallel.TabIndex = 1;
            this.rbLayoutTransectParallel.Text = "Parallel";
            this.rbLayoutTransectParallel.UseVisualStyleBackColor = true;
            this.rbLayoutTransectParallel.CheckedChanged += new System.EventHandler(this.rbLayoutParallel_CheckedChanged);
            // 
            // rbLayoutTransectRandom
            // 
            this.rbLayoutTransectRandom.AutoSize = true;
            this.rbLayoutTransectRandom.Checked = true;
            this.rbLayoutTransectRandom.Location = new System.Drawing.Point(12, 20);
            this.rbLayoutTransectRandom.Name = "rbLayoutTransectRandom";
            this.rbLayoutTransectRandom.Size = new System.Drawing.Size(70, 19);
            this.rbLayoutTransectRandom.TabIndex = 0;
            this.rbLayoutTransectRandom.TabStop = true;
            this.rbLayoutTransectRandom.Text = "Random";
            this.rbLayoutTransectRandom.UseVisualStyleBackColor = true;
            this.rbLayoutTransectRandom.CheckedChanged += new System.EventHandler(this.rbLayoutRandom_CheckedChanged);
            // 
            // gbTransectLayer
            // 
            this.gbTransectLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbTransectLayer.Controls.Add(this.cbLayerToTransect);
            this.gbTransectLayer.Location = new System.Drawing.Point(8, 8);
            this.gbTransectLayer.Name = "gbTransectLayer";
            this.gbTransectLayer.Size = new System.Drawing.Size(287, 48);
            this.gbTransectLayer.TabIndex = 8;
            this.gbTransectLayer.TabStop = false;
            this.gbTransectLayer.Text = "Layer to Sample";
            // 
            // cbLayerToTransect
            // 
            this.cbLayerToTransect.Location = new System.Drawing.Point(8, 17);
            this.cbLayerToTransect.Name = "cbLayerToTransect";
            this.cbLayerToTransect.Size = new System.Drawing.Size(273, 21);
            this.cbLayerToTransect.TabIndex = 2;
            this.cbLayerToTransect.Text = "Layers";
            // 
            // gbTransectNumber
            // 
            this.gbTransectNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbTransectNumber.Controls.Add(this.tbTransectNumber);
            this.gbTransectNumber.Controls.Add(this.lblNumOfTransects);
            this.gbTransectNumber.Location = new System.Drawing.Point(8, 106);
            this.gbTransectNumber.Name = "gbTransectNumber";
            this.gbTransectNumber.Size = new System.Drawing.Size(287, 44);
            this.gbTransectNumber.TabIndex = 7;
            this.gbTransectNumber.TabStop = false;
            this.gbTransectNumber.Text = "Count";
            // 
            // tbTransectNumber
            // 
            this.tbTransectNumber.Location = new System.Drawing.Point(205, 17);
            this.tbTransectNumber.Name = "tbTransectNumber";
            this.tbTransectNumber.Size = new System.Drawing.Size(70, 23);
            this.tbTransectNumber.TabIndex = 1;
            this.tbTransectNumber.Tag = "Number of Transects";
            this.tbTransectNumber.Text = "0";
            this.tbTransectNumber.Validating += new System.ComponentModel.CancelEventHandler(this.tbInputNumber_Validating);
            // 
            // lblNumOfTransects
            // 
            this.lblNumOfTransects.Location = new System.Drawing.Point(8, 20);
            this.lblNumOfTransects.Name = "lblNumOfTransects";
            this.lblNumOfTransects.Size = new System.Drawing.Size(136, 16);
            this.lblNumOfTransects.TabIndex = 0;
            this.lblNumOfTransects.Text = "Number Of Transects";
            // 
            // GroupBox1
            // 
            this.GroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBox1.Controls.Add(this.rbAngleEachRandom);
            this.GroupBox1.Controls.Add(this.rbAngleAllRandom);
            this.GroupBox1.Controls.Add(this.rbAngleAllSet);
            this.GroupBox1.Controls.Add(this.tbMinTransectAzimuth);
            this.GroupBox1.Controls.Add(this.tbMaxTransectAzimuth);
            this.GroupBox1.Controls.Add(this.lblMinAzimuth);
            this.GroupBox1.Controls.Add(this.lblMaxAzimuth);
            this.GroupBox1.Controls.Add(this.lblAzimuth);
            this.GroupBox1.Location = new System.Drawing.Point(8, 313);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(287, 72);
            this.GroupBox1.TabIndex = 6;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Angle(s)";
            // 
            // rbAngleEachRandom
            // 
            this.rbAngleEachRandom.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.rbAngleEachRandom.Location = new System.Drawing.Point(155, 22);
            this.rbAngleEachRandom.Name = "rbAngleEachRandom";
            this.rbAngleEachRandom.Size = new System.Drawing.Size(99, 16);
            this.rbAngleEachRandom.TabIndex = 10;
            this.rbAngleEachRandom.Text = "Each Random";
            this.rbAngleEachRandom.CheckedChanged += new System.EventHandler(this.rbTransectAzimuth_CheckedChanged);
            // 
            // rbAngleAllRandom
            // 
            this.rbAngleAllRandom.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.rbAngleAllRandom.Location = new System.Drawing.Point(64, 22);
            this.rbAngleAllRandom.Name = "rbAngleAllRandom";
            this.rbAngleAllRandom.Size = new System.Drawing.Size(94, 16);
            this.rbAngleAllRandom.TabIndex = 9;
            this.rbAngleAllRandom.Text = "All Random";
            this.rbAngleAllRandom.CheckedChanged += new System.EventHandler(this.rbTransectAzimuth_CheckedChanged);
            // 
            // rbAngleAllSet
            // 
            this.rbAngleAllSet.Checked = true;
            this.rbAngleAllSet.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.rbAngleAllSet.Location = new System.Drawing.Point(4, 22);
            this.rbAngleAllSet.Name = "rbAngleAllSet";
            this.rbAngleAllSet.Size = new System.Drawing.Size(63, 16);
            this.rbAngleAllSet.TabIndex = 8;
            this.rbAngleAllSet.TabStop = true;
            this.rbAngleAllSet.Text = "All Set";
            this.rbAngleAllSet.CheckedChanged += new System.EventHandler(this.rbTransectAzimuth_CheckedChanged);
            // 
            // tbMinTransectAzimuth
            // 
            this.tbMinTransectAzimuth.Location = new System.Drawing.Point(118, 45);
            this.tbMinTransectAzimuth.Name = "tbMinTransectAzimuth";
            this.tbMinTransectAzimuth.Size = new System.Drawing.Size(40, 23);
            this.tbMinTransectAzimuth.TabIndex = 7;
            this.tbMinTransectAzimuth.Tag = "Minimum Azimuth";
            this.tbMinTransectAzimuth.Text = "0";
            this.tbMinTransectAzimuth.Validating += new System.ComponentModel.CancelEventHandler(this.tbInputAngle_Validating);
            // 
            // tbMaxTransectAzimuth
            // 
            this.tbMaxTransectAzimuth.Location = new System.Drawing.Point(235, 45);
            this.tbMaxTransectAzimuth.Name = "tbMaxTransectAzimuth";
            this.tbMaxTransectAzimuth.Size = new System.Drawing.Size(40, 23);
            this.tbMaxTransectAzimuth.TabIndex = 7;
            this.tbMaxTransectAzimuth.Tag = "Maximum Azimuth";
            this.tbMaxTransectAzimuth.Text = "0";
            this.tbMaxTransectAzimuth.Validating += new System.ComponentModel.CancelEventHandler(this.tbInputAngle_Validating);
            // 
            // lblMinAzimuth
            // 
            this.lblMinAzimuth.Location = new System.Drawing.Point(69, 48);
            this.lblMinAzimuth.Name = "lblMinAzimuth";
            this.lblMinAzimuth.Size = new System.Drawing.Size(47, 19);
            this.lblMinAzimuth.TabIndex = 0;
            this.lblMinAzimuth.Text = "Min (d)";
            // 
            // lblMaxAzimuth
            // 
            this.lblMaxAzimuth.Location = new System.Drawing.Point(178, 48);
            this.lblMaxAzimuth.Name = "lblMaxAzimuth";
            this.lblMaxAzimuth.Size = new System.Drawing.Size(50, 14);
            this.lblMaxAzimuth.TabIndex = 0;
            this.lblMaxAzimuth.Text = "Max (d)";
            this.lblMaxAzimuth.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAzimuth
            // 
            this.lblAzimuth.Location = new System.Drawing.Point(8, 48);
            this.lblAzimuth.Name = "lblAzimuth";
            this.lblAzimuth.Size = new System.Drawing.Size(59, 14);
            this.lblAzimuth.TabIndex = 0;
            this.lblAzimuth.Text = "Azimuth";
            // 
            // gbLength
            // 
            this.gbLength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbLength.Controls.Add(this.rbLengthMeasured);
            this.gbLength.Controls.Add(this.rbLengthEdge);
            this.gbLength.Controls.Add(this.tbMaxTransLength);
            this.gbLength.Controls.Add(this.tbMinTransLength);
            this.gbLength.Controls.Add(this.lblMaxTransLength);
            this.gbLength.Controls.Add(this.lblMinTransLength);
            this.gbLength.Location = new System.Drawing.Point(8, 153);
            this.gbLength.Name = "gbLength";
            this.gbLength.Size = new System.Drawing.Size(287, 72);
            this.gbLength.TabIndex = 4;
            this.gbLength.TabStop = false;
            this.gbLength.Text = "Length(s)";
            // 
            // rbLengthMeasured
            // 
            this.rbLengthMeasured.AutoSize = true;
            this.rbLengthMeasured.Checked = true;
            this.rbLengthMeasured.Location = new System.Drawing.Point(12, 41);
            this.rbLengthMeasured.Name = "rbLengthMeasured";
            this.rbLengthMeasured.Size = new System.Drawing.Size(77, 19);
            this.rbLengthMeasured.TabIndex = 5;
            this.rbLengthMeasured.TabStop = true;
            this.rbLengthMeasured.Text = "Measured";
            this.rbLengthMeasured.UseVisualStyleBackColor = true;
            this.rbLengthMeasured.CheckedChanged += new System.EventHandler(this.rbLengthMeasured_CheckedChanged);
            // 
            // rbLengthEdge
            // 
            this.rbLengthEdge.AutoSize = true;
            this.rbLengthEdge.Location = new System.Drawing.Point(12, 16);
            this.rbLengthEdge.Name = "rbLengthEdge";
            this.rbLengthEdge.Size = new System.Drawing.Size(94, 19);
            this.rbLengthEdge.TabIndex = 4;
            this.rbLengthEdge.Text = "Edge to Edge";
            this.rbLengthEdge.UseVisualStyleBackColor = true;
            this.rbLengthEdge.CheckedChanged += new System.EventHandler(this.rbLengthEdge_CheckedChanged);
            // 
            // tbMaxTransLength
            // 
            this.tbMaxTransLength.Location = new System.Drawing.Point(205, 43);
            this.tbMaxTransLength.Name = "tbMaxTransLength";
            this.tbMaxTransLength.Size = new System.Drawing.Size(70, 23);
            this.tbMaxTransLength.TabIndex = 3;
            this.tbMaxTransLength.Tag = "Maximum Length";
            this.tbMaxTransLength.Text = "0";
            this.tbMaxTransLength.Validating += new System.ComponentModel.CancelEventHandler(this.tbInputNumber_Validating);
            // 
            // tbMinTransLength
            // 
            this.tbMinTransLength.Location = new System.Drawing.Point(205, 16);
            this.tbMinTransLength.Name = "tbMinTransLength";
            this.tbMinTransLength.Size = new System.Drawing.Size(70, 23);
            this.tbMinTransLength.TabIndex = 2;
            this.tbMinTransLength.Tag = "Minimum Length";
            this.tbMinTransLength.Text = "0";
            this.tbMinTransLength.Validating += new System.ComponentModel.CancelEventHandler(this.tbInputNumber_Validating);
            // 
            // lblMaxTransLength
            // 
            this.lblMaxTransLength.Location = new System.Drawing.Point(143, 45);
            this.lblMaxTransLength.Name = "lblMaxTransLength";
            this.lblMaxTransLength.Size = new System.Drawing.Size(56, 20);
            this.lblMaxTransLength.TabIndex = 0;
            this.lblMaxTransLength.Text = "Max (m)";
            // 
            // lblMinTransLength
            // 
            this.lblMinTransLength.Location = new System.Drawing.Point(143, 19);
            this.lblMinTransLength.Name = "lblMinTransLength";
            this.lblMinTransLength.Size = new System.Drawing.Size(58, 16);
            this.lblMinTransLength.TabIndex = 0;
            this.lblMinTransLength.Text = "Min (m)";
            // 
            // btnGenerateTransects
            // 
            this.btnGenerateTransects.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGenerateTransects.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnGenerateTransects.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGenerateTransects.Location = new System.Drawing.Point(8, 390);
            this.btnGenerateTransects.Name = "btnGenerateTransects";
            this.btnGenerateTransects.Size = new System.Drawing.Size(287, 23);
            this.btnGenerateTransects.TabIndex = 9;
            this.btnGenerateTransects.Text = "Generate";
            this.btnGenerateTransects.UseVisualStyleBackColor = false;
            this.btnGenerateTransects.Click += new System.EventHandler(this.btnGenerateTransects_Click);
            // 
            // tcpPoints
            // 
            this.tcpPoints.Controls.Add(this.groupBox3);
            this.tcpPoints.Controls.Add(this.groupBox4);
            this.tcpPoints.Controls.Add(this.groupBox5);
            this.tcpPoints.Controls.Add(this.groupBox6);
            this.tcpPoints.Controls.Add(this.groupBox7);
            this.tcpPoints.Controls.Add(this.btnGeneratePoints);
            this.tcpPoints.Location = new System.Drawing.Point(4, 22);
            this.tcpPoints.Name = "tcpPoints";
            this.tcpPoints.Size = new System.Drawing.Size(304, 419);
            this.tcpPoints.TabIndex = 4;
            this.tcpPoints.Text = "Points";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.rbLayoutPointRegular);
            this.groupBox3.Controls.Add(this.rbLayoutPointFishnet);
            this.groupBox3.Controls.Add(this.rbLayoutPointRandom);
            this.groupBox3.Location = new System.Drawing.Point(8, 59);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(287, 44);
            this.groupBox3.TabIndex = 16;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Layout";
            // 
            // rbLayoutPointRegular
            // 
            this.rbLayoutPointRegular.AutoSize = true;
            this.rbLayoutPointRegular.Location = new System.Drawing.Point(83, 20);
            this.rbLayoutPointRegular.Name = "rbLayoutPointRegular";
            this.rbLayoutPointRegular.Size = new System.Drawing.Size(65, 19);
            this.rbLayoutPointRegular.TabIndex = 4;
            this.rbLayoutPointRegular.Text = "Regular";
            this.rbLayoutPointRegular.UseVisualStyleBackColor = true;
            this.rbLayoutPointRegular.CheckedChanged += new System.EventHandler(this.rbLayoutPointRegular_CheckedChanged);
            // 
            // rbLayoutPointFishnet
            // 
            this.rbLayoutPointFishnet.AutoSize = true;
            this.rbLayoutPointFishnet.Location = new System.Drawing.Point(151, 20);
            this.rbLayoutPointFishnet.Name = "rbLayoutPointFishnet";
            this.rbLayoutPointFishnet.Size = new System.Drawing.Size(63, 19);
            this.rbLayoutPointFishnet.TabIndex = 2;
            this.rbLayoutPointFishnet.Text = "Fishnet";
            this.rbLayoutPointFishnet.UseVisualStyleBackColor = true;
            this.rbLayoutPointFishnet.CheckedChanged += new System.EventHandler(this.rbLayoutPointFishnet_CheckedChanged);
            // 
            // rbLayoutPointRandom
            // 
            this.rbLayoutPointRandom.AutoSize = true;
            this.rbLayoutPointRandom.Checked = true;
            this.rbLayoutPointRandom.Location = new System.Drawing.Point(12, 20);
            this.rbLayoutPointRandom.Name = "rbLayoutPointRandom";
            this.rbLayoutPointRandom.Size = new System.Drawing.Size(70, 19);
            this.rbLayoutPointRandom.TabIndex = 1;
            this.rbLayoutPointRandom.TabStop = true;
            this.rbLayoutPointRandom.Text = "Random";
            this.rbLayoutPointRandom.UseVisualStyleBackColor = true;
            this.rbLayoutPointRandom.CheckedChanged += new System.EventHandler(this.rbLayoutPointRandom_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.cbLayerToSample);
            this.groupBox4.Location = new System.Drawing.Point(8, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(287, 48);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Layer to Sample";
            // 
            // cbLayerToSample
            // 
            this.cbLayerToSample.Location = new System.Drawing.Point(8, 17);
            this.cbLayerToSample.Name = "cbLayerToSample";
            this.cbLayerToSample.Size = new System.Drawing.Size(273, 21);
            this.cbLayerToSample.TabIndex = 0;
            this.cbLayerToSample.Text = "Layers";
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.tbPointNumber);
            this.groupBox5.Controls.Add(this.lblPointNumber);
            this.groupBox5.Location = new System.Drawing.Point(8, 106);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(287, 44);
            this.groupBox5.TabIndex = 13;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Count";
            // 
            // tbPointNumber
            // 
            this.tbPointNumber.Location = new System.Drawing.Point(206, 17);
            this.tbPointNumber.Name = "tbPointNumber";
            this.tbPointNumber.Size = new System.Drawing.Size(69, 23);
            this.tbPointNumber.TabIndex = 3;
            this.tbPointNumber.Tag = "Number of Points";
            this.tbPointNumber.Text = "0";
            this.tbPointNumber.Validating += new System.ComponentModel.CancelEventHandler(this.tbInputNumber_Validating);
            // 
            // lblPointNumber
            // 
            this.lblPointNumber.Location = new System.Drawing.Point(8, 20);
            this.lblPointNumber.Name = "lblPointNumber";
            this.lblPointNumber.Size = new System.Drawing.Size(136, 16);
            this.lblPointNumber.TabIndex = 0;
            this.lblPointNumber.Text = "Number Of Points";
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox6.Controls.Add(this.tbMinPointAzimuth);
            this.groupBox6.Controls.Add(this.lblMinPointAzimuth);
            this.groupBox6.Controls.Add(this.tbMaxPointAzimuth);
            this.groupBox6.Controls.Add(this.lblMaxPointAzimuth);
            this.groupBox6.Controls.Add(this.label4);
            this.groupBox6.Location = new System.Drawing.Point(8, 230);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(287, 52);
            this.groupBox6.TabIndex = 12;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Angle(s)";
            // 
            // tbMinPointAzimuth
            // 
            this.tbMinPointAzimuth.Location = new System.Drawing.Point(135, 19);
            this.tbMinPointAzimuth.Name = "tbMinPointAzimuth";
            this.tbMinPointAzimuth.Size = new System.Drawing.Size(40, 23);
            this.tbMinPointAzimuth.TabIndex = 6;
            this.tbMinPointAzimuth.Tag = "Minimum Azimuth";
            this.tbMinPointAzimuth.Text = "0";
            this.tbMinPointAzimuth.Validating += new System.ComponentModel.CancelEventHandler(this.tbInputAngle_Validating);
            // 
            // lblMinPointAzimuth
            // 
            this.lblMinPointAzimuth.Location = new System.Drawing.Point(82, 22);
            this.lblMinPointAzimuth.Name = "lblMinPointAzimuth";
            this.lblMinPointAzimuth.Size = new System.Drawing.Size(47, 19);
            this.lblMinPointAzimuth.TabIndex = 8;
            this.lblMinPointAzimuth.Text = "Min (d)";
            // 
            // tbMaxPointAzimuth
            // 
            this.tbMaxPointAzimuth.Enabled = false;
            this.tbMaxPointAzimuth.Location = new System.Drawing.Point(235, 19);
            this.tbMaxPointAzimuth.Name = "tbMaxPointAzimuth";
            this.tbMaxPointAzimuth.Size = new System.Drawing.Size(40, 23);
            this.tbMaxPointAzimuth.TabIndex = 7;
            this.tbMaxPointAzimuth.Tag = "Maximum Azimuth";
            this.tbMaxPointAzimuth.Text = "0";
            this.tbMaxPointAzimuth.Validating += new System.ComponentModel.CancelEventHandler(this.tbInputAngle_Validating);
            // 
            // lblMaxPointAzimuth
            // 
            this.lblMaxPointAzimuth.Enabled = false;
            this.lblMaxPointAzimuth.Location = new System.Drawing.Point(176, 22);
            this.lblMaxPointAzimuth.Name = "lblMaxPointAzimuth";
            this.lblMaxPointAzimuth.Size = new System.Drawing.Size(53, 20);
            this.lblMaxPointAzimuth.TabIndex = 0;
            this.lblMaxPointAzimuth.Text = "Max (d)";
            this.lblMaxPointAzimuth.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 14);
            this.label4.TabIndex = 0;
            this.label4.Text = "Azimuth";
            // 
            // groupBox7
            // 
            this.groupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox7.Controls.Add(this.tbMinPointSpacing);
            this.groupBox7.Controls.Add(this.tbMinEdgePointSpacing);
            this.groupBox7.Controls.Add(this.label5);
            this.groupBox7.Controls.Add(this.lblMinPointSpacing);
            this.groupBox7.Location = new System.Drawing.Point(8, 153);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(287, 74);
            this.groupBox7.TabIndex = 11;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Spacing";
            // 
            // tbMinPointSpacing
            // 
            this.tbMinPointSpacing.Location = new System.Drawing.Point(206, 18);
            this.tbMinPointSpacing.Name = "tbMinPointSpacing";
            this.tbMinPointSpacing.Size = new System.Drawing.Size(69, 23);
            this.tbMinPointSpacing.TabIndex = 4;
            this.tbMinPointSpacing.Tag = "Minimum Spacing";
            this.tbMinPointSpacing.Text = "0";
            this.tbMinPointSpacing.Validating += new System.ComponentModel.CancelEventHandler(this.tbInputNumber_Validating);
            // 
            // tbMinEdgePointSpacing
            // 
            this.tbMinEdgePointSpacing.Location = new System.Drawing.Point(206, 43);
            this.tbMinEdgePointSpacing.Name = "tbMinEdgePointSpacing";
            this.tbMinEdgePointSpacing.Size = new System.Drawing.Size(69, 23);
            this.tbMinEdgePointSpacing.TabIndex = 5;
            this.tbMinEdgePointSpacing.Tag = "Minimum Edge Spacing";
            this.tbMinEdgePointSpacing.Text = "0";
            this.tbMinEdgePointSpacing.Validating += new System.ComponentModel.CancelEventHandler(this.tbInputNumber_Validating);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.label5.Location = new System.Drawing.Point(9, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(135, 20);
            this.label5.TabIndex = 0;
            this.label5.Text = "Min Edge Spacing (m)";
            // 
            // lblMinPointSpacing
            // 
            this.lblMinPointSpacing.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.lblMinPointSpacing.Location = new System.Drawing.Point(8, 23);
            this.lblMinPointSpacing.Name = "lblMinPointSpacing";
            this.lblMinPointSpacing.Size = new System.Drawing.Size(135, 14);
            this.lblMinPointSpacing.TabIndex = 0;
            this.lblMinPointSpacing.Text = "Min Spacing (m)";
            // 
            // btnGeneratePoints
            // 
            this.btnGeneratePoints.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGeneratePoints.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnGeneratePoints.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGeneratePoints.Location = new System.Drawing.Point(9, 389);
            this.btnGeneratePoints.Name = "btnGeneratePoints";
            this.btnGeneratePoints.Size = new System.Drawing.Size(287, 23);
            this.btnGeneratePoints.TabIndex = 8;
            this.btnGeneratePoints.Text = "Generate";
            this.btnGeneratePoints.UseVisualStyleBackColor = false;
            this.btnGeneratePoints.Click += new System.EventHandler(this.btnGeneratePoints_Click);
            // 
            // tcpSpJoin
            // 
            this.tcpSpJoin.Controls.Add(this.gbFields);
            this.tcpSpJoin.Controls.Add(this.gbSPJoin);
            this.tcpSpJoin.Location = new System.Drawing.Point(4, 22);
            this.tcpSpJoin.Name = "tcpSpJoin";
            this.tcpSpJoin.Size = new System.Drawing.Size(304, 419);
            this.tcpSpJoin.TabIndex = 2;
            this.tcpSpJoin.Text = "Spatial Joining";
            // 
            // gbFields
            // 
            this.gbFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbFields.Controls.Add(this.cbSPJoinLayers);
            this.gbFields.Controls.Add(this.clbFields);
            this.gbFields.Location = new System.Drawing.Point(8, 52);
            this.gbFields.Name = "gbFields";
            this.gbFields.Size = new System.Drawing.Size(285, 355);
            this.gbFields.TabIndex = 1;
            this.gbFields.TabStop = false;
            this.gbFields.Text = "Join Fields";
            // 
            // cbSPJoinLayers
            // 
            this.cbSPJoinLayers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSPJoinLayers.Location = new System.Drawing.Point(9, 21);
            this.cbSPJoinLayers.Name = "cbSPJoinLayers";
            this.cbSPJoinLayers.Size = new System.Drawing.Size(270, 21);
            this.cbSPJoinLayers.TabIndex = 1;
            this.cbSPJoinLayers.Text = "Layers";
            this.cbSPJoinLayers.SelectedIndexChanged += new System.EventHandler(this.cbSPJoinLayers_SelectedIndexChanged);
            // 
            // clbFields
            // 
            this.clbFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.clbFields.CheckOnClick = true;
            this.clbFields.Location = new System.Drawing.Point(8, 49);
            this.clbFields.Name = "clbFields";
            this.clbFields.Size = new System.Drawing.Size(271, 292);
            this.clbFields.TabIndex = 0;
            // 
            // gbSPJoin
            // 
            this.gbSPJoin.Controls.Add(this.cbSpatialJoin);
            this.gbSPJoin.Location = new System.Drawing.Point(8, 8);
            this.gbSPJoin.Name = "gbSPJoin";
            this.gbSPJoin.Size = new System.Drawing.Size(285, 40);
            this.gbSPJoin.TabIndex = 0;
            this.gbSPJoin.TabStop = false;
            this.gbSPJoin.Text = "Spatial Join";
            // 
            // cbSpatialJoin
            // 
            this.cbSpatialJoin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSpatialJoin.Location = new System.Drawing.Point(7, 15);
            this.cbSpatialJoin.Name = "cbSpatialJoin";
            this.cbSpatialJoin.Size = new System.Drawing.Size(272, 18);
            this.cbSpatialJoin.TabIndex = 5;
            this.cbSpatialJoin.Text = "Add Feature Information to Parameters";
            this.cbSpatialJoin.CheckedChanged += new System.EventHandler(this.cbSpatialJoin_CheckedChanged);
            // 
            // tcpAdvanced
            // 
            this.tcpAdvanced.Controls.Add(this.gbAddToDataFrame);
            this.tcpAdvanced.Controls.Add(this.pbMagneticDeclination);
            this.tcpAdvanced.Controls.Add(this.gbProcessing);
            this.tcpAdvanced.Controls.Add(this.gbLabelling);
            this.tcpAdvanced.Location = new System.Drawing.Point(4, 22);
            this.tcpAdvanced.Name = "tcpAdvanced";
            this.tcpAdvanced.Size = new System.Drawing.Size(304, 419);
            this.tcpAdvanced.TabIndex = 1;
            this.tcpAdvanced.Text = "Advanced";
            // 
            // gbAddToDataFrame
            // 
            this.gbAddToDataFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbAddToDataFrame.Controls.Add(this.rbPrompt);
            this.gbAddToDataFrame.Controls.Add(this.rbNeverAdd);
            this.gbAddToDataFrame.Controls.Add(this.rbAutoAdd);
            this.gbAddToDataFrame.Location = new System.Drawing.Point(8, 256);
            this.gbAddToDataFrame.Name = "gbAddToDataFrame";
            this.gbAddToDataFrame.Size = new System.Drawing.Size(285, 80);
            this.gbAddToDataFrame.TabIndex = 11;
            this.gbAddToDataFrame.TabStop = false;
            this.gbAddToDataFrame.Text = "Data View";
            // 
            // rbPrompt
            // 
            this.rbPrompt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPrompt.Location = new System.Drawing.Point(8, 56);
            this.rbPrompt.Name = "rbPrompt";
            this.rbPrompt.Size = new System.Drawing.Size(208, 16);
            this.rbPrompt.TabIndex = 11;
            this.rbPrompt.Text = "Prompt";
            // 
            // gbProcessing
            // 
            this.gbProcessing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbProcessing.Controls.Add(this.tbSampleCountWarningThreshold);
            this.gbProcessing.Controls.Add(this.label1);
            this.gbProcessing.Controls.Add(this.tbMaxEndSeeds);
            this.gbProcessing.Controls.Add(this.lblMaxEndSeeds);
            this.gbProcessing.Controls.Add(this.tbMaxStartSeeds);
            this.gbProcessing.Controls.Add(this.lblMaxStartSeeds);
            this.gbProcessing.Controls.Add(this.tbMaxSampleSeedTries);
            this.gbProcessing.Controls.Add(this.lblMaxTransectTries);
            this.gbProcessing.Location = new System.Drawing.Point(8, 8);
            this.gbProcessing.Name = "gbProcessing";
            this.gbProcessing.Size = new System.Drawing.Size(285, 130);
            this.gbProcessing.TabIndex = 8;
            this.gbProcessing.TabStop = false;
            this.gbProcessing.Text = "Processing Variables";
            // 
            // tbSampleCountWarningThreshold
            // 
            this.tbSampleCountWarningThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSampleCountWarningThreshold.Location = new System.Drawing.Point(194, 99);
            this.tbSampleCountWarningThreshold.Name = "tbSampleCountWarningThreshold";
            this.tbSampleCountWarningThreshold.Size = new System.Drawing.Size(85, 23);
            this.tbSampleCountWarningThreshold.TabIndex = 7;
            this.tbSampleCountWarningThreshold.Text = "0";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 101);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 16);
            this.label1.TabIndex = 6;
            this.label1.Text = "Sample Count Warning";
            // 
            // tbMaxEndSeeds
            // 
            this.tbMaxEndSeeds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMaxEndSeeds.Location = new System.Drawing.Point(194, 73);
            this.tbMaxEndSeeds.Name = "tbMaxEndSeeds";
            this.tbMaxEndSeeds.Size = new System.Drawing.Size(85, 23);
            this.tbMaxEndSeeds.TabIndex = 5;
            this.tbMaxEndSeeds.Text = "0";
            // 
            // lblMaxEndSeeds
            // 
            this.lblMaxEndSeeds.Location = new System.Drawing.Point(8, 75);
            this.lblMaxEndSeeds.Name = "lblMaxEndSeeds";
            this.lblMaxEndSeeds.Size = new System.Drawing.Size(136, 16);
            this.lblMaxEndSeeds.TabIndex = 4;
            this.lblMaxEndSeeds.Text = "Max End Seeds";
            // 
            // tbMaxStartSeeds
            // 
            this.tbMaxStartSeeds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMaxStartSeeds.Location = new System.Drawing.Point(195, 47);
            this.tbMaxStartSeeds.Name = "tbMaxStartSeeds";
            this.tbMaxStartSeeds.Size = new System.Drawing.Size(85, 23);
            this.tbMaxStartSeeds.TabIndex = 3;
            this.tbMaxStartSeeds.Text = "0";
            // 
            // lblMaxStartSeeds
            // 
            this.lblMaxStartSeeds.Location = new System.Drawing.Point(8, 49);
            this.lblMaxStartSeeds.Name = "lblMaxStartSeeds";
            this.lblMaxStartSeeds.Size = new System.Drawing.Size(136, 16);
            this.lblMaxStartSeeds.TabIndex = 2;
            this.lblMaxStartSeeds.Text = "Max Start Seeds";
            // 
            // tbMaxSampleSeedTries
            // 
            this.tbMaxSampleSeedTries.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMaxSampleSeedTries.Location = new System.Drawing.Point(195, 21);
            this.tbMaxSampleSeedTries.Name = "tbMaxSampleSeedTries";
            this.tbMaxSampleSeedTries.Size = new System.Drawing.Size(85, 23);
            this.tbMaxSampleSeedTries.TabIndex = 1;
            this.tbMaxSampleSeedTries.Text = "0";
            // 
            // lblMaxTransectTries
            // 
            this.lblMaxTransectTries.Location = new System.Drawing.Point(8, 23);
            this.lblMaxTransectTries.Name = "lblMaxTransectTries";
            this.lblMaxTransectTries.Size = new System.Drawing.Size(136, 16);
            this.lblMaxTransectTries.TabIndex = 0;
            this.lblMaxTransectTries.Text = "Max Sample Seeds";
            // 
            // gbLabelling
            // 
            this.gbLabelling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbLabelling.Controls.Add(this.cbLabelSamples);
            this.gbLabelling.Location = new System.Drawing.Point(8, 144);
            this.gbLabelling.Name = "gbLabelling";
            this.gbLabelling.Size = new System.Drawing.Size(285, 48);
            this.gbLabelling.TabIndex = 9;
            this.gbLabelling.TabStop = false;
            this.gbLabelling.Text = "Labelling";
            // 
            // cbLabelSamples
            // 
            this.cbLabelSamples.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLabelSamples.Checked = true;
            this.cbLabelSamples.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLabelSamples.Location = new System.Drawing.Point(8, 16);
            this.cbLabelSamples.Name = "cbLabelSamples";
            this.cbLabelSamples.Size = new System.Drawing.Size(208, 24);
            this.cbLabelSamples.TabIndex = 5;
            this.cbLabelSamples.Text = "Label Samples";
            // 
            // tcpHelp
            // 
            this.tcpHelp.Controls.Add(this.groupBox9);
            this.tcpHelp.Controls.Add(this.groupBox8);
            this.tcpHelp.Controls.Add(this.groupBox2);
            this.tcpHelp.Location = new System.Drawing.Point(4, 22);
            this.tcpHelp.Name = "tcpHelp";
            this.tcpHelp.Padding = new System.Windows.Forms.Padding(3);
            this.tcpHelp.Size = new System.Drawing.Size(304, 419);
            this.tcpHelp.TabIndex = 3;
            this.tcpHelp.Text = "Help";
            this.tcpHelp.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox9.Controls.Add(this.lblAssemblyVersion);
            this.groupBox9.Controls.Add(this.lblAddinVersion);
            this.groupBox9.Location = new System.Drawing.Point(9, 328);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(283, 76);
            this.groupBox9.TabIndex = 12;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Version";
            // 
            // lblAssemblyVersion
            // 
            this.lblAssemblyVersion.AutoSize = true;
            this.lblAssemblyVersion.Location = new System.Drawing.Point(6, 43);
            this.lblAssemblyVersion.Name = "lblAssemblyVersion";
            this.lblAssemblyVersion.Size = new System.Drawing.Size(106, 15);
            this.lblAssemblyVersion.TabIndex = 1;
            this.lblAssemblyVersion.Text = "Assembly Version: ";
            // 
            // lblAddinVersion
            // 
            this.lblAddinVersion.AutoSize = true;
            this.lblAddinVersion.Location = new System.Drawing.Point(6, 24);
            this.lblAddinVersion.Name = "lblAddinVersion";
            this.lblAddinVersion.Size = new System.Drawing.Size(92, 15);
            this.lblAddinVersion.TabIndex = 0;
            this.lblAddinVersion.Text = "Add-in Version: ";
            // 
            // groupBox8
            // 
            this.groupBox8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox8.Controls.Add(this.btnHelpConfigFileEdit);
            this.groupBox8.Controls.Add(this.tbHelpConfigFileLocation);
            this.groupBox8.Controls.Add(this.label2);
            this.groupBox8.Location = new System.Drawing.Point(9, 109);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(283, 212);
            this.groupBox8.TabIndex = 11;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Configuration";
            // 
            // btnHelpConfigFileEdit
            // 
            this.btnHelpConfigFileEdit.Enabled = false;
            this.btnHelpConfigFileEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpConfigFileEdit.Location = new System.Drawing.Point(127, 180);
            this.btnHelpConfigFileEdit.Name = "btnHelpConfigFileEdit";
            this.btnHelpConfigFileEdit.Size = new System.Drawing.Size(150, 23);
            this.btnHelpConfigFileEdit.TabIndex = 11;
            this.btnHelpConfigFileEdit.Text = "Edit in Notepad";
            this.btnHelpConfigFileEdit.UseVisualStyleBackColor = true;
            this.btnHelpConfigFileEdit.Click += new System.EventHandler(this.btnHelpConfigFileEdit_Click);
            // 
            // tbHelpConfigFileLocation
            // 
            this.tbHelpConfigFileLocation.BackColor = System.Drawing.Color.White;
            this.tbHelpConfigFileLocation.Location = new System.Drawing.Point(9, 38);
            this.tbHelpConfigFileLocation.Multiline = true;
            this.tbHelpConfigFileLocation.Name = "tbHelpConfigFileLocation";
            this.tbHelpConfigFileLocation.ReadOnly = true;
            this.tbHelpConfigFileLocation.Size = new System.Drawing.Size(268, 136);
            this.tbHelpConfigFileLocation.TabIndex = 13;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(256, 16);
            this.label2.TabIndex = 12;
            this.label2.Text = "File Location:";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.btnHelpPDF);
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(285, 95);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Help";
            // 
            // btnHelpPDF
            // 
            this.btnHelpPDF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelpPDF.Location = new System.Drawing.Point(31, 33);
            this.btnHelpPDF.Name = "btnHelpPDF";
            this.btnHelpPDF.Size = new System.Drawing.Size(223, 42);
            this.btnHelpPDF.TabIndex = 0;
            this.btnHelpPDF.Text = "Open PDF Help";
            this.btnHelpPDF.UseVisualStyleBackColor = true;
            this.btnHelpPDF.Click += new System.EventHandler(this.btnHelpPDF_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.btnCancel.Location = new System.Drawing.Point(5, 458);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnStore
            // 
            this.btnStore.Enabled = false;
            this.btnStore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStore.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.btnStore.Location = new System.Drawing.Point(195, 458);
            this.btnStore.Name = "btnStore";
            this.btnStore.Size = new System.Drawing.Size(120, 23);
            this.btnStore.TabIndex = 5;
            this.btnStore.Text = "Save Transects";
            this.btnStore.Click += new System.EventHandler(this.btnStore_Click);
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.btnClear.Location = new System.Drawing.Point(86, 458);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 6;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // frmSampleTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 486);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.tcTransectTool);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnStore);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(330, 520);
            this.Name = "frmSampleTool";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TELLAVEL Random Sample Generator";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTransectTool_FormClosing);
            this.Load += new System.EventHandler(this.frmTransectTool_Load);
            this.gbTransectSpacing.ResumeLayout(false);
            this.gbTransectSpacing.PerformLayout();
            this.pbMagneticDeclination.ResumeLayout(false);
            this.pbMagneticDeclination.PerformLayout();
            this.tcTransectTool.ResumeLayout(false);
            this.tcpTransects.ResumeLayout(false);
            this.gbLayout.ResumeLayout(false);
            this.gbLayout.PerformLayout();
            this.gbTransectLayer.ResumeLayout(false);
            this.gbTransectNumber.ResumeLayout(false);
            this.gbTransectNumber.PerformLayout();
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.gbLength.ResumeLayout(false);
            this.gbLength.PerformLayout();
            this.tcpPoints.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tcpSpJoin.ResumeLayout(false);
            this.gbFields.ResumeLayout(false);
            this.gbSPJoin.ResumeLayout(false);
            this.tcpAdvanced.ResumeLayout(false);
            this.gbAddToDataFrame.ResumeLayout(false);
            this.gbProcessing.ResumeLayout(false);
            this.gbProcessing.PerformLayout();
            this.gbLabelling.ResumeLayout(false);
            this.tcpHelp.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        #endregion

        internal GroupBox gbTransectSpacing;
        internal TextBox tbMinTransectSpacing;
        internal TextBox tbMinEdgeTransectSpacing;
        internal Label lblMinEdgeSpacing;
        internal CheckBox cbAllowTransectOverlap;
        internal Label lblMinTransSpacing;
        internal RadioButton rbNeverAdd;
        internal RadioButton rbAutoAdd;
        internal GroupBox pbMagneticDeclination;
        internal TextBox tbMagDecl;
        internal Label lblMagDecl;
        internal TabControl tcTransectTool;
        internal TabPage tcpTransects;
        internal GroupBox gbTransectNumber;
        internal TextBox tbTransectNumber;
        internal Label lblNumOfTransects;
        internal GroupBox GroupBox1;
        internal RadioButton rbAngleEachRandom;
        internal RadioButton rbAngleAllRandom;
        internal RadioButton rbAngleAllSet;
        internal TextBox tbMinTransectAzimuth;
        internal TextBox tbMaxTransectAzimuth;
        internal Label lblMinAzimuth;
        internal Label lblMaxAzimuth;
        internal Label lblAzimuth;
        internal GroupBox gbLength;
        internal TextBox tbMaxTransLength;
        internal TextBox tbMinTransLength;
        internal Label lblMaxTransLength;
        internal Label lblMinTransLength;
        internal Button btnGenerateTransects;
        internal TabPage tcpSpJoin;
        internal GroupBox gbFields;
        internal ComboBox cbSPJoinLayers;
        internal CheckedListBox clbFields;
        internal GroupBox gbSPJoin;
        internal CheckBox cbSpatialJoin;
        internal TabPage tcpAdvanced;
        internal GroupBox gbAddToDataFrame;
        internal RadioButton rbPrompt;
        internal GroupBox gbProcessing;
        internal TextBox tbMaxEndSeeds;
        internal Label lblMaxEndSeeds;
        internal TextBox tbMaxStartSeeds;
        internal Label lblMaxStartSeeds;
        internal TextBox tbMaxSampleSeedTries;
        internal Label lblMaxTransectTries;
        internal GroupBox gbLabelling;
        internal CheckBox cbLabelSamples;
        internal Button btnCancel;
        internal Button btnStore;
        internal GroupBox gbTransectLayer;
        internal ComboBox cbLayerToTransect;
        internal GroupBox groupBox2;
        private Button btnHelpPDF;
        internal TabPage tcpPoints;
        internal TabPage tcpHelp;
        private GroupBox gbLayout;
        private RadioButton rbLayoutTransectRandom;
        private RadioButton rbLayoutTransectFishnet;
        private RadioButton rbLayoutTransectParallel;
        private RadioButton rbLengthMeasured;
        private RadioButton rbLengthEdge;
        private GroupBox groupBox3;
        private RadioButton rbLayoutPointFishnet;
        private RadioButton rbLayoutPointRandom;
        internal GroupBox groupBox5;
        internal TextBox tbPointNumber;
        internal Label lblPointNumber;
        internal GroupBox groupBox6;
        internal TextBox tbMaxPointAzimuth;
        internal Label lblMaxPointAzimuth;
        internal Label label4;
        internal GroupBox groupBox7;
        internal TextBox tbMinPointSpacing;
        internal TextBox tbMinEdgePointSpacing;
        internal Label label5;
        internal Label lblMinPointSpacing;
        internal GroupBox groupBox4;
        internal ComboBox cbLayerToSample;
        internal Button btnGeneratePoints;
        internal TextBox tbMinPointAzimuth;
        internal Label lblMinPointAzimuth;
        internal TextBox tbSampleCountWarningThreshold;
        internal Label label1;
        internal Button btnClear;
        private RadioButton rbLayoutTransectRegular;
        private RadioButton rbLayoutPointRegular;
        private GroupBox groupBox9;
        private GroupBox groupBox8;
        private Button btnHelpConfigFileEdit;
        private TextBox tbHelpConfigFileLocation;
        internal Label label2;
        private Label lblAddinVersion;
        private Label lblAssemblyVersion;
    }
}
