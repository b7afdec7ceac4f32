/*
 * Modal dialog that picks a test voltage, either from five custom presets stored on FormMain or
 * typed in through FMR.formVoltInput. A short click on a preset puts its voltage in
 * Question.Voltage, sets DialogResult.OK and closes. Holding the same button for LONG_PRESS_COUNT
 * timer ticks instead opens the input dialog to overwrite that preset, and this dialog stays open.
 * The presets live only on FMR, so SetControls rereads them whenever captions must change. Every
 * close ends with FMR.INIFILE_SUB.SAVE().
 */
using System;
using System.Windows.Forms;

namespace ST4030A_DEMO_APP
{
    public partial class FormQuestion : Form
    {
        /// <summary>
        /// Owning main form; both the source and the target of the CustomVoltage_1..5 presets, and
        /// owner of the shared voltage input dialog.
        /// </summary>
        private FormMain FMR;
        /// <summary>
        /// The caller sets QuestionType before showing; on OK the chosen voltage is left in
        /// Voltage.
        /// </summary>
        public CDefinesEtc.CLASS_Question Question = new CDefinesEtc.CLASS_Question();
        /// <summary>
        /// Caption language; only JAPANESE and ENGLISH are handled, and any other value leaves the
        /// designer texts.
        /// </summary>
        public CDefinesEtc.CLASS_LangType LangType = new CDefinesEtc.CLASS_LangType();

        /// <summary>
        /// Timer100ms ticks counted since the last MouseDown on a preset button.
        /// </summary>
        private int TimerCount;
        /// <summary>
        /// With the WinForms default Interval of 100 ms, which the designer leaves unchanged, 10
        /// ticks make a hold of about one second.
        /// </summary>
        private int LONG_PRESS_COUNT = 10;

