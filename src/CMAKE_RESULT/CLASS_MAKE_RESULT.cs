/*
 * Builds a tab-separated text table, one CRLF-ended row each, from the average, maximum and
 * minimum fit results in the main form's Result_COIL and the static measurement settings of
 * CLASS_DataCOIL. It then puts the table on the clipboard as text and returns it. FMR.LangType
 * chooses Japanese or English labels, every label passes through FMR.DQ, and fitted values use
 * "E4" format. Clipboard.SetData needs an STA thread, so the method has to be called from the UI
 * thread.
 */
using System.Windows.Forms;

namespace CMAKE_RESULT
{

    public class CLASS_MAKE_RESULT
    {
        /// <summary>
        /// The form is read at each call, so the table reflects Result_COIL and LangType as they
        /// stand then.
        /// </summary>
        ST4030A_DEMO_APP.FormMain FMR;

        public CLASS_MAKE_RESULT(ST4030A_DEMO_APP.FormMain inFormMain)
        {
            FMR = inFormMain;
        }


        public string MAKE_RESULT_CSV_for_ClipBoard()
        {
            string ret;

            const string CRLF = "\r\n";
            const string TAB = "\t";

            ret = "";

            // #################################################


            CDefines.CLASS_DataUnit AvePro = new CDefines.CLASS_DataUnit();
            // The fit values are copied into local units so that the E conversion below changes
            // only this output, never the stored results.
            CDefines.CLASS_DataUnit MaxPro = new CDefines.CLASS_DataUnit();
            CDefines.CLASS_DataUnit MinPro = new CDefines.CLASS_DataUnit();

            AvePro.FittingL = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.AVE.FittingL;
            AvePro.FittingC = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.AVE.FittingC;
            AvePro.FittingR = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.AVE.FittingR;
            AvePro.FittingV = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.AVE.FittingV;
            AvePro.FittingE = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.AVE.FittingE;

            MaxPro.FittingL = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MAX.FittingL;
            MaxPro.FittingC = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MAX.FittingC;
            MaxPro.FittingR = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MAX.FittingR;
            MaxPro.FittingV = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MAX.FittingV;
            MaxPro.FittingE = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MAX.FittingE;

            MinPro.FittingL = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MIN.FittingL;
            MinPro.FittingC = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MIN.FittingC;
            MinPro.FittingR = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MIN.FittingR;
            MinPro.FittingV = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MIN.FittingV;
            MinPro.FittingE = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.MIN.FittingE;

            // Fitting記録部分Eの制約に関するbug修正対策をインタフェースで合わせるためいったん対策
            AvePro.FittingE = System.Math.Sign(AvePro.FittingE) * System.Math.Sqrt(System.Math.Abs(AvePro.FittingE));
            MaxPro.FittingE = System.Math.Sign(MaxPro.FittingE) * System.Math.Sqrt(System.Math.Abs(MaxPro.FittingE));
            MinPro.FittingE = System.Math.Sign(MinPro.FittingE) * System.Math.Sqrt(System.Math.Abs(MinPro.FittingE));

            // 備考記録部分
            // Internal charge voltage is the test voltage scaled by VOLT_ADJUST_RATIO and rounded
            // half away from zero. Example: 500 * 1.013 = 506.5 gives 507, and -506.5 gives -507.
            double fCharge = CDefines.CLASS_DataCOIL.TEST_VOLTAGE * CDefines.CLASS_DataCOIL.VOLT_ADJUST_RATIO;

            if (fCharge < 0) { fCharge = -(int)(-fCharge + 0.5); }
            else { fCharge = (int)(fCharge + 0.5); }

            string sTest_Voltage = CDefines.CLASS_DataCOIL.TEST_VOLTAGE.ToString();
            string sMeasurePulseNum = CDefines.CLASS_DataCOIL.MEASURE_PULSE_NUM.ToString();
            string sDegaussPulseNum = CDefines.CLASS_DataCOIL.DEGAUSS_PULSE_NUM.ToString();

            string sVoltAdjustType;
            // An unknown adjustment type prints "ERROR" and does not throw, and the same holds for
            // the sampling range below.
            switch (CDefines.CLASS_DataCOIL.VOLT_ADJUST_TYPE)
            {
                case 0: sVoltAdjustType = "INTERNAL"; break;
                case 1: sVoltAdjustType = "TOP"; break;
                case 2: sVoltAdjustType = "MAX"; break;
                default: sVoltAdjustType = "ERROR"; break;
            }

            string sSamplingRange;
            switch (CDefines.CLASS_DataCOIL.SAMPLING_RANGE)
            {
                case 1: sSamplingRange = "10"; break;
                case 2: sSamplingRange = "20"; break;
                case 3: sSamplingRange = "50"; break;
                case 4: sSamplingRange = "100"; break;
                case 5: sSamplingRange = "200"; break;
                default: sSamplingRange = "ERROR"; break;
            }

            // fCharge is already a whole number, so "F0" drops no digits, for example 507 prints
            // as "507".
            string sInternalVolt = (fCharge).ToString("F0");


            // JAPANESE builds the Japanese table and ENGLISH the English one. Any other value adds no
            // rows, so an empty string is copied and returned.
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                // Only the AVE rows carry a fourth summary column. The MAX and MIN rows have three
                // columns.
                string s_COIL_L_Summary = FMR.DQ("インダクタンスの推定値"); // = "Estimated inductance.";
                string s_COIL_R_Summary = FMR.DQ("抵抗(損失)の推定値"); // = "Estimated resistance(loss).";
                string s_COIL_V_Summary = FMR.DQ("電圧の過渡応答の推定初期値"); // = "Initial value of estimated voltage transient response.";
                string s_COIL_E_Summary = FMR.DQ("LとRとVから計算した波形と測定波形の二乗平均平方根誤差"); // = "The root mean square error of the waveform calculated from L, R, and V and the measured waveform.";
                string s_COIL_C_Summary = FMR.DQ("充電電圧と電圧の過渡応答の初期値の差から換算した浮遊容量値"); // = "Floating capacity value converted from the difference between the charging voltage and the initial value of the voltage's transient response.";

                ret += FMR.DQ("項目") + TAB + FMR.DQ("値") + TAB + FMR.DQ("単位") + TAB + FMR.DQ("概要") + CRLF;

                // "E4" prints four decimals with a three-digit exponent, for example 1.2345E-003,
                // using the current culture's decimal separator.
                ret += FMR.DQ("L(平均)") + TAB + AvePro.FittingL.ToString("E4") + TAB + FMR.DQ("[ H ]") + TAB + s_COIL_L_Summary + CRLF;
                ret += FMR.DQ("R(平均)") + TAB + AvePro.FittingR.ToString("E4") + TAB + FMR.DQ("[ ohm ]") + TAB + s_COIL_R_Summary + CRLF;
                ret += FMR.DQ("V(平均)") + TAB + AvePro.FittingV.ToString("E4") + TAB + FMR.DQ("[ V ]") + TAB + s_COIL_V_Summary + CRLF;
                ret += FMR.DQ("E(平均)") + TAB + AvePro.FittingE.ToString("E4") + TAB + FMR.DQ("[ V ]") + TAB + s_COIL_E_Summary + CRLF;
                ret += FMR.DQ("C(平均)") + TAB + AvePro.FittingC.ToString("E4") + TAB + FMR.DQ("[ F ]") + TAB + s_COIL_C_Summary + CRLF;
                // Empty lines separate the average, maximum, minimum and settings blocks.
                ret += CRLF;
                ret += FMR.DQ("L(最大)") + TAB + MaxPro.FittingL.ToString("E4") + TAB + FMR.DQ("[ H ]") + CRLF;
                ret += FMR.DQ("R(最大)") + TAB + MaxPro.FittingR.ToString("E4") + TAB + FMR.DQ("[ ohm ]") + CRLF;
                ret += FMR.DQ("V(最大)") + TAB + MaxPro.FittingV.ToString("E4") + TAB + FMR.DQ("[ V ]") + CRLF;
                ret += FMR.DQ("E(最大)") + TAB + MaxPro.FittingE.ToString("E4") + TAB + FMR.DQ("[ V ]") + CRLF;
                ret += FMR.DQ("C(最大)") + TAB + MaxPro.FittingC.ToString("E4") + TAB + FMR.DQ("[ F ]") + CRLF;
                ret += CRLF;
                ret += FMR.DQ("L(最小)") + TAB + MinPro.FittingL.ToString("E4") + TAB + FMR.DQ("[ H ]") + CRLF;
                ret += FMR.DQ("R(最小)") + TAB + MinPro.FittingR.ToString("E4") + TAB + FMR.DQ("[ ohm ]") + CRLF;
                ret += FMR.DQ("V(最小)") + TAB + MinPro.FittingV.ToString("E4") + TAB + FMR.DQ("[ V ]") + CRLF;
                ret += FMR.DQ("E(最小)") + TAB + MinPro.FittingE.ToString("E4") + TAB + FMR.DQ("[ V ]") + CRLF;
                ret += FMR.DQ("C(最小)") + TAB + MinPro.FittingC.ToString("E4") + TAB + FMR.DQ("[ F ]") + CRLF;
                ret += CRLF;

                // The settings rows print the raw static values as text, while the internal charge
                // voltage is the rounded product computed above.
                ret += FMR.DQ("印加電圧") + TAB + sTest_Voltage + TAB + FMR.DQ("[ V ]") + CRLF;
                ret += FMR.DQ("測定パルス数") + TAB + sMeasurePulseNum + CRLF;
                ret += FMR.DQ("消磁パルス数") + TAB + sDegaussPulseNum + CRLF;
                ret += FMR.DQ("電圧調整方法") + TAB + sVoltAdjustType + CRLF;
                ret += FMR.DQ("サンプリング周波数") + TAB + sSamplingRange + TAB + FMR.DQ("[ MHz ]") + CRLF;
                ret += FMR.DQ("内部充電電圧") + TAB + sInternalVolt + TAB + FMR.DQ("[ V ]") + CRLF;
            }

