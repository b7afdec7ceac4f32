/*
 * Dialog shown when the ST4030A cannot be reached; it asks for a COM port number from 1 to 255.
 * The caller sets CommPortNo and LangType before showing it, then reads CommPortNo and XClose
 * after it closes.
 */
using System;
using System.Windows.Forms;

namespace ST4030A_DEMO_APP
{
    public partial class FormSelectCommPort : Form
    {
        public CDefinesEtc.CLASS_LangType LangType = new CDefinesEtc.CLASS_LangType();



        /* 公開変数 */

        public int CommPortNo = -1;
        /// <summary>
        /// True from Shown until SET is clicked, so after any other way of closing the caller sees
        /// true and knows no port was confirmed.
        /// </summary>
        public bool XClose = false;

        public FormSelectCommPort()
        {
            InitializeComponent();
        }

        private void FormSelectCommPort_Shown(object sender, EventArgs e)
        {
            this.ActiveControl = null;
            XClose = true;
            // CommPortNo must be within the control's 1..255 range here, since NumericUpDown.Value
            // rejects values outside Minimum and Maximum.
            UpDownPortNo.Value = CommPortNo;

            if (LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                textBoxMessage.Text = "Unable to communicate with ST4030A.";
                textBoxMessage.AppendText("\r\n" + "Specify the COM port number connected to the ST4030A." + "\n");
                textBoxMessage.AppendText("\r\n" + "");
                textBoxMessage.AppendText("\r\n" + "#Check the connection between the machine and the PC via USB cable.");

                labelPortNo.Text = "COM port number";

                buttonSET.Text = "SET";
            }

            if (LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                textBoxMessage.Text = "ST4030Aと通信できません。";
                textBoxMessage.AppendText("\r\n" + "ST4030Aと接続しているCOMポート番号を指定してください。");
                textBoxMessage.AppendText("\r\n" + "");
                textBoxMessage.AppendText("\r\n" + "※ST4030AとPCのUSBケーブルでの接続を確認してください。");

                labelPortNo.Text = "COMポート番号";

                buttonSET.Text = "設定する";
            }
        }

        private void buttonSET_Click(object sender, EventArgs e)
        {
            // The control allows no decimal places, so the value is a whole number from 1 to 255
            // and the cast keeps it exactly.
            CommPortNo = (int)UpDownPortNo.Value;
            XClose = false;
            Close();
        }
    }
}
