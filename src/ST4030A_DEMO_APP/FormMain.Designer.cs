namespace ST4030A_DEMO_APP
{
    partial class FormMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.SerialPort = new System.IO.Ports.SerialPort(this.components);
            this.LabelResultVoltage = new System.Windows.Forms.Label();
            this.timer10ms = new System.Windows.Forms.Timer(this.components);
            this.ButtonABORT = new System.Windows.Forms.Button();
            this.LabelINST = new System.Windows.Forms.Label();
            this.ButtonSTART = new System.Windows.Forms.Button();
            this.ButtonWAVE = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.chartRealLrALL = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.labelResultMin_R = new System.Windows.Forms.Label();
            this.labelResultMin_L = new System.Windows.Forms.Label();
            this.labelResultMax_R = new System.Windows.Forms.Label();
            this.labelResultMax_L = new System.Windows.Forms.Label();
            this.labelResultAve_R = new System.Windows.Forms.Label();
            this.labelResultAve_L = new System.Windows.Forms.Label();
            this.LabelTitleMIN = new System.Windows.Forms.Label();
            this.LabelTitleMAX = new System.Windows.Forms.Label();
            this.LabelTitleAVG = new System.Windows.Forms.Label();
            this.ComboBoxPulseNum = new System.Windows.Forms.ComboBox();
            this.LabelTitlePulseNum = new System.Windows.Forms.Label();
            this.GroupBoxGraphZoom = new System.Windows.Forms.GroupBox();
            this.RadioButtonGraphWide = new System.Windows.Forms.RadioButton();
            this.RadioButtonGraphNormal = new System.Windows.Forms.RadioButton();
            this.RadioButtonGraphZoom = new System.Windows.Forms.RadioButton();
            this.LabelResultSampling = new System.Windows.Forms.Label();
            this.LabelInternalVoltage = new System.Windows.Forms.Label();
            this.LabelResultDegaussNum = new System.Windows.Forms.Label();
            this.LabelResultPulseNum = new System.Windows.Forms.Label();
            this.LabelTitleSampling = new System.Windows.Forms.Label();
            this.ComboBoxSampling = new System.Windows.Forms.ComboBox();
            this.LabelTitleDegaussNum = new System.Windows.Forms.Label();
            this.ComboBoxDegaussNum = new System.Windows.Forms.ComboBox();
            this.LabelTitleAdjustType = new System.Windows.Forms.Label();
            this.ComboBoxAdjustType = new System.Windows.Forms.ComboBox();
            this.LabelTitleVoltage = new System.Windows.Forms.Label();
            this.ButtonVoltage = new System.Windows.Forms.Button();
            this.ButtonCOPY = new System.Windows.Forms.Button();
            this.LabelResultAdjustType = new System.Windows.Forms.Label();
            this.LabelTitleInternal = new System.Windows.Forms.Label();
            this.MenuStripMain = new System.Windows.Forms.MenuStrip();
            this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.バージョンAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.chartRealLrALL)).BeginInit();
            this.GroupBoxGraphZoom.SuspendLayout();
            this.MenuStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // SerialPort
            // 
            this.SerialPort.ReadTimeout = 1000;
            // 
            // LabelResultVoltage
            // 
            this.LabelResultVoltage.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.LabelResultVoltage.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelResultVoltage.Location = new System.Drawing.Point(270, 39);
            this.LabelResultVoltage.Name = "LabelResultVoltage";
            this.LabelResultVoltage.Size = new System.Drawing.Size(160, 23);
            this.LabelResultVoltage.TabIndex = 0;
            this.LabelResultVoltage.Text = "labelResultVoltage";
            this.LabelResultVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer10ms
            // 
            this.timer10ms.Interval = 10;
            this.timer10ms.Tick += new System.EventHandler(this.timer10ms_Tick);
            // 
            // ButtonABORT
            // 
            this.ButtonABORT.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ButtonABORT.Location = new System.Drawing.Point(412, 37);
            this.ButtonABORT.Name = "ButtonABORT";
            this.ButtonABORT.Size = new System.Drawing.Size(90, 37);
            this.ButtonABORT.TabIndex = 4;
            this.ButtonABORT.Text = "ABORT";
            this.ButtonABORT.UseVisualStyleBackColor = true;
            this.ButtonABORT.Click += new System.EventHandler(this.ButtonABORT_Click);
            // 
            // LabelINST
            // 
            this.LabelINST.BackColor = System.Drawing.SystemColors.ControlLight;
            this.LabelINST.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelINST.Location = new System.Drawing.Point(408, 101);
            this.LabelINST.Name = "LabelINST";
            this.LabelINST.Size = new System.Drawing.Size(437, 23);
            this.LabelINST.TabIndex = 5;
            this.LabelINST.Text = "labelINST";
            this.LabelINST.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ButtonSTART
            // 
            this.ButtonSTART.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ButtonSTART.Location = new System.Drawing.Point(755, 37);
            this.ButtonSTART.Name = "ButtonSTART";
            this.ButtonSTART.Size = new System.Drawing.Size(90, 37);
            this.ButtonSTART.TabIndex = 7;
            this.ButtonSTART.Text = "START";
            this.ButtonSTART.UseVisualStyleBackColor = true;
            this.ButtonSTART.Click += new System.EventHandler(this.buttonSTART_Click);
            // 
            // ButtonWAVE
            // 
            this.ButtonWAVE.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ButtonWAVE.Location = new System.Drawing.Point(638, 37);
            this.ButtonWAVE.Name = "ButtonWAVE";
            this.ButtonWAVE.Size = new System.Drawing.Size(90, 37);
            this.ButtonWAVE.TabIndex = 10;
            this.ButtonWAVE.Text = "WAVE";
            this.ButtonWAVE.UseVisualStyleBackColor = true;
            this.ButtonWAVE.Click += new System.EventHandler(this.buttonWAVE_Click);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.SystemColors.Window;
            this.label10.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label10.Location = new System.Drawing.Point(248, 275);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(140, 40);
            this.label10.TabIndex = 62;
            this.label10.Text = "R [ohm]";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.SystemColors.Window;
            this.label11.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label11.Location = new System.Drawing.Point(102, 275);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(140, 40);
            this.label11.TabIndex = 61;
            this.label11.Text = "L [mH]";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chartRealLrALL
            // 
            chartArea1.Name = "ChartArea1";
            this.chartRealLrALL.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chartRealLrALL.Legends.Add(legend1);
            this.chartRealLrALL.Location = new System.Drawing.Point(408, 142);
            this.chartRealLrALL.Name = "chartRealLrALL";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.chartRealLrALL.Series.Add(series1);
            this.chartRealLrALL.Size = new System.Drawing.Size(437, 278);
            this.chartRealLrALL.TabIndex = 69;
            this.chartRealLrALL.Text = "chart1";
            // 
            // labelResultMin_R
            // 
            this.labelResultMin_R.BackColor = System.Drawing.SystemColors.Window;
            this.labelResultMin_R.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelResultMin_R.Location = new System.Drawing.Point(248, 432);
            this.labelResultMin_R.Name = "labelResultMin_R";
            this.labelResultMin_R.Size = new System.Drawing.Size(140, 40);
            this.labelResultMin_R.TabIndex = 78;
            this.labelResultMin_R.Text = "----";
            this.labelResultMin_R.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelResultMin_L
            // 
            this.labelResultMin_L.BackColor = System.Drawing.SystemColors.Window;
            this.labelResultMin_L.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelResultMin_L.Location = new System.Drawing.Point(102, 432);
            this.labelResultMin_L.Name = "labelResultMin_L";
            this.labelResultMin_L.Size = new System.Drawing.Size(140, 40);
            this.labelResultMin_L.TabIndex = 77;
            this.labelResultMin_L.Text = "----";
            this.labelResultMin_L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelResultMax_R
            // 
            this.labelResultMax_R.BackColor = System.Drawing.SystemColors.Window;
            this.labelResultMax_R.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelResultMax_R.Location = new System.Drawing.Point(248, 378);
            this.labelResultMax_R.Name = "labelResultMax_R";
            this.labelResultMax_R.Size = new System.Drawing.Size(140, 40);
            this.labelResultMax_R.TabIndex = 76;
            this.labelResultMax_R.Text = "----";
            this.labelResultMax_R.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelResultMax_L
            // 
            this.labelResultMax_L.BackColor = System.Drawing.SystemColors.Window;
            this.labelResultMax_L.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelResultMax_L.Location = new System.Drawing.Point(102, 378);
            this.labelResultMax_L.Name = "labelResultMax_L";
            this.labelResultMax_L.Size = new System.Drawing.Size(140, 40);
            this.labelResultMax_L.TabIndex = 75;
            this.labelResultMax_L.Text = "----";
            this.labelResultMax_L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelResultAve_R
            // 
            this.labelResultAve_R.BackColor = System.Drawing.SystemColors.Window;
            this.labelResultAve_R.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelResultAve_R.Location = new System.Drawing.Point(248, 325);
            this.labelResultAve_R.Name = "labelResultAve_R";
            this.labelResultAve_R.Size = new System.Drawing.Size(140, 40);
            this.labelResultAve_R.TabIndex = 74;
            this.labelResultAve_R.Text = "----";
            this.labelResultAve_R.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelResultAve_L
            // 
            this.labelResultAve_L.BackColor = System.Drawing.SystemColors.Window;
            this.labelResultAve_L.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelResultAve_L.Location = new System.Drawing.Point(102, 325);
            this.labelResultAve_L.Name = "labelResultAve_L";
            this.labelResultAve_L.Size = new System.Drawing.Size(140, 40);
            this.labelResultAve_L.TabIndex = 73;
            this.labelResultAve_L.Text = "----";
            this.labelResultAve_L.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelTitleMIN
            // 
            this.LabelTitleMIN.BackColor = System.Drawing.SystemColors.Window;
            this.LabelTitleMIN.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelTitleMIN.Location = new System.Drawing.Point(18, 434);
            this.LabelTitleMIN.Name = "LabelTitleMIN";
            this.LabelTitleMIN.Size = new System.Drawing.Size(77, 40);
            this.LabelTitleMIN.TabIndex = 72;
            this.LabelTitleMIN.Text = "MIN";
            this.LabelTitleMIN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelTitleMAX
            // 
            this.LabelTitleMAX.BackColor = System.Drawing.SystemColors.Window;
            this.LabelTitleMAX.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelTitleMAX.Location = new System.Drawing.Point(18, 380);
            this.LabelTitleMAX.Name = "LabelTitleMAX";
            this.LabelTitleMAX.Size = new System.Drawing.Size(77, 40);
            this.LabelTitleMAX.TabIndex = 71;
            this.LabelTitleMAX.Text = "MAX";
            this.LabelTitleMAX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelTitleAVG
            // 
            this.LabelTitleAVG.BackColor = System.Drawing.SystemColors.Window;
            this.LabelTitleAVG.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelTitleAVG.Location = new System.Drawing.Point(18, 327);
            this.LabelTitleAVG.Name = "LabelTitleAVG";
            this.LabelTitleAVG.Size = new System.Drawing.Size(77, 40);
            this.LabelTitleAVG.TabIndex = 70;
            this.LabelTitleAVG.Text = "AVG";
            this.LabelTitleAVG.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ComboBoxPulseNum
            // 
            this.ComboBoxPulseNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPulseNum.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ComboBoxPulseNum.FormattingEnabled = true;
            this.ComboBoxPulseNum.IntegralHeight = false;
            this.ComboBoxPulseNum.Items.AddRange(new object[] {
            "10",
            "20",
            "30",
            "40",
            "50",
            "80",
            "100",
            "200",
            "300",
            "400",
            "500",
            "800",
            "1000"});
            this.ComboBoxPulseNum.Location = new System.Drawing.Point(268, 77);
            this.ComboBoxPulseNum.Name = "ComboBoxPulseNum";
            this.ComboBoxPulseNum.Size = new System.Drawing.Size(120, 24);
            this.ComboBoxPulseNum.TabIndex = 79;
            // 
            // LabelTitlePulseNum
            // 
            this.LabelTitlePulseNum.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelTitlePulseNum.Location = new System.Drawing.Point(23, 82);
            this.LabelTitlePulseNum.Name = "LabelTitlePulseNum";
            this.LabelTitlePulseNum.Size = new System.Drawing.Size(240, 16);
            this.LabelTitlePulseNum.TabIndex = 80;
            this.LabelTitlePulseNum.Text = "Pulse Num";
            this.LabelTitlePulseNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GroupBoxGraphZoom
            // 
            this.GroupBoxGraphZoom.Controls.Add(this.RadioButtonGraphWide);
            this.GroupBoxGraphZoom.Controls.Add(this.RadioButtonGraphNormal);
            this.GroupBoxGraphZoom.Controls.Add(this.RadioButtonGraphZoom);
            this.GroupBoxGraphZoom.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.GroupBoxGraphZoom.Location = new System.Drawing.Point(408, 425);
            this.GroupBoxGraphZoom.Name = "GroupBoxGraphZoom";
            this.GroupBoxGraphZoom.Size = new System.Drawing.Size(437, 57);
            this.GroupBoxGraphZoom.TabIndex = 81;
            this.GroupBoxGraphZoom.TabStop = false;
            this.GroupBoxGraphZoom.Text = "Graph Area";
            // 
            // RadioButtonGraphWide
            // 
            this.RadioButtonGraphWide.Location = new System.Drawing.Point(298, 23);
            this.RadioButtonGraphWide.Name = "RadioButtonGraphWide";
            this.RadioButtonGraphWide.Size = new System.Drawing.Size(80, 20);
            this.RadioButtonGraphWide.TabIndex = 2;
            this.RadioButtonGraphWide.Text = "WIDE";
            this.RadioButtonGraphWide.UseVisualStyleBackColor = true;
            this.RadioButtonGraphWide.CheckedChanged += new System.EventHandler(this.RadioButtonGraphWide_CheckedChanged);
            // 
            // RadioButtonGraphNormal
            // 
            this.RadioButtonGraphNormal.Checked = true;
            this.RadioButtonGraphNormal.Location = new System.Drawing.Point(154, 23);
            this.RadioButtonGraphNormal.Name = "RadioButtonGraphNormal";
            this.RadioButtonGraphNormal.Size = new System.Drawing.Size(100, 20);
            this.RadioButtonGraphNormal.TabIndex = 1;
            this.RadioButtonGraphNormal.TabStop = true;
            this.RadioButtonGraphNormal.Text = "NORMAL";
            this.RadioButtonGraphNormal.UseVisualStyleBackColor = true;
            this.RadioButtonGraphNormal.CheckedChanged += new System.EventHandler(this.RadioButtonGraphNormal_CheckedChanged);
            // 
            // RadioButtonGraphZoom
            // 
            this.RadioButtonGraphZoom.Location = new System.Drawing.Point(20, 23);
            this.RadioButtonGraphZoom.Name = "RadioButtonGraphZoom";
            this.RadioButtonGraphZoom.Size = new System.Drawing.Size(100, 20);
            this.RadioButtonGraphZoom.TabIndex = 0;
            this.RadioButtonGraphZoom.Text = "ZOOM";
            this.RadioButtonGraphZoom.UseVisualStyleBackColor = true;
            this.RadioButtonGraphZoom.CheckedChanged += new System.EventHandler(this.RadioButtonGraphZoom_CheckedChanged);
            // 
            // LabelResultSampling
            // 
            this.LabelResultSampling.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.LabelResultSampling.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelResultSampling.Location = new System.Drawing.Point(270, 198);
            this.LabelResultSampling.Name = "LabelResultSampling";
            this.LabelResultSampling.Size = new System.Drawing.Size(160, 23);
            this.LabelResultSampling.TabIndex = 82;
            this.LabelResultSampling.Text = "labelResultSampling";
            this.LabelResultSampling.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelInternalVoltage
            // 
            this.LabelInternalVoltage.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.LabelInternalVoltage.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelInternalVoltage.Location = new System.Drawing.Point(270, 238);
            this.LabelInternalVoltage.Name = "LabelInternalVoltage";
            this.LabelInternalVoltage.Size = new System.Drawing.Size(160, 23);
            this.LabelInternalVoltage.TabIndex = 83;
            this.LabelInternalVoltage.Text = "labelInternalVoltage";
            this.LabelInternalVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelResultDegaussNum
            // 
            this.LabelResultDegaussNum.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.LabelResultDegaussNum.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelResultDegaussNum.Location = new System.Drawing.Point(270, 118);
            this.LabelResultDegaussNum.Name = "LabelResultDegaussNum";
            this.LabelResultDegaussNum.Size = new System.Drawing.Size(160, 23);
            this.LabelResultDegaussNum.TabIndex = 84;
            this.LabelResultDegaussNum.Text = "labelResultDegaussNum";
            this.LabelResultDegaussNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelResultPulseNum
            // 
            this.LabelResultPulseNum.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.LabelResultPulseNum.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelResultPulseNum.Location = new System.Drawing.Point(270, 78);
            this.LabelResultPulseNum.Name = "LabelResultPulseNum";
            this.LabelResultPulseNum.Size = new System.Drawing.Size(160, 23);
            this.LabelResultPulseNum.TabIndex = 85;
            this.LabelResultPulseNum.Text = "labelResultPulseNum";
            this.LabelResultPulseNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelTitleSampling
            // 
            this.LabelTitleSampling.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelTitleSampling.Location = new System.Drawing.Point(23, 202);
            this.LabelTitleSampling.Name = "LabelTitleSampling";
            this.LabelTitleSampling.Size = new System.Drawing.Size(240, 16);
            this.LabelTitleSampling.TabIndex = 88;
            this.LabelTitleSampling.Text = "Sampling";
            this.LabelTitleSampling.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ComboBoxSampling
            // 
            this.ComboBoxSampling.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxSampling.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ComboBoxSampling.FormattingEnabled = true;
            this.ComboBoxSampling.IntegralHeight = false;
            this.ComboBoxSampling.Items.AddRange(new object[] {
            "AUTO",
            " 10 MHz",
            " 20 MHz",
            " 50 MHz",
            "100 MHz",
            "200 MHz"});
            this.ComboBoxSampling.Location = new System.Drawing.Point(268, 197);
            this.ComboBoxSampling.Name = "ComboBoxSampling";
            this.ComboBoxSampling.Size = new System.Drawing.Size(120, 24);
            this.ComboBoxSampling.TabIndex = 89;
            // 
            // LabelTitleDegaussNum
            // 
            this.LabelTitleDegaussNum.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelTitleDegaussNum.Location = new System.Drawing.Point(24, 121);
            this.LabelTitleDegaussNum.Name = "LabelTitleDegaussNum";
            this.LabelTitleDegaussNum.Size = new System.Drawing.Size(240, 16);
            this.LabelTitleDegaussNum.TabIndex = 90;
            this.LabelTitleDegaussNum.Text = "Degauss Num";
            this.LabelTitleDegaussNum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ComboBoxDegaussNum
            // 
            this.ComboBoxDegaussNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxDegaussNum.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ComboBoxDegaussNum.FormattingEnabled = true;
            this.ComboBoxDegaussNum.IntegralHeight = false;
            this.ComboBoxDegaussNum.Items.AddRange(new object[] {
            "5",
            "10",
            "20",
            "30"});
            this.ComboBoxDegaussNum.Location = new System.Drawing.Point(269, 117);
            this.ComboBoxDegaussNum.Name = "ComboBoxDegaussNum";
            this.ComboBoxDegaussNum.Size = new System.Drawing.Size(120, 24);
            this.ComboBoxDegaussNum.TabIndex = 91;
            // 
            // LabelTitleAdjustType
            // 
            this.LabelTitleAdjustType.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelTitleAdjustType.Location = new System.Drawing.Point(23, 162);
            this.LabelTitleAdjustType.Name = "LabelTitleAdjustType";
            this.LabelTitleAdjustType.Size = new System.Drawing.Size(240, 16);
            this.LabelTitleAdjustType.TabIndex = 92;
            this.LabelTitleAdjustType.Text = "Adjust Type";
            this.LabelTitleAdjustType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ComboBoxAdjustType
            // 
            this.ComboBoxAdjustType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxAdjustType.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ComboBoxAdjustType.FormattingEnabled = true;
            this.ComboBoxAdjustType.IntegralHeight = false;
            this.ComboBoxAdjustType.Items.AddRange(new object[] {
            "INTERNAL",
            "TOP",
            "MAX"});
            this.ComboBoxAdjustType.Location = new System.Drawing.Point(269, 157);
            this.ComboBoxAdjustType.Name = "ComboBoxAdjustType";
            this.ComboBoxAdjustType.Size = new System.Drawing.Size(120, 24);
            this.ComboBoxAdjustType.TabIndex = 93;
            // 
            // LabelTitleVoltage
            // 
            this.LabelTitleVoltage.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelTitleVoltage.Location = new System.Drawing.Point(23, 42);
            this.LabelTitleVoltage.Name = "LabelTitleVoltage";
            this.LabelTitleVoltage.Size = new System.Drawing.Size(240, 16);
            this.LabelTitleVoltage.TabIndex = 94;
            this.LabelTitleVoltage.Text = "Voltage";
            this.LabelTitleVoltage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ButtonVoltage
            // 
            this.ButtonVoltage.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ButtonVoltage.Location = new System.Drawing.Point(268, 38);
            this.ButtonVoltage.Name = "ButtonVoltage";
            this.ButtonVoltage.Size = new System.Drawing.Size(122, 24);
            this.ButtonVoltage.TabIndex = 95;
            this.ButtonVoltage.Text = "100 V";
            this.ButtonVoltage.UseVisualStyleBackColor = true;
            this.ButtonVoltage.Click += new System.EventHandler(this.ButtonVoltage_Click);
            // 
            // ButtonCOPY
            // 
            this.ButtonCOPY.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ButtonCOPY.Location = new System.Drawing.Point(525, 37);
            this.ButtonCOPY.Name = "ButtonCOPY";
            this.ButtonCOPY.Size = new System.Drawing.Size(90, 37);
            this.ButtonCOPY.TabIndex = 96;
            this.ButtonCOPY.Text = "COPY";
            this.ButtonCOPY.UseVisualStyleBackColor = true;
            this.ButtonCOPY.Click += new System.EventHandler(this.ButtonCOPY_Click);
            // 
            // LabelResultAdjustType
            // 
            this.LabelResultAdjustType.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.LabelResultAdjustType.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelResultAdjustType.Location = new System.Drawing.Point(270, 158);
            this.LabelResultAdjustType.Name = "LabelResultAdjustType";
            this.LabelResultAdjustType.Size = new System.Drawing.Size(160, 23);
            this.LabelResultAdjustType.TabIndex = 97;
            this.LabelResultAdjustType.Text = "labelResultAdjustType";
            this.LabelResultAdjustType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelTitleInternal
            // 
            this.LabelTitleInternal.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelTitleInternal.Location = new System.Drawing.Point(23, 242);
            this.LabelTitleInternal.Name = "LabelTitleInternal";
            this.LabelTitleInternal.Size = new System.Drawing.Size(240, 16);
            this.LabelTitleInternal.TabIndex = 98;
            this.LabelTitleInternal.Text = "Internal Voltage";
            this.LabelTitleInternal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MenuStripMain
            // 
            this.MenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ヘルプHToolStripMenuItem});
            this.MenuStripMain.Location = new System.Drawing.Point(0, 0);
            this.MenuStripMain.Name = "MenuStripMain";
            this.MenuStripMain.Size = new System.Drawing.Size(864, 24);
            this.MenuStripMain.TabIndex = 99;
            this.MenuStripMain.Text = "MenuStripMain";
            // 
            // ヘルプHToolStripMenuItem
            // 
            this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.バージョンAToolStripMenuItem});
            this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
            this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // バージョンAToolStripMenuItem
            // 
            this.バージョンAToolStripMenuItem.Name = "バージョンAToolStripMenuItem";
            this.バージョンAToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
            this.バージョンAToolStripMenuItem.Text = "バージョン(&A)...";
            this.バージョンAToolStripMenuItem.Click += new System.EventHandler(this.バージョンAToolStripMenuItem_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(864, 486);
            this.Controls.Add(this.LabelTitleInternal);
            this.Controls.Add(this.ButtonCOPY);
            this.Controls.Add(this.ButtonVoltage);
            this.Controls.Add(this.LabelTitleVoltage);
            this.Controls.Add(this.ComboBoxAdjustType);
            this.Controls.Add(this.LabelTitleAdjustType);
            this.Controls.Add(this.ComboBoxDegaussNum);
            this.Controls.Add(this.LabelTitleDegaussNum);
            this.Controls.Add(this.ComboBoxSampling);
            this.Controls.Add(this.LabelTitleSampling);
            this.Controls.Add(this.LabelResultDegaussNum);
            this.Controls.Add(this.LabelInternalVoltage);
            this.Controls.Add(this.LabelResultSampling);
            this.Controls.Add(this.GroupBoxGraphZoom);
            this.Controls.Add(this.LabelTitlePulseNum);
            this.Controls.Add(this.ComboBoxPulseNum);
            this.Controls.Add(this.labelResultMin_R);
            this.Controls.Add(this.labelResultMin_L);
            this.Controls.Add(this.labelResultMax_R);
            this.Controls.Add(this.labelResultMax_L);
            this.Controls.Add(this.labelResultAve_R);
            this.Controls.Add(this.labelResultAve_L);
            this.Controls.Add(this.LabelTitleMIN);
            this.Controls.Add(this.LabelTitleMAX);
            this.Controls.Add(this.LabelTitleAVG);
            this.Controls.Add(this.chartRealLrALL);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.ButtonWAVE);
            this.Controls.Add(this.ButtonSTART);
            this.Controls.Add(this.LabelINST);
            this.Controls.Add(this.ButtonABORT);
            this.Controls.Add(this.LabelResultAdjustType);
            this.Controls.Add(this.LabelResultVoltage);
            this.Controls.Add(this.LabelResultPulseNum);
            this.Controls.Add(this.MenuStripMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.MenuStripMain;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.Text = "ST4030A COIL L R  DEMO Versino 0.33 Copyright(C) 2023 BRILAVEL. All rights reserved." +
    "";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.chartRealLrALL)).EndInit();
            this.GroupBoxGraphZoom.ResumeLayout(false);
            this.MenuStripMain.ResumeLayout(false);
            this.MenuStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.IO.Ports.SerialPort SerialPort;
        private System.Windows.Forms.Timer timer10ms;
        public System.Windows.Forms.Label LabelINST;
        public System.Windows.Forms.Label LabelResultVoltage;
        public System.Windows.Forms.Button ButtonABORT;
        public System.Windows.Forms.Button ButtonSTART;
        public System.Windows.Forms.Button ButtonWAVE;
        public System.Windows.Forms.Label label10;
        public System.Windows.Forms.Label label11;
        public System.Windows.Forms.DataVisualization.Charting.Chart chartRealLrALL;
        public System.Windows.Forms.Label labelResultMin_R;
        public System.Windows.Forms.Label labelResultMin_L;
        public System.Windows.Forms.Label labelResultMax_R;
        public System.Windows.Forms.Label labelResultMax_L;
        public System.Windows.Forms.Label labelResultAve_R;
        public System.Windows.Forms.Label labelResultAve_L;
        public System.Windows.Forms.Label LabelTitleMIN;
        public System.Windows.Forms.Label LabelTitleMAX;
        public System.Windows.Forms.Label LabelTitleAVG;
        public System.Windows.Forms.ComboBox ComboBoxPulseNum;
        public System.Windows.Forms.Label LabelTitlePulseNum;
        public System.Windows.Forms.GroupBox GroupBoxGraphZoom;
        public System.Windows.Forms.RadioButton RadioButtonGraphWide;
        public System.Windows.Forms.RadioButton RadioButtonGraphNormal;
        public System.Windows.Forms.RadioButton RadioButtonGraphZoom;
        public System.Windows.Forms.Label LabelResultSampling;
        public System.Windows.Forms.Label LabelInternalVoltage;
        public System.Windows.Forms.Label LabelResultDegaussNum;
        public System.Windows.Forms.Label LabelResultPulseNum;
        public System.Windows.Forms.Label LabelTitleSampling;
        public System.Windows.Forms.ComboBox ComboBoxSampling;
        public System.Windows.Forms.Label LabelTitleDegaussNum;
        public System.Windows.Forms.ComboBox ComboBoxDegaussNum;
        public System.Windows.Forms.Label LabelTitleAdjustType;
        public System.Windows.Forms.ComboBox ComboBoxAdjustType;
        public System.Windows.Forms.Label LabelTitleVoltage;
        public System.Windows.Forms.Button ButtonVoltage;
        public System.Windows.Forms.Button ButtonCOPY;
        public System.Windows.Forms.Label LabelResultAdjustType;
        public System.Windows.Forms.Label LabelTitleInternal;
        public System.Windows.Forms.MenuStrip MenuStripMain;
        private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem バージョンAToolStripMenuItem;
    }
}