            // This is a separate if and not an else branch. The two language values differ, so at
            // most one table is built.
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                string s_COIL_L_Summary_en = FMR.DQ("Estimated inductance.");
                string s_COIL_R_Summary_en = FMR.DQ("Estimated resistance(loss).");
                string s_COIL_V_Summary_en = FMR.DQ("Initial value of estimated voltage transient response.");
                string s_COIL_E_Summary_en = FMR.DQ("The root mean square error of the waveform calculated from L, R, and V and the measured waveform.");
                string s_COIL_C_Summary_en = FMR.DQ("Floating capacity value converted from the difference between the charging voltage and the initial value of the voltage's transient response.");

                ret += FMR.DQ("ITEM") + TAB + FMR.DQ("VALUE") + TAB + FMR.DQ("UNIT") + TAB + FMR.DQ("SUMMARY") + CRLF;

                ret += FMR.DQ("L(AVG)") + TAB + AvePro.FittingL.ToString("E4") + TAB + FMR.DQ("[ H ]") + TAB + s_COIL_L_Summary_en + CRLF;
                ret += FMR.DQ("R(AVG)") + TAB + AvePro.FittingR.ToString("E4") + TAB + FMR.DQ("[ ohm ]") + TAB + s_COIL_R_Summary_en + CRLF;
                ret += FMR.DQ("V(AVG)") + TAB + AvePro.FittingV.ToString("E4") + TAB + FMR.DQ("[ V ]") + TAB + s_COIL_V_Summary_en + CRLF;
                ret += FMR.DQ("E(AVG)") + TAB + AvePro.FittingE.ToString("E4") + TAB + FMR.DQ("[ V ]") + TAB + s_COIL_E_Summary_en + CRLF;
                ret += FMR.DQ("C(AVG)") + TAB + AvePro.FittingC.ToString("E4") + TAB + FMR.DQ("[ F ]") + TAB + s_COIL_C_Summary_en + CRLF;
                ret += CRLF;
                ret += FMR.DQ("L(MAX)") + TAB + MaxPro.FittingL.ToString("E4") + TAB + FMR.DQ("[ H ]") + CRLF;
                ret += FMR.DQ("R(MAX)") + TAB + MaxPro.FittingR.ToString("E4") + TAB + FMR.DQ("[ ohm ]") + CRLF;
                ret += FMR.DQ("V(MAX)") + TAB + MaxPro.FittingV.ToString("E4") + TAB + FMR.DQ("[ V ]") + CRLF;
                ret += FMR.DQ("E(MAX)") + TAB + MaxPro.FittingE.ToString("E4") + TAB + FMR.DQ("[ V ]") + CRLF;
                ret += FMR.DQ("C(MAX)") + TAB + MaxPro.FittingC.ToString("E4") + TAB + FMR.DQ("[ F ]") + CRLF;
                ret += CRLF;
                ret += FMR.DQ("L(MIN)") + TAB + MinPro.FittingL.ToString("E4") + TAB + FMR.DQ("[ H ]") + CRLF;
                ret += FMR.DQ("R(MIN)") + TAB + MinPro.FittingR.ToString("E4") + TAB + FMR.DQ("[ ohm ]") + CRLF;
                ret += FMR.DQ("V(MIN)") + TAB + MinPro.FittingV.ToString("E4") + TAB + FMR.DQ("[ V ]") + CRLF;
                ret += FMR.DQ("E(MIN)") + TAB + MinPro.FittingE.ToString("E4") + TAB + FMR.DQ("[ V ]") + CRLF;
                ret += FMR.DQ("C(MIN)") + TAB + MinPro.FittingC.ToString("E4") + TAB + FMR.DQ("[ F ]") + CRLF;
                ret += CRLF;

                ret += FMR.DQ("Applied voltage") + TAB + sTest_Voltage + TAB + FMR.DQ("[ V ]") + CRLF;
                ret += FMR.DQ("Measurement pulses") + TAB + sMeasurePulseNum + CRLF;
                ret += FMR.DQ("Degauss pulses") + TAB + sDegaussPulseNum + CRLF;
                ret += FMR.DQ("Voltage adjustment method") + TAB + sVoltAdjustType + CRLF;
                ret += FMR.DQ("Sampling frequency") + TAB + sSamplingRange + TAB + FMR.DQ("[ MHz ]") + CRLF;
                ret += FMR.DQ("Charge voltage") + TAB + sInternalVolt + TAB + FMR.DQ("[ V ]") + CRLF;

            }

            // The table replaces whatever text the clipboard held.
            System.Windows.Forms.Clipboard.SetData(System.Windows.Forms.DataFormats.Text, ret);

            // #################################################

            return ret;
        }



    }

}
