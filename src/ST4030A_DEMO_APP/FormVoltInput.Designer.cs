namespace ST4030A_DEMO_APP
{
    partial class FormVoltInput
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
            this.LabelMessage = new System.Windows.Forms.Label();
            this.textBoxVoltage = new System.Windows.Forms.TextBox();
            this.LabelUnit = new System.Windows.Forms.Label();
            this.LabelError = new System.Windows.Forms.Label();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCANCEL = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LabelMessage
            // 
            this.LabelMessage.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelMessage.Location = new System.Drawing.Point(30, 15);
            this.LabelMessage.Name = "LabelMessage";
            this.LabelMessage.Size = new System.Drawing.Size(400, 23);
            this.LabelMessage.TabIndex = 0;
            this.LabelMessage.Text = "labelMessage";
            this.LabelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxVoltage
            // 
            this.textBoxVoltage.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxVoltage.Location = new System.Drawing.Point(30, 48);
            this.textBoxVoltage.MaxLength = 5;
            this.textBoxVoltage.Name = "textBoxVoltage";
            this.textBoxVoltage.Size = new System.Drawing.Size(150, 28);
            this.textBoxVoltage.TabIndex = 1;
            this.textBoxVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LabelUnit
            // 
            this.LabelUnit.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelUnit.Location = new System.Drawing.Point(186, 48);
            this.LabelUnit.Name = "LabelUnit";
            this.LabelUnit.Size = new System.Drawing.Size(30, 28);
            this.LabelUnit.TabIndex = 2;
            this.LabelUnit.Text = "V";
            this.LabelUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelError
            // 
            this.LabelError.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelError.ForeColor = System.Drawing.Color.Red;
            this.LabelError.Location = new System.Drawing.Point(30, 84);
            this.LabelError.Name = "LabelError";
            this.LabelError.Size = new System.Drawing.Size(400, 20);
            this.LabelError.TabIndex = 3;
            this.LabelError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ButtonOK.Location = new System.Drawing.Point(130, 112);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(145, 38);
            this.ButtonOK.TabIndex = 4;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // ButtonCANCEL
            // 
            this.ButtonCANCEL.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ButtonCANCEL.Location = new System.Drawing.Point(285, 112);
            this.ButtonCANCEL.Name = "ButtonCANCEL";
            this.ButtonCANCEL.Size = new System.Drawing.Size(145, 38);
            this.ButtonCANCEL.TabIndex = 5;
            this.ButtonCANCEL.Text = "CANCEL";
            this.ButtonCANCEL.UseVisualStyleBackColor = true;
            this.ButtonCANCEL.Click += new System.EventHandler(this.ButtonCANCEL_Click);
            // 
            // FormVoltInput
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 165);
            this.Controls.Add(this.ButtonCANCEL);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.LabelError);
            this.Controls.Add(this.LabelUnit);
            this.Controls.Add(this.textBoxVoltage);
            this.Controls.Add(this.LabelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormVoltInput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ST4030A";
            this.Shown += new System.EventHandler(this.FormVoltInput_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LabelMessage;
        public System.Windows.Forms.TextBox textBoxVoltage;
        private System.Windows.Forms.Label LabelUnit;
        public System.Windows.Forms.Label LabelError;
        public System.Windows.Forms.Button ButtonOK;
        public System.Windows.Forms.Button ButtonCANCEL;
    }
}
