using System.Windows.Forms;

namespace ST4030A_DEMO_APP
{
    /// <summary>
    /// Result window, shown only by FormMain.buttonResult_Click.
    /// </summary>
    public partial class FormShowResult : Form
    {
        private FormMain FMR;

        public FormShowResult(FormMain inFormMain)
        {
            InitializeComponent();

            FMR = inFormMain;
        }
    }
}
