namespace ST4030A_DEMO_APP
{
    partial class FormShowWaves
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            this.chartWavesA = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.CheckBoxCalcWave = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.chartWavesA)).BeginInit();
            this.SuspendLayout();
            // 
            // chartWavesA
            // 
            legend1.Name = "Legend1";
            this.chartWavesA.Legends.Add(legend1);
            this.chartWavesA.Location = new System.Drawing.Point(12, 40);
            this.chartWavesA.Name = "chartWavesA";
            this.chartWavesA.Size = new System.Drawing.Size(760, 420);
            this.chartWavesA.TabIndex = 1;
            this.chartWavesA.Text = "chartWavesA";
            // 
            // CheckBoxCalcWave
            // 
            this.CheckBoxCalcWave.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CheckBoxCalcWave.Location = new System.Drawing.Point(12, 10);
            this.CheckBoxCalcWave.Name = "CheckBoxCalcWave";
            this.CheckBoxCalcWave.Size = new System.Drawing.Size(760, 24);
            this.CheckBoxCalcWave.TabIndex = 0;
            this.CheckBoxCalcWave.Text = "CheckBoxCalcWave";
            this.CheckBoxCalcWave.UseVisualStyleBackColor = true;
            this.CheckBoxCalcWave.CheckedChanged += new System.EventHandler(this.CheckBoxCalcWave_CheckedChanged);
            // 
            // FormShowWaves
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 472);
            this.Controls.Add(this.CheckBoxCalcWave);
            this.Controls.Add(this.chartWavesA);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormShowWaves";
            this.Text = "ST4030A";
            this.Load += new System.EventHandler(this.FormShowWaves_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chartWavesA)).EndInit();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.DataVisualization.Charting.Chart chartWavesA;
        public System.Windows.Forms.CheckBox CheckBoxCalcWave;
    }
}
