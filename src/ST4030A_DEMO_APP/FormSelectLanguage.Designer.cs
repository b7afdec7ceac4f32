namespace ST4030A_DEMO_APP
{
    partial class FormSelectLanguage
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
            this.labelENGLISH = new System.Windows.Forms.Label();
            this.labelJAPANESE = new System.Windows.Forms.Label();
            this.buttonEnglish = new System.Windows.Forms.Button();
            this.buttonJapanese = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelENGLISH
            // 
            this.labelENGLISH.AutoSize = true;
            this.labelENGLISH.Enabled = false;
            this.labelENGLISH.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelENGLISH.Location = new System.Drawing.Point(28, 9);
            this.labelENGLISH.Name = "labelENGLISH";
            this.labelENGLISH.Size = new System.Drawing.Size(116, 15);
            this.labelENGLISH.TabIndex = 0;
            this.labelENGLISH.Text = "Select Language.";
            // 
            // labelJAPANESE
            // 
            this.labelJAPANESE.AutoSize = true;
            this.labelJAPANESE.Enabled = false;
            this.labelJAPANESE.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelJAPANESE.Location = new System.Drawing.Point(28, 33);
            this.labelJAPANESE.Name = "labelJAPANESE";
            this.labelJAPANESE.Size = new System.Drawing.Size(153, 15);
            this.labelJAPANESE.TabIndex = 1;
            this.labelJAPANESE.Text = "言語を選択してください。";
            // 
            // buttonEnglish
            // 
            this.buttonEnglish.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonEnglish.Location = new System.Drawing.Point(31, 61);
            this.buttonEnglish.Name = "buttonEnglish";
            this.buttonEnglish.Size = new System.Drawing.Size(113, 40);
            this.buttonEnglish.TabIndex = 2;
            this.buttonEnglish.Text = "ENGLISH";
            this.buttonEnglish.UseVisualStyleBackColor = true;
            this.buttonEnglish.Click += new System.EventHandler(this.buttonEnglish_Click);
            // 
            // buttonJapanese
            // 
            this.buttonJapanese.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonJapanese.Location = new System.Drawing.Point(159, 61);
            this.buttonJapanese.Name = "buttonJapanese";
            this.buttonJapanese.Size = new System.Drawing.Size(113, 40);
            this.buttonJapanese.TabIndex = 3;
            this.buttonJapanese.Text = "日本語";
            this.buttonJapanese.UseVisualStyleBackColor = true;
            this.buttonJapanese.Click += new System.EventHandler(this.buttonJapanese_Click);
            // 
            // FormSelectLanguage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(299, 120);
            this.Controls.Add(this.buttonJapanese);
            this.Controls.Add(this.buttonEnglish);
            this.Controls.Add(this.labelJAPANESE);
            this.Controls.Add(this.labelENGLISH);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectLanguage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ST4030A";
            this.Shown += new System.EventHandler(this.FormSelectLanguage_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelENGLISH;
        private System.Windows.Forms.Label labelJAPANESE;
        private System.Windows.Forms.Button buttonEnglish;
        private System.Windows.Forms.Button buttonJapanese;
    }
}
