using System;
using System.Windows.Forms;

namespace ST4030A_DEMO_APP
{
    /// <summary>
    /// Keypad entry of a test voltage, opened by "Optional" and by a long press on a preset. An
    /// empty entry, or one outside FormMain.VOLTAGE_MIN_LIMIT to VOLTAGE_MAX_LIMIT, is refused and
    /// the dialog stays open.
    /// </summary>
    public partial class FormVoltInput : Form
    {
        private FormMain FMR;

        /// <summary>
        /// The accepted voltage; set only when the dialog closes with OK.
        /// </summary>
        public int Voltage;

        public FormVoltInput(FormMain inFormMain)
        {
            InitializeComponent();

            FMR = inFormMain;
        }

        private void FormVoltInput_Shown(object sender, EventArgs e)
        {
            string range = FMR.VOLTAGE_MIN_LIMIT.ToString() + " - " + FMR.VOLTAGE_MAX_LIMIT.ToString() + " V";

            textBoxVoltage.Text = "";
            LabelError.Text = "";
            this.ActiveControl = textBoxVoltage;

            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                LabelMessage.Text = "試験電圧を入力してください (" + range + ")";
                ButtonCANCEL.Text = "取消";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                LabelMessage.Text = "Enter the test voltage (" + range + ").";
                ButtonCANCEL.Text = "CANCEL";
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            int InputVoltage;

            if (!int.TryParse(textBoxVoltage.Text.Trim(), out InputVoltage)
                || InputVoltage < FMR.VOLTAGE_MIN_LIMIT || InputVoltage > FMR.VOLTAGE_MAX_LIMIT)
            {
                if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
                {
                    LabelError.Text = "範囲内の電圧を入力してください。";
                }
                if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
                {
                    LabelError.Text = "Enter a voltage within the range.";
                }
                return;
            }

            Voltage = InputVoltage;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ButtonCANCEL_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
