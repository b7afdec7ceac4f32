using System;
using System.Windows.Forms;

namespace ST4030A_DEMO_APP
{
    /// <summary>
    /// Shows the measured wave of the first pulse and, with the check box, the wave calculated
    /// from the fit. The drawing itself is done by CLASS_Coil.DISP_WAVES.
    /// </summary>
    public partial class FormShowWaves : Form
    {
        private FormMain FMR;

        public FormShowWaves(FormMain inFormMain)
        {
            InitializeComponent();

            FMR = inFormMain;
        }

        private void FormShowWaves_Load(object sender, EventArgs e)
        {
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                this.Text = "波形表示";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                this.Text = "WAVE";
            }

            FMR.FormShowWaves_Controls.InitializeItems();
            FMR.Steps_COIL.DISP_WAVES();
        }

        private void CheckBoxCalcWave_CheckedChanged(object sender, EventArgs e)
        {
            FMR.Steps_COIL.DISP_WAVES();
        }
    }
}
