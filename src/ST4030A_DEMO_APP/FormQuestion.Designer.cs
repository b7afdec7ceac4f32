namespace ST4030A_DEMO_APP
{
    partial class FormQuestion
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormQuestion));
            this.ButtonCANCEL = new System.Windows.Forms.Button();
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            this.ButtonCustomV1 = new System.Windows.Forms.Button();
            this.ButtonCustomV3 = new System.Windows.Forms.Button();
            this.ButtonCustomV2 = new System.Windows.Forms.Button();
            this.ButtonCustomV4 = new System.Windows.Forms.Button();
            this.ButtonCustomV5 = new System.Windows.Forms.Button();
            this.imageListLock = new System.Windows.Forms.ImageList(this.components);
            this.Button10Key = new System.Windows.Forms.Button();
            this.Timer100ms = new System.Windows.Forms.Timer(this.components);
            this.LabelHelp = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ButtonCANCEL
            // 
            this.ButtonCANCEL.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ButtonCANCEL.Location = new System.Drawing.Point(375, 140);
            this.ButtonCANCEL.Name = "ButtonCANCEL";
            this.ButtonCANCEL.Size = new System.Drawing.Size(145, 38);
            this.ButtonCANCEL.TabIndex = 7;
            this.ButtonCANCEL.Text = "CANCEL";
            this.ButtonCANCEL.UseVisualStyleBackColor = true;
            this.ButtonCANCEL.Click += new System.EventHandler(this.ButtonCANCEL_Click);
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMessage.Enabled = false;
            this.textBoxMessage.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxMessage.Location = new System.Drawing.Point(40, 11);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.Size = new System.Drawing.Size(480, 25);
            this.textBoxMessage.TabIndex = 0;
            this.textBoxMessage.TabStop = false;
            this.textBoxMessage.Text = "textBoxMessage";
            // 
            // ButtonCustomV1
            // 
            this.ButtonCustomV1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ButtonCustomV1.Location = new System.Drawing.Point(40, 49);
            this.ButtonCustomV1.Name = "ButtonCustomV1";
            this.ButtonCustomV1.Size = new System.Drawing.Size(80, 38);
            this.ButtonCustomV1.TabIndex = 1;
            this.ButtonCustomV1.Text = "100V";
            this.ButtonCustomV1.UseVisualStyleBackColor = true;
            this.ButtonCustomV1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonCustomV1_MouseDown);
            this.ButtonCustomV1.MouseLeave += new System.EventHandler(this.ButtonCustomV1_MouseLeave);
            this.ButtonCustomV1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonCustomV1_MouseUp);
            // 
            // ButtonCustomV3
            // 
            this.ButtonCustomV3.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ButtonCustomV3.Location = new System.Drawing.Point(240, 50);
            this.ButtonCustomV3.Name = "ButtonCustomV3";
            this.ButtonCustomV3.Size = new System.Drawing.Size(80, 38);
            this.ButtonCustomV3.TabIndex = 3;
            this.ButtonCustomV3.Text = "120V";
            this.ButtonCustomV3.UseVisualStyleBackColor = true;
            this.ButtonCustomV3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonCustomV3_MouseDown);
            this.ButtonCustomV3.MouseLeave += new System.EventHandler(this.ButtonCustomV3_MouseLeave);
            this.ButtonCustomV3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonCustomV3_MouseUp);
            // 
            // ButtonCustomV2
            // 
            this.ButtonCustomV2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ButtonCustomV2.Location = new System.Drawing.Point(140, 50);
            this.ButtonCustomV2.Name = "ButtonCustomV2";
            this.ButtonCustomV2.Size = new System.Drawing.Size(80, 38);
            this.ButtonCustomV2.TabIndex = 2;
            this.ButtonCustomV2.Text = "110V";
            this.ButtonCustomV2.UseVisualStyleBackColor = true;
            this.ButtonCustomV2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonCustomV2_MouseDown);
            this.ButtonCustomV2.MouseLeave += new System.EventHandler(this.ButtonCustomV2_MouseLeave);
            this.ButtonCustomV2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonCustomV2_MouseUp);
            // 
            // ButtonCustomV4
            // 
            this.ButtonCustomV4.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ButtonCustomV4.Location = new System.Drawing.Point(340, 50);
            this.ButtonCustomV4.Name = "ButtonCustomV4";
            this.ButtonCustomV4.Size = new System.Drawing.Size(80, 38);
            this.ButtonCustomV4.TabIndex = 4;
            this.ButtonCustomV4.Text = "130V";
            this.ButtonCustomV4.UseVisualStyleBackColor = true;
            this.ButtonCustomV4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonCustomV4_MouseDown);
            this.ButtonCustomV4.MouseLeave += new System.EventHandler(this.ButtonCustomV4_MouseLeave);
            this.ButtonCustomV4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonCustomV4_MouseUp);
            // 
            // ButtonCustomV5
            // 
            this.ButtonCustomV5.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ButtonCustomV5.Location = new System.Drawing.Point(440, 50);
            this.ButtonCustomV5.Name = "ButtonCustomV5";
            this.ButtonCustomV5.Size = new System.Drawing.Size(80, 38);
            this.ButtonCustomV5.TabIndex = 5;
            this.ButtonCustomV5.Text = "140V";
            this.ButtonCustomV5.UseVisualStyleBackColor = true;
            this.ButtonCustomV5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonCustomV5_MouseDown);
            this.ButtonCustomV5.MouseLeave += new System.EventHandler(this.ButtonCustomV5_MouseLeave);
            this.ButtonCustomV5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ButtonCustomV5_MouseUp);
            // 
            // imageListLock
            // 
            this.imageListLock.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLock.ImageStream")));
            this.imageListLock.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLock.Images.SetKeyName(0, "UNLOCK");
            this.imageListLock.Images.SetKeyName(1, "LOCK");
            // 
            // Button10Key
            // 
            this.Button10Key.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Button10Key.Location = new System.Drawing.Point(40, 140);
            this.Button10Key.Name = "Button10Key";
            this.Button10Key.Size = new System.Drawing.Size(145, 38);
            this.Button10Key.TabIndex = 6;
            this.Button10Key.Text = "10 key";
            this.Button10Key.UseVisualStyleBackColor = true;
            this.Button10Key.Click += new System.EventHandler(this.Button10Key_Click);
            // 
            // Timer100ms
            // 
            this.Timer100ms.Tick += new System.EventHandler(this.Timer100ms_Tick);
            // 
            // LabelHelp
            // 
            this.LabelHelp.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LabelHelp.Location = new System.Drawing.Point(40, 104);
            this.LabelHelp.Name = "LabelHelp";
            this.LabelHelp.Size = new System.Drawing.Size(480, 23);
            this.LabelHelp.TabIndex = 24;
            this.LabelHelp.Text = "labelHelp";
            this.LabelHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormQuestion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 203);
            this.Controls.Add(this.LabelHelp);
            this.Controls.Add(this.Button10Key);
            this.Controls.Add(this.ButtonCustomV5);
            this.Controls.Add(this.ButtonCustomV4);
            this.Controls.Add(this.ButtonCustomV2);
            this.Controls.Add(this.ButtonCustomV3);
            this.Controls.Add(this.ButtonCustomV1);
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.ButtonCANCEL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormQuestion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ST4030A";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormQuestion_FormClosed);
            this.Load += new System.EventHandler(this.FormQuestion_Load);
            this.Shown += new System.EventHandler(this.FormQuestion_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button ButtonCANCEL;
        private System.Windows.Forms.Button ButtonCustomV1;
        private System.Windows.Forms.Button ButtonCustomV3;
        private System.Windows.Forms.Button ButtonCustomV2;
        private System.Windows.Forms.Button ButtonCustomV4;
        private System.Windows.Forms.Button ButtonCustomV5;
        public System.Windows.Forms.TextBox textBoxMessage;
        private System.Windows.Forms.ImageList imageListLock;
        private System.Windows.Forms.Button Button10Key;
        private System.Windows.Forms.Timer Timer100ms;
        private System.Windows.Forms.Label LabelHelp;
    }
}
