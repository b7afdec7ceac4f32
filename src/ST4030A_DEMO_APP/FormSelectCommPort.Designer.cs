namespace ST4030A_DEMO_APP
{
    partial class FormSelectCommPort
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
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            this.buttonSET = new System.Windows.Forms.Button();
            this.UpDownPortNo = new System.Windows.Forms.NumericUpDown();
            this.labelPortNo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownPortNo)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMessage.Enabled = false;
            this.textBoxMessage.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxMessage.Location = new System.Drawing.Point(13, 13);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.Size = new System.Drawing.Size(430, 118);
            this.textBoxMessage.TabIndex = 0;
            this.textBoxMessage.Text = "textBoxMessage";
            // 
            // buttonSET
            // 
            this.buttonSET.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonSET.Location = new System.Drawing.Point(408, 146);
            this.buttonSET.Name = "buttonSET";
            this.buttonSET.Size = new System.Drawing.Size(118, 38);
            this.buttonSET.TabIndex = 1;
            this.buttonSET.Text = "buttonSET";
            this.buttonSET.UseVisualStyleBackColor = true;
            this.buttonSET.Click += new System.EventHandler(this.buttonSET_Click);
            // 
            // UpDownPortNo
            // 
            this.UpDownPortNo.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.UpDownPortNo.Location = new System.Drawing.Point(184, 155);
            this.UpDownPortNo.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.UpDownPortNo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.UpDownPortNo.Name = "UpDownPortNo";
            this.UpDownPortNo.Size = new System.Drawing.Size(120, 26);
            this.UpDownPortNo.TabIndex = 2;
            this.UpDownPortNo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelPortNo
            // 
            this.labelPortNo.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelPortNo.Location = new System.Drawing.Point(22, 155);
            this.labelPortNo.Name = "labelPortNo";
            this.labelPortNo.Size = new System.Drawing.Size(147, 23);
            this.labelPortNo.TabIndex = 3;
            this.labelPortNo.Text = "labelPortNo";
            // 
            // FormSelectCommPort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(538, 196);
            this.Controls.Add(this.labelPortNo);
            this.Controls.Add(this.UpDownPortNo);
            this.Controls.Add(this.buttonSET);
            this.Controls.Add(this.textBoxMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectCommPort";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ST4030A";
            this.Shown += new System.EventHandler(this.FormSelectCommPort_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.UpDownPortNo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox textBoxMessage;
        private System.Windows.Forms.Button buttonSET;
        private System.Windows.Forms.NumericUpDown UpDownPortNo;
        private System.Windows.Forms.Label labelPortNo;
    }
}
