using System;
using System.Windows.Forms;

namespace ST4030A_DEMO_APP
{
    /// <summary>
    /// Large modal message box for the questions and error messages of the measurement.
    /// </summary>
    public partial class FormBigMessageDialog : Form
    {
        private FormMain FMR;

        public FormBigMessageDialog(FormMain inFormMain)
        {
            InitializeComponent();

            FMR = inFormMain;
        }

        /// <summary>
        /// Shows the message with OK, or with OK and Cancel, and returns the button pressed.
        /// Closing with X counts as Cancel.
        /// </summary>
        public DialogResult Show(string inMessage, MessageBoxButtons inButtons)
        {
            textBoxMessage.Text = inMessage;
            ButtonCANCEL.Visible = (inButtons == MessageBoxButtons.OKCancel);

            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                ButtonCANCEL.Text = "取消";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                ButtonCANCEL.Text = "CANCEL";
            }

            return ShowDialog();
        }

        private void FormBigMessageDialog_Shown(object sender, EventArgs e)
        {
            this.ActiveControl = ButtonOK;
        }
    }
}
