/*
 * Two-button dialog that sets LangType.Value to ENGLISH or JAPANESE and closes; closing any other
 * way leaves LangType unchanged for the caller to read.
 */
using System;
using System.Windows.Forms;

namespace ST4030A_DEMO_APP
{
    public partial class FormSelectLanguage : Form
    {
        public CDefinesEtc.CLASS_LangType LangType = new CDefinesEtc.CLASS_LangType();

        public FormSelectLanguage()
        {
            InitializeComponent();
        }

        private void buttonEnglish_Click(object sender, EventArgs e)
        {
            LangType.Value = CDefinesEtc.CLASS_LangType.ENGLISH;
            Close();
        }

        private void buttonJapanese_Click(object sender, EventArgs e)
        {
            LangType.Value = CDefinesEtc.CLASS_LangType.JAPANESE;
            Close();
        }

        private void FormSelectLanguage_Shown(object sender, EventArgs e)
        {
            // Leaves neither language button focused when the dialog appears.
            this.ActiveControl = null;
        }
    }
}
