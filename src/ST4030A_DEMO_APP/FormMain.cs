/*
 * Runs the main window of a coil L/R demo that talks to a measuring instrument over a serial port.
 * At load it reads the ini file, checks for the ST9000 licence and the instrument's stored
 * settings, and builds the L-vs-R chart; Shown then closes the form if startup failed, or starts a
 * 10 ms timer. START copies the combo-box choices into the static CDefines.CLASS_DataCOIL fields,
 * opens the port and sets MeasureStep to 1. Each tick then runs one step of a numbered sequence
 * held in MeasureStep, through helper classes that are all given this form. Negative steps end the
 * run: -1 finishes normally and -2 reports an error, and both return the sequence to 0, which is
 * idle.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using ST4030A_DEMO_APP.Properties;
using System.Runtime.InteropServices;

namespace ST4030A_DEMO_APP
{
    public partial class FormMain : Form
    {
        // サブフォーム
        public FormShowResult formShowResult;
        /// <summary>
        /// Child windows are created once in the constructor; the WAVE handler rebuilds
        /// formShowWaves if the user has closed and disposed it.
        /// </summary>
        public FormShowWaves formShowWaves;
        public FormQuestion formQuestion;
        public FormVoltInput formVoltInput;
        public FormBigMessageDialog FormBigMessage;
        public FormVersion formVersion;

        /// <summary>
        /// Set only by CheckST9000, true when the licence query answers exactly "ON";
        /// SendCommand_ST9000 sends nothing while it is false.
        /// </summary>
        public bool ST9000;
        public double SettingVolt;
        public double ChargedVolt;
        public bool bSetSampling;
        public int GraphLineOrder;
        public int MeasureDegaussCount;

        // ピーク表示用ビットマップ
        public Bitmap star1 = Resources.ImageSTAR_1;
        public Bitmap star0 = Resources.ImageSTAR_0;
        /// <summary>
        /// Each peak bitmap is a fixed 200x40 pixel canvas allocated with the form; star1 and star0
        /// come from the project resources.
        /// </summary>
        public Bitmap stars = new Bitmap(200, 40);
        public Bitmap bitmap_Period_MAX = new Bitmap(200, 40);
        public Bitmap bitmap_Period_MIN = new Bitmap(200, 40);
        public Bitmap bitmap_L_MAX = new Bitmap(200, 40);
        public Bitmap bitmap_L_MIN = new Bitmap(200, 40);
        public Bitmap bitmap_R_MAX = new Bitmap(200, 40);
        public Bitmap bitmap_R_MIN = new Bitmap(200, 40);
        public Bitmap bitmap_Peak1st_MAX = new Bitmap(200, 40);
        public Bitmap bitmap_Peak1st_MIN = new Bitmap(200, 40);
        public Bitmap bitmap_PeakRatio_MAX = new Bitmap(200, 40);
        public Bitmap bitmap_PeakRatio_MIN = new Bitmap(200, 40);
        public Bitmap bitmap_L_MAX_M_R_MAX = new Bitmap(200, 40);
        public Bitmap bitmap_L_MIN_M_R_MIN = new Bitmap(200, 40);
        public Bitmap bitmap_L_MAX_D_R_MAX = new Bitmap(200, 40);
        public Bitmap bitmap_L_MIN_D_R_MIN = new Bitmap(200, 40);
        public Bitmap bitmap_L_AtMaxWAVE = new Bitmap(200, 40);
        public Bitmap bitmap_L_AtMinWAVE = new Bitmap(200, 40);
        public Bitmap bitmap_R_AtMaxWAVE = new Bitmap(200, 40);
        public Bitmap bitmap_R_AtMinWAVE = new Bitmap(200, 40);
        public Bitmap bitmap_Peak1st_AtMaxWAVE = new Bitmap(200, 40);
        public Bitmap bitmap_Peak1st_AtMinWAVE = new Bitmap(200, 40);
        public Bitmap bitmap_PeakRatio_AtMaxWAVE = new Bitmap(200, 40);
        public Bitmap bitmap_PeakRatio_AtMinWAVE = new Bitmap(200, 40);
        public Bitmap bitmap_L_M_R_AtMaxWAVE = new Bitmap(200, 40);
        public Bitmap bitmap_L_M_R_AtMinWAVE = new Bitmap(200, 40);
        public Bitmap bitmap_L_D_R_AtMaxWAVE = new Bitmap(200, 40);
        public Bitmap bitmap_L_D_R_AtMinWAVE = new Bitmap(200, 40);

        /// <summary>
        /// Only the first two custom voltage slots start at 100; the other four start at -1.
        /// </summary>
        public int CustomVoltage_0 = 100;
        public int CustomVoltage_1 = 100;
        public int CustomVoltage_2 = -1;
        public int CustomVoltage_3 = -1;
        public int CustomVoltage_4 = -1;
        public int CustomVoltage_5 = -1;

        /// <summary>
        /// Upper voltage limit; CheckCommPort replaces it with 3300 or 4200 depending on which of
        /// the two accepted models answers the identity query.
        /// </summary>
        public int VOLTAGE_MAX_LIMIT = 3300;
        public int VOLTAGE_MIN_LIMIT = 100;
        /// <summary>
        /// Matches the largest choice, 30, offered by the degauss-count combo box.
        /// </summary>
        public readonly int MAX_MEASURE_DEGAUSS = 30;

        /// <summary>
        /// Axis limits for the three chart range buttons start as 0 to 1, so a range button shows
        /// the unit square until these fields are given other values.
        /// </summary>
        public double xMinZOOM = 0.0;
        public double yMinZOOM = 0.0;
        public double xMinWIDE = 0.0;
        public double yMinWIDE = 0.0;
        public double xMinWHOLE = 0.0;
        public double yMinWHOLE = 0.0;

        public double xMaxZOOM = 1.0;
        public double yMaxZOOM = 1.0;
        public double xMaxWIDE = 1.0;
        public double yMaxWIDE = 1.0;
        public double xMaxWHOLE = 1.0;
        public double yMaxWHOLE = 1.0;

        // 測定データ
        public CDefines.CLASS_Result_COIL Result_COIL = new CDefines.CLASS_Result_COIL();

        /// <summary>
        /// Step objects that carry out the numbered stages dispatched by Timer_COIL; both receive
        /// this form in the constructor.
        /// </summary>
        private CStepsCommon.CLASS_StepsCommon Steps_COMMON;
        public CCoil.CLASS_Coil Steps_COIL;

        public CFormMain_Controls.CLASS_FormMain_Controls FormMain_Controls;
        public CFormShowWaves_Controls.CLASS_FormShowWaves_Controls FormShowWaves_Controls;

        public CINIFILE_SUB.CLASS_INIFILE_SUB INIFILE_SUB;
        public CDispSub.CLASS_DispSub DISP_SUB;
        public CMAKE_RESULT.CLASS_MAKE_RESULT MAKE_RESULT;

        /// <summary>
        /// Entry points of the native calculation library; the constructor calls both once and
        /// discards their results.
        /// </summary>
        [DllImport("ST4030A_L_R_CALC.dll", EntryPoint = "Test")]
        private static extern int _DLL_Test(int a, int b);
        [DllImport("ST4030A_L_R_CALC.dll", EntryPoint = "GetVersionString")]
        private static extern string _DLL_GetVersionString();

        // INIファイル
        public CIniFile.CLASS_IniFile IniFile = new CIniFile.CLASS_IniFile();

        public CDefinesEtc.CLASS_LangType LangType = new CDefinesEtc.CLASS_LangType();

        // 通信ポート番号
        public string CommPortNoStr = "1";
        /// <summary>
        /// CommPortNoStr is the text form that CheckCommPort joins to "COM" (for example "1" gives
        /// "COM1"); CommPortNo is the number handed to the port-selection dialog.
        /// </summary>
        public int CommPortNo = 1;

        // 通信クラス
        public CCOMM.CLASS_COMM CommPort = new CCOMM.CLASS_COMM();

        // 通信時のタイムアウト時間[sec]
        public readonly int COMM_TIMEOUT = 5;
        /// <summary>
        /// Longer timeouts, in the same seconds unit as COMM_TIMEOUT.
        /// </summary>
        public readonly int COMM_TIMEOUT_TRG = 30;
        public readonly int COMM_TIMEOUT_VCAL = 60;


        /// <summary>
        /// ErrorType and ErrorLine are set together by SetErrorStep; START resets them to NONE and
        /// 0, and Meas_ERROR turns ErrorType into the message it shows.
        /// </summary>
        public CDefinesEtc.E_Errors ErrorType;
        public int ErrorLine = 0;

        // 処理時間計測用
        public TimeSpan[] ProcessTimeA = new TimeSpan[20];
        public TimeSpan[] ProcessTimeB = new TimeSpan[20];
        public TimeSpan[] ProcessTimeC = new TimeSpan[20];
        public TimeSpan[] ProcessTimeD = new TimeSpan[20];


        public double InternalCs = 10.0E-9;     // 本体設定で10nF固定 [F]
        public double InternalRs = 12.0;        // [ohm]

        // アスクダイアログ
        public CDefinesEtc.CLASS_Question Question = new CDefinesEtc.CLASS_Question();

        // START BUTTON押下後に最初に動くステップ番号を格納
        private int MeasureStep = 0;

        // フォームロード結果
        private int StatupStatus = -1;


        //======================================
        // 【public method】
        //======================================
        // 処理ステップを設定する
        public void SetMeasureStep(int inNextStep)
        {
            // Lets the step classes choose which step the next timer tick runs, for example -1 to
            // end the run normally.
            MeasureStep = inNextStep;
        }

        // エラーステップを設定する　ステップを-2に設定
        public void SetErrorStep(CDefinesEtc.E_Errors inErrorType, int inErrorLine)
        {
            // -2 is the error state: the next tick runs Meas_ERROR, which shows the message for
            // ErrorType and puts the sequence back to idle. The step that is running finishes
            // first, because the sequence only reads MeasureStep once per tick.
            MeasureStep = -2;
            ErrorType = inErrorType;
            ErrorLine = inErrorLine;
        }

        //======================================
        // 【コンストラクタ】
        //======================================
        public FormMain()
        {
            // Builds the designer controls before any helper class receives the form reference.
            InitializeComponent();

            // Each helper keeps a reference to this form and reaches its controls and shared state
            // through it.
            Steps_COMMON = new CStepsCommon.CLASS_StepsCommon(this);
            Steps_COIL = new CCoil.CLASS_Coil(this);

            formQuestion = new FormQuestion(this);
            formVoltInput = new FormVoltInput(this);
            FormBigMessage = new FormBigMessageDialog(this);
            formShowResult = new FormShowResult(this);
            formShowWaves = new FormShowWaves(this);
            formVersion = new FormVersion(this);

            FormMain_Controls = new CFormMain_Controls.CLASS_FormMain_Controls(this);
            FormShowWaves_Controls = new CFormShowWaves_Controls.CLASS_FormShowWaves_Controls(this);

            INIFILE_SUB = new CINIFILE_SUB.CLASS_INIFILE_SUB(this);
            DISP_SUB = new CDispSub.CLASS_DispSub(this);

            MAKE_RESULT = new CMAKE_RESULT.CLASS_MAKE_RESULT(this);

            // Both return values are thrown away; if the native library cannot be loaded, the
            // P/Invoke call throws DllNotFoundException here, during construction.
            _DLL_Test(1, 2);
            _DLL_GetVersionString();

        }


        //======================================
        // 【メインの判定結果表示】
        //======================================
        private void DrawResult_Item(Control inControl, int inJudge)
        {
            // The three checks are independent ifs; a judge value that matches none of them leaves
            // the control's text and colours as they were.
            if (inJudge == CDefinesBaseUnit.CLASS_Judge.NODATA)
            {
                inControl.Text = "----";
                inControl.BackColor = Color.White;
                inControl.ForeColor = Color.Black;
            }
            if (inJudge == CDefinesBaseUnit.CLASS_Judge.PASS)
            {
                inControl.Text = "PASS";
                inControl.BackColor = Color.Black;
                inControl.ForeColor = Color.LightGreen;
            }
            if (inJudge == CDefinesBaseUnit.CLASS_Judge.FAIL)
            {
                inControl.Text = "FAIL";
                inControl.BackColor = Color.Black;
                inControl.ForeColor = Color.Red;
            }
        }

        // ダブルクォーテーションをつける
        public string DQ(string inString)
        {
            // Wraps the text in double quotes, for example DQ("abc") gives "\"abc\"".
            return "\"" + inString + "\"";
        }

        public void SendCommand_ST9000(string inCommandStr)
        {
            // Commands meant for the licensed ST9000 features are dropped quietly when that
            // licence was not found.
            if (ST9000)
            {
                CommPort.SendCommand(inCommandStr);
            }
        }

        /// <summary>
        /// Probes the port with an identity query and returns 0 if a supported instrument with an
        /// acceptable firmware version answers. On any failure it shows a message where there is
        /// one, opens the port-selection dialog, and returns the port number the user chose, or -1
        /// if the dialog was closed with its X button. The port is closed again before the method
        /// returns.
        /// </summary>
        public int CheckCommPort()
        {
            int judge = 0;

            CommPort.ClrError();

            // シリアルポートへの接続
            SerialPort.PortName = "COM" + CommPortNoStr;
            // Fixed link settings of 38400 baud, no parity, 8 data bits and 1 stop bit.
            SerialPort.BaudRate = 38400;
            SerialPort.Parity = Parity.None;
            SerialPort.DataBits = 8;
            SerialPort.StopBits = StopBits.One;

            // Receive Buffer 最大サイズは 65536 byte
            SerialPort.ReadBufferSize = 65536;

            CommPort.Open(SerialPort);

            if (CommPort.IsReady())
            {
                // The query is checked twice: once for a failed exchange, which gives -1, and
                // again to parse the reply if the port is still usable.
                string resp = CommPort.ReciveCommand("*IDN?", COMM_TIMEOUT);
                if (!CommPort.IsReady())
                {
                    CommPort.SetError();
                    judge = -1;  // COM Port OPENできない。
                }
                if (CommPort.IsReady())
                {
                    // The identity reply must split into exactly four comma-separated fields:
                    // maker, model, an unused third field, and firmware version.
                    string[] machine = resp.Split(',');
                    judge = 0;
                    if (machine.Length != 4)
                    {
                        judge = -2; // 機種名を取得できない。
                    }
                    else
                    {
                        // A wrong maker and a wrong model both give -2, the "not supported"
                        // result.
                        if (machine[0] != "BRILAVEL")
                        {
                            judge = -2; // 対応メーカーではない。
                        }
                        if (machine[1] != "ST4030A" && machine[1] != "ST4030")
                        {
                            judge = -2; // 対応機種ではない。
                        }
                        if (judge == 0)
                        {
                            // Version prefixes are tested in order and later tests win. "V1.05" is
                            // rejected by the "V1.0" test while "V1.20" passes all of them;
                            // "V9.06..." is first rejected by "V9." and then set back to 0 by the
                            // last test, so it is accepted.
                            if (machine[3].Substring(0, 3) == "V0.")
                            {
                                judge = -3; // 必要なバージョンないので、終了。
                            }
                            if (machine[3].Substring(0, 3) == "V8.")
                            {
                                judge = -3; // 必要なバージョンないので、終了。
                            }
                            if (machine[3].Substring(0, 3) == "V9.")
                            {
                                judge = -3; // 必要なバージョンないので、終了。
                            }
                            if (machine[3].Substring(0, 4) == "V1.0")
                            {
                                judge = -3; // 必要なバージョンないので、終了。
                            }
                            if (machine[3].Substring(0, 4) == "V1.1")
                            {
                                judge = -3; // 必要なバージョンないので、終了。
                            }
                            if (machine[3].Substring(0, 5) == "V9.06")
                            {
                                judge = 0;
                            }
                        }

                        // The model-specific settings are applied whenever the reply has four
                        // fields, even if the version check has already rejected it.
                        if (machine[1] == "ST4030")
                        {
                            CDefines.CLASS_DataCOIL.TYPE_OF_MODEL = 0;
                            VOLTAGE_MAX_LIMIT = 3300;
                        }
                        if (machine[1] == "ST4030A")
                        {
                            CDefines.CLASS_DataCOIL.TYPE_OF_MODEL = 1;
                            VOLTAGE_MAX_LIMIT = 4200;
                        }
                    }
                }
                // Closes the port after the probe; START opens it again for a measurement.
                CommPort.Close();

            }
            else
            {
                CommPort.SetError();
                judge = -1;  // COM Port OPENできない。
            }

            // Only -2 and -3 show a message first; -1 goes straight to the port-selection dialog.
            if (judge == -2)
            {
                string message = "";
                if (LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE) message = "対応していない機器です。";
                if (LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH) message = "This device is not supported.";
                FormBigMessage.Show(message, MessageBoxButtons.OK);
            }

            if (judge == -3)
            {
                string message = "";
                if (LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE) message = "本体のソフトウェアバージョンを\r\n確認してください。";
                if (LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH) message = "Check the software version of the instrument.";
                FormBigMessage.Show(message, MessageBoxButtons.OK);
            }

            if (judge < 0)
            {
                int Selected = -1;
                FormSelectCommPort formSelectCommPort;
                formSelectCommPort = new FormSelectCommPort();
                formSelectCommPort.LangType = LangType;
                formSelectCommPort.CommPortNo = CommPortNo;
                formSelectCommPort.ShowDialog();
                if (formSelectCommPort.XClose == true)
                {
                    Selected = -1;
                }
                else
                {
                    // On a normal close the dialog's CommPortNo is returned, so the caller gets a
                    // port number and not the judge code.
                    Selected = formSelectCommPort.CommPortNo;
                }
                formSelectCommPort.Dispose();
                return Selected;
            }

            return 0;

        }

        /// <summary>
        /// Throws away the designer's chart area and series and builds a single area named
        /// "ChartArea"; the range buttons look up that name, so this must run before they can be
        /// used.
        /// </summary>
        private void InitializeRealtimeChart()
        {
            chartRealLrALL.ChartAreas.Clear();
            chartRealLrALL.Series.Clear();

            ChartArea area = new ChartArea("ChartArea");
            chartRealLrALL.ChartAreas.Add(area);

            System.Windows.Forms.DataVisualization.Charting.Series COIL_Series = new System.Windows.Forms.DataVisualization.Charting.Series();
            // COIL is drawn as small red dots; CROSS is a single large black cross marker that is
            // kept out of the legend.
            System.Windows.Forms.DataVisualization.Charting.Series CROSS_Series = new System.Windows.Forms.DataVisualization.Charting.Series();

            COIL_Series.Name = "COIL";
            CROSS_Series.Name = "CROSS";

            COIL_Series.ChartType = SeriesChartType.Point;
            CROSS_Series.ChartType = SeriesChartType.Point;

            Title title = new Title("L vs R");
            chartRealLrALL.Titles.Add(title);

            COIL_Series.IsVisibleInLegend = true;
            CROSS_Series.IsVisibleInLegend = false;
            COIL_Series.LegendText = "COIL";
            CROSS_Series.LegendText = "";

            COIL_Series.MarkerSize = 3;
            COIL_Series.MarkerColor = Color.Red;
            COIL_Series.MarkerBorderWidth = 0;
            COIL_Series.MarkerStyle = MarkerStyle.Circle;

            CROSS_Series.MarkerSize = 20;
            CROSS_Series.MarkerColor = Color.Black;
            CROSS_Series.MarkerBorderWidth = 0;
            CROSS_Series.MarkerStyle = MarkerStyle.Cross;

            this.chartRealLrALL.ChartAreas["ChartArea"].AxisX.Title = "L [mH]";
            this.chartRealLrALL.ChartAreas["ChartArea"].AxisY.Title = "R [ohm]";

            chartRealLrALL.Series.Add(COIL_Series);
            chartRealLrALL.Series.Add(CROSS_Series);

        }

        /// <summary>
        /// Returns 0 and sets ST9000 if the licence query gets an answer, or -1 with ST9000
        /// unchanged if the port cannot be opened or the exchange fails.
        /// </summary>
        private int CheckST9000()
        {
            int ret = -1;

            // シリアルポートへの接続
            CommPort.Open(SerialPort);

            if (CommPort.IsReady())
            {
                string resp = CommPort.ReciveCommand(":SYSTem:LICense? ST9000", COMM_TIMEOUT);
                if (CommPort.IsReady())
                {
                    ret = 0;
                    if (resp == "ON")
                    {
                        ST9000 = true;
                    }
                    else
                    {
                        ST9000 = false;
                    }
                }

                CommPort.Close();

            }
            return ret;
        }


        /// <summary>
        /// Checks whether the instrument's stored tables are in the expected state: table 1 saved
        /// and named "L AND R TEST", its voltage reference reported as "0", and no other table from
        /// 2 to 255 saved. Returns 0 if all of these hold, 1 at the first check that fails, and -1
        /// if communication broke at any point.
        /// </summary>
        private int CheckST4030A_Setting_Exist()
        {
            int ret = 0;

            CommPort.Open(SerialPort);
            if (CommPort.IsReady())
            {
                // Puts the instrument into setting mode before the table queries.
                CommPort.SendCommand(":MODE SETTING");
            }
            if (CommPort.IsReady())
            {
                string resp = CommPort.ReciveCommand(":TABLE:SAVE? 1", COMM_TIMEOUT);
                if (CommPort.IsReady() && resp != "1") {
                    ret = 1;
                }
            }
            // Each later check runs only while ret is still 0, so the first mismatch stops any
            // further queries.
            if (ret == 0 && CommPort.IsReady())
            {
                string resp = CommPort.ReciveCommand(":TABLE:NAME? 1", COMM_TIMEOUT);
                if (CommPort.IsReady() && resp != "L AND R TEST") {
                    ret = 1;
                }
            }
            if (ret == 0 && CommPort.IsReady())
            {
                CommPort.SendCommand(":TABLE:SELECT 1");
                string resp = CommPort.ReciveCommand(":REF:VALID? VOLT", COMM_TIMEOUT);
                if (CommPort.IsReady() && resp != "0")
                {
                    ret = 1;
                }
            }
            if (ret == 0 && CommPort.IsReady())
            {
                // Scans tables 2 to 255 in order and stops at the first one whose save state is
                // not "0".
                for (int i=2; i<256; i++)
                {
                    string resp = CommPort.ReciveCommand(":TABLE:SAVE? " + i.ToString(), COMM_TIMEOUT);
                    if (CommPort.IsReady() && resp != "0")
                    {
                        ret = 1;
                        break;
                    }
                }
            }

            // A communication failure overrides any mismatch already found, so -1 wins over 1.
            if (!CommPort.IsReady())
            {
                ret = -1;
            }

            CommPort.Close();

            return ret;
        }


        /// <summary>
        /// Always returns 0. Question.Voltage changes only when the dialog closes with OK; on
        /// cancel the previous voltage stays.
        /// </summary>
        private int AskQuestion_VOLTAGE()
        {
            int ret = 0;
            formQuestion.LangType = LangType;
            formQuestion.Question.QuestionType = CDefinesEtc.CLASS_Question.TYPE_VOLTAGE;
            if (formQuestion.ShowDialog() == DialogResult.OK)
            {
                Question.Voltage = formQuestion.Question.Voltage;
            }

            return ret;
        }

        /// <summary>
        /// A chain of questions run only while ret stays 0; at present it asks only for the
        /// voltage.
        /// </summary>
        private int AskQuestion()
        {
            int ret = 0;

            if (ret == 0) ret = AskQuestion_VOLTAGE();

            return ret;

        }

        /// <summary>
        /// Handles step -2. It picks the text for ErrorType in the current language, shows it,
        /// clears the results, closes the port, restores the controls to their aborted state and
        /// returns to idle. An ErrorType with no text in the lists shows an empty message.
        /// </summary>
        private void Meas_ERROR()
        {
            string s1 = "";
            string s2 = "";

            if (LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                if (ErrorType == CDefinesEtc.E_Errors.ABORT) s2 = "測定を中断しました";
                if (ErrorType == CDefinesEtc.E_Errors.OPEN) s2 = "断線しています";
                if (ErrorType == CDefinesEtc.E_Errors.SHORT) s2 = "短絡しています";
                if (ErrorType == CDefinesEtc.E_Errors.COMM) s2 = "通信エラーが発生しました";
                if (ErrorType == CDefinesEtc.E_Errors.OVER_SETTING_VOLT) s2 = "印加電圧が高すぎます";
                if (ErrorType == CDefinesEtc.E_Errors.UNDER_SETTING_VOLT) s2 = "印加電圧が低すぎます";
                if (ErrorType == CDefinesEtc.E_Errors.ANOMALY_WAVE) s2 = "応答波形が異常です";
                if (ErrorType == CDefinesEtc.E_Errors.ADJUST_RANGE_OVER) s2 = "電圧の調整範囲を超えました";
                if (ErrorType == CDefinesEtc.E_Errors.NO_DATA) s2 = "測定データがありません";
                if (ErrorType == CDefinesEtc.E_Errors.HARDWARE_ERROR) s2 = "ハードウェアエラー";
                if (ErrorType == CDefinesEtc.E_Errors.OVERRANGE_ERROR) s2 = "オーバーレンジエラー";
                if (ErrorType == CDefinesEtc.E_Errors.OVERCURRENT_ERROR) s2 = "過電流エラー";
                if (ErrorType == CDefinesEtc.E_Errors.OTHER_ERROR) s2 = "その他のエラー";
            }
            if (LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                if (ErrorType == CDefinesEtc.E_Errors.ABORT) s2 = "Measurement interrupted.";
                if (ErrorType == CDefinesEtc.E_Errors.OPEN) s2 = "Disconnection.";
                if (ErrorType == CDefinesEtc.E_Errors.SHORT) s2 = "Short circuit.";
                if (ErrorType == CDefinesEtc.E_Errors.COMM) s2 = "Communication error occurred.";
                if (ErrorType == CDefinesEtc.E_Errors.OVER_SETTING_VOLT) s2 = "Set voltage too high.";
                if (ErrorType == CDefinesEtc.E_Errors.UNDER_SETTING_VOLT) s2 = "Set voltage too low.";
                if (ErrorType == CDefinesEtc.E_Errors.ANOMALY_WAVE) s2 = "Abnormal response waveform.";
                if (ErrorType == CDefinesEtc.E_Errors.ADJUST_RANGE_OVER) s2 = "Voltage adjustment range exceeded.";
                if (ErrorType == CDefinesEtc.E_Errors.NO_DATA) s2 = "No measurement data available.";
                if (ErrorType == CDefinesEtc.E_Errors.HARDWARE_ERROR) s2 = "Hardware error.";
                if (ErrorType == CDefinesEtc.E_Errors.OVERRANGE_ERROR) s2 = "Over range error.";
                if (ErrorType == CDefinesEtc.E_Errors.OVERCURRENT_ERROR) s2 = "Over current error.";
                if (ErrorType == CDefinesEtc.E_Errors.OTHER_ERROR) s2 = "Other errors.";
            }

            string s = "";

            if (s1 == "")
            {
                s = s2;
            }
            else
            {
                s = s1 + "\r\n" + s2;
            }

            FormBigMessage.Show(s, MessageBoxButtons.OK);


            Result_COIL.Initialize();

            CommPort.Close();

            FormMain_Controls.SetItems_ABORT();
            MeasureStep = 0;
        }

        /// <summary>
        /// Handles step -1, the normal end of a run: it closes the port, sets the controls to their
        /// finished state and returns to idle.
        /// </summary>
        private void Meas_END()
        {
            // COMポート閉じる
            CommPort.Close();

            FormMain_Controls.SetItems_END();
            MeasureStep = 0;

            return;
        }

        private void Timer_COIL()
        {

            // Runs one step per call. Each handler is given the number of the step that comes
            // after it, so the chain is 1, 2, 3, 4, 11, 12, 13, 14, 101 to 106, 201, 301, 401 and
            // finally -1. A MeasureStep value with no case does nothing.
            switch (this.MeasureStep)
            {
                //--------------------------
                // ABORT or ERROR
                //--------------------------
                case -2:
                    Meas_ERROR();
                    break;

                //--------------------------
                // END
                //--------------------------
                case -1:
                    Meas_END();
                    break;

                //--------------------------
                // IDLE
                //--------------------------
                case 0:
                    break;

                //--------------------------
                // Clear ALL Measure Data
                //--------------------------
                case 1:
                    this.Steps_COIL.CLEAR_TOTAL_RESULT(2);
                    break;

                //--------------------------
                // INSTのLCDに設定中の表示
                //--------------------------
                case 2:
                    this.Steps_COMMON.Disp_INST_SETTING(3);
                    break;

                //--------------------------
                // 電圧OFF、100Vに1秒
                //--------------------------
                case 3:
                    this.Steps_COMMON.Initialize_ST4030A(4);
                    break;

                //--------------------------
                // INSTのLCDに電圧調整の方法を表示
                //--------------------------
                case 4:
                    this.Steps_COMMON.Disp_VOLTAGE_ADJUST_TYPE(11);
                    break;

                //--------------------------
                // 接続メッセージを表示して、TriggerでRETURN
                //--------------------------
                case 11:
                    this.Steps_COMMON.Message_CONNECT_LEADS(12, 0);
                    break;

                //--------------------------
                // INSTのLCDに「短絡確認」メッセージ
                //--------------------------
                case 12:
                    this.Steps_COMMON.Disp_INST_SHORT_DISCONNECT(13);
                    break;

                //--------------------------
                // 短絡・断線検出のためにINSTの設定をする
                //--------------------------
                case 13:
                    this.Steps_COMMON.SettingFor_SHORT_DISCONNECT(14);
                    break;

                //--------------------------
                // 断線・短絡検出
                //--------------------------
                case 14:
                    this.Steps_COIL.MEAS_SHORT_DISCONNECTION(101);
                    break;

                //--------------------------
                // INSTのLCDに設定中を表示
                //--------------------------
                case 101:
                    this.Steps_COMMON.Disp_INST_SEND_SETTINGS(102);
                    break;

                //--------------------------
                // INSTのLCDに
                // REAL TEST y-axis -> ALL
                //--------------------------
                case 102:
                    this.Steps_COMMON.Disp_REAL_ONE_ALL(103);
                    break;

                //--------------------------
                // y軸にすべての測定データを表示
                //--------------------------
                case 103:
                    this.Steps_COMMON.Initialise_REAL_ONE_ALL(104, 0);
                    break;

                //--------------------------
                // INSTの設定（Lありの測定）
                //--------------------------
                case 104:
                    this.Steps_COMMON.SettingFor_L_R_TEST(105);
                    break;

                //--------------------------
                // INSTに測定と表示の指令
                //--------------------------
                case 105:
                    this.Steps_COMMON.Disp_INST_COIL(106);
                    break;

                //--------------------------
                // 測定トリガ、REAL MESURE CLEAR、Coil MEASUREMENTへ
                //--------------------------
                case 106:
                    this.Steps_COIL.READY_COIL_MEASUREMENT(201);
                    break;

                //--------------------------
                // 消磁パルス
                //--------------------------
                case 201:
                    this.Steps_COIL.COIL_DEGAUSS(301, 0);
                    break;

                //--------------------------
                // [Coil]測定
                //--------------------------
                case 301:
                    this.Steps_COIL.COIL_MEASUREMENT(401, 0);
                    break;

                //--------------------------
                // Coil 測定データの集計
                // GraphにLine表示
                //--------------------------
                case 401:
                    this.Steps_COIL.DISP_TOTAL_RESULT(-1);
                    break;

            }

        }

        // 処理ステップのシーケンス
        private void timer10ms_Tick(object sender, EventArgs e)
        {
            // Stops the timer while a step runs, so a step that blocks or opens a modal dialog
            // (which keeps pumping messages) cannot be entered again by a nested tick.
            timer10ms.Enabled = false;
            Timer_COIL();
            timer10ms.Enabled = true;
        }

        // FORMLOADイベント ロード時にiniファイルを読み込み、本体設定を確認
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Startup order: controls, ini file, licence check, controls filled from the settings,
            // voltage button, chart, and then the check of the instrument's stored settings.
            int ret = 0;

            // コントロールを初期化
            FormMain_Controls.InitializeControls();

            // iniファイルの読み込み
            if (ret == 0) ret = INIFILE_SUB.LOAD();
            // A failed ini load closes the form at once and skips the rest of startup.
            if (ret < 0)
            {
                Close();  // ERROR終了
                return;
            }

            // ST9000の存在確認
            if (ret == 0) ret = CheckST9000();

            // Form開く前に必要な設定したら、Controlsに配置
            FormMain_Controls.SetControls();

            // 起動時のステータスの設定
            StatupStatus = ret;

            // StatupStatus keeps the result of the ini and licence steps; Shown closes the form
            // unless it is 0.
            FormMain_Controls.SetItems_ButtonVoltage(Question.Voltage);

            InitializeRealtimeChart();

            // ST4030A設定の上書き
            if (CheckST4030A_Setting_Exist() != 0)
            {
                string s = "";

                if (LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE) {  
                    s = "ST4030Aの設定は初期化されます。\r\n";
                    s += "よろしいですか？"; }
                if (LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH) {
                    s = "ST4030A settings will be initialized.\r\n";
                    s += "Can ST4030A be initialized?"; }

                if (FormBigMessage.Show(s, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    this.Close();
                }
            }

        }

        // FORMCLOSED　Formが閉じられた時にiniファイルに保存
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Writes the settings back to the ini file on every close, including a close during
            // startup.
            INIFILE_SUB.SAVE();
        }

        // Formの性質上、Showの時に初めて動くので、必要な物をいじる。
        private void FormMain_Shown(object sender, EventArgs e)
        {
            // ロード失敗ならば、閉じる。
            if (StatupStatus!=0)
            {
                // Close does not return early from this handler, so the line that starts the timer
                // still runs.
                this.Close();
            }

            // タイマースタート
            timer10ms.Enabled = true;

        }

        private void ButtonVoltage_Click(object sender, EventArgs e)
        {
            // The button caption is refreshed from Question.Voltage whether or not the dialog was
            // confirmed.
            AskQuestion();
            FormMain_Controls.SetItems_ButtonVoltage(Question.Voltage);
        }


        // スタートボタンのイベントハンドラ
        private void buttonSTART_Click(object sender, EventArgs e)
        {
            // Prepares a run: controls are put into their running state, errors and results are
            // cleared, and the combo-box choices are copied into the static
            // CDefines.CLASS_DataCOIL fields that the step classes use.
            FormMain_Controls.SetItems_START();

            ErrorType = CDefinesEtc.E_Errors.NONE;
            ErrorLine = 0;

            Result_COIL.Initialize();

            // 計算用データの設定
            CDefines.CLASS_DataCOIL.TEST_VOLTAGE = this.Question.Voltage;

            // 調整タイプ
            CDefines.CLASS_DataCOIL.VOLT_ADJUST_TYPE = 0;
            // "INTERNAL", or any other text, gives adjust type 0; "TOP" gives 1 and "MAX" gives 2.
            if (this.ComboBoxAdjustType.Text == "TOP") CDefines.CLASS_DataCOIL.VOLT_ADJUST_TYPE = 1;
            if (this.ComboBoxAdjustType.Text == "MAX") CDefines.CLASS_DataCOIL.VOLT_ADJUST_TYPE = 2;

            // 調節比率
            CDefines.CLASS_DataCOIL.VOLT_ADJUST_RATIO = 1.0;

            // サンプリング周波数
            // 10M 11<50E-6
            // 20M 20<50E-6
            // 50M 48<50E-6
            //100M 98<50E-6
            //200M 97<50E-6

            switch (this.ComboBoxSampling.SelectedIndex)
            {
                // AUTO (index 0) and no selection (-1) both fall to the default and use range 1,
                // the same as the 10 MHz entry; indexes 1 to 5 map to ranges 1 to 5.
                default:
                     CDefines.CLASS_DataCOIL.SAMPLING_RANGE = 1;
                    break;
                case 1:
                    CDefines.CLASS_DataCOIL.SAMPLING_RANGE = 1;
                    break;
                case 2:
                    CDefines.CLASS_DataCOIL.SAMPLING_RANGE = 2;
                    break;
                case 3:
                    CDefines.CLASS_DataCOIL.SAMPLING_RANGE = 3;
                    break;
                case 4:
                    CDefines.CLASS_DataCOIL.SAMPLING_RANGE = 4;
                    break;
                case 5:
                    CDefines.CLASS_DataCOIL.SAMPLING_RANGE = 5;
                    break;
            }


            int degauss_num = 0;
            // The count is parsed from the combo text, for example "5" gives 5; any value below 1
            // is replaced by 10.
            degauss_num = int.Parse(this.ComboBoxDegaussNum.Text);
            if (degauss_num < 1)
                degauss_num = 10;

            CDefines.CLASS_DataCOIL.DEGAUSS_PULSE_NUM = degauss_num;

            int pulse_num = 0;
            // Uses the same rule as the degauss count: "200" gives 200, and anything below 1
            // becomes 10.
            pulse_num = int.Parse(this.ComboBoxPulseNum.Text);
            if (pulse_num < 1)
                pulse_num = 10;

            CDefines.CLASS_DataCOIL.MEASURE_PULSE_NUM = pulse_num;


            // COMポートOpen
            CommPort.Open(this.SerialPort);

            // COIL計算、Stator計算のMainStepに入る
            this.MeasureStep = 1;
        }

        private void buttonWAVE_Click(object sender, EventArgs e)
        {
            // If the user has closed the waves window, it is disposed, so a new one is created
            // before it is shown again.
            if (formShowWaves.IsDisposed || formShowWaves == null)
            {
                this.formShowWaves = new FormShowWaves(this);
            }
            this.formShowWaves.Show();
        }

        private void buttonResult_Click(object sender, EventArgs e)
        {
            // Rebuilds the result window the same way when the previous one has been disposed.
            if (formShowResult.IsDisposed || formShowResult == null)
            {
                this.formShowResult = new FormShowResult(this);
            }
            this.formShowResult.Show();
        }


        // 表示範囲の変更
        // Zoom
        private void RadioButtonGraphZoom_CheckedChanged(object sender, EventArgs e)
        {
            // Each range handler acts only on the button being checked, because unchecking the
            // previous button also raises CheckedChanged.
            if (RadioButtonGraphZoom.Checked)
            {
                // Copies the stored ZOOM limits onto both axes of the area named "ChartArea".
                this.chartRealLrALL.ChartAreas["ChartArea"].AxisX.Minimum = xMinZOOM;
                this.chartRealLrALL.ChartAreas["ChartArea"].AxisX.Maximum = xMaxZOOM;
                this.chartRealLrALL.ChartAreas["ChartArea"].AxisY.Minimum = yMinZOOM;
                this.chartRealLrALL.ChartAreas["ChartArea"].AxisY.Maximum = yMaxZOOM;
            }
        }

        // Wide
        private void RadioButtonGraphNormal_CheckedChanged(object sender, EventArgs e)
        {
            // NORMAL applies the WIDE limits.
            if (RadioButtonGraphNormal.Checked)
            {
                this.chartRealLrALL.ChartAreas["ChartArea"].AxisX.Minimum = xMinWIDE;
                this.chartRealLrALL.ChartAreas["ChartArea"].AxisX.Maximum = xMaxWIDE;
                this.chartRealLrALL.ChartAreas["ChartArea"].AxisY.Minimum = yMinWIDE;
                this.chartRealLrALL.ChartAreas["ChartArea"].AxisY.Maximum = yMaxWIDE;
            }
        }

        // Whole
        private void RadioButtonGraphWide_CheckedChanged(object sender, EventArgs e)
        {
            // WIDE applies the WHOLE limits.
            if (RadioButtonGraphWide.Checked)
            {
                this.chartRealLrALL.ChartAreas["ChartArea"].AxisX.Minimum = xMinWHOLE;
                this.chartRealLrALL.ChartAreas["ChartArea"].AxisX.Maximum = xMaxWHOLE;
                this.chartRealLrALL.ChartAreas["ChartArea"].AxisY.Minimum = yMinWHOLE;
                this.chartRealLrALL.ChartAreas["ChartArea"].AxisY.Maximum = yMaxWHOLE;
            }
        }


        private void ButtonCOPY_Click(object sender, EventArgs e)
        {
            // Builds the results as CSV for the clipboard.
            MAKE_RESULT.MAKE_RESULT_CSV_for_ClipBoard();
        }

        private void ButtonABORT_Click(object sender, EventArgs e)
        {
            SetErrorStep(CDefinesEtc.E_Errors.ABORT, 0);
        }

        private void バージョンAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the version dialog modally; the same instance is used each time.
            formVersion.ShowDialog();
        }
    }
}
