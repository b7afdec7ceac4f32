/*
 * Writes the current measurement settings and results into labels on the main form, reached
 * through the reference given at construction. Values come from the static coil settings in
 * CDefines.CLASS_DataCOIL and from the form's coil result object. The adjust-type text is chosen
 * in Japanese or English from the form's language setting.
 */
using System.Windows.Forms;
using System;
using CDefinesBaseUnit;


namespace CDispSub
{
    /// <summary>
    /// フォーム、メイン該当関数が変数を操作するのが面倒だったので、別クラスにまとめた
    /// </summary>
    public class CLASS_DispSub
    {
        private ST4030A_DEMO_APP.FormMain FMR;

        public CLASS_DispSub(ST4030A_DEMO_APP.FormMain inFormMain)
        {
            FMR = inFormMain;
            return;
        }


        /// <summary>
        /// フォーム後の描画
        /// </summary>
        public void Draw_ResultVoltage()
        {
            FMR.LabelResultVoltage.Text = CDefines.CLASS_DataCOIL.TEST_VOLTAGE.ToString() + " V";
            return;
        }


        /// <summary>
        /// Adjust-type codes 0, 1 and 2 map to charge voltage, first peak and maximum amplitude;
        /// any other code shows ---. Every language other than Japanese, UNKNOWN included, falls
        /// through to the English strings.
        /// </summary>
        public void Draw_ResultAdjustType()
        {
            int Type = CDefines.CLASS_DataCOIL.VOLT_ADJUST_TYPE;
            string TypeStr;

            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                switch (Type)
                {
                    default:
                        TypeStr = "---";
                        break;
                    case 0:
                        TypeStr = "充電電圧";
                        break;
                    case 1:
                        TypeStr = "第1ピーク電圧";
                        break;
                    case 2:
                        TypeStr = "最大振幅";
                        break;
                }
            }
            else
            {
                switch (Type)
                {
                    default:
                        TypeStr = "---";
                        break;
                    case 0:
                        TypeStr = "Charge";
                        break;
                    case 1:
                        TypeStr = "1st peak";
                        break;
                    case 2:
                        TypeStr = "Max. amp.";
                        break;
                }
            }

            FMR.LabelResultAdjustType.Text = TypeStr;

            return;
        }


        public void Draw_ResultSampling()
        {
            // Converts the first entry of the sampling array from Hz to MHz. Math.Round's default
            // mode rounds halves to even, so 100e6 shows "100 MHz" and 2.5e6 shows "2 MHz".
            int DataSampling = (int)Math.Round(FMR.Result_COIL.COIL.MeasuredDataCOIL.Sampling[0] / 1e6);
            FMR.LabelResultSampling.Text = DataSampling.ToString() + " MHz";
            return;
        }


        public void Draw_InternalVoltage()
        {
            // The charge voltage is the test voltage times the adjust ratio, rounded half away
            // from zero by hand. For example, 100 × 0.455 = 45.5 becomes 46, and -45.5 becomes
            // -46; F0 then prints it with no decimals.
            double DataInternal = CDefines.CLASS_DataCOIL.TEST_VOLTAGE * CDefines.CLASS_DataCOIL.VOLT_ADJUST_RATIO;
            // 四捨五入
            if (DataInternal < 0.0)
            {
                DataInternal = -(int)(-DataInternal + 0.5);
            }
            else
            {
                DataInternal = (int)(DataInternal + 0.5);
            }
            FMR.LabelInternalVoltage.Text = DataInternal.ToString("F0") + " V";
            return;
        }


        public void Draw_ResultPulseNum_ResultDegaussNum()
        {
            // Both counts come from the coil result object and are shown as plain integers.
            FMR.LabelResultDegaussNum.Text = FMR.Result_COIL.COIL.MeasuredDataCOIL.DegaussNum.ToString();
            FMR.LabelResultPulseNum.Text = FMR.Result_COIL.COIL.MeasuredDataCOIL.DataNum.ToString();
            return;
        }


    }
}
