/*
 * Shows the product name and the version in a dialog whose title and version label follow the main
 * form's language setting, and fills them in when the dialog is first shown.
 */
using System;
using System.Windows.Forms;

namespace ST4030A_DEMO_APP
{
    /// <summary>
    /// Help > Version: the program's name and version.
    /// </summary>
    public partial class FormVersion : Form
    {
        private FormMain FMR;

        public FormVersion(FormMain inFormMain)
        {
            InitializeComponent();

            FMR = inFormMain;
        }

        private void FormVersion_Shown(object sender, EventArgs e)
        {
            LabelProduct.Text = Application.ProductName;

            // For a language other than these two, the title stays "ST4030A" and the version label
            // keeps its designer text.
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                this.Text = "バージョン情報";
                LabelVersion.Text = "バージョン " + Application.ProductVersion;
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                this.Text = "Version";
                LabelVersion.Text = "Version " + Application.ProductVersion;
            }
        }
    }
}
