/*
 * Implements sequence steps that act on FormMain through FMR. Each method updates the instruction
 * label, a chart or an OK/Cancel dialog, or sends a batch of instrument settings through
 * FMR.CommPort. It then passes control on with FMR.SetMeasureStep(inNextStep), or with
 * FMR.SetErrorStep on cancel or failure. Text is picked by FMR.LangType in separate Japanese and
 * English branches; any other language leaves the label unchanged and the dialog text empty. In
 * the settings methods every command group is guarded by IsReady, so the first failure skips the
 * rest, and *OPC? and *ESR? confirm acceptance before advancing.
 */
using ST4030A_DEMO_APP;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace CStepsCommon
{
    internal class CLASS_StepsCommon
    {
        /// <summary>
        /// These methods touch WinForms controls through this reference, so they belong on the
        /// thread that created the form.
        /// </summary>
        FormMain FMR;

        public CLASS_StepsCommon(FormMain inFormMain)
        {
            FMR = inFormMain;
        }

        /// <summary>
        /// The label text comes from CLASS_MessageKind.GetMessage for the kind and current
        /// language. No dialog is shown, so the step advances at once.
        /// </summary>
        public void Disp_INST(in int inKind, in int inNextStep)
        {
            FMR.LabelINST.Text = CDefinesEtc.CLASS_MessageKind.GetMessage(inKind, FMR.LangType.Value);
            FMR.SetMeasureStep(inNextStep);
        }
        /// <summary>
        /// Lets a sequence branch: IF(x &gt; 0, 20, 30) moves to step 20 for a positive x and to 30
        /// otherwise.
        /// </summary>
        public void IF(bool bCondition, int inStepTrue, int inStepFalse)
        {
            if (bCondition)
            {
                FMR.SetMeasureStep(inStepTrue);
            }
            else
            {
                FMR.SetMeasureStep(inStepFalse);
            }
        }
        /// <summary>
        /// Both result drawings run through FMR.DISP_SUB before the step advances.
        /// </summary>
        public void Disp_VOLTAGE_ADJUST_TYPE(int inNextStep)
        {
            FMR.DISP_SUB.Draw_ResultVoltage();
            FMR.DISP_SUB.Draw_ResultAdjustType();
            FMR.SetMeasureStep(inNextStep);
        }

        /// <summary>
        /// The label and the dialog body are chosen by separate language tests; since each test
        /// checks one value, their order does not matter.
        /// </summary>
        public void Message_ALL_SETTINGS_INITIALIZED(int inNextStep)
        {

            string DISP_MESSAGE = "";
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                FMR.LabelINST.Text = "ST4030Aの設定初期化の確認";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                FMR.LabelINST.Text = "Confirmation of initialization of ST4030A settings.";
            }

            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                DISP_MESSAGE = "All ST4030A settings will be initialized.";
                DISP_MESSAGE += "\r\n";
                DISP_MESSAGE += "\r\nIf you are satisfied, press OK.";
                DISP_MESSAGE += "\r\n";
                DISP_MESSAGE += "\r\nTo interrupt, press CANSEL.";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                DISP_MESSAGE = "ST4030Aの設定は全て初期化されます。";
                DISP_MESSAGE += "\r\n";
                DISP_MESSAGE += "\r\nよろければ OK を押してください。";
                DISP_MESSAGE += "\r\n";
                DISP_MESSAGE += "\r\n中断するには CANSEL を押してください。";
            }
            // Any result other than OK, such as Cancel, takes the ABORT path with detail 0. Every
            // dialog step in this class splits the same way.
            if (FMR.FormBigMessage.Show(DISP_MESSAGE, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                FMR.SetMeasureStep(inNextStep);
            }
            else
            {
                FMR.SetErrorStep(CDefinesEtc.E_Errors.ABORT, 0);
            }
        }

        /// <summary>
        /// Both series are emptied so points from an earlier run do not remain; the chart must
        /// contain series named "COIL" and "CROSS".
        /// </summary>
        public void Disp_INST_SETTING(int inNextStep)
        {
            FMR.chartRealLrALL.Series["COIL"].Points.Clear();
            FMR.chartRealLrALL.Series["CROSS"].Points.Clear();

            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                FMR.LabelINST.Text = "設定送信中";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                FMR.LabelINST.Text = "Transmitting settings.";
            }

            FMR.SetMeasureStep(inNextStep);
        }

        /// <summary>
        /// Like the other Disp_INST_ methods below, this only sets the label for the current
        /// language and advances without waiting for input.
        /// </summary>
        public void Disp_INST_SHORT_DISCONNECT(int inNextStep)
        {
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                FMR.LabelINST.Text = "短絡・断線の測定";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                FMR.LabelINST.Text = "Short-circuit and disconnection test.";
            }
            FMR.SetMeasureStep(inNextStep);
        }

        public void Disp_INST_DISCHARGE(int inNextStep)
        {
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                FMR.LabelINST.Text = "放電の測定";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                FMR.LabelINST.Text = "Measurement of discharge.";
            }
            FMR.SetMeasureStep(inNextStep);
        }

        public void Disp_INST_COIL(int inNextStep)
        {
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                FMR.LabelINST.Text = "コイルの測定";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                FMR.LabelINST.Text = "Measurement of a coil.";
            }
            FMR.SetMeasureStep(inNextStep);
        }

        /// <summary>
        /// Its Japanese text is the same as in Disp_INST_SETTING, but the English text differs and
        /// the chart is left alone.
        /// </summary>
        public void Disp_INST_SEND_SETTINGS(int inNextStep)
        {
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                FMR.LabelINST.Text = "設定送信中";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                FMR.LabelINST.Text = "Sending settings.";
            }
            FMR.SetMeasureStep(inNextStep);
        }

        public void Disp_INST_DEMAGNETIZATION(int inNextStep)
        {
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                FMR.LabelINST.Text = "消磁パルス";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                FMR.LabelINST.Text = "Demagnetizing pulses.";
            }
            FMR.SetMeasureStep(inNextStep);
        }

        public void Disp_INST_LAYERSHORT(int inNextStep)
        {
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                FMR.LabelINST.Text = "レイヤーショートの測定";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                FMR.LabelINST.Text = "Measurement of layer short.";
            }
            FMR.SetMeasureStep(inNextStep);
        }

        public void Disp_INST_VOLTAGE_CALIBRATION(int inNextStep)
        {
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                FMR.LabelINST.Text = "電圧キャリブレーション";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                FMR.LabelINST.Text = "Voltage caliblation.";
            }
            FMR.SetMeasureStep(inNextStep);
        }

        public void Disp_INST_MEASUREMENT(int inNextStep)
        {
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                FMR.LabelINST.Text = "測定中";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                FMR.LabelINST.Text = "Measurement.";
            }
            FMR.SetMeasureStep(inNextStep);
        }

        /// <summary>
        /// Only shows the chart; titles and series are left as they are.
        /// </summary>
        public void Disp_REAL_ONE_ALL(int inNextStep)
        {
            FMR.chartRealLrALL.Show();
            FMR.SetMeasureStep(inNextStep);
        }

        /// <summary>
        /// Titles are cleared first, so repeated calls leave a single "L vs R" title instead of
        /// adding one each time.
        /// </summary>
        public void Initialise_REAL_ONE_ALL(int inNextStep, int inTerminal)
        {
            FMR.chartRealLrALL.Titles.Clear();
            Title MainTitle = new Title("L vs R");
            FMR.chartRealLrALL.Titles.Add(MainTitle);
            FMR.chartRealLrALL.Show();
            FMR.SetMeasureStep(inNextStep);
        }

        /// <summary>
        /// Shows the same text as Message_READY_ROTOR_MEASUREMENT.
        /// </summary>
        public void Message_WAIT_OK(int inNextStep)
        {
            string MessageStr = "";
            if(FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                MessageStr = "OKを押すと測定が始まります。";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                MessageStr = "Press OK to start measurement.";
            }

            if(FMR.FormBigMessage.Show(MessageStr, MessageBoxButtons.OKCancel)==DialogResult.OK)
            {
                FMR.SetMeasureStep(inNextStep);
            }
            else
            {
                FMR.SetErrorStep(CDefinesEtc.E_Errors.ABORT, 0);
            }

        }

        /// <summary>
        /// Translates inTerminal into names for the ends that take the red and black leads, then
        /// asks for OK. With CLASS_Terminal.VW in English, the dialog says to put the RED lead on
        /// the V terminal and the BLACK lead on the W terminal. A terminal value matched by none of
        /// the tests leaves both names empty, and the dialog is still shown.
        /// </summary>
        public void Message_CONNECT_LEADS(int inNextStep, int inTerminal)
        {
            string TerminalDispR = "";
            string TerminalDispB = "";
            string MessageStr = "";
            if(FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                // Each pair is ordered red then black: WU puts red on W and black on U, and U1_V2
                // pairs U1 with V2.
                if(inTerminal == CDefinesEtc.CLASS_Terminal.ONE)
                {
                    TerminalDispR = "コイルの端子１";
                    TerminalDispB = "コイルの端子２";
                }
                if(inTerminal == CDefinesEtc.CLASS_Terminal.UV)
                {
                    TerminalDispR = "Ｕ端子";
                    TerminalDispB = "Ｖ端子";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.VW)
                {
                    TerminalDispR = "Ｖ端子";
                    TerminalDispB = "Ｗ端子";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.WU)
                {
                    TerminalDispR = "Ｗ端子";
                    TerminalDispB = "Ｕ端子";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.U1_U2)
                {
                    TerminalDispR = "Ｕ１(U)端子";
                    TerminalDispB = "Ｕ２(X)端子";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.V1_V2)
                {
                    TerminalDispR = "Ｖ１(V)端子";
                    TerminalDispB = "Ｖ２(Y)端子";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.W1_W2)
                {
                    TerminalDispR = "Ｗ１(W)端子";
                    TerminalDispB = "Ｗ２(Z)端子";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.U1_V2)
                {
                    TerminalDispR = "Ｕ１(U)端子";
                    TerminalDispB = "Ｖ２(Y)端子";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.V1_W2)
                {
                    TerminalDispR = "Ｖ１(V)端子";
                    TerminalDispB = "Ｗ２(Z)端子";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.W1_U2)
                {
                    TerminalDispR = "Ｗ１(W)端子";
                    TerminalDispB = "Ｕ２(X)端子";
                }
            }
            // The English sentence adds the word "terminal" itself, so these names carry none,
            // unlike the Japanese names, which include their own suffix.
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                if (inTerminal == CDefinesEtc.CLASS_Terminal.ONE)
                {
                    TerminalDispR = "coil";
                    TerminalDispB = "other coil";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.UV)
                {
                    TerminalDispR = "U";
                    TerminalDispB = "V";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.VW)
                {
                    TerminalDispR = "V";
                    TerminalDispB = "W";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.WU)
                {
                    TerminalDispR = "W";
                    TerminalDispB = "U";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.U1_U2)
                {
                    TerminalDispR = "U1 (U)";
                    TerminalDispB = "U2 (X)";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.V1_V2)
                {
                    TerminalDispR = "V1 (V)";
                    TerminalDispB = "V2 (Y)";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.W1_W2)
                {
                    TerminalDispR = "W1 (W)";
                    TerminalDispB = "W2 (Z)";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.U1_V2)
                {
                    TerminalDispR = "U1 (U)";
                    TerminalDispB = "V2 (Y)";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.V1_W2)
                {
                    TerminalDispR = "V1 (V)";
                    TerminalDispB = "W2 (Z)";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.W1_U2)
                {
                    TerminalDispR = "W1 (W)";
                    TerminalDispB = "U2 (X)";
                }
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                MessageStr = "Connect ";
                MessageStr += "\r\nthe RED lead to the " + TerminalDispR + " terminal ";
                MessageStr += "\r\nand";
                MessageStr += "\r\nthe BLACK lead to the " + TerminalDispB + " terminal.";
                MessageStr += "\r\n";
                MessageStr += "\r\nPress OK to start measurement.";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                MessageStr = TerminalDispR + "に赤リード";
                MessageStr += "\r\n";
                MessageStr += "\r\n" + TerminalDispB + "に黒リード";
                MessageStr += "\r\n";
                MessageStr += "\r\nを接続してください。";
                MessageStr += "\r\n";
                MessageStr += "\r\nOKを押すと測定が始まります。";
            }

            if (FMR.FormBigMessage.Show(MessageStr, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                FMR.SetMeasureStep(inNextStep);
            }
            else
            {
                FMR.SetErrorStep(CDefinesEtc.E_Errors.ABORT, 0);
            }
        }

        /// <summary>
        /// Uses the same terminal table as Message_CONNECT_LEADS, and only the dialog's last line
        /// differs, naming voltage calibration instead of measurement. A change to the terminal
        /// names must be made in both methods.
        /// </summary>
        public void Message_CONNECT_LEADS_VCAL(int inNextStep, int inTerminal)
        {
            string TerminalDispR = "";
            string TerminalDispB = "";
            string MessageStr = "";
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                if (inTerminal == CDefinesEtc.CLASS_Terminal.ONE)
                {
                    TerminalDispR = "コイルの端子１";
                    TerminalDispB = "コイルの端子２";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.UV)
                {
                    TerminalDispR = "Ｕ端子";
                    TerminalDispB = "Ｖ端子";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.VW)
                {
                    TerminalDispR = "Ｖ端子";
                    TerminalDispB = "Ｗ端子";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.WU)
                {
                    TerminalDispR = "Ｗ端子";
                    TerminalDispB = "Ｕ端子";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.U1_U2)
                {
                    TerminalDispR = "Ｕ１(U)端子";
                    TerminalDispB = "Ｕ２(X)端子";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.V1_V2)
                {
                    TerminalDispR = "Ｖ１(V)端子";
                    TerminalDispB = "Ｖ２(Y)端子";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.W1_W2)
                {
                    TerminalDispR = "Ｗ１(W)端子";
                    TerminalDispB = "Ｗ２(Z)端子";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.U1_V2)
                {
                    TerminalDispR = "Ｕ１(U)端子";
                    TerminalDispB = "Ｖ２(Y)端子";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.V1_W2)
                {
                    TerminalDispR = "Ｖ１(V)端子";
                    TerminalDispB = "Ｗ２(Z)端子";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.W1_U2)
                {
                    TerminalDispR = "Ｗ１(W)端子";
                    TerminalDispB = "Ｕ２(X)端子";
                }
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                if (inTerminal == CDefinesEtc.CLASS_Terminal.ONE)
                {
                    TerminalDispR = "coil";
                    TerminalDispB = "other coil";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.UV)
                {
                    TerminalDispR = "U";
                    TerminalDispB = "V";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.VW)
                {
                    TerminalDispR = "V";
                    TerminalDispB = "W";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.WU)
                {
                    TerminalDispR = "W";
                    TerminalDispB = "U";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.U1_U2)
                {
                    TerminalDispR = "U1 (U)";
                    TerminalDispB = "U2 (X)";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.V1_V2)
                {
                    TerminalDispR = "V1 (V)";
                    TerminalDispB = "V2 (Y)";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.W1_W2)
                {
                    TerminalDispR = "W1 (W)";
                    TerminalDispB = "W2 (Z)";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.U1_V2)
                {
                    TerminalDispR = "U1 (U)";
                    TerminalDispB = "V2 (Y)";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.V1_W2)
                {
                    TerminalDispR = "V1 (V)";
                    TerminalDispB = "W2 (Z)";
                }
                if (inTerminal == CDefinesEtc.CLASS_Terminal.W1_U2)
                {
                    TerminalDispR = "W1 (W)";
                    TerminalDispB = "U2 (X)";
                }
            }

            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                MessageStr = "Connect ";
                // The spaces after RED give both lines the same six characters before "lead".
                MessageStr += "\r\nthe RED   lead to the " + TerminalDispR + " terminal ";
                MessageStr += "\r\nand";
                MessageStr += "\r\nthe BLACK lead to the " + TerminalDispB + " terminal.";
                MessageStr += "\r\n";
                MessageStr += "\r\nPress OK to start voltage calibration.";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                MessageStr = TerminalDispR + "に赤リード";
                MessageStr += "\r\n";
                MessageStr += "\r\n" + TerminalDispB + "に黒リード";
                MessageStr += "\r\n";
                MessageStr += "\r\nを接続してください。";
                MessageStr += "\r\n";
                MessageStr += "\r\nOKを押すと電圧調整が始まります。";
            }
      
            if (FMR.FormBigMessage.Show(MessageStr, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                FMR.SetMeasureStep(inNextStep);
            }
            else
            {
                FMR.SetErrorStep(CDefinesEtc.E_Errors.ABORT, 0);
            }

        }

        /// <summary>
        /// Shows the same text as Message_WAIT_OK.
        /// </summary>
        public void Message_READY_ROTOR_MEASUREMENT(int inNextStep)
        {
            string MessageStr = "";
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                MessageStr = "OKを押すと測定が始まります。";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                MessageStr = "Press OK to start measurement.";
            }

            if (FMR.FormBigMessage.Show(MessageStr, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                FMR.SetMeasureStep(inNextStep);
            }
            else
            {
                FMR.SetErrorStep(CDefinesEtc.E_Errors.ABORT, 0);
            }

        }

        /// <summary>
        /// Prepares the instrument in order: event enable masks, reads of the status registers, a
        /// system reset, then selecting, clearing and naming table 1. A *OPC? and *ESR? check
        /// follows, and a failure anywhere ends in SetErrorStep(COMM, 12006).
        /// </summary>
        public void Initialize_ST4030A(int inNextStep)
        {

            // 255 sets all eight low bits of each of the two enable masks.
            if (FMR.CommPort.IsReady())
            {
                FMR.CommPort.SendCommand(":ESE0 255");
                FMR.CommPort.SendCommand(":ESE1 255");
            }
            // The replies to these queries are discarded. Under IEEE 488.2, reading *ESR? clears
            // the standard event status register, so the final *ESR? check sees only events raised
            // after this point.
            if (FMR.CommPort.IsReady())
            {
                FMR.CommPort.ReciveCommand("*STB?", FMR.COMM_TIMEOUT);
            }
            if (FMR.CommPort.IsReady())
            {
                FMR.CommPort.ReciveCommand("*ESR?", FMR.COMM_TIMEOUT);
            }
            if (FMR.CommPort.IsReady())
            {
                FMR.CommPort.ReciveCommand(":ESR0?", FMR.COMM_TIMEOUT);
            }
            if (FMR.CommPort.IsReady())
            {
                FMR.CommPort.ReciveCommand(":ESR1?", FMR.COMM_TIMEOUT);
            }

            // The 2000 ms pause blocks the calling thread between the reset and the table commands
            // that follow.
            if (FMR.CommPort.IsReady())
            {
                FMR.CommPort.SendCommand(":SYSTem:RESet");
                System.Threading.Thread.Sleep(2000);
                FMR.CommPort.SendCommand(":MODE SETTING");
                FMR.CommPort.SendCommand(":TABLE:SELECT 1");
                FMR.CommPort.SendCommand(":TABLE:CLEAR  1");
                FMR.CommPort.SendCommand(":TABLE:RENAME 1," + FMR.DQ("L AND R TEST"));
            }
            // Under IEEE 488.2, *OPC? answers once earlier commands are complete, so it acts as a
            // sync point. Its reply text is not checked; only a timeout or IO failure changes the
            // status.
            if (FMR.CommPort.IsReady())
            {
                FMR.CommPort.ReciveCommand("*OPC?", FMR.COMM_TIMEOUT);
            }
            // The register must read exactly "0". Any other text, including the timeout sentinel
            // from a failed read, calls SetError, which also closes the port.
            if (FMR.CommPort.IsReady())
            {
                string ReciveStr = FMR.CommPort.ReciveCommand("*ESR?", FMR.COMM_TIMEOUT);
                if (ReciveStr != "0")
                {
                    FMR.CommPort.SetError();
                }
            }

            // IsError is the exact negation of IsReady, so a ready port advances to inNextStep and
            // any other port state goes to the COMM error with detail 12006.
            if (FMR.CommPort.IsReady())
            {
                FMR.SetMeasureStep(inNextStep);
            }
            if (FMR.CommPort.IsError())
            {
                FMR.SetErrorStep(CDefinesEtc.E_Errors.COMM, 12006);
            }
        }



        /// <summary>
        /// Sends a fixed settings batch in which only the voltage comes from FMR.Question.Voltage.
        /// It then runs the same *OPC? and *ESR? check as Initialize_ST4030A and fails with detail
        /// 13001.
        /// </summary>
        public void SettingFor_SHORT_DISCONNECT(int inNextStep)
        {
            if (FMR.CommPort.IsReady())
            {
                FMR.CommPort.SendCommand(":MODE SETTING");
                FMR.CommPort.SendCommand(":TABLE:SELECT 1");
                FMR.CommPort.SendCommand(":TABLE:CLEAR  1");
                FMR.CommPort.SendCommand(":TABLE:RENAME 1," + FMR.DQ("L AND R TEST"));
                // The result of Voltage.ToString() is appended unquoted and as is.
                FMR.CommPort.SendCommand(":LEVEL:VOLTAGE " + FMR.Question.Voltage.ToString());
                FMR.CommPort.SendCommand(":LEVEL:PULSE 1,0");
                FMR.CommPort.SendCommand(":LEVEL:PULSE:PERIOD 0.05");
                FMR.CommPort.SendCommand(":LEVEL:PULSE:CONT OFF");
                FMR.CommPort.SendCommand(":RANGE 1");
                FMR.CommPort.SendCommand(":RECORD:LENGTH 8001");
                FMR.CommPort.SendCommand(":TRIG:DELAY 0");
                FMR.CommPort.SendCommand(":OPEN:ERROR:CHECK OFF");
                FMR.CommPort.SendCommand(":VOLT:ERROR:CHECK OFF");
                FMR.CommPort.SendCommand(":TRIGger:POSition:RESTriction 3");
                FMR.CommPort.SendCommand(":RISETIME 4");
                FMR.CommPort.SendCommand(":AREA OFF");
                FMR.CommPort.SendCommand(":DIFF OFF");
                FMR.CommPort.SendCommand(":FLUTTER OFF");
                FMR.CommPort.SendCommand(":LAPLACIAN OFF");
                FMR.CommPort.SendCommand(":LCRC OFF");
                // This one command goes through FMR.SendCommand_ST9000, not through the CommPort
                // wrapper used for the rest of the batch.
                FMR.SendCommand_ST9000(":DISC OFF");
                FMR.CommPort.SendCommand(":GRAPH:SETTING:DISPLAY 1");
            }
            if (FMR.CommPort.IsReady())
            {
                FMR.CommPort.ReciveCommand("*OPC?", FMR.COMM_TIMEOUT);
            }
            if (FMR.CommPort.IsReady())
            {
                string ReciveStr = FMR.CommPort.ReciveCommand("*ESR?", FMR.COMM_TIMEOUT);
                if (ReciveStr != "0")
                {
                    FMR.CommPort.SetError();
                }
            }

            if (FMR.CommPort.IsReady())
            {
                FMR.SetMeasureStep(inNextStep);
            }
            if (FMR.CommPort.IsError())
            {
                FMR.SetErrorStep(CDefinesEtc.E_Errors.COMM, 13001);
            }
        }

        /// <summary>
        /// Switches to BDV mode and sends the BDV-prefixed settings. The voltage appears twice in
        /// the level command, so an input of 1000 sends ":BDV:LEVEL:VOLTAGE 1000,1000,100". A
        /// failure ends with detail 13002.
        /// </summary>
        public void SettingFor_DISCHARGE(int inNextStep)
        {
            if (FMR.CommPort.IsReady())
            {
                FMR.CommPort.SendCommand(":MODE BDV");
                FMR.CommPort.SendCommand(":BDV:LEVEL:VOLTAGE " + FMR.Question.Voltage.ToString() + "," + FMR.Question.Voltage.ToString() + ",100");
                FMR.CommPort.SendCommand(":BDV:LEVEL:PULSE 10,5");
                FMR.CommPort.SendCommand(":BDV:LEVEL:PULSE:PERIOD 0.05");
                FMR.CommPort.SendCommand(":BDV:RANGE 5");
                FMR.CommPort.SendCommand(":BDV:RECORD:LENGTH 8001");
                FMR.CommPort.SendCommand(":BDV:AREA OFF");
                FMR.CommPort.SendCommand(":BDV:LCRC OFF");
                FMR.CommPort.SendCommand(":BDV:DISCHARGE ON");
                FMR.CommPort.SendCommand(":BDV:DISCHARGE:LIMIT 6");
                FMR.CommPort.SendCommand(":BDV:PEAK ON");
                FMR.CommPort.SendCommand(":BDV:PEAK:LIMIT 1");
                FMR.CommPort.SendCommand(":BDV:FREQUENCY ON");
                FMR.CommPort.SendCommand(":BDV:FREQUENCY:LIMIT 1");
                FMR.CommPort.SendCommand(":BDV:SAMPLE:AUTO ON");
                FMR.CommPort.SendCommand(":BDV:TRIGger:POSition:RESTriction 3");
                FMR.CommPort.SendCommand(":BDV:RISETIME 4");
            }
            if (FMR.CommPort.IsReady())
            {
                FMR.CommPort.ReciveCommand("*OPC?", FMR.COMM_TIMEOUT);
            }
            if (FMR.CommPort.IsReady())
            {
                string ReciveStr = FMR.CommPort.ReciveCommand("*ESR?", FMR.COMM_TIMEOUT);
                if (ReciveStr != "0")
                {
                    FMR.CommPort.SetError();
                }
            }

            if (FMR.CommPort.IsReady())
            {
                FMR.SetMeasureStep(inNextStep);
            }
            if (FMR.CommPort.IsError())
            {
                FMR.SetErrorStep(CDefinesEtc.E_Errors.COMM, 13002);
            }
        }

        /// <summary>
        /// Builds on the short and disconnection batch with several changes: voltage error check
        /// ON, and LCRC:ENABLE OFF, SAMPLE:AUTO ON and DISP THIN added. The range comes from
        /// ComboBoxSampling instead of a fixed ":RANGE 1". A failure ends with detail 13003.
        /// </summary>
        public void SettingFor_L_R_TEST(int inNextStep)
        {
            if (FMR.CommPort.IsReady())
            {
                FMR.CommPort.SendCommand(":MODE SETTING");
                FMR.CommPort.SendCommand(":TABLE:SELECT 1");
                FMR.CommPort.SendCommand(":TABLE:CLEAR  1");
                FMR.CommPort.SendCommand(":TABLE:RENAME 1," + FMR.DQ("L AND R TEST"));
                FMR.CommPort.SendCommand(":LEVEL:VOLTAGE " + FMR.Question.Voltage.ToString());
                FMR.CommPort.SendCommand(":LEVEL:PULSE 1,0");
                FMR.CommPort.SendCommand(":LEVEL:PULSE:PERIOD 0.05");
                FMR.CommPort.SendCommand(":LEVEL:PULSE:CONT OFF");
                FMR.CommPort.SendCommand(":RECORD:LENGTH 8001");
                FMR.CommPort.SendCommand(":TRIG:DELAY 0");
                FMR.CommPort.SendCommand(":OPEN:ERROR:CHECK OFF");
                FMR.CommPort.SendCommand(":VOLT:ERROR:CHECK ON");
                FMR.CommPort.SendCommand(":TRIGger:POSition:RESTriction 3");
                FMR.CommPort.SendCommand(":RISETIME 4");
                FMR.CommPort.SendCommand(":AREA OFF");
                FMR.CommPort.SendCommand(":DIFF OFF");
                FMR.CommPort.SendCommand(":FLUTTER OFF");
                FMR.CommPort.SendCommand(":LAPLACIAN OFF");
                FMR.CommPort.SendCommand(":LCRC OFF");
                FMR.CommPort.SendCommand(":LCRC:ENABLE OFF");
                FMR.SendCommand_ST9000(":DISC OFF");
                FMR.CommPort.SendCommand(":SAMPLE:AUTO ON");
                FMR.CommPort.SendCommand(":DISP THIN");
                FMR.CommPort.SendCommand(":GRAPH:SETTING:DISPLAY 1");
            }


            // Cleared before the switch, so it stays false when the port is not ready and no range
            // is sent.
            FMR.bSetSampling = false;
            if (FMR.CommPort.IsReady())
            {
                // Indexes 1 to 5 send ":RANGE n" with the flag false. The default arm covers index
                // 0, -1 for no selection and anything above 5; it sends ":RANGE 1" and sets the
                // flag true. So indexes 0 and 1 send the same range and differ only in
                // bSetSampling.
                switch (FMR.ComboBoxSampling.SelectedIndex)
                {
                    default:
                        FMR.CommPort.SendCommand(":RANGE 1");
                        FMR.bSetSampling = true;
                        break;

                    case 1:
                        FMR.CommPort.SendCommand(":RANGE 1");
                        FMR.bSetSampling = false;
                        break;

                    case 2:
                        FMR.CommPort.SendCommand(":RANGE 2");
                        FMR.bSetSampling = false;
                        break;

                    case 3:
                        FMR.CommPort.SendCommand(":RANGE 3");
                        FMR.bSetSampling = false;
                        break;

                    case 4:
                        FMR.CommPort.SendCommand(":RANGE 4");
                        FMR.bSetSampling = false;
                        break;

                    case 5:
                        FMR.CommPort.SendCommand(":RANGE 5");
                        FMR.bSetSampling = false;
                        break;
                }
            }
            if (FMR.CommPort.IsReady())
            {
                FMR.CommPort.ReciveCommand("*OPC?", FMR.COMM_TIMEOUT);
            }
            if (FMR.CommPort.IsReady())
            {
                string ReciveStr = FMR.CommPort.ReciveCommand("*ESR?", FMR.COMM_TIMEOUT);
                if (ReciveStr != "0")
                {
                    FMR.CommPort.SetError();
                }
            }

            if (FMR.CommPort.IsReady())
            {
                FMR.SetMeasureStep(inNextStep);
            }
            if (FMR.CommPort.IsError())
            {
                FMR.SetErrorStep(CDefinesEtc.E_Errors.COMM, 13003);
            }
        }
    }
}
