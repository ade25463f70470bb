namespace Nova1200
{
    partial class frmPartCatalog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            splitContainer = new System.Windows.Forms.SplitContainer();
            grpbxPartNumbers = new System.Windows.Forms.GroupBox();
            lstbxPartNumbers = new System.Windows.Forms.ListBox();
            grpbxDescription = new System.Windows.Forms.GroupBox();
            rchtxtDescription = new System.Windows.Forms.RichTextBox();
            grpbxPassFailSettings = new System.Windows.Forms.GroupBox();
            tblPassFailRanges = new System.Windows.Forms.TableLayoutPanel();
            nmupdnPassTemperatureMin1 = new System.Windows.Forms.NumericUpDown();
            lblPassFailRange = new System.Windows.Forms.Label();
            lblPassFailMinimum = new System.Windows.Forms.Label();
            lblPassFailMaximum = new System.Windows.Forms.Label();
            nmupdnPassTemperatureMin2 = new System.Windows.Forms.NumericUpDown();
            nmupdnPassTemperatureMin3 = new System.Windows.Forms.NumericUpDown();
            nmupdnPassTemperatureMin4 = new System.Windows.Forms.NumericUpDown();
            nmupdnPassTemperatureMin5 = new System.Windows.Forms.NumericUpDown();
            nmupdnPassTemperatureMin6 = new System.Windows.Forms.NumericUpDown();
            nmupdnPassTemperatureMin7 = new System.Windows.Forms.NumericUpDown();
            nmupdnPassTemperatureMin8 = new System.Windows.Forms.NumericUpDown();
            nmupdnPassTemperatureMin9 = new System.Windows.Forms.NumericUpDown();
            lblPassFailRange0 = new System.Windows.Forms.Label();
            nmupdnPassTemperatureMax0 = new System.Windows.Forms.NumericUpDown();
            nmupdnPassTemperatureMax9 = new System.Windows.Forms.NumericUpDown();
            nmupdnPassTemperatureMax8 = new System.Windows.Forms.NumericUpDown();
            nmupdnPassTemperatureMax7 = new System.Windows.Forms.NumericUpDown();
            nmupdnPassTemperatureMax6 = new System.Windows.Forms.NumericUpDown();
            nmupdnPassTemperatureMax5 = new System.Windows.Forms.NumericUpDown();
            nmupdnPassTemperatureMax4 = new System.Windows.Forms.NumericUpDown();
            nmupdnPassTemperatureMax3 = new System.Windows.Forms.NumericUpDown();
            nmupdnPassTemperatureMax2 = new System.Windows.Forms.NumericUpDown();
            nmupdnPassTemperatureMax1 = new System.Windows.Forms.NumericUpDown();
            lblPassFailRange1 = new System.Windows.Forms.Label();
            lblPassFailRange2 = new System.Windows.Forms.Label();
            lblPassFailRange4 = new System.Windows.Forms.Label();
            lblPassFailRange5 = new System.Windows.Forms.Label();
            lblPassFailRange6 = new System.Windows.Forms.Label();
            lblPassFailRange8 = new System.Windows.Forms.Label();
            lblPassFailRange9 = new System.Windows.Forms.Label();
            lblPassFailRange3 = new System.Windows.Forms.Label();
            lblPassFailRange7 = new System.Windows.Forms.Label();
            nmupdnPassTemperatureMin0 = new System.Windows.Forms.NumericUpDown();
            pnlPassFailHeader = new System.Windows.Forms.Panel();
            lblPassFailRanges = new System.Windows.Forms.Label();
            nmupdnPassFailRanges = new System.Windows.Forms.NumericUpDown();
            chkbxSetPassFailTemperature = new System.Windows.Forms.CheckBox();
            pnlSolventGuide = new System.Windows.Forms.Panel();
            nmupdnSolventGuide = new System.Windows.Forms.NumericUpDown();
            chkbxSetSolventGuide = new System.Windows.Forms.CheckBox();
            pnlShowGuide = new System.Windows.Forms.Panel();
            lblShowGuideUnit = new System.Windows.Forms.Label();
            nmupdnShowGuide = new System.Windows.Forms.NumericUpDown();
            chkbxShowGuide = new System.Windows.Forms.CheckBox();
            grpbxTestParameters = new System.Windows.Forms.GroupBox();
            tbllytMinMax = new System.Windows.Forms.TableLayoutPanel();
            lblTemperature = new System.Windows.Forms.Label();
            lblDValue = new System.Windows.Forms.Label();
            lblHelpLine = new System.Windows.Forms.Label();
            lblTemperatureUnit = new System.Windows.Forms.Label();
            nmupdnHelpLineMaximum = new System.Windows.Forms.NumericUpDown();
            nmupdnTgDValueMaximum = new System.Windows.Forms.NumericUpDown();
            nmupdnTemperatureMaximum = new System.Windows.Forms.NumericUpDown();
            lblMaximum = new System.Windows.Forms.Label();
            lblMinimum = new System.Windows.Forms.Label();
            dmnupdnTemperatureMinimum = new System.Windows.Forms.DomainUpDown();
            nmupdnTgDValueMinimum = new System.Windows.Forms.NumericUpDown();
            nmupdnHelpLineMinimum = new System.Windows.Forms.NumericUpDown();
            lblMiddle = new System.Windows.Forms.Label();
            nmupdnHelpLineMiddle = new System.Windows.Forms.NumericUpDown();
            label2 = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            chkbxHighAccuracy = new System.Windows.Forms.CheckBox();
            pnlDwellTime = new System.Windows.Forms.Panel();
            nmupdnDwellTime = new System.Windows.Forms.NumericUpDown();
            lblDwellTimeUnit = new System.Windows.Forms.Label();
            lblDwellTime = new System.Windows.Forms.Label();
            pnlThickness = new System.Windows.Forms.Panel();
            nmupdnThickness = new System.Windows.Forms.NumericUpDown();
            lblThicknessUnit = new System.Windows.Forms.Label();
            lblThickness = new System.Windows.Forms.Label();
            pnlWidth = new System.Windows.Forms.Panel();
            nmupdnWidth = new System.Windows.Forms.NumericUpDown();
            lblWidthDimensionUnits = new System.Windows.Forms.Label();
            lblWidth = new System.Windows.Forms.Label();
            pnlDiameter = new System.Windows.Forms.Panel();
            nmupdnDiameter = new System.Windows.Forms.NumericUpDown();
            lblDiameterWidthUnit = new System.Windows.Forms.Label();
            lblDiameter = new System.Windows.Forms.Label();
            pnlShape = new System.Windows.Forms.Panel();
            cmbxShape = new System.Windows.Forms.ComboBox();
            lblShape = new System.Windows.Forms.Label();
            pnlMaterial = new System.Windows.Forms.Panel();
            cmbxMaterial = new System.Windows.Forms.ComboBox();
            lblMaterial = new System.Windows.Forms.Label();
            pnlTestMethod = new System.Windows.Forms.Panel();
            cmbxTestMethod = new System.Windows.Forms.ComboBox();
            lblTestMethod = new System.Windows.Forms.Label();
            panel2 = new System.Windows.Forms.Panel();
            pnlIsActive = new System.Windows.Forms.Panel();
            pnlPartNumber = new System.Windows.Forms.Panel();
            txbxPartNumber = new System.Windows.Forms.TextBox();
            lblPartNumber = new System.Windows.Forms.Label();
            chkbxActive = new System.Windows.Forms.CheckBox();
            panel4 = new System.Windows.Forms.Panel();
            menuStrip = new System.Windows.Forms.MenuStrip();
            mnuitmCopy = new System.Windows.Forms.ToolStripMenuItem();
            mnuitmAdd = new System.Windows.Forms.ToolStripMenuItem();
            mnuitmEdit = new System.Windows.Forms.ToolStripMenuItem();
            mnuitmDelete = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            mnuitmSave = new System.Windows.Forms.ToolStripMenuItem();
            mnuitmCancel = new System.Windows.Forms.ToolStripMenuItem();
            mnuitmHelp = new System.Windows.Forms.ToolStripMenuItem();
            mnuitmPrintPart = new System.Windows.Forms.ToolStripMenuItem();
            mnuitmPrintPartList = new System.Windows.Forms.ToolStripMenuItem();
            toolTip = new System.Windows.Forms.ToolTip(components);
            helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            grpbxPartNumbers.SuspendLayout();
            grpbxDescription.SuspendLayout();
            grpbxPassFailSettings.SuspendLayout();
            tblPassFailRanges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax0).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin0).BeginInit();
            pnlPassFailHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassFailRanges).BeginInit();
            pnlSolventGuide.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnSolventGuide).BeginInit();
            pnlShowGuide.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnShowGuide).BeginInit();
            grpbxTestParameters.SuspendLayout();
            tbllytMinMax.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnHelpLineMaximum).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnTgDValueMaximum).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnTemperatureMaximum).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnTgDValueMinimum).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnHelpLineMinimum).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnHelpLineMiddle).BeginInit();
            panel1.SuspendLayout();
            pnlDwellTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnDwellTime).BeginInit();
            pnlThickness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnThickness).BeginInit();
            pnlWidth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnWidth).BeginInit();
            pnlDiameter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnDiameter).BeginInit();
            pnlShape.SuspendLayout();
            pnlMaterial.SuspendLayout();
            pnlTestMethod.SuspendLayout();
            pnlIsActive.SuspendLayout();
            pnlPartNumber.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer
            // 
            splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer.Location = new System.Drawing.Point(0, 71);
            splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            splitContainer.Panel1.Controls.Add(grpbxPartNumbers);
            // 
            // splitContainer.Panel2
            // 
            splitContainer.Panel2.AutoScroll = true;
            splitContainer.Panel2.AutoScrollMinSize = new System.Drawing.Size(400, 700);
            splitContainer.Panel2.Controls.Add(grpbxDescription);
            splitContainer.Panel2.Controls.Add(grpbxPassFailSettings);
            splitContainer.Panel2.Controls.Add(pnlSolventGuide);
            splitContainer.Panel2.Controls.Add(pnlShowGuide);
            splitContainer.Panel2.Controls.Add(grpbxTestParameters);
            splitContainer.Panel2.Controls.Add(panel2);
            splitContainer.Panel2.Controls.Add(pnlIsActive);
            splitContainer.Size = new System.Drawing.Size(994, 595);
            splitContainer.SplitterDistance = 331;
            splitContainer.SplitterWidth = 8;
            splitContainer.TabIndex = 18;
            splitContainer.TabStop = false;
            // 
            // grpbxPartNumbers
            // 
            grpbxPartNumbers.Controls.Add(lstbxPartNumbers);
            grpbxPartNumbers.Dock = System.Windows.Forms.DockStyle.Fill;
            grpbxPartNumbers.Location = new System.Drawing.Point(0, 0);
            grpbxPartNumbers.Name = "grpbxPartNumbers";
            grpbxPartNumbers.Size = new System.Drawing.Size(331, 595);
            grpbxPartNumbers.TabIndex = 0;
            grpbxPartNumbers.TabStop = false;
            grpbxPartNumbers.Text = "Part Numbers";
            // 
            // lstbxPartNumbers
            // 
            lstbxPartNumbers.Dock = System.Windows.Forms.DockStyle.Fill;
            lstbxPartNumbers.FormattingEnabled = true;
            lstbxPartNumbers.Location = new System.Drawing.Point(3, 16);
            lstbxPartNumbers.Name = "lstbxPartNumbers";
            lstbxPartNumbers.Size = new System.Drawing.Size(325, 576);
            lstbxPartNumbers.Sorted = true;
            lstbxPartNumbers.TabIndex = 0;
            lstbxPartNumbers.SelectedIndexChanged += lstbxPartNumbers_SelectedIndexChanged;
            // 
            // grpbxDescription
            // 
            grpbxDescription.AutoSize = true;
            grpbxDescription.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            grpbxDescription.Controls.Add(rchtxtDescription);
            grpbxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            grpbxDescription.Location = new System.Drawing.Point(0, 761);
            grpbxDescription.MinimumSize = new System.Drawing.Size(0, 150);
            grpbxDescription.Name = "grpbxDescription";
            grpbxDescription.Size = new System.Drawing.Size(638, 150);
            grpbxDescription.TabIndex = 2;
            grpbxDescription.TabStop = false;
            grpbxDescription.Text = "Description";
            // 
            // rchtxtDescription
            // 
            rchtxtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            rchtxtDescription.Location = new System.Drawing.Point(3, 16);
            rchtxtDescription.Name = "rchtxtDescription";
            rchtxtDescription.Size = new System.Drawing.Size(632, 131);
            rchtxtDescription.TabIndex = 0;
            rchtxtDescription.Text = "";
            // 
            // grpbxPassFailSettings
            // 
            grpbxPassFailSettings.AutoSize = true;
            grpbxPassFailSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            grpbxPassFailSettings.Controls.Add(tblPassFailRanges);
            grpbxPassFailSettings.Controls.Add(pnlPassFailHeader);
            grpbxPassFailSettings.Dock = System.Windows.Forms.DockStyle.Top;
            grpbxPassFailSettings.Location = new System.Drawing.Point(0, 432);
            grpbxPassFailSettings.Name = "grpbxPassFailSettings";
            grpbxPassFailSettings.Size = new System.Drawing.Size(638, 329);
            grpbxPassFailSettings.TabIndex = 4;
            grpbxPassFailSettings.TabStop = false;
            grpbxPassFailSettings.Text = "Pass/Fail Settings";
            // 
            // tblPassFailRanges
            // 
            tblPassFailRanges.AutoSize = true;
            tblPassFailRanges.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tblPassFailRanges.ColumnCount = 3;
            tblPassFailRanges.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tblPassFailRanges.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tblPassFailRanges.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMin1, 1, 2);
            tblPassFailRanges.Controls.Add(lblPassFailRange, 0, 0);
            tblPassFailRanges.Controls.Add(lblPassFailMinimum, 1, 0);
            tblPassFailRanges.Controls.Add(lblPassFailMaximum, 2, 0);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMin2, 1, 3);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMin3, 1, 4);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMin4, 1, 5);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMin5, 1, 6);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMin6, 1, 7);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMin7, 1, 8);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMin8, 1, 9);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMin9, 1, 10);
            tblPassFailRanges.Controls.Add(lblPassFailRange0, 0, 1);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMax0, 2, 1);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMax9, 2, 10);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMax8, 2, 9);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMax7, 2, 8);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMax6, 2, 7);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMax5, 2, 6);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMax4, 2, 5);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMax3, 2, 4);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMax2, 2, 3);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMax1, 2, 2);
            tblPassFailRanges.Controls.Add(lblPassFailRange1, 0, 2);
            tblPassFailRanges.Controls.Add(lblPassFailRange2, 0, 3);
            tblPassFailRanges.Controls.Add(lblPassFailRange4, 0, 5);
            tblPassFailRanges.Controls.Add(lblPassFailRange5, 0, 6);
            tblPassFailRanges.Controls.Add(lblPassFailRange6, 0, 7);
            tblPassFailRanges.Controls.Add(lblPassFailRange8, 0, 9);
            tblPassFailRanges.Controls.Add(lblPassFailRange9, 0, 10);
            tblPassFailRanges.Controls.Add(lblPassFailRange3, 0, 4);
            tblPassFailRanges.Controls.Add(lblPassFailRange7, 0, 8);
            tblPassFailRanges.Controls.Add(nmupdnPassTemperatureMin0, 1, 1);
            tblPassFailRanges.Dock = System.Windows.Forms.DockStyle.Fill;
            tblPassFailRanges.Location = new System.Drawing.Point(3, 46);
            tblPassFailRanges.Name = "tblPassFailRanges";
            tblPassFailRanges.RowCount = 11;
            tblPassFailRanges.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tblPassFailRanges.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPassFailRanges.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPassFailRanges.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPassFailRanges.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPassFailRanges.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPassFailRanges.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPassFailRanges.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPassFailRanges.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPassFailRanges.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPassFailRanges.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tblPassFailRanges.Size = new System.Drawing.Size(632, 280);
            tblPassFailRanges.TabIndex = 17;
            // 
            // nmupdnPassTemperatureMin1
            // 
            nmupdnPassTemperatureMin1.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMin1.Location = new System.Drawing.Point(48, 49);
            nmupdnPassTemperatureMin1.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMin1.Name = "nmupdnPassTemperatureMin1";
            nmupdnPassTemperatureMin1.Size = new System.Drawing.Size(287, 20);
            nmupdnPassTemperatureMin1.TabIndex = 23;
            // 
            // lblPassFailRange
            // 
            lblPassFailRange.AutoSize = true;
            lblPassFailRange.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPassFailRange.Location = new System.Drawing.Point(3, 0);
            lblPassFailRange.Name = "lblPassFailRange";
            lblPassFailRange.Size = new System.Drawing.Size(39, 20);
            lblPassFailRange.TabIndex = 38;
            lblPassFailRange.Text = "Range";
            lblPassFailRange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPassFailMinimum
            // 
            lblPassFailMinimum.AutoSize = true;
            lblPassFailMinimum.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPassFailMinimum.Location = new System.Drawing.Point(48, 0);
            lblPassFailMinimum.Name = "lblPassFailMinimum";
            lblPassFailMinimum.Size = new System.Drawing.Size(287, 20);
            lblPassFailMinimum.TabIndex = 39;
            lblPassFailMinimum.Text = "Minimum (°C)";
            lblPassFailMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPassFailMaximum
            // 
            lblPassFailMaximum.AutoSize = true;
            lblPassFailMaximum.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPassFailMaximum.Location = new System.Drawing.Point(341, 0);
            lblPassFailMaximum.Name = "lblPassFailMaximum";
            lblPassFailMaximum.Size = new System.Drawing.Size(288, 20);
            lblPassFailMaximum.TabIndex = 40;
            lblPassFailMaximum.Text = "Maximum (°C)";
            lblPassFailMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nmupdnPassTemperatureMin2
            // 
            nmupdnPassTemperatureMin2.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMin2.Location = new System.Drawing.Point(48, 75);
            nmupdnPassTemperatureMin2.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMin2.Name = "nmupdnPassTemperatureMin2";
            nmupdnPassTemperatureMin2.Size = new System.Drawing.Size(287, 20);
            nmupdnPassTemperatureMin2.TabIndex = 24;
            // 
            // nmupdnPassTemperatureMin3
            // 
            nmupdnPassTemperatureMin3.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMin3.Location = new System.Drawing.Point(48, 101);
            nmupdnPassTemperatureMin3.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMin3.Name = "nmupdnPassTemperatureMin3";
            nmupdnPassTemperatureMin3.Size = new System.Drawing.Size(287, 20);
            nmupdnPassTemperatureMin3.TabIndex = 22;
            // 
            // nmupdnPassTemperatureMin4
            // 
            nmupdnPassTemperatureMin4.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMin4.Location = new System.Drawing.Point(48, 127);
            nmupdnPassTemperatureMin4.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMin4.Name = "nmupdnPassTemperatureMin4";
            nmupdnPassTemperatureMin4.Size = new System.Drawing.Size(287, 20);
            nmupdnPassTemperatureMin4.TabIndex = 21;
            // 
            // nmupdnPassTemperatureMin5
            // 
            nmupdnPassTemperatureMin5.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMin5.Location = new System.Drawing.Point(48, 153);
            nmupdnPassTemperatureMin5.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMin5.Name = "nmupdnPassTemperatureMin5";
            nmupdnPassTemperatureMin5.Size = new System.Drawing.Size(287, 20);
            nmupdnPassTemperatureMin5.TabIndex = 28;
            // 
            // nmupdnPassTemperatureMin6
            // 
            nmupdnPassTemperatureMin6.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMin6.Location = new System.Drawing.Point(48, 179);
            nmupdnPassTemperatureMin6.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMin6.Name = "nmupdnPassTemperatureMin6";
            nmupdnPassTemperatureMin6.Size = new System.Drawing.Size(287, 20);
            nmupdnPassTemperatureMin6.TabIndex = 27;
            // 
            // nmupdnPassTemperatureMin7
            // 
            nmupdnPassTemperatureMin7.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMin7.Location = new System.Drawing.Point(48, 205);
            nmupdnPassTemperatureMin7.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMin7.Name = "nmupdnPassTemperatureMin7";
            nmupdnPassTemperatureMin7.Size = new System.Drawing.Size(287, 20);
            nmupdnPassTemperatureMin7.TabIndex = 29;
            // 
            // nmupdnPassTemperatureMin8
            // 
            nmupdnPassTemperatureMin8.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMin8.Location = new System.Drawing.Point(48, 231);
            nmupdnPassTemperatureMin8.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMin8.Name = "nmupdnPassTemperatureMin8";
            nmupdnPassTemperatureMin8.Size = new System.Drawing.Size(287, 20);
            nmupdnPassTemperatureMin8.TabIndex = 37;
            // 
            // nmupdnPassTemperatureMin9
            // 
            nmupdnPassTemperatureMin9.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMin9.Location = new System.Drawing.Point(48, 257);
            nmupdnPassTemperatureMin9.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMin9.Name = "nmupdnPassTemperatureMin9";
            nmupdnPassTemperatureMin9.Size = new System.Drawing.Size(287, 20);
            nmupdnPassTemperatureMin9.TabIndex = 34;
            // 
            // lblPassFailRange0
            // 
            lblPassFailRange0.AutoSize = true;
            lblPassFailRange0.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPassFailRange0.Location = new System.Drawing.Point(3, 20);
            lblPassFailRange0.Name = "lblPassFailRange0";
            lblPassFailRange0.Size = new System.Drawing.Size(39, 26);
            lblPassFailRange0.TabIndex = 41;
            lblPassFailRange0.Text = "1";
            lblPassFailRange0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nmupdnPassTemperatureMax0
            // 
            nmupdnPassTemperatureMax0.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMax0.Location = new System.Drawing.Point(341, 23);
            nmupdnPassTemperatureMax0.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMax0.Name = "nmupdnPassTemperatureMax0";
            nmupdnPassTemperatureMax0.Size = new System.Drawing.Size(288, 20);
            nmupdnPassTemperatureMax0.TabIndex = 16;
            nmupdnPassTemperatureMax0.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // nmupdnPassTemperatureMax9
            // 
            nmupdnPassTemperatureMax9.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMax9.Location = new System.Drawing.Point(341, 257);
            nmupdnPassTemperatureMax9.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMax9.Name = "nmupdnPassTemperatureMax9";
            nmupdnPassTemperatureMax9.Size = new System.Drawing.Size(288, 20);
            nmupdnPassTemperatureMax9.TabIndex = 40;
            // 
            // nmupdnPassTemperatureMax8
            // 
            nmupdnPassTemperatureMax8.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMax8.Location = new System.Drawing.Point(341, 231);
            nmupdnPassTemperatureMax8.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMax8.Name = "nmupdnPassTemperatureMax8";
            nmupdnPassTemperatureMax8.Size = new System.Drawing.Size(288, 20);
            nmupdnPassTemperatureMax8.TabIndex = 35;
            // 
            // nmupdnPassTemperatureMax7
            // 
            nmupdnPassTemperatureMax7.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMax7.Location = new System.Drawing.Point(341, 205);
            nmupdnPassTemperatureMax7.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMax7.Name = "nmupdnPassTemperatureMax7";
            nmupdnPassTemperatureMax7.Size = new System.Drawing.Size(288, 20);
            nmupdnPassTemperatureMax7.TabIndex = 36;
            // 
            // nmupdnPassTemperatureMax6
            // 
            nmupdnPassTemperatureMax6.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMax6.Location = new System.Drawing.Point(341, 179);
            nmupdnPassTemperatureMax6.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMax6.Name = "nmupdnPassTemperatureMax6";
            nmupdnPassTemperatureMax6.Size = new System.Drawing.Size(288, 20);
            nmupdnPassTemperatureMax6.TabIndex = 30;
            // 
            // nmupdnPassTemperatureMax5
            // 
            nmupdnPassTemperatureMax5.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMax5.Location = new System.Drawing.Point(341, 153);
            nmupdnPassTemperatureMax5.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMax5.Name = "nmupdnPassTemperatureMax5";
            nmupdnPassTemperatureMax5.Size = new System.Drawing.Size(288, 20);
            nmupdnPassTemperatureMax5.TabIndex = 31;
            // 
            // nmupdnPassTemperatureMax4
            // 
            nmupdnPassTemperatureMax4.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMax4.Location = new System.Drawing.Point(341, 127);
            nmupdnPassTemperatureMax4.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMax4.Name = "nmupdnPassTemperatureMax4";
            nmupdnPassTemperatureMax4.Size = new System.Drawing.Size(288, 20);
            nmupdnPassTemperatureMax4.TabIndex = 32;
            // 
            // nmupdnPassTemperatureMax3
            // 
            nmupdnPassTemperatureMax3.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMax3.Location = new System.Drawing.Point(341, 101);
            nmupdnPassTemperatureMax3.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMax3.Name = "nmupdnPassTemperatureMax3";
            nmupdnPassTemperatureMax3.Size = new System.Drawing.Size(288, 20);
            nmupdnPassTemperatureMax3.TabIndex = 33;
            // 
            // nmupdnPassTemperatureMax2
            // 
            nmupdnPassTemperatureMax2.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMax2.Location = new System.Drawing.Point(341, 75);
            nmupdnPassTemperatureMax2.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMax2.Name = "nmupdnPassTemperatureMax2";
            nmupdnPassTemperatureMax2.Size = new System.Drawing.Size(288, 20);
            nmupdnPassTemperatureMax2.TabIndex = 25;
            // 
            // nmupdnPassTemperatureMax1
            // 
            nmupdnPassTemperatureMax1.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMax1.Location = new System.Drawing.Point(341, 49);
            nmupdnPassTemperatureMax1.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMax1.Name = "nmupdnPassTemperatureMax1";
            nmupdnPassTemperatureMax1.Size = new System.Drawing.Size(288, 20);
            nmupdnPassTemperatureMax1.TabIndex = 26;
            // 
            // lblPassFailRange1
            // 
            lblPassFailRange1.AutoSize = true;
            lblPassFailRange1.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPassFailRange1.Location = new System.Drawing.Point(3, 46);
            lblPassFailRange1.Name = "lblPassFailRange1";
            lblPassFailRange1.Size = new System.Drawing.Size(39, 26);
            lblPassFailRange1.TabIndex = 42;
            lblPassFailRange1.Text = "2";
            lblPassFailRange1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPassFailRange2
            // 
            lblPassFailRange2.AutoSize = true;
            lblPassFailRange2.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPassFailRange2.Location = new System.Drawing.Point(3, 72);
            lblPassFailRange2.Name = "lblPassFailRange2";
            lblPassFailRange2.Size = new System.Drawing.Size(39, 26);
            lblPassFailRange2.TabIndex = 43;
            lblPassFailRange2.Text = "3";
            lblPassFailRange2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPassFailRange4
            // 
            lblPassFailRange4.AutoSize = true;
            lblPassFailRange4.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPassFailRange4.Location = new System.Drawing.Point(3, 124);
            lblPassFailRange4.Name = "lblPassFailRange4";
            lblPassFailRange4.Size = new System.Drawing.Size(39, 26);
            lblPassFailRange4.TabIndex = 45;
            lblPassFailRange4.Text = "5";
            lblPassFailRange4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPassFailRange5
            // 
            lblPassFailRange5.AutoSize = true;
            lblPassFailRange5.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPassFailRange5.Location = new System.Drawing.Point(3, 150);
            lblPassFailRange5.Name = "lblPassFailRange5";
            lblPassFailRange5.Size = new System.Drawing.Size(39, 26);
            lblPassFailRange5.TabIndex = 46;
            lblPassFailRange5.Text = "6";
            lblPassFailRange5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPassFailRange6
            // 
            lblPassFailRange6.AutoSize = true;
            lblPassFailRange6.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPassFailRange6.Location = new System.Drawing.Point(3, 176);
            lblPassFailRange6.Name = "lblPassFailRange6";
            lblPassFailRange6.Size = new System.Drawing.Size(39, 26);
            lblPassFailRange6.TabIndex = 47;
            lblPassFailRange6.Text = "7";
            lblPassFailRange6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPassFailRange8
            // 
            lblPassFailRange8.AutoSize = true;
            lblPassFailRange8.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPassFailRange8.Location = new System.Drawing.Point(3, 228);
            lblPassFailRange8.Name = "lblPassFailRange8";
            lblPassFailRange8.Size = new System.Drawing.Size(39, 26);
            lblPassFailRange8.TabIndex = 49;
            lblPassFailRange8.Text = "9";
            lblPassFailRange8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPassFailRange9
            // 
            lblPassFailRange9.AutoSize = true;
            lblPassFailRange9.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPassFailRange9.Location = new System.Drawing.Point(3, 254);
            lblPassFailRange9.Name = "lblPassFailRange9";
            lblPassFailRange9.Size = new System.Drawing.Size(39, 26);
            lblPassFailRange9.TabIndex = 50;
            lblPassFailRange9.Text = "10";
            lblPassFailRange9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPassFailRange3
            // 
            lblPassFailRange3.AutoSize = true;
            lblPassFailRange3.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPassFailRange3.Location = new System.Drawing.Point(3, 98);
            lblPassFailRange3.Name = "lblPassFailRange3";
            lblPassFailRange3.Size = new System.Drawing.Size(39, 26);
            lblPassFailRange3.TabIndex = 44;
            lblPassFailRange3.Text = "4";
            lblPassFailRange3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPassFailRange7
            // 
            lblPassFailRange7.AutoSize = true;
            lblPassFailRange7.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPassFailRange7.Location = new System.Drawing.Point(3, 202);
            lblPassFailRange7.Name = "lblPassFailRange7";
            lblPassFailRange7.Size = new System.Drawing.Size(39, 26);
            lblPassFailRange7.TabIndex = 48;
            lblPassFailRange7.Text = "8";
            lblPassFailRange7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nmupdnPassTemperatureMin0
            // 
            nmupdnPassTemperatureMin0.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnPassTemperatureMin0.Location = new System.Drawing.Point(48, 23);
            nmupdnPassTemperatureMin0.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnPassTemperatureMin0.Name = "nmupdnPassTemperatureMin0";
            nmupdnPassTemperatureMin0.Size = new System.Drawing.Size(287, 20);
            nmupdnPassTemperatureMin0.TabIndex = 16;
            // 
            // pnlPassFailHeader
            // 
            pnlPassFailHeader.Controls.Add(lblPassFailRanges);
            pnlPassFailHeader.Controls.Add(nmupdnPassFailRanges);
            pnlPassFailHeader.Controls.Add(chkbxSetPassFailTemperature);
            pnlPassFailHeader.Dock = System.Windows.Forms.DockStyle.Top;
            pnlPassFailHeader.Location = new System.Drawing.Point(3, 16);
            pnlPassFailHeader.Name = "pnlPassFailHeader";
            pnlPassFailHeader.Size = new System.Drawing.Size(632, 30);
            pnlPassFailHeader.TabIndex = 16;
            // 
            // lblPassFailRanges
            // 
            lblPassFailRanges.AutoSize = true;
            lblPassFailRanges.Dock = System.Windows.Forms.DockStyle.Right;
            lblPassFailRanges.Location = new System.Drawing.Point(416, 0);
            lblPassFailRanges.Name = "lblPassFailRanges";
            lblPassFailRanges.Size = new System.Drawing.Size(96, 13);
            lblPassFailRanges.TabIndex = 18;
            lblPassFailRanges.Text = "Number of Ranges";
            lblPassFailRanges.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nmupdnPassFailRanges
            // 
            nmupdnPassFailRanges.Dock = System.Windows.Forms.DockStyle.Right;
            nmupdnPassFailRanges.Location = new System.Drawing.Point(512, 0);
            nmupdnPassFailRanges.Name = "nmupdnPassFailRanges";
            nmupdnPassFailRanges.Size = new System.Drawing.Size(120, 20);
            nmupdnPassFailRanges.TabIndex = 17;
            nmupdnPassFailRanges.ValueChanged += nmupdnPassFailRanges_ValueChanged;
            // 
            // chkbxSetPassFailTemperature
            // 
            chkbxSetPassFailTemperature.AutoSize = true;
            chkbxSetPassFailTemperature.Dock = System.Windows.Forms.DockStyle.Left;
            chkbxSetPassFailTemperature.Location = new System.Drawing.Point(0, 0);
            chkbxSetPassFailTemperature.Name = "chkbxSetPassFailTemperature";
            chkbxSetPassFailTemperature.Size = new System.Drawing.Size(85, 30);
            chkbxSetPassFailTemperature.TabIndex = 16;
            chkbxSetPassFailTemperature.Text = "Set pass/fail";
            chkbxSetPassFailTemperature.UseVisualStyleBackColor = true;
            chkbxSetPassFailTemperature.CheckStateChanged += chkbxSetPassFailTemperature_CheckStateChanged;
            // 
            // pnlSolventGuide
            // 
            pnlSolventGuide.Controls.Add(nmupdnSolventGuide);
            pnlSolventGuide.Controls.Add(chkbxSetSolventGuide);
            pnlSolventGuide.Dock = System.Windows.Forms.DockStyle.Top;
            pnlSolventGuide.Location = new System.Drawing.Point(0, 408);
            pnlSolventGuide.Name = "pnlSolventGuide";
            pnlSolventGuide.Size = new System.Drawing.Size(638, 24);
            pnlSolventGuide.TabIndex = 5;
            // 
            // nmupdnSolventGuide
            // 
            nmupdnSolventGuide.DecimalPlaces = 5;
            nmupdnSolventGuide.Dock = System.Windows.Forms.DockStyle.Left;
            nmupdnSolventGuide.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            nmupdnSolventGuide.Location = new System.Drawing.Point(108, 0);
            nmupdnSolventGuide.Name = "nmupdnSolventGuide";
            nmupdnSolventGuide.Size = new System.Drawing.Size(167, 20);
            nmupdnSolventGuide.TabIndex = 18;
            // 
            // chkbxSetSolventGuide
            // 
            chkbxSetSolventGuide.AutoSize = true;
            chkbxSetSolventGuide.Dock = System.Windows.Forms.DockStyle.Left;
            chkbxSetSolventGuide.Location = new System.Drawing.Point(0, 0);
            chkbxSetSolventGuide.Name = "chkbxSetSolventGuide";
            chkbxSetSolventGuide.Size = new System.Drawing.Size(108, 24);
            chkbxSetSolventGuide.TabIndex = 19;
            chkbxSetSolventGuide.Text = "Set solvent guide";
            chkbxSetSolventGuide.UseVisualStyleBackColor = true;
            chkbxSetSolventGuide.CheckStateChanged += chkbxSetSolventGuide_CheckStateChanged;
            // 
            // pnlShowGuide
            // 
            pnlShowGuide.Controls.Add(lblShowGuideUnit);
            pnlShowGuide.Controls.Add(nmupdnShowGuide);
            pnlShowGuide.Controls.Add(chkbxShowGuide);
            pnlShowGuide.Dock = System.Windows.Forms.DockStyle.Top;
            pnlShowGuide.Location = new System.Drawing.Point(0, 384);
            pnlShowGuide.Name = "pnlShowGuide";
            pnlShowGuide.Size = new System.Drawing.Size(638, 24);
            pnlShowGuide.TabIndex = 3;
            // 
            // lblShowGuideUnit
            // 
            lblShowGuideUnit.AutoSize = true;
            lblShowGuideUnit.Dock = System.Windows.Forms.DockStyle.Left;
            lblShowGuideUnit.Location = new System.Drawing.Point(249, 0);
            lblShowGuideUnit.Name = "lblShowGuideUnit";
            lblShowGuideUnit.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblShowGuideUnit.Size = new System.Drawing.Size(18, 17);
            lblShowGuideUnit.TabIndex = 21;
            lblShowGuideUnit.Text = "°C";
            lblShowGuideUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nmupdnShowGuide
            // 
            nmupdnShowGuide.Dock = System.Windows.Forms.DockStyle.Left;
            nmupdnShowGuide.Location = new System.Drawing.Point(82, 0);
            nmupdnShowGuide.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnShowGuide.Name = "nmupdnShowGuide";
            nmupdnShowGuide.Size = new System.Drawing.Size(167, 20);
            nmupdnShowGuide.TabIndex = 18;
            // 
            // chkbxShowGuide
            // 
            chkbxShowGuide.AutoSize = true;
            chkbxShowGuide.Dock = System.Windows.Forms.DockStyle.Left;
            chkbxShowGuide.Location = new System.Drawing.Point(0, 0);
            chkbxShowGuide.Name = "chkbxShowGuide";
            chkbxShowGuide.Size = new System.Drawing.Size(82, 24);
            chkbxShowGuide.TabIndex = 19;
            chkbxShowGuide.Text = "Show guide";
            chkbxShowGuide.UseVisualStyleBackColor = true;
            chkbxShowGuide.CheckStateChanged += chkbxShowGuide_CheckStateChanged;
            // 
            // grpbxTestParameters
            // 
            grpbxTestParameters.AutoSize = true;
            grpbxTestParameters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            grpbxTestParameters.Controls.Add(tbllytMinMax);
            grpbxTestParameters.Controls.Add(panel1);
            grpbxTestParameters.Controls.Add(pnlDwellTime);
            grpbxTestParameters.Controls.Add(pnlThickness);
            grpbxTestParameters.Controls.Add(pnlWidth);
            grpbxTestParameters.Controls.Add(pnlDiameter);
            grpbxTestParameters.Controls.Add(pnlShape);
            grpbxTestParameters.Controls.Add(pnlMaterial);
            grpbxTestParameters.Controls.Add(pnlTestMethod);
            grpbxTestParameters.Dock = System.Windows.Forms.DockStyle.Top;
            grpbxTestParameters.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            grpbxTestParameters.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            grpbxTestParameters.Location = new System.Drawing.Point(0, 33);
            grpbxTestParameters.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            grpbxTestParameters.Name = "grpbxTestParameters";
            grpbxTestParameters.Size = new System.Drawing.Size(638, 351);
            grpbxTestParameters.TabIndex = 1;
            grpbxTestParameters.TabStop = false;
            grpbxTestParameters.Text = "Test Parameters";
            // 
            // tbllytMinMax
            // 
            tbllytMinMax.AutoSize = true;
            tbllytMinMax.ColumnCount = 5;
            tbllytMinMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tbllytMinMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tbllytMinMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tbllytMinMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            tbllytMinMax.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tbllytMinMax.Controls.Add(lblTemperature, 0, 1);
            tbllytMinMax.Controls.Add(lblDValue, 0, 2);
            tbllytMinMax.Controls.Add(lblHelpLine, 0, 3);
            tbllytMinMax.Controls.Add(lblTemperatureUnit, 4, 1);
            tbllytMinMax.Controls.Add(nmupdnHelpLineMaximum, 3, 3);
            tbllytMinMax.Controls.Add(nmupdnTgDValueMaximum, 3, 2);
            tbllytMinMax.Controls.Add(nmupdnTemperatureMaximum, 3, 1);
            tbllytMinMax.Controls.Add(lblMaximum, 3, 0);
            tbllytMinMax.Controls.Add(lblMinimum, 1, 0);
            tbllytMinMax.Controls.Add(dmnupdnTemperatureMinimum, 1, 1);
            tbllytMinMax.Controls.Add(nmupdnTgDValueMinimum, 1, 2);
            tbllytMinMax.Controls.Add(nmupdnHelpLineMinimum, 1, 3);
            tbllytMinMax.Controls.Add(lblMiddle, 2, 0);
            tbllytMinMax.Controls.Add(nmupdnHelpLineMiddle, 2, 3);
            tbllytMinMax.Controls.Add(label2, 4, 4);
            tbllytMinMax.Dock = System.Windows.Forms.DockStyle.Top;
            tbllytMinMax.Location = new System.Drawing.Point(3, 240);
            tbllytMinMax.MinimumSize = new System.Drawing.Size(400, 0);
            tbllytMinMax.Name = "tbllytMinMax";
            tbllytMinMax.RowCount = 15;
            tbllytMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tbllytMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tbllytMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tbllytMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tbllytMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tbllytMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tbllytMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tbllytMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tbllytMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tbllytMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tbllytMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tbllytMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tbllytMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tbllytMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tbllytMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tbllytMinMax.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tbllytMinMax.Size = new System.Drawing.Size(632, 108);
            tbllytMinMax.TabIndex = 9;
            // 
            // lblTemperature
            // 
            lblTemperature.AutoSize = true;
            lblTemperature.Dock = System.Windows.Forms.DockStyle.Fill;
            lblTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblTemperature.Location = new System.Drawing.Point(3, 13);
            lblTemperature.Name = "lblTemperature";
            lblTemperature.Size = new System.Drawing.Size(67, 26);
            lblTemperature.TabIndex = 0;
            lblTemperature.Text = "Temperature";
            lblTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDValue
            // 
            lblDValue.AutoSize = true;
            lblDValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblDValue.Location = new System.Drawing.Point(3, 39);
            lblDValue.Name = "lblDValue";
            lblDValue.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblDValue.Size = new System.Drawing.Size(67, 26);
            lblDValue.TabIndex = 1;
            lblDValue.Text = "D-Value";
            lblDValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHelpLine
            // 
            lblHelpLine.AutoSize = true;
            lblHelpLine.Dock = System.Windows.Forms.DockStyle.Fill;
            lblHelpLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblHelpLine.Location = new System.Drawing.Point(3, 65);
            lblHelpLine.Name = "lblHelpLine";
            lblHelpLine.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblHelpLine.Size = new System.Drawing.Size(67, 26);
            lblHelpLine.TabIndex = 2;
            lblHelpLine.Text = "Help Line";
            lblHelpLine.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTemperatureUnit
            // 
            lblTemperatureUnit.AutoSize = true;
            lblTemperatureUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            lblTemperatureUnit.Location = new System.Drawing.Point(607, 13);
            lblTemperatureUnit.Name = "lblTemperatureUnit";
            lblTemperatureUnit.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblTemperatureUnit.Size = new System.Drawing.Size(22, 26);
            lblTemperatureUnit.TabIndex = 7;
            lblTemperatureUnit.Text = "°C";
            lblTemperatureUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nmupdnHelpLineMaximum
            // 
            nmupdnHelpLineMaximum.DecimalPlaces = 5;
            nmupdnHelpLineMaximum.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnHelpLineMaximum.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            nmupdnHelpLineMaximum.Location = new System.Drawing.Point(430, 68);
            nmupdnHelpLineMaximum.Name = "nmupdnHelpLineMaximum";
            nmupdnHelpLineMaximum.Size = new System.Drawing.Size(171, 20);
            nmupdnHelpLineMaximum.TabIndex = 10;
            nmupdnHelpLineMaximum.KeyPress += nmupdnDecimal_KeyPress;
            // 
            // nmupdnTgDValueMaximum
            // 
            nmupdnTgDValueMaximum.DecimalPlaces = 5;
            nmupdnTgDValueMaximum.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnTgDValueMaximum.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            nmupdnTgDValueMaximum.Location = new System.Drawing.Point(430, 42);
            nmupdnTgDValueMaximum.Name = "nmupdnTgDValueMaximum";
            nmupdnTgDValueMaximum.Size = new System.Drawing.Size(171, 20);
            nmupdnTgDValueMaximum.TabIndex = 9;
            nmupdnTgDValueMaximum.KeyPress += nmupdnDecimal_KeyPress;
            // 
            // nmupdnTemperatureMaximum
            // 
            nmupdnTemperatureMaximum.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnTemperatureMaximum.Location = new System.Drawing.Point(430, 16);
            nmupdnTemperatureMaximum.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            nmupdnTemperatureMaximum.Minimum = new decimal(new int[] { 20, 0, 0, 0 });
            nmupdnTemperatureMaximum.Name = "nmupdnTemperatureMaximum";
            nmupdnTemperatureMaximum.Size = new System.Drawing.Size(171, 20);
            nmupdnTemperatureMaximum.TabIndex = 1;
            nmupdnTemperatureMaximum.Value = new decimal(new int[] { 20, 0, 0, 0 });
            nmupdnTemperatureMaximum.KeyPress += nmupdnInteger_KeyPress;
            // 
            // lblMaximum
            // 
            lblMaximum.AutoSize = true;
            lblMaximum.Dock = System.Windows.Forms.DockStyle.Fill;
            lblMaximum.Location = new System.Drawing.Point(430, 0);
            lblMaximum.Name = "lblMaximum";
            lblMaximum.Size = new System.Drawing.Size(171, 13);
            lblMaximum.TabIndex = 6;
            lblMaximum.Text = "Maximum";
            lblMaximum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMinimum
            // 
            lblMinimum.AutoSize = true;
            lblMinimum.Dock = System.Windows.Forms.DockStyle.Fill;
            lblMinimum.Location = new System.Drawing.Point(76, 0);
            lblMinimum.Name = "lblMinimum";
            lblMinimum.Size = new System.Drawing.Size(171, 13);
            lblMinimum.TabIndex = 5;
            lblMinimum.Text = "Minimum";
            lblMinimum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dmnupdnTemperatureMinimum
            // 
            dmnupdnTemperatureMinimum.Dock = System.Windows.Forms.DockStyle.Fill;
            dmnupdnTemperatureMinimum.Location = new System.Drawing.Point(76, 16);
            dmnupdnTemperatureMinimum.Name = "dmnupdnTemperatureMinimum";
            dmnupdnTemperatureMinimum.Size = new System.Drawing.Size(171, 20);
            dmnupdnTemperatureMinimum.TabIndex = 0;
            dmnupdnTemperatureMinimum.KeyPress += nmupdnInteger_KeyPress;
            // 
            // nmupdnTgDValueMinimum
            // 
            nmupdnTgDValueMinimum.DecimalPlaces = 5;
            nmupdnTgDValueMinimum.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnTgDValueMinimum.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            nmupdnTgDValueMinimum.Location = new System.Drawing.Point(76, 42);
            nmupdnTgDValueMinimum.Name = "nmupdnTgDValueMinimum";
            nmupdnTgDValueMinimum.Size = new System.Drawing.Size(171, 20);
            nmupdnTgDValueMinimum.TabIndex = 8;
            nmupdnTgDValueMinimum.KeyPress += nmupdnDecimal_KeyPress;
            // 
            // nmupdnHelpLineMinimum
            // 
            nmupdnHelpLineMinimum.DecimalPlaces = 5;
            nmupdnHelpLineMinimum.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnHelpLineMinimum.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            nmupdnHelpLineMinimum.Location = new System.Drawing.Point(76, 68);
            nmupdnHelpLineMinimum.Name = "nmupdnHelpLineMinimum";
            nmupdnHelpLineMinimum.Size = new System.Drawing.Size(171, 20);
            nmupdnHelpLineMinimum.TabIndex = 11;
            nmupdnHelpLineMinimum.KeyPress += nmupdnDecimal_KeyPress;
            // 
            // lblMiddle
            // 
            lblMiddle.AutoSize = true;
            lblMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            lblMiddle.Location = new System.Drawing.Point(253, 0);
            lblMiddle.Name = "lblMiddle";
            lblMiddle.Size = new System.Drawing.Size(171, 13);
            lblMiddle.TabIndex = 12;
            lblMiddle.Text = "Middle";
            lblMiddle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nmupdnHelpLineMiddle
            // 
            nmupdnHelpLineMiddle.DecimalPlaces = 5;
            nmupdnHelpLineMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnHelpLineMiddle.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            nmupdnHelpLineMiddle.Location = new System.Drawing.Point(253, 68);
            nmupdnHelpLineMiddle.Name = "nmupdnHelpLineMiddle";
            nmupdnHelpLineMiddle.Size = new System.Drawing.Size(171, 20);
            nmupdnHelpLineMiddle.TabIndex = 13;
            nmupdnHelpLineMiddle.KeyPress += nmupdnDecimal_KeyPress;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(607, 91);
            label2.Name = "label2";
            label2.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            label2.Size = new System.Drawing.Size(22, 17);
            label2.TabIndex = 20;
            label2.Text = "°C";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            panel1.Controls.Add(chkbxHighAccuracy);
            panel1.Dock = System.Windows.Forms.DockStyle.Top;
            panel1.Location = new System.Drawing.Point(3, 212);
            panel1.Name = "panel1";
            panel1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            panel1.Size = new System.Drawing.Size(632, 28);
            panel1.TabIndex = 10;
            // 
            // chkbxHighAccuracy
            // 
            chkbxHighAccuracy.AutoSize = true;
            chkbxHighAccuracy.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkbxHighAccuracy.Dock = System.Windows.Forms.DockStyle.Left;
            chkbxHighAccuracy.Location = new System.Drawing.Point(0, 3);
            chkbxHighAccuracy.Name = "chkbxHighAccuracy";
            chkbxHighAccuracy.Size = new System.Drawing.Size(109, 22);
            chkbxHighAccuracy.TabIndex = 14;
            chkbxHighAccuracy.Text = "High Accuracy";
            chkbxHighAccuracy.UseVisualStyleBackColor = true;
            // 
            // pnlDwellTime
            // 
            pnlDwellTime.Controls.Add(nmupdnDwellTime);
            pnlDwellTime.Controls.Add(lblDwellTimeUnit);
            pnlDwellTime.Controls.Add(lblDwellTime);
            pnlDwellTime.Dock = System.Windows.Forms.DockStyle.Top;
            pnlDwellTime.Location = new System.Drawing.Point(3, 184);
            pnlDwellTime.Name = "pnlDwellTime";
            pnlDwellTime.Size = new System.Drawing.Size(632, 28);
            pnlDwellTime.TabIndex = 8;
            // 
            // nmupdnDwellTime
            // 
            nmupdnDwellTime.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnDwellTime.Location = new System.Drawing.Point(59, 0);
            nmupdnDwellTime.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            nmupdnDwellTime.Name = "nmupdnDwellTime";
            nmupdnDwellTime.Size = new System.Drawing.Size(517, 20);
            nmupdnDwellTime.TabIndex = 3;
            nmupdnDwellTime.KeyPress += nmupdnInteger_KeyPress;
            // 
            // lblDwellTimeUnit
            // 
            lblDwellTimeUnit.AutoSize = true;
            lblDwellTimeUnit.Dock = System.Windows.Forms.DockStyle.Right;
            lblDwellTimeUnit.Location = new System.Drawing.Point(576, 0);
            lblDwellTimeUnit.Name = "lblDwellTimeUnit";
            lblDwellTimeUnit.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblDwellTimeUnit.Size = new System.Drawing.Size(56, 17);
            lblDwellTimeUnit.TabIndex = 2;
            lblDwellTimeUnit.Text = "Seconds";
            // 
            // lblDwellTime
            // 
            lblDwellTime.AutoSize = true;
            lblDwellTime.Dock = System.Windows.Forms.DockStyle.Left;
            lblDwellTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblDwellTime.Location = new System.Drawing.Point(0, 0);
            lblDwellTime.Name = "lblDwellTime";
            lblDwellTime.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblDwellTime.Size = new System.Drawing.Size(59, 17);
            lblDwellTime.TabIndex = 0;
            lblDwellTime.Text = "Dwell Time";
            lblDwellTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlThickness
            // 
            pnlThickness.Controls.Add(nmupdnThickness);
            pnlThickness.Controls.Add(lblThicknessUnit);
            pnlThickness.Controls.Add(lblThickness);
            pnlThickness.Dock = System.Windows.Forms.DockStyle.Top;
            pnlThickness.Location = new System.Drawing.Point(3, 156);
            pnlThickness.Name = "pnlThickness";
            pnlThickness.Size = new System.Drawing.Size(632, 28);
            pnlThickness.TabIndex = 6;
            // 
            // nmupdnThickness
            // 
            nmupdnThickness.DecimalPlaces = 3;
            nmupdnThickness.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnThickness.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            nmupdnThickness.Location = new System.Drawing.Point(56, 0);
            nmupdnThickness.Name = "nmupdnThickness";
            nmupdnThickness.Size = new System.Drawing.Size(551, 20);
            nmupdnThickness.TabIndex = 3;
            nmupdnThickness.KeyPress += nmupdnDecimal_KeyPress;
            // 
            // lblThicknessUnit
            // 
            lblThicknessUnit.AutoSize = true;
            lblThicknessUnit.Dock = System.Windows.Forms.DockStyle.Right;
            lblThicknessUnit.Location = new System.Drawing.Point(607, 0);
            lblThicknessUnit.Name = "lblThicknessUnit";
            lblThicknessUnit.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblThicknessUnit.Size = new System.Drawing.Size(25, 17);
            lblThicknessUnit.TabIndex = 2;
            lblThicknessUnit.Text = "mm";
            lblThicknessUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblThickness
            // 
            lblThickness.AutoSize = true;
            lblThickness.Dock = System.Windows.Forms.DockStyle.Left;
            lblThickness.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblThickness.Location = new System.Drawing.Point(0, 0);
            lblThickness.Name = "lblThickness";
            lblThickness.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblThickness.Size = new System.Drawing.Size(56, 17);
            lblThickness.TabIndex = 1;
            lblThickness.Text = "Thickness";
            lblThickness.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlWidth
            // 
            pnlWidth.Controls.Add(nmupdnWidth);
            pnlWidth.Controls.Add(lblWidthDimensionUnits);
            pnlWidth.Controls.Add(lblWidth);
            pnlWidth.Dock = System.Windows.Forms.DockStyle.Top;
            pnlWidth.Location = new System.Drawing.Point(3, 128);
            pnlWidth.Name = "pnlWidth";
            pnlWidth.Size = new System.Drawing.Size(632, 28);
            pnlWidth.TabIndex = 5;
            // 
            // nmupdnWidth
            // 
            nmupdnWidth.DecimalPlaces = 3;
            nmupdnWidth.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnWidth.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            nmupdnWidth.Location = new System.Drawing.Point(35, 0);
            nmupdnWidth.Name = "nmupdnWidth";
            nmupdnWidth.Size = new System.Drawing.Size(572, 20);
            nmupdnWidth.TabIndex = 2;
            nmupdnWidth.KeyPress += nmupdnDecimal_KeyPress;
            // 
            // lblWidthDimensionUnits
            // 
            lblWidthDimensionUnits.AutoSize = true;
            lblWidthDimensionUnits.Dock = System.Windows.Forms.DockStyle.Right;
            lblWidthDimensionUnits.Location = new System.Drawing.Point(607, 0);
            lblWidthDimensionUnits.Name = "lblWidthDimensionUnits";
            lblWidthDimensionUnits.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblWidthDimensionUnits.Size = new System.Drawing.Size(25, 17);
            lblWidthDimensionUnits.TabIndex = 1;
            lblWidthDimensionUnits.Text = "mm";
            lblWidthDimensionUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblWidth
            // 
            lblWidth.AutoSize = true;
            lblWidth.Dock = System.Windows.Forms.DockStyle.Left;
            lblWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblWidth.Location = new System.Drawing.Point(0, 0);
            lblWidth.Name = "lblWidth";
            lblWidth.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblWidth.Size = new System.Drawing.Size(35, 17);
            lblWidth.TabIndex = 0;
            lblWidth.Text = "Width";
            lblWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlDiameter
            // 
            pnlDiameter.Controls.Add(nmupdnDiameter);
            pnlDiameter.Controls.Add(lblDiameterWidthUnit);
            pnlDiameter.Controls.Add(lblDiameter);
            pnlDiameter.Dock = System.Windows.Forms.DockStyle.Top;
            pnlDiameter.Location = new System.Drawing.Point(3, 100);
            pnlDiameter.Name = "pnlDiameter";
            pnlDiameter.Size = new System.Drawing.Size(632, 28);
            pnlDiameter.TabIndex = 4;
            // 
            // nmupdnDiameter
            // 
            nmupdnDiameter.DecimalPlaces = 3;
            nmupdnDiameter.Dock = System.Windows.Forms.DockStyle.Fill;
            nmupdnDiameter.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            nmupdnDiameter.Location = new System.Drawing.Point(49, 0);
            nmupdnDiameter.Name = "nmupdnDiameter";
            nmupdnDiameter.Size = new System.Drawing.Size(558, 20);
            nmupdnDiameter.TabIndex = 2;
            nmupdnDiameter.KeyPress += nmupdnDecimal_KeyPress;
            // 
            // lblDiameterWidthUnit
            // 
            lblDiameterWidthUnit.AutoSize = true;
            lblDiameterWidthUnit.Dock = System.Windows.Forms.DockStyle.Right;
            lblDiameterWidthUnit.Location = new System.Drawing.Point(607, 0);
            lblDiameterWidthUnit.Name = "lblDiameterWidthUnit";
            lblDiameterWidthUnit.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblDiameterWidthUnit.Size = new System.Drawing.Size(25, 17);
            lblDiameterWidthUnit.TabIndex = 1;
            lblDiameterWidthUnit.Text = "mm";
            lblDiameterWidthUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDiameter
            // 
            lblDiameter.AutoSize = true;
            lblDiameter.Dock = System.Windows.Forms.DockStyle.Left;
            lblDiameter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblDiameter.Location = new System.Drawing.Point(0, 0);
            lblDiameter.Name = "lblDiameter";
            lblDiameter.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblDiameter.Size = new System.Drawing.Size(49, 17);
            lblDiameter.TabIndex = 0;
            lblDiameter.Text = "Diameter";
            lblDiameter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlShape
            // 
            pnlShape.Controls.Add(cmbxShape);
            pnlShape.Controls.Add(lblShape);
            pnlShape.Dock = System.Windows.Forms.DockStyle.Top;
            pnlShape.Location = new System.Drawing.Point(3, 72);
            pnlShape.Name = "pnlShape";
            pnlShape.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            pnlShape.Size = new System.Drawing.Size(632, 28);
            pnlShape.TabIndex = 3;
            // 
            // cmbxShape
            // 
            cmbxShape.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            cmbxShape.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cmbxShape.Dock = System.Windows.Forms.DockStyle.Fill;
            cmbxShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbxShape.FormattingEnabled = true;
            cmbxShape.Location = new System.Drawing.Point(38, 3);
            cmbxShape.Name = "cmbxShape";
            cmbxShape.Size = new System.Drawing.Size(594, 21);
            cmbxShape.TabIndex = 0;
            cmbxShape.SelectedIndexChanged += cmbxShape_SelectedIndexChanged;
            // 
            // lblShape
            // 
            lblShape.AutoSize = true;
            lblShape.Dock = System.Windows.Forms.DockStyle.Left;
            lblShape.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblShape.Location = new System.Drawing.Point(0, 3);
            lblShape.Margin = new System.Windows.Forms.Padding(3);
            lblShape.Name = "lblShape";
            lblShape.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblShape.Size = new System.Drawing.Size(38, 17);
            lblShape.TabIndex = 15;
            lblShape.Text = "Shape";
            lblShape.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlMaterial
            // 
            pnlMaterial.Controls.Add(cmbxMaterial);
            pnlMaterial.Controls.Add(lblMaterial);
            pnlMaterial.Dock = System.Windows.Forms.DockStyle.Top;
            pnlMaterial.Location = new System.Drawing.Point(3, 44);
            pnlMaterial.Name = "pnlMaterial";
            pnlMaterial.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            pnlMaterial.Size = new System.Drawing.Size(632, 28);
            pnlMaterial.TabIndex = 2;
            // 
            // cmbxMaterial
            // 
            cmbxMaterial.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            cmbxMaterial.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cmbxMaterial.Dock = System.Windows.Forms.DockStyle.Fill;
            cmbxMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbxMaterial.FormattingEnabled = true;
            cmbxMaterial.Location = new System.Drawing.Point(44, 3);
            cmbxMaterial.Name = "cmbxMaterial";
            cmbxMaterial.Size = new System.Drawing.Size(588, 21);
            cmbxMaterial.TabIndex = 0;
            // 
            // lblMaterial
            // 
            lblMaterial.AutoSize = true;
            lblMaterial.Dock = System.Windows.Forms.DockStyle.Left;
            lblMaterial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblMaterial.Location = new System.Drawing.Point(0, 3);
            lblMaterial.Margin = new System.Windows.Forms.Padding(3);
            lblMaterial.Name = "lblMaterial";
            lblMaterial.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblMaterial.Size = new System.Drawing.Size(44, 17);
            lblMaterial.TabIndex = 13;
            lblMaterial.Text = "Material";
            lblMaterial.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pnlTestMethod
            // 
            pnlTestMethod.Controls.Add(cmbxTestMethod);
            pnlTestMethod.Controls.Add(lblTestMethod);
            pnlTestMethod.Dock = System.Windows.Forms.DockStyle.Top;
            pnlTestMethod.Location = new System.Drawing.Point(3, 16);
            pnlTestMethod.Name = "pnlTestMethod";
            pnlTestMethod.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            pnlTestMethod.Size = new System.Drawing.Size(632, 28);
            pnlTestMethod.TabIndex = 1;
            // 
            // cmbxTestMethod
            // 
            cmbxTestMethod.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            cmbxTestMethod.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cmbxTestMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            cmbxTestMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbxTestMethod.FormattingEnabled = true;
            cmbxTestMethod.Location = new System.Drawing.Point(67, 3);
            cmbxTestMethod.Name = "cmbxTestMethod";
            cmbxTestMethod.Size = new System.Drawing.Size(565, 21);
            cmbxTestMethod.TabIndex = 0;
            cmbxTestMethod.SelectedIndexChanged += cmbxTestMethod_SelectedIndexChanged;
            // 
            // lblTestMethod
            // 
            lblTestMethod.AutoSize = true;
            lblTestMethod.Dock = System.Windows.Forms.DockStyle.Left;
            lblTestMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblTestMethod.Location = new System.Drawing.Point(0, 3);
            lblTestMethod.Margin = new System.Windows.Forms.Padding(3);
            lblTestMethod.Name = "lblTestMethod";
            lblTestMethod.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblTestMethod.Size = new System.Drawing.Size(67, 17);
            lblTestMethod.TabIndex = 13;
            lblTestMethod.Text = "Test Method";
            lblTestMethod.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // panel2
            // 
            panel2.Dock = System.Windows.Forms.DockStyle.Top;
            panel2.Location = new System.Drawing.Point(0, 28);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(638, 5);
            panel2.TabIndex = 0;
            // 
            // pnlIsActive
            // 
            pnlIsActive.Controls.Add(pnlPartNumber);
            pnlIsActive.Controls.Add(chkbxActive);
            pnlIsActive.Controls.Add(panel4);
            pnlIsActive.Dock = System.Windows.Forms.DockStyle.Top;
            pnlIsActive.Location = new System.Drawing.Point(0, 0);
            pnlIsActive.Name = "pnlIsActive";
            pnlIsActive.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            pnlIsActive.Size = new System.Drawing.Size(638, 28);
            pnlIsActive.TabIndex = 0;
            // 
            // pnlPartNumber
            // 
            pnlPartNumber.AutoSize = true;
            pnlPartNumber.Controls.Add(txbxPartNumber);
            pnlPartNumber.Controls.Add(lblPartNumber);
            pnlPartNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlPartNumber.Location = new System.Drawing.Point(0, 3);
            pnlPartNumber.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            pnlPartNumber.Name = "pnlPartNumber";
            pnlPartNumber.Padding = new System.Windows.Forms.Padding(0, 3, 6, 3);
            pnlPartNumber.Size = new System.Drawing.Size(577, 22);
            pnlPartNumber.TabIndex = 0;
            // 
            // txbxPartNumber
            // 
            txbxPartNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            txbxPartNumber.Location = new System.Drawing.Point(66, 3);
            txbxPartNumber.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
            txbxPartNumber.Name = "txbxPartNumber";
            txbxPartNumber.Size = new System.Drawing.Size(505, 20);
            txbxPartNumber.TabIndex = 0;
            // 
            // lblPartNumber
            // 
            lblPartNumber.AutoSize = true;
            lblPartNumber.Dock = System.Windows.Forms.DockStyle.Left;
            lblPartNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblPartNumber.Location = new System.Drawing.Point(0, 3);
            lblPartNumber.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            lblPartNumber.Name = "lblPartNumber";
            lblPartNumber.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            lblPartNumber.Size = new System.Drawing.Size(66, 17);
            lblPartNumber.TabIndex = 1;
            lblPartNumber.Text = "Part Number";
            // 
            // chkbxActive
            // 
            chkbxActive.AutoSize = true;
            chkbxActive.Dock = System.Windows.Forms.DockStyle.Right;
            chkbxActive.Location = new System.Drawing.Point(577, 3);
            chkbxActive.Name = "chkbxActive";
            chkbxActive.Size = new System.Drawing.Size(56, 22);
            chkbxActive.TabIndex = 1;
            chkbxActive.Text = "Active";
            chkbxActive.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            panel4.Dock = System.Windows.Forms.DockStyle.Right;
            panel4.Location = new System.Drawing.Point(633, 3);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(5, 22);
            panel4.TabIndex = 10;
            // 
            // menuStrip
            // 
            menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuitmCopy, mnuitmAdd, mnuitmEdit, mnuitmDelete, toolStripMenuItem1, mnuitmSave, mnuitmCancel, mnuitmHelp, mnuitmPrintPart, mnuitmPrintPartList });
            menuStrip.Location = new System.Drawing.Point(0, 0);
            menuStrip.Name = "menuStrip";
            menuStrip.Size = new System.Drawing.Size(994, 71);
            menuStrip.TabIndex = 19;
            menuStrip.Text = "menuStrip1";
            // 
            // mnuitmCopy
            // 
            mnuitmCopy.Image = Properties.Resources.Copy;
            mnuitmCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            mnuitmCopy.Name = "mnuitmCopy";
            mnuitmCopy.ShortcutKeyDisplayString = "[F4]";
            mnuitmCopy.ShortcutKeys = System.Windows.Forms.Keys.F4;
            mnuitmCopy.Size = new System.Drawing.Size(70, 67);
            mnuitmCopy.Text = "[F4] Copy";
            mnuitmCopy.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            mnuitmCopy.ToolTipText = "Copy current part test definition";
            mnuitmCopy.Click += mnuitmCopy_Click;
            // 
            // mnuitmAdd
            // 
            mnuitmAdd.Image = Properties.Resources.Add;
            mnuitmAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            mnuitmAdd.Name = "mnuitmAdd";
            mnuitmAdd.ShortcutKeyDisplayString = "[F5]";
            mnuitmAdd.ShortcutKeys = System.Windows.Forms.Keys.F5;
            mnuitmAdd.Size = new System.Drawing.Size(64, 67);
            mnuitmAdd.Text = "[F5] Add";
            mnuitmAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            mnuitmAdd.ToolTipText = "Add a new part ";
            mnuitmAdd.Click += mnuitmAdd_Click;
            // 
            // mnuitmEdit
            // 
            mnuitmEdit.Image = Properties.Resources.Edit;
            mnuitmEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            mnuitmEdit.Name = "mnuitmEdit";
            mnuitmEdit.ShortcutKeyDisplayString = "[F6]";
            mnuitmEdit.ShortcutKeys = System.Windows.Forms.Keys.F6;
            mnuitmEdit.Size = new System.Drawing.Size(62, 67);
            mnuitmEdit.Text = "[F6] Edit";
            mnuitmEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            mnuitmEdit.ToolTipText = "Edit current part";
            mnuitmEdit.Click += mnuitmEdit_Click;
            // 
            // mnuitmDelete
            // 
            mnuitmDelete.AutoToolTip = true;
            mnuitmDelete.Image = Properties.Resources.Delete;
            mnuitmDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            mnuitmDelete.Name = "mnuitmDelete";
            mnuitmDelete.ShortcutKeyDisplayString = "[F7]";
            mnuitmDelete.ShortcutKeys = System.Windows.Forms.Keys.F7;
            mnuitmDelete.Size = new System.Drawing.Size(75, 67);
            mnuitmDelete.Text = "[F7] Delete";
            mnuitmDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            mnuitmDelete.ToolTipText = "Delete current part";
            mnuitmDelete.Click += mnuitmDelete_Click;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            toolStripMenuItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            toolStripMenuItem1.Enabled = false;
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            toolStripMenuItem1.Size = new System.Drawing.Size(5, 67);
            toolStripMenuItem1.Text = "toolStripMenuItem1";
            // 
            // mnuitmSave
            // 
            mnuitmSave.Image = Properties.Resources.FileSave;
            mnuitmSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            mnuitmSave.Name = "mnuitmSave";
            mnuitmSave.ShortcutKeyDisplayString = "[F3]";
            mnuitmSave.ShortcutKeys = System.Windows.Forms.Keys.F3;
            mnuitmSave.Size = new System.Drawing.Size(66, 67);
            mnuitmSave.Text = "[F3] Save";
            mnuitmSave.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            mnuitmSave.Click += mnuitmSave_Click;
            // 
            // mnuitmCancel
            // 
            mnuitmCancel.Image = Properties.Resources.Cancel;
            mnuitmCancel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            mnuitmCancel.Name = "mnuitmCancel";
            mnuitmCancel.ShortcutKeyDisplayString = "[F11]";
            mnuitmCancel.ShortcutKeys = System.Windows.Forms.Keys.F11;
            mnuitmCancel.Size = new System.Drawing.Size(84, 67);
            mnuitmCancel.Text = "[F11] Cancel";
            mnuitmCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            mnuitmCancel.Click += mnuitmCancel_Click;
            // 
            // mnuitmHelp
            // 
            mnuitmHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            mnuitmHelp.Image = Properties.Resources.help;
            mnuitmHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            mnuitmHelp.Name = "mnuitmHelp";
            mnuitmHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
            mnuitmHelp.Size = new System.Drawing.Size(67, 67);
            mnuitmHelp.Text = "[F1] Help";
            mnuitmHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            mnuitmHelp.Click += mnuitmHelp_Click;
            // 
            // mnuitmPrintPart
            // 
            mnuitmPrintPart.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            mnuitmPrintPart.Image = Properties.Resources.Printer;
            mnuitmPrintPart.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            mnuitmPrintPart.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            mnuitmPrintPart.Name = "mnuitmPrintPart";
            mnuitmPrintPart.ShortcutKeyDisplayString = "[F2]";
            mnuitmPrintPart.ShortcutKeys = System.Windows.Forms.Keys.F2;
            mnuitmPrintPart.Size = new System.Drawing.Size(91, 67);
            mnuitmPrintPart.Text = "[F2] Print Part";
            mnuitmPrintPart.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            mnuitmPrintPart.Click += mnuitmPrintPart_Click;
            // 
            // mnuitmPrintPartList
            // 
            mnuitmPrintPartList.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            mnuitmPrintPartList.Image = Properties.Resources.Printer;
            mnuitmPrintPartList.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            mnuitmPrintPartList.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            mnuitmPrintPartList.Name = "mnuitmPrintPartList";
            mnuitmPrintPartList.ShortcutKeyDisplayString = "[Ctrl-F2]";
            mnuitmPrintPartList.ShortcutKeys = System.Windows.Forms.Keys.F2 | System.Windows.Forms.Keys.Control;
            mnuitmPrintPartList.Size = new System.Drawing.Size(136, 67);
            mnuitmPrintPartList.Text = "[Ctrl-F2] Print Part List";
            mnuitmPrintPartList.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            mnuitmPrintPartList.Click += mnuitmPrintPartList_Click;
            // 
            // frmPartCatalog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(994, 666);
            Controls.Add(splitContainer);
            Controls.Add(menuStrip);
            KeyPreview = true;
            MainMenuStrip = menuStrip;
            Name = "frmPartCatalog";
            Text = "frmPartsCatalog";
            FormClosing += frmPartsCatalog_FormClosing;
            Load += frmPartsCatalog_Load;
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            grpbxPartNumbers.ResumeLayout(false);
            grpbxDescription.ResumeLayout(false);
            grpbxPassFailSettings.ResumeLayout(false);
            grpbxPassFailSettings.PerformLayout();
            tblPassFailRanges.ResumeLayout(false);
            tblPassFailRanges.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin1).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin2).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin3).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin4).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin5).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin6).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin7).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin8).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin9).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax0).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax9).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax8).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax7).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax6).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax5).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax4).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax3).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax2).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMax1).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassTemperatureMin0).EndInit();
            pnlPassFailHeader.ResumeLayout(false);
            pnlPassFailHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnPassFailRanges).EndInit();
            pnlSolventGuide.ResumeLayout(false);
            pnlSolventGuide.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnSolventGuide).EndInit();
            pnlShowGuide.ResumeLayout(false);
            pnlShowGuide.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnShowGuide).EndInit();
            grpbxTestParameters.ResumeLayout(false);
            grpbxTestParameters.PerformLayout();
            tbllytMinMax.ResumeLayout(false);
            tbllytMinMax.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnHelpLineMaximum).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnTgDValueMaximum).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnTemperatureMaximum).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnTgDValueMinimum).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnHelpLineMinimum).EndInit();
            ((System.ComponentModel.ISupportInitialize)nmupdnHelpLineMiddle).EndInit();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            pnlDwellTime.ResumeLayout(false);
            pnlDwellTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnDwellTime).EndInit();
            pnlThickness.ResumeLayout(false);
            pnlThickness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnThickness).EndInit();
            pnlWidth.ResumeLayout(false);
            pnlWidth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnWidth).EndInit();
            pnlDiameter.ResumeLayout(false);
            pnlDiameter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nmupdnDiameter).EndInit();
            pnlShape.ResumeLayout(false);
            pnlShape.PerformLayout();
            pnlMaterial.ResumeLayout(false);
            pnlMaterial.PerformLayout();
            pnlTestMethod.ResumeLayout(false);
            pnlTestMethod.PerformLayout();
            pnlIsActive.ResumeLayout(false);
            pnlIsActive.PerformLayout();
            pnlPartNumber.ResumeLayout(false);
            pnlPartNumber.PerformLayout();
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
