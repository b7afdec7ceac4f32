/*
 * Runs the coil test steps on the main form's instrument connection: a short/open check, a series
 * of degauss pulses that tune the test-voltage ratio, a measuring loop that collects L and R sets
 * and plots them, and the final display or clearing of results. Nearly every instrument exchange
 * is guarded by CommPort.IsReady(), so after one call flags an error the later exchanges are
 * skipped and the method ends by reporting a COMM error step. Each public step method either
 * advances the form's sequencer with the step number it was given or sets an error step. Shared
 * state lives on the form (Result_COIL, MeasureDegaussCount, bSetSampling, chart ranges) and in
 * the static CLASS_DataCOIL settings. COIL_DEGAUSS rewrites VOLT_ADJUST_RATIO, and
 * COIL_DEGAUSS_SendAdjustedVolt reads it. READY_COIL_MEASUREMENT resets the counter that
 * COIL_DEGAUSS counts down.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using CDefines;
using CUtility;
using CCalc;
using CDispSub;


namespace CCoil
{
    /// <summary>
    /// Reads from and writes to the form passed to the constructor: measurement results go to
    /// FMR.Result_COIL, and plots and labels go to the form's charts and labels. They are not kept
    /// in this class.
    /// </summary>
    public class CLASS_Coil
    {
        // 呼出元との参照渡し
        ST4030A_DEMO_APP.FormMain  FMR;
        CDispSub.CLASS_DispSub DispSub;

        // インスタンス作成
        ST4030A_DEMO_APP.CLASS_L_R_CALC L_R_CALC;

        // コンストラクタ
        public CLASS_Coil(ST4030A_DEMO_APP.FormMain inFormMain)
        {
            this.FMR = inFormMain;
            DispSub = new CDispSub.CLASS_DispSub(FMR);
            // The calculator gets the form's CommPort, so it uses the same instrument connection
            // as the calls in this class.
            L_R_CALC = new ST4030A_DEMO_APP.CLASS_L_R_CALC(this.FMR.CommPort);
        }


        //**************************
        // ｺｲﾙ 測定 ｼｮｰﾄﾁｪｯｸ
        //**************************
        public void MEAS_SHORT_DISCONNECTION(int inNextStep)
        {
            string stReceiveData;

            // Starts at -1, so if the status cannot be fetched or parsed, the short/open judgement
            // block below is skipped.
            int intStatus = -1;
            if (FMR.CommPort.IsReady())
            {
                // The setting-mode change is followed by *OPC?, which blocks until the instrument
                // reports the operation complete. Only then is the trigger sent. The reply text
                // itself is not used.
                FMR.CommPort.SendCommand(":MODE SETTING");
            }

            if (FMR.CommPort.IsReady())
            {
                stReceiveData = FMR.CommPort.ReciveCommand("*OPC?", FMR.COMM_TIMEOUT);
            }

            if (FMR.CommPort.IsReady())
            {
                FMR.CommPort.SendCommand("*TRG");
            }
            if (FMR.CommPort.IsReady())
            {
                // The longer trigger timeout is used because this query waits for the measurement
                // started by *TRG.
                stReceiveData = FMR.CommPort.ReciveCommand(":FETCh:STATUS?", FMR.COMM_TIMEOUT_TRG);
                if (FMR.CommPort.IsReady())
                {
                    // The raw status is stored as MeasStatusOpenShort whatever its value. Only 0
                    // leads on to the judgements.
                    intStatus = Convert.ToInt32(stReceiveData, System.Globalization.CultureInfo.InvariantCulture);
                    FMR.Result_COIL.COIL.MeasStatusOpenShort = intStatus;
                }
            }
            // With any other status, Short.Judge and Open.Judge are not written here and keep
            // whatever values they already held when they are checked below.
            if(intStatus == 0)
            {
                if (FMR.CommPort.IsReady())
                {
                    stReceiveData = FMR.CommPort.ReciveCommand(":FETCh:PULSE?", FMR.COMM_TIMEOUT);
                    if (FMR.CommPort.IsReady())
                    {
                        string[] stReceiveDataArray;
                        double RangeTest;
                        stReceiveDataArray = stReceiveData.Split(',');
                        // At least four fields are required, although only field index 2 is read.
                        if (stReceiveDataArray.Length > 3)
                        {
                            RangeTest = Convert.ToDouble(stReceiveDataArray[2], System.Globalization.CultureInfo.InvariantCulture);
                            // The short test fails when field 2 is below a quarter of
                            // Question.Voltage. For example, with Voltage 1000 the limit is 250: a
                            // reading of 240 gives FAIL and 250 gives PASS.
                            if (RangeTest < FMR.Question.Voltage / 4)
                            {
                                FMR.Result_COIL.COIL.Short.Judge = CDefinesBaseUnit.CLASS_Judge.FAIL;
                            }
                            else
                            {
                                FMR.Result_COIL.COIL.Short.Judge = CDefinesBaseUnit.CLASS_Judge.PASS;
                            }
                        }
                        else
                        {
                            // SetError makes later IsReady() checks fail, so the remaining queries
                            // are skipped and the COMM branch at the end can report the fault.
                            FMR.CommPort.SetError();
                        }
                    }
                }

                if (FMR.CommPort.IsReady())
                {
                    stReceiveData = FMR.CommPort.ReciveCommand(":FETCh:NODE? RISE", FMR.COMM_TIMEOUT);
                    if (FMR.CommPort.IsReady())
                    {
                        string[] stReceiveDataArray;
                        stReceiveDataArray = stReceiveData.Split(',');
                        // Field index 7 must exist. A value of 0 there is judged as an open coil.
                        if (stReceiveDataArray.Length >= 8)
                        {
                            if (Convert.ToInt32(stReceiveDataArray[7], System.Globalization.CultureInfo.InvariantCulture) == 0)
                            {
                                FMR.Result_COIL.COIL.Open.Judge = CDefinesBaseUnit.CLASS_Judge.FAIL;
                            }
                            else
                            {
                                FMR.Result_COIL.COIL.Open.Judge = CDefinesBaseUnit.CLASS_Judge.PASS;
                            }
                        }
                        else
                        {
                            FMR.CommPort.SetError();
                        }
                    }
                }
            }

            if (FMR.CommPort.IsReady())
            {
                // *ESR? is the standard event status register query. Any reply other than "0" is
                // treated as a communication error.
                stReceiveData = FMR.CommPort.ReciveCommand("*ESR?", FMR.COMM_TIMEOUT);
                if (stReceiveData != "0")
                {
                    FMR.CommPort.SetError();
                }
            }

            // Short is checked before Open, so a coil failing both reports only SHORT. These early
            // returns also skip the COMM check at the end.
            if (FMR.Result_COIL.COIL.Short.Judge == CDefinesBaseUnit.CLASS_Judge.FAIL)
            {
                FMR.SetErrorStep(CDefinesEtc.E_Errors.SHORT, 0);
                return;
            }
            else if (FMR.Result_COIL.COIL.Open.Judge == CDefinesBaseUnit.CLASS_Judge.FAIL)
            {
                FMR.SetErrorStep(CDefinesEtc.E_Errors.OPEN, 0);
                return;
            }
            else
            {
                // The sequence advances only if the port is still ready. Otherwise the step stays
                // unchanged unless IsError() sends it to COMM error 12001.
                if (FMR.CommPort.IsReady())
                {
                    FMR.SetMeasureStep(inNextStep);
                }
            }

            if (FMR.CommPort.IsError())
            {
                FMR.SetErrorStep(CDefinesEtc.E_Errors.COMM, 12001);
            }
        }

        //**************************
        //　ｺｲﾙ 測定　開始 準備
        //**************************
        public void READY_COIL_MEASUREMENT(int inNextStep)
        {

            // Sets how many degauss pulses COIL_DEGAUSS will run. That method decrements this
            // count once per pulse with a good status and moves on when it reaches 0 or below.
            FMR.MeasureDegaussCount = CDefines.CLASS_DataCOIL.DEGAUSS_PULSE_NUM;          //消磁 繰り返し回数 初期化

            FMR.SetMeasureStep(inNextStep);
        }




        //-------------------------------------------------------------------------------------
        //
        //-------------------------------------------------------------------------------------
        private void COIL_MEASUREMENT_SET_GRAPH_X_AXIS(in double inMinL, in double inMaxL)
        {
            // Derives three nested X ranges (ZOOM, WIDE, WHOLE) from the L minimum and maximum,
            // stores all of them on the form, and applies the one chosen by the graph radio
            // buttons.
            double xMinVIEW, xMaxVIEW;
            double xMinZOOM, xMaxZOOM;
            double xMinWIDE, xMaxWIDE;
            double xMinWHOLE, xMaxWHOLE;

            // L is scaled by 1000, the same factor used for plotted L points and the L result
            // labels.
            xMinVIEW = inMinL * 1000.0;
            xMaxVIEW = inMaxL * 1000.0;
            // A maximum at or below about zero, such as before any data, is replaced by 0 to 1e-9
            // so the axis still has a non-zero span.
            if (xMaxVIEW < 0.0000000000000000001)
            {
                xMinVIEW = 0.0;
                xMaxVIEW = 0.000000001;
            }
            xMinZOOM = CUtility.CLASS_Utility.GetGraphMin(xMinVIEW, 2);
            xMaxZOOM = CUtility.CLASS_Utility.GetGraphMax(xMaxVIEW, 2);

            // WIDE is centred on the midpoint with ±10% before rounding by the helper. For min 4
            // and max 6, the midpoint is 5, giving 4.5 and 5.5.
            xMinWIDE = CUtility.CLASS_Utility.GetGraphMin((xMinVIEW + xMaxVIEW) / 2.0 * 0.90, 2);
            xMaxWIDE = CUtility.CLASS_Utility.GetGraphMax((xMinVIEW + xMaxVIEW) / 2.0 * 1.10, 2);

            xMinWHOLE = 0.0;
            // WHOLE runs from 0 to the helper's value for min+max, which is twice the midpoint.
            // For 4 and 6 that is the value for 10.
            xMaxWHOLE = CUtility.CLASS_Utility.GetGraphMax((xMinVIEW + xMaxVIEW), 1);

            xMinVIEW = xMinZOOM; xMaxVIEW = xMaxZOOM;
            FMR.xMinZOOM = xMinZOOM;
            FMR.xMaxZOOM = xMaxZOOM;
            // Merging with Math.Min and Math.Max makes the ranges nested: WIDE always covers ZOOM
            // and WHOLE always covers WIDE. For example, ZOOM 4 to 6 and a raw WIDE of 4.5 to 5.5
            // give a stored WIDE of 4 to 6.
            xMinVIEW = Math.Min(xMinVIEW, xMinWIDE); xMaxVIEW = Math.Max(xMaxVIEW, xMaxWIDE);
            FMR.xMinWIDE = xMinVIEW;
            FMR.xMaxWIDE = xMaxVIEW;
            xMinVIEW = Math.Min(xMinVIEW, xMinWHOLE); xMaxVIEW = Math.Max(xMaxVIEW, xMaxWHOLE);
            FMR.xMinWHOLE = xMinVIEW;
            FMR.xMaxWHOLE = xMaxVIEW;

            // ZOOM is the default. The Normal radio button selects WIDE and the Wide radio button
            // selects WHOLE.
            xMinVIEW = FMR.xMinZOOM; xMaxVIEW = FMR.xMaxZOOM;
            if (FMR.RadioButtonGraphNormal.Checked == true) { xMinVIEW = FMR.xMinWIDE; xMaxVIEW = FMR.xMaxWIDE; }
            if (FMR.RadioButtonGraphWide.Checked == true) { xMinVIEW = FMR.xMinWHOLE; xMaxVIEW = FMR.xMaxWHOLE; }
            FMR.chartRealLrALL.ChartAreas["ChartArea"].AxisX.Minimum = xMinVIEW;
            FMR.chartRealLrALL.ChartAreas["ChartArea"].AxisX.Maximum = xMaxVIEW;
        }
        //-------------------------------------------------------------------------------------
        //
        //-------------------------------------------------------------------------------------
        private void COIL_MEASUREMENT_SET_GRAPH_Y_AXIS(in double inMinR, in double inMaxR)
        {
            // Works the same way as the X-axis method, but uses R values without the ×1000
            // scaling.
            double yMinVIEW, yMaxVIEW;
            double yMinZOOM, yMaxZOOM;
            double yMinWIDE, yMaxWIDE;
            double yMinWHOLE, yMaxWHOLE;

            yMinVIEW = inMinR;
            yMaxVIEW = inMaxR;
            // With no positive maximum, the span becomes 0 to 1e-19.
            if (yMaxVIEW < 0.0000000000000000001)
            {
                yMinVIEW = 0.0;
                yMaxVIEW = 0.0000000000000000001;
            }
            yMinZOOM = CUtility.CLASS_Utility.GetGraphMin(yMinVIEW, 2);
            yMaxZOOM = CUtility.CLASS_Utility.GetGraphMax(yMaxVIEW, 2);

            yMinWIDE = CUtility.CLASS_Utility.GetGraphMin((yMinVIEW + yMaxVIEW) / 2.0 * 0.90, 2);
            yMaxWIDE = CUtility.CLASS_Utility.GetGraphMax((yMinVIEW + yMaxVIEW) / 2.0 * 1.10, 2);

            yMinWHOLE = 0.0;
            yMaxWHOLE = CUtility.CLASS_Utility.GetGraphMax((yMinVIEW + yMaxVIEW), 1);

            yMinVIEW = yMinZOOM; yMaxVIEW = yMaxZOOM;
            FMR.yMinZOOM = yMinZOOM;
            FMR.yMaxZOOM = yMaxZOOM;
            yMinVIEW = Math.Min(yMinVIEW, yMinWIDE); yMaxVIEW = Math.Max(yMaxVIEW, yMaxWIDE);
            FMR.yMinWIDE = yMinVIEW;
            FMR.yMaxWIDE = yMaxVIEW;
            yMinVIEW = Math.Min(yMinVIEW, yMinWHOLE); yMaxVIEW = Math.Max(yMaxVIEW, yMaxWHOLE);
            FMR.yMinWHOLE = yMinVIEW;
            FMR.yMaxWHOLE = yMaxVIEW;

            yMinVIEW = FMR.yMinZOOM; yMaxVIEW = FMR.yMaxZOOM;
            if (FMR.RadioButtonGraphNormal.Checked == true) { yMinVIEW = FMR.yMinWIDE; yMaxVIEW = FMR.yMaxWIDE; }
            if (FMR.RadioButtonGraphWide.Checked == true) { yMinVIEW = FMR.yMinWHOLE; yMaxVIEW = FMR.yMaxWHOLE; }
            FMR.chartRealLrALL.ChartAreas["ChartArea"].AxisY.Minimum = yMinVIEW;
            FMR.chartRealLrALL.ChartAreas["ChartArea"].AxisY.Maximum = yMaxVIEW;
        }
        //-------------------------------------------------------------------------------------
        //
        //-------------------------------------------------------------------------------------
        private void COIL_MEASUREMENT_SET_L_R_DOT(in double inL, in double inR)
        {
            // Every call adds a point to the COIL series, so it accumulates one dot per measured
            // set.
            FMR.chartRealLrALL.Series["COIL"].Points.AddXY(inL * 1000.0, inR);

            // CROSS is emptied before its point is added, so it holds only the latest L/R point.
            if (FMR.chartRealLrALL.Series["CROSS"].Points.Count >= 0)
            { FMR.chartRealLrALL.Series["CROSS"].Points.Clear(); }
            FMR.chartRealLrALL.Series["CROSS"].Points.AddXY(inL * 1000.0, inR);
        }

        //-------------------------------------------------------------------------------------
        // COIL_DEGAUSS : 調整電圧値送信
        //-------------------------------------------------------------------------------------
        public int COIL_DEGAUSS_SendAdjustedVolt()
        {
            // Rounds the target voltage times the current ratio to whole units and also keeps the
            // value truncated to a multiple of 10. For example, 1000 × 1.0237 gives iTv 1024 and
            // iTvLow 1020. Math.Round rounds halves to even by default, so 1022.5 becomes 1022.
            int iTv = (int)Math.Round(CDefines.CLASS_DataCOIL.TEST_VOLTAGE * CDefines.CLASS_DataCOIL.VOLT_ADJUST_RATIO);
            int iTvLow = iTv / 10 * 10;

            //種類判定
            if (CDefines.CLASS_DataCOIL.TYPE_OF_MODEL == 0)
            {
                // The upper limit depends on TYPE_OF_MODEL: 3300 for type 0 and 4200 otherwise.
                // Values above the limit return -1 and nothing is sent.
                if (iTv > 3300) { return (-1); }
            }
            else
            {
                if (iTv > 4200) { return (-1); }
            }
            // Values below 100 return -2 and nothing is sent.
            if (iTv < 100) { return (-2); }

            // The coarse level (rounded down to 10) is sent first, then the exact value as the
            // manual adjustment.
            if (FMR.CommPort.IsReady())
            { FMR.CommPort.SendCommand(":LEVEL:VOLTAGE " + iTvLow.ToString()); }
            if (FMR.CommPort.IsReady())
            { FMR.CommPort.SendCommand(":LEVel:VOLTage:ADJust:MANual VOLT," + iTv.ToString()); }

            // A port that is no longer ready also returns -2, which COIL_DEGAUSS reports as
            // UNDER_SETTING_VOLT.
            if (FMR.CommPort.IsReady()) { return (0); } else { return (-2); }
        }
        //-------------------------------------------------------------------------------------
        // COIL_DEGAUSS : 状態取得
        //-------------------------------------------------------------------------------------
        public void COIL_DEGAUSS_FetchStatus(ref int outMeasStatus)
        {
            // outMeasStatus is written only when the port is still ready after the query.
            // Otherwise the caller's value is left as it was.
            string stReceiveData = "-1";

            if (FMR.CommPort.IsReady())
            { stReceiveData = FMR.CommPort.ReciveCommand(":FETCh:STATUS?", FMR.COMM_TIMEOUT_TRG); }

            if (FMR.CommPort.IsReady())
            { outMeasStatus = Convert.ToInt32(stReceiveData, System.Globalization.CultureInfo.InvariantCulture); }
        }
        //-------------------------------------------------------------------------------------
        // COIL_DEGAUSS : 立ち上がり最大・最小値 取得 　：測定器から Max/Min電圧だけ 取得　（ｼｬｲﾆﾝｸﾞ電圧はスキップ　他の固有のﾚｽﾎﾟﾝｽを受信する）
        //-------------------------------------------------------------------------------------
        public void COIL_DEGAUSS_FetchMaxMinVolt(ref double outMaxVolt, ref double outMinVolt)
        {
            // Reads field 2 as the maximum and field 3 as the minimum. With fewer than four
            // fields, or a port that is not ready, both ref values are left unchanged.
            string stReceiveData = "0";

            if (FMR.CommPort.IsReady())
            { stReceiveData = FMR.CommPort.ReciveCommand(":FETCh:PULSe?", FMR.COMM_TIMEOUT_TRG); }

            if (FMR.CommPort.IsReady())
            {
                string[] stReceiveDataArray;
                stReceiveDataArray = stReceiveData.Split(',');
                if (stReceiveDataArray.Length >= 4)
                {
                    outMaxVolt = Convert.ToDouble(stReceiveDataArray[2], System.Globalization.CultureInfo.InvariantCulture);
                    outMinVolt = Convert.ToDouble(stReceiveDataArray[3], System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }
        //-------------------------------------------------------------------------------------
        // COIL_DEGAUSS : 立ち上がり最大・最小値 取得 　：測定器から PEAK電圧だけ 取得　（0 = 正極＋電圧 / 1 = 負極－電圧）
        //-------------------------------------------------------------------------------------
        public void COIL_DEGAUSS_FetchTopVolt(ref double outTopVolt)
        {
            string stReceiveData = "0";

            if (FMR.CommPort.IsReady())
            { stReceiveData = FMR.CommPort.ReciveCommand(":FETCh? PEAK", FMR.COMM_TIMEOUT_TRG); }

            if (FMR.CommPort.IsReady())
            {
                string[] stReceiveDataArray;
                stReceiveDataArray = stReceiveData.Split(',');
                // Split returns at least one element, so whenever the port is ready the first
                // field is parsed.
                if (stReceiveDataArray.Length >= 1)
                {
                    outTopVolt  = Convert.ToDouble(stReceiveDataArray[0], System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }
        //-------------------------------------------------------------------------------------
        // COIL_DEGAUSS : 0ｸﾛｽ 1st 位置(sampling_point)　取得
        //-------------------------------------------------------------------------------------
        public void COIL_DEGAUSS_FetchCross1stPos(ref int outCross1stPos)
        {
            string stReceiveData = "0";

            if (FMR.CommPort.IsReady())
            { stReceiveData = FMR.CommPort.ReciveCommand(":FETCh:NODe? ZERocross", FMR.COMM_TIMEOUT_TRG); }

            if (FMR.CommPort.IsReady())
            {
                string[] stReceiveDataArray;
                stReceiveDataArray = stReceiveData.Split(',');
                if (stReceiveDataArray.Length >= 1)
                {
                    // The first field is parsed as an integer sample index.
                    outCross1stPos = Convert.ToInt32(stReceiveDataArray[0], System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }
        //-------------------------------------------------------------------------------------
        // COIL_DEGAUSS : ﾚﾝｼﾞ 取得
        //-------------------------------------------------------------------------------------
        public void COIL_DEGAUSS_Range(ref int outRange)
        {
            string stReceiveData = "-1";

            if (FMR.CommPort.IsReady())
            { stReceiveData = FMR.CommPort.ReciveCommand(":RANGe?", FMR.COMM_TIMEOUT_TRG); }

            // outRange is left unchanged if the port is not ready after the query.
            if (FMR.CommPort.IsReady())
            { outRange = Convert.ToInt32(stReceiveData, System.Globalization.CultureInfo.InvariantCulture); }
        }

        //**************************
        // ｺｲﾙ : 消磁
        //**************************
        public void COIL_DEGAUSS(int inNextStep, int inTerminal)
        {
            //処理時間
            System.Diagnostics.Stopwatch myStopwatch = new System.Diagnostics.Stopwatch();

            // MeasStatus starts at -1, so if the status cannot be read it falls through to the
            // OTHER_ERROR branch, not the COMM branch.
            int SendStatus, MeasStatus = -1;
            double MaxVolt = 0.0, MinVolt = 0.0;
            double NodePeakVolt = 0.0;
            int NodePosCrossing1st = -1;     // 0ｸﾛｽ １stノード位置
            int intRange = -1;               // レンジ取得
            if (FMR.CommPort.IsReady()) 
            {
                // 0ｸﾛｽ １stﾉｰﾄﾞ位置
                FMR.CommPort.SendCommand("*TRG");             // 立ち上がり電圧測定（192やると r-ver可）
            }
            //---------------------------
            // 状態取得
            //---------------------------
            COIL_DEGAUSS_FetchStatus(ref MeasStatus);
            // 判定
            if (MeasStatus == 1) // 0:OK / 1:NoData / 5:HardwareError / 6:OverRangeError / 7:OverCurrentError
            { FMR.SetErrorStep(CDefinesEtc.E_Errors.NO_DATA,            12011); return; }
            // Every error status returns before the counters at the end. A failed pulse is
            // therefore not counted against MeasureDegaussCount or DegaussNum.
            if (MeasStatus == 5)
            { FMR.SetErrorStep(CDefinesEtc.E_Errors.HARDWARE_ERROR,     12012); return; }
            if (MeasStatus == 6)
            { FMR.SetErrorStep(CDefinesEtc.E_Errors.OVERRANGE_ERROR,    12013); return; }
            if (MeasStatus == 7)
            { FMR.SetErrorStep(CDefinesEtc.E_Errors.OVERCURRENT_ERROR,  12014); return; }
            // Catches every other non-zero status, including the -1 left when the status could not
            // be read.
            if (MeasStatus != 0) 
            { FMR.SetErrorStep(CDefinesEtc.E_Errors.OTHER_ERROR,        12015); return; }

            if (MeasStatus == 0)
            {
                //---------------------------
                // 立ち上がり最大・最小値 取得
                //---------------------------
                COIL_DEGAUSS_FetchMaxMinVolt(ref MaxVolt, ref MinVolt);
                //---------------------------
                // 立ち上がり最大ピーク値 取得
                //---------------------------
                COIL_DEGAUSS_FetchTopVolt(ref NodePeakVolt);
                //---------------------------
                // 0ｸﾛｽ 1st 位置(sampling_point)　取得
                //---------------------------
                COIL_DEGAUSS_FetchCross1stPos(ref NodePosCrossing1st);
                //---------------------------
                // ﾚﾝｼﾞ 取得
                //---------------------------
                COIL_DEGAUSS_Range(ref intRange);

                if (FMR.CommPort.IsReady())
                {
                    // MaxVolt stays 0.0 when the pulse fetch failed or returned fewer than four
                    // fields, so those cases also end here as ANOMALY_WAVE.
                    if (MaxVolt <= 0)
                    { FMR.SetErrorStep(CDefinesEtc.E_Errors.ANOMALY_WAVE, 12003); return; }
                    // A peak that is missing or not positive falls back to the pulse maximum.
                    if (NodePeakVolt <= 0)
                    { NodePeakVolt = MaxVolt; }
                    //異常判定（10倍以上、0.1倍以下）
                    int iAvg = FMR.Result_COIL.COIL.MeasuredDataCOIL.DegaussNum;                          //消磁した回数  0-n
                    double VoltCurRate = CDefines.CLASS_DataCOIL.VOLT_ADJUST_RATIO;                      //前回の設定比
                    double VoltNewRate, VoltMeasRate;
                    //---------------------------
                    // 測定波形を見て、次に設定すべき比率を計算
                    //---------------------------
                    if (CDefines.CLASS_DataCOIL.VOLT_ADJUST_TYPE == 1)
                    { VoltMeasRate = NodePeakVolt / CDefines.CLASS_DataCOIL.TEST_VOLTAGE; }       // +ﾋﾟｰｸ電圧採用とき
                    else
                    { VoltMeasRate = MaxVolt / CDefines.CLASS_DataCOIL.TEST_VOLTAGE; }            // Max電圧採用とき
                    // Rejects a measured/target ratio outside 0.1 to 10. For example, with
                    // TEST_VOLTAGE 1000 a measured 50 gives 0.05 and is rejected.
                    if (VoltMeasRate < 0.1 || VoltMeasRate > 10)
                    { FMR.SetErrorStep(CDefinesEtc.E_Errors.ANOMALY_WAVE, 12004); return; }

                    // The new ratio scales the current one by target over measured. A ratio of 1.0
                    // with target 1000 and measured 950 gives about 1.0526.
                    if(CDefines.CLASS_DataCOIL.VOLT_ADJUST_TYPE == 1)
                    { VoltNewRate = VoltCurRate * CDefines.CLASS_DataCOIL.TEST_VOLTAGE / NodePeakVolt; }    // +ﾋﾟｰｸ電圧採用とき
                    else
                    { VoltNewRate = VoltCurRate * CDefines.CLASS_DataCOIL.TEST_VOLTAGE / MaxVolt; }         // Max電圧採用とき

                    // The new ratio gets a weight of 4 against iAvg for the old one. On pulse 0
                    // the new ratio is taken whole. With iAvg 4, old 1.0 and new 1.0526, the
                    // result is about 1.0263. When VOLT_ADJUST_TYPE is 0, the ratio is not
                    // changed, but the range check above still applies.
                    if(CDefines.CLASS_DataCOIL.VOLT_ADJUST_TYPE > 0)
                    { CDefines.CLASS_DataCOIL.VOLT_ADJUST_RATIO = (VoltCurRate * iAvg + VoltNewRate * 4) / (iAvg + 4); }  // ０回目は最低でも４回分になるように

                    //---------------------------
                    // 設定コマンド送信
                    //---------------------------
                    SendStatus = COIL_DEGAUSS_SendAdjustedVolt();
                    // -1 means the adjusted voltage is above the model limit. -2 means it is below
                    // 100 or the port failed while sending.
                    if (SendStatus == -1)
                    { FMR.SetErrorStep(CDefinesEtc.E_Errors.OVER_SETTING_VOLT, 12002); return; }
                    if (SendStatus == -2)
                    { FMR.SetErrorStep(CDefinesEtc.E_Errors.UNDER_SETTING_VOLT, 12003); return; }

                    FMR.DISP_SUB.Draw_ResultVoltage();
                }

                // Sampling-range tuning runs only while bSetSampling is set, and at most one step
                // per pulse.
                if (FMR.CommPort.IsReady() && FMR.bSetSampling)
                {
                    // A first zero crossing between samples 1 and 1399 raises the range by one, up
                    // to 5. Once range 5 is reached, or the crossing falls outside that window,
                    // bSetSampling is cleared and no further range changes are made.
                    if (NodePosCrossing1st > 0 && NodePosCrossing1st < 1400)        // 120us/150us パルス時
                    {
                        //Range調整 5で ok になるまで上げる
                        if (intRange < 5)
                        {
                            FMR.CommPort.SendCommand(":RANGe " + (intRange + 1).ToString()); // あげる
                            // The raised range is recorded in SAMPLING_RANGE as well as sent to
                            // the instrument.
                            CDefines.CLASS_DataCOIL.SAMPLING_RANGE = (intRange + 1);
                        }
                        else
                        {
                            FMR.bSetSampling = false;   // 最高レンジOK済み
                        }
                    }
                    else
                    {
                        FMR.bSetSampling = false;   // レンジOK済み
                    }
                }

                //Error ﾚｽﾎﾟﾝｽ
                if (FMR.CommPort.IsReady())
                {
                    if (FMR.CommPort.ReciveCommand("*ESR?", FMR.COMM_TIMEOUT) != "0")
                    { FMR.CommPort.SetError(); }
                }
            }

            //消磁：減らす
            FMR.MeasureDegaussCount--;
            //消磁した回数のカウント　　
            FMR.Result_COIL.COIL.MeasuredDataCOIL.DegaussNum = (FMR.Result_COIL.COIL.MeasuredDataCOIL.DegaussNum + 1);
            FMR.DISP_SUB.Draw_ResultPulseNum_ResultDegaussNum(); //消磁回数表示

            // Advances when the count reaches 0 or below. Otherwise the step is left unchanged.
            if (FMR.CommPort.IsReady() && FMR.MeasureDegaussCount <= 0)
            { FMR.SetMeasureStep(inNextStep); }

            // A communication error set anywhere above is reported here as COMM 12005.
            if (FMR.CommPort.IsError())
            { FMR.SetErrorStep(CDefinesEtc.E_Errors.COMM, 12005); }
        }




        //----------------------------------------------------------------
        // ｺｲﾙ：ﾒｲﾝ 計測処理
        //----------------------------------------------------------------
        public void COIL_MEASUREMENT(int inNextStep, int inTerminal)
        {
            //処理時間
            System.Diagnostics.Stopwatch myStopwatch = new System.Diagnostics.Stopwatch();
            // The elapsed time of each stage is stored in a ProcessTimeA slot, and Restart resets
            // the timer for the next stage. The stopwatch is never started before the first Stop,
            // so slot 0 holds zero.
            string stReceiveData;
            int MeasStatus = -1;

            myStopwatch.Stop(); FMR.ProcessTimeA[0] = myStopwatch.Elapsed; myStopwatch.Restart();

            if (FMR.CommPort.IsReady())
            {
                FMR.CommPort.SendCommand("*TRG"); // 立ち上がり電圧測定（192やると r-ver可）
            }
            myStopwatch.Stop(); FMR.ProcessTimeA[1] = myStopwatch.Elapsed; myStopwatch.Restart();

            if (FMR.CommPort.IsReady())
            {
                stReceiveData = FMR.CommPort.ReciveCommand(":FETCh:STATUS?", FMR.COMM_TIMEOUT_TRG);
                if (FMR.CommPort.IsReady())
                { MeasStatus = Convert.ToInt32(stReceiveData, System.Globalization.CultureInfo.InvariantCulture); }

                myStopwatch.Stop(); FMR.ProcessTimeA[2] = myStopwatch.Elapsed; myStopwatch.Restart();

                // Any status other than 0 adds no data and sets no error step, so DataNum does not
                // grow and the step does not advance on this call.
                if (MeasStatus == 0)
                {
                    CLASS_Calc Calc = new CLASS_Calc();

                    myStopwatch.Stop(); FMR.ProcessTimeA[3] = myStopwatch.Elapsed; myStopwatch.Restart();

                    // 測定後のデータをまとめ、L値・R値 を計算する
                    if (FMR.CommPort.IsReady())
                    {
                        // L_R_Set is read below only after this call, using the current adjust
                        // type.
                        L_R_CALC.COIL_L_R(CDefines.CLASS_DataCOIL.VOLT_ADJUST_TYPE);

                        // 結果表示
                        FMR.DISP_SUB.Draw_ResultVoltage();
                        FMR.DISP_SUB.Draw_ResultAdjustType();
                        FMR.DISP_SUB.Draw_ResultSampling();
                        FMR.DISP_SUB.Draw_InternalVoltage();
                    }

                    myStopwatch.Stop(); FMR.ProcessTimeA[4] = myStopwatch.Elapsed; myStopwatch.Restart();

                    // New sets are stored only while DataNum is below MEASURE_PULSE_NUM, which
                    // caps the number of stored sets.
                    if (FMR.CommPort.IsReady() && FMR.Result_COIL.COIL.MeasuredDataCOIL.DataNum < CLASS_DataCOIL.MEASURE_PULSE_NUM)
                    {
                        //計算：データのセット
                        FMR.Result_COIL.COIL.MeasuredDataCOIL.SetNewData(L_R_CALC.L_R_Set);
                        //計算した回数のカウント
                        FMR.Result_COIL.COIL.MeasuredDataCOIL.DataNum = (FMR.Result_COIL.COIL.MeasuredDataCOIL.DataNum + 1);

                        myStopwatch.Stop(); FMR.ProcessTimeA[11] = myStopwatch.Elapsed; myStopwatch.Restart();

                        //------------------------
                        // グラフ描写
                        //------------------------
                        double xMaxL = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MAX.FittingL;
                        double xMinL = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MIN.FittingL;
                        double yMaxR = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MAX.FittingR;
                        double yMinR = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MIN.FittingR;
                        // ｸﾞﾗﾌX軸のｾｯﾄ
                        COIL_MEASUREMENT_SET_GRAPH_X_AXIS(xMinL, xMaxL);                                    
                        // ｸﾞﾗﾌY軸のｾｯﾄ
                        COIL_MEASUREMENT_SET_GRAPH_Y_AXIS(yMinR, yMaxR);                                    

                        myStopwatch.Stop(); FMR.ProcessTimeA[12] = myStopwatch.Elapsed; myStopwatch.Restart();

                        // 個別L R をｸﾞﾗﾌにﾌﾟﾛｯﾄ
                        double  Lp = L_R_CALC.L_R_Set.Set5.OptimizedL;
                        double  Rp = L_R_CALC.L_R_Set.Set5.OptimizedR;
                        COIL_MEASUREMENT_SET_L_R_DOT(Lp, Rp);                                     
                    }

                    myStopwatch.Stop(); FMR.ProcessTimeA[5] = myStopwatch.Elapsed; myStopwatch.Restart();

                    if (FMR.CommPort.IsReady())
                    {
                        // Errorﾚｽﾎﾟﾝｽ
                        stReceiveData = FMR.CommPort.ReciveCommand("*ESR?", FMR.COMM_TIMEOUT);
                        if (stReceiveData != "0")
                        { FMR.CommPort.SetError(); }
                    }
                }
            }
            myStopwatch.Stop(); FMR.ProcessTimeA[6] = myStopwatch.Elapsed; myStopwatch.Restart();

            //テキストボックス表示
            FMR.DISP_SUB.Draw_ResultPulseNum_ResultDegaussNum();
            myStopwatch.Stop(); FMR.ProcessTimeA[7] = myStopwatch.Elapsed; myStopwatch.Restart();

            // Moves on once enough sets are stored. With MEASURE_PULSE_NUM 10, this needs ten
            // calls that returned status 0.
            if (FMR.CommPort.IsReady() && FMR.Result_COIL.COIL.MeasuredDataCOIL.DataNum >= CLASS_DataCOIL.MEASURE_PULSE_NUM)
            { FMR.SetMeasureStep(inNextStep); }

            if (FMR.CommPort.IsError())
            { FMR.SetErrorStep(CDefinesEtc.E_Errors.COMM, 12006); }
        }

        //全結果　表示クリア
        public void CLEAR_TOTAL_RESULT(int inNextStep)
        {
            // Only the latest-point marker is removed. Points already in the COIL series stay on
            // the chart.
            FMR.chartRealLrALL.Series["CROSS"].Points.Clear();

            FMR.LabelResultVoltage.Text = "";
            FMR.LabelResultDegaussNum.Text = "";
            FMR.LabelResultPulseNum.Text = "";
            FMR.LabelResultAdjustType.Text = "";
            FMR.LabelResultSampling.Text = "";
            FMR.LabelInternalVoltage.Text = "";

            FMR.labelResultAve_L.Text = "----";
            FMR.labelResultMax_L.Text = "----";
            FMR.labelResultMin_L.Text = "----";
            FMR.labelResultAve_R.Text = "----";
            FMR.labelResultMax_R.Text = "----";
            FMR.labelResultMin_R.Text = "----";

            FMR.SetMeasureStep(inNextStep);
        }

        //全結果表示
        public void DISP_TOTAL_RESULT(int inNextStep)
        {
            // Drops the latest-point marker so only the accumulated COIL points remain.
            FMR.chartRealLrALL.Series["CROSS"].Points.Clear();

            //パルス実回数　/　消磁回数の表示
            FMR.DISP_SUB.Draw_ResultPulseNum_ResultDegaussNum();
            // These Draw calls fill the labels whose text is used in the chart title below, so
            // they must run first.
            FMR.DISP_SUB.Draw_ResultVoltage();
            FMR.DISP_SUB.Draw_ResultAdjustType();
            FMR.DISP_SUB.Draw_ResultSampling();
            FMR.DISP_SUB.Draw_InternalVoltage();

            //LRグラフに平均値を表示
            double dLAve = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.AVE.FittingL;
            double dLMax = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MAX.FittingL;
            double dLMin = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MIN.FittingL;
            double dRAve = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.AVE.FittingR;
            double dRMax = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MAX.FittingR;
            double dRMin = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MIN.FittingR;

            // L is shown ×1000 and R as is, both with three decimals. For example, L 0.00125 shows
            // "1.250" and R 12.3456 shows "12.346".
            FMR.labelResultAve_L.Text = (dLAve * 1000.0).ToString("##0.000");
            FMR.labelResultMax_L.Text = (dLMax * 1000.0).ToString("##0.000");
            FMR.labelResultMin_L.Text = (dLMin * 1000.0).ToString("##0.000");
            FMR.labelResultAve_R.Text = (dRAve * 1.0).ToString("##0.000");
            FMR.labelResultMax_R.Text = (dRMax * 1.0).ToString("##0.000");
            FMR.labelResultMin_R.Text = (dRMin * 1.0).ToString("##0.000");
            {
                //グラフ設定フォーム呼出　グラフタイトルも設定
                System.Windows.Forms.DataVisualization.Charting.Title Chartitle
                    = new System.Windows.Forms.DataVisualization.Charting.Title("L vs R"
                          + " 【" + FMR.LabelResultVoltage.Text + "/" + FMR.LabelResultAdjustType.Text + "/" + FMR.LabelResultSampling.Text 
                          + "/" + FMR.LabelInternalVoltage.Text + "】");

                // The previous title is removed before the new one is added, so repeated calls
                // keep a single title.
                FMR.chartRealLrALL.Titles.Clear();
                FMR.chartRealLrALL.Titles.Add(Chartitle);
                FMR.chartRealLrALL.Show();
                FMR.SetMeasureStep(inNextStep);
            }
        }

        //--------------------------------------------------------
        // 結果表示
        //--------------------------------------------------------
        public void DISP_WAVES()
        {
            /////////////////////////////////////////////////////////////////////////////////////////
            // 設定
            FMR.formShowWaves.chartWavesA.Show();
            // Areas and series are cleared and rebuilt, so repeated calls replace the waveform
            // instead of appending to it.
            FMR.formShowWaves.chartWavesA.ChartAreas.Clear();
            FMR.formShowWaves.chartWavesA.Series.Clear();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaA = new System.Windows.Forms.DataVisualization.Charting.ChartArea("ChartAreaA");
            FMR.formShowWaves.chartWavesA.ChartAreas.Add(chartAreaA);

            //1
            System.Windows.Forms.DataVisualization.Charting.Series chartSeries_1
                = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series chartSeries_2
                = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series chartSeries_3
                = new System.Windows.Forms.DataVisualization.Charting.Series();

            //0
            chartSeries_1.Name = "COIL_L";
            chartSeries_2.Name = "COIL_C";
            chartSeries_3.Name = "COIL_D";

            //2
            chartSeries_1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            chartSeries_2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            chartSeries_3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;

            //3
            chartSeries_1.Color = System.Drawing.Color.Blue;
            chartSeries_2.Color = System.Drawing.Color.Red;
            chartSeries_1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartSeries_2.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash; //点線
            // With CheckBoxCalcWave unchecked, the calculated-wave series gets a line width of 0
            // and is left out of the legend.
            if (FMR.formShowWaves.CheckBoxCalcWave.Checked == true)
            {
                chartSeries_1.BorderWidth = 1;
                chartSeries_2.BorderWidth = 1;
            }
            else
            {
                chartSeries_1.BorderWidth = 1;
                chartSeries_2.BorderWidth = 0;
            }
            chartSeries_1.MarkerSize = 0;
            chartSeries_2.MarkerSize = 0;
            if (FMR.formShowWaves.CheckBoxCalcWave.Checked == true)
            {
                chartSeries_1.IsVisibleInLegend = true;
                chartSeries_2.IsVisibleInLegend = true;
                chartSeries_3.IsVisibleInLegend = false;
            }
            else
            {
                chartSeries_1.IsVisibleInLegend = true;
                chartSeries_2.IsVisibleInLegend = false;
                chartSeries_3.IsVisibleInLegend = false;
            }
            // Legend texts are set only for Japanese and English. Any other language keeps the
            // series defaults.
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            { chartSeries_1.LegendText = "測定波形"; chartSeries_2.LegendText = "計算波形"; }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            { chartSeries_1.LegendText = "Meas."; chartSeries_2.LegendText = "Calc."; }

            //4
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                FMR.formShowWaves.chartWavesA.ChartAreas["ChartAreaA"].AxisX.Title = "サンプリングポイント";
                FMR.formShowWaves.chartWavesA.ChartAreas["ChartAreaA"].AxisY.Title = "電圧 [ V ]";
            }
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                FMR.formShowWaves.chartWavesA.ChartAreas["ChartAreaA"].AxisX.Title = "Sampling point";
                FMR.formShowWaves.chartWavesA.ChartAreas["ChartAreaA"].AxisY.Title = "VOLTAGE [ V ]";
            }

            //5
            FMR.formShowWaves.chartWavesA.Series.Add(chartSeries_1);
            FMR.formShowWaves.chartWavesA.Series.Add(chartSeries_3);
            FMR.formShowWaves.chartWavesA.Series.Add(chartSeries_2);

            //6またはPointを追加
            //今回の処理で追加したデータの一つ前のデータ＝余分なデータを拾ってしまうので No-> 0から
            // 基本の取り込んだ波形
            int FixDataLen = FMR.Result_COIL.COIL.MeasuredDataCOIL.RawWaveVLength[0];
            // Only row 0 of the raw and calculated arrays is plotted, using row 0's length. When
            // DataNum is 0, no points are added.
            if (FMR.Result_COIL.COIL.MeasuredDataCOIL.DataNum > 0)
            {
                double FixData, RcalData;
                for (int j = 0; j < FixDataLen; j++)
                {
                    FixData = FMR.Result_COIL.COIL.MeasuredDataCOIL.RawWaveVData[0, j];
                    RcalData = FMR.Result_COIL.COIL.MeasuredDataCOIL.CalcWaveVData[0, j];

                    FMR.formShowWaves.chartWavesA.Series["COIL_L"].Points.AddXY(j, FixData);
                    FMR.formShowWaves.chartWavesA.Series["COIL_C"].Points.AddXY(j, RcalData);
                }
            }

            //7  X軸の表示
            FMR.formShowWaves.chartWavesA.ChartAreas["ChartAreaA"].AxisX.Minimum = 0; //X軸最小値
            // The axis spans all sample indices. For example, 2000 samples give 0 to 1999, with
            // grid lines and labels every 1000.
            FMR.formShowWaves.chartWavesA.ChartAreas["ChartAreaA"].AxisX.Maximum = (FixDataLen - 1); //X軸最大値
            FMR.formShowWaves.chartWavesA.ChartAreas["ChartAreaA"].AxisX.MajorGrid.Interval = 1000;
            FMR.formShowWaves.chartWavesA.ChartAreas["ChartAreaA"].AxisX.Interval = 1000;
        }
    }
}