        public FormQuestion(FormMain inFormMain)
        {
            InitializeComponent();

            FMR = inFormMain;
        }
        /// <summary>
        /// Sets the language captions first, then overwrites each preset whose FMR value is above
        /// zero. For example, 120 becomes "120 V", while 0 or less keeps "Custom n". Reversing the
        /// order would hide the stored voltages.
        /// </summary>
        private void SetControls()
        {
            int iVoltage1 = FMR.CustomVoltage_1;
            int iVoltage2 = FMR.CustomVoltage_2;
            int iVoltage3 = FMR.CustomVoltage_3;
            int iVoltage4 = FMR.CustomVoltage_4;
            int iVoltage5 = FMR.CustomVoltage_5;


            // The prompt and help line are written only for the voltage question type; other types
            // keep whatever text was there.
            if (Question.QuestionType == CDefinesEtc.CLASS_Question.TYPE_VOLTAGE)
            {
                if (LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
                {
                    textBoxMessage.Text = "試験電圧を選択してください";
                    LabelHelp.Text = "ボタンの長押しで変更します";
                }
                if (LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
                {
                    textBoxMessage.Text = "Please select the test voltage.";
                    LabelHelp.Text = "Change by long press of button.";
                }
            }

            if (LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                ButtonCustomV1.Text = "未設定";
                ButtonCustomV2.Text = "未設定";
                ButtonCustomV3.Text = "未設定";
                ButtonCustomV4.Text = "未設定";
                ButtonCustomV5.Text = "未設定";

                Button10Key.Text = "任意設定";
                ButtonCANCEL.Text = "取消";
            }
            if (LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                ButtonCustomV1.Text = "Custom 1";
                ButtonCustomV2.Text = "Custom 2";
                ButtonCustomV3.Text = "Custom 3";
                ButtonCustomV4.Text = "Custom 4";
                ButtonCustomV5.Text = "Custom 5";

                Button10Key.Text = "Optional";
                ButtonCANCEL.Text = "CANCEL";
            }

            if (FMR.CustomVoltage_1 > 0)
            {
                ButtonCustomV1.Text = iVoltage1.ToString() + " V";
            }
            if (FMR.CustomVoltage_2 > 0)
            {
                ButtonCustomV2.Text = iVoltage2.ToString() + " V";
            }
            if (FMR.CustomVoltage_3 > 0)
            {
                ButtonCustomV3.Text = iVoltage3.ToString() + " V";
            }
            if (FMR.CustomVoltage_4 > 0)
            {
                ButtonCustomV4.Text = iVoltage4.ToString() + " V";
            }
            if (FMR.CustomVoltage_5 > 0)
            {
                ButtonCustomV5.Text = iVoltage5.ToString() + " V";
            }

            ButtonCustomV1.Enabled = true;
            ButtonCustomV2.Enabled = true;
            ButtonCustomV3.Enabled = true;
            ButtonCustomV4.Enabled = true;
            ButtonCustomV5.Enabled = true;

            Button10Key.Enabled = true;
            ButtonCANCEL.Enabled = true;
        }

        /// <summary>
        /// Runs on both Load and Shown, so captions are set before the first paint and again once
        /// shown; clearing ActiveControl leaves no button focused.
        /// </summary>
        private void FormQuestion_Load(object sender, EventArgs e)
        {
            this.ActiveControl = null;

            SetControls();
        }

        private void ButtonCANCEL_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void FormQuestion_Shown(object sender, EventArgs e)
        {
            this.ActiveControl = null;

            SetControls();
        }

        /// <summary>
        /// SAVE runs on every close path, including cancel and the title bar, so it also runs after
        /// long-press edits that end with no voltage chosen.
        /// </summary>
        private void FormQuestion_FormClosed(object sender, FormClosedEventArgs e)
        {
            FMR.INIFILE_SUB.SAVE();
        }

        /// <summary>
        /// Free entry: OK from the input dialog copies its Voltage into Question.Voltage; any other
        /// result cancels. Either way this dialog closes.
        /// </summary>
        private void Button10Key_Click(object sender, EventArgs e)
        {
            if (FMR.formVoltInput.ShowDialog() == DialogResult.OK)
            {
                DialogResult = DialogResult.OK;
                Question.Voltage = FMR.formVoltInput.Voltage;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
            Close();
        }

        /// <summary>
        /// Ticks only between MouseDown and the following MouseUp or MouseLeave, measuring how long
        /// the button is held.
        /// </summary>
        private void Timer100ms_Tick(object sender, EventArgs e)
        {
            TimerCount++;
        }

        /// <summary>
        /// The index is not used here; one shared counter times whichever preset button was
        /// pressed.
        /// </summary>
        private void ButtonCustom_MouseDown(int inButtonIndex)
        {
            Timer100ms.Enabled = true;
            TimerCount = 0;
            Timer100ms.Start();
        }

        /// <summary>
        /// Stops timing and branches on hold length: fewer than LONG_PRESS_COUNT ticks is a click,
        /// otherwise an edit. For example, release after 4 ticks selects the preset, and release
        /// after 12 ticks opens the editor.
        /// </summary>
        private void ButtonCustom_MouseUp(int inButtonIndex)
        {
            Timer100ms.Stop();

            if (TimerCount < LONG_PRESS_COUNT)
            {
                int Voltage;
                switch (inButtonIndex)
                {
                    case 1: Voltage = FMR.CustomVoltage_1; break;
                    case 2: Voltage = FMR.CustomVoltage_2; break;
                    case 3: Voltage = FMR.CustomVoltage_3; break;
                    case 4: Voltage = FMR.CustomVoltage_4; break;
                    case 5: Voltage = FMR.CustomVoltage_5; break;
                    default: Voltage = -1; break;
                }

                // A preset of 0 or less, or an unknown index that gives -1, is ignored and the
                // dialog stays open.
                if (Voltage > 0)
                {
                    Question.Voltage = Voltage;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            else
            {
                // On OK the entered value replaces preset n on FMR and SetControls relabels the
                // buttons; cancel changes nothing. This dialog stays open in both cases.
                if(FMR.formVoltInput.ShowDialog() == DialogResult.OK)
                {
                    switch (inButtonIndex)
                    {
                        case 1: FMR.CustomVoltage_1 = FMR.formVoltInput.Voltage; break;
                        case 2: FMR.CustomVoltage_2 = FMR.formVoltInput.Voltage; break;
                        case 3: FMR.CustomVoltage_3 = FMR.formVoltInput.Voltage; break;
                        case 4: FMR.CustomVoltage_4 = FMR.formVoltInput.Voltage; break;
                        case 5: FMR.CustomVoltage_5 = FMR.formVoltInput.Voltage; break;
                    }
                    SetControls();
                }
            }
        }
        /// <summary>
        /// Leaving the button stops and zeroes the count, so if a MouseUp still follows it sees
        /// fewer than LONG_PRESS_COUNT ticks and acts as a short click.
        /// </summary>
        private void ButtonCustom_MouseLeave(int inButtonIndex)
        {
            Timer100ms.Stop();
            TimerCount = 0;
        }

        /// <summary>
        /// Each button's MouseDown, MouseUp and MouseLeave handlers only forward its fixed index 1
        /// to 5 to the shared handlers.
        /// </summary>
        private void ButtonCustomV1_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonCustom_MouseDown(1);
        }
        private void ButtonCustomV2_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonCustom_MouseDown(2);
        }
        private void ButtonCustomV3_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonCustom_MouseDown(3);
        }
        private void ButtonCustomV4_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonCustom_MouseDown(4);
        }
        private void ButtonCustomV5_MouseDown(object sender, MouseEventArgs e)
        {
            ButtonCustom_MouseDown(5);
        }

        private void ButtonCustomV1_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonCustom_MouseUp(1);
        }
        private void ButtonCustomV2_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonCustom_MouseUp(2);
        }
        private void ButtonCustomV3_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonCustom_MouseUp(3);
        }
        private void ButtonCustomV4_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonCustom_MouseUp(4);
        }
        private void ButtonCustomV5_MouseUp(object sender, MouseEventArgs e)
        {
            ButtonCustom_MouseUp(5);
        }

        private void ButtonCustomV1_MouseLeave(object sender, EventArgs e)
        {
            ButtonCustom_MouseLeave(1);
        }
        private void ButtonCustomV2_MouseLeave(object sender, EventArgs e)
        {
            ButtonCustom_MouseLeave(2);
        }
        private void ButtonCustomV3_MouseLeave(object sender, EventArgs e)
        {
            ButtonCustom_MouseLeave(3);
        }
        private void ButtonCustomV4_MouseLeave(object sender, EventArgs e)
        {
            ButtonCustom_MouseLeave(4);
        }
        private void ButtonCustomV5_MouseLeave(object sender, EventArgs e)
        {
            ButtonCustom_MouseLeave(5);
        }
    }


}
