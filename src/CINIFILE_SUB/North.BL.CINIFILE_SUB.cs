/*
 * Saves and restores the main form's settings in the SETTING section of its INI file: language,
 * COM port, applied voltage, four combo box selections and six custom voltages. All values are
 * stored as text and read back with int.Parse, so a non-numeric entry throws FormatException. LOAD
 * reads the language first, then checks the port, then reads the form values. A failed step skips
 * the port check, but the form values are read regardless.
 */
using System.Windows.Forms;
using CIniFile;
namespace CINIFILE_SUB
{
    public class CLASS_INIFILE_SUB
    {
        private ST4030A_DEMO_APP.FormMain FMR;

        public CLASS_INIFILE_SUB(ST4030A_DEMO_APP.FormMain inFormMain)
        {
            FMR = inFormMain;
            return;
        }


        /// <summary>
        /// メイン・フォームの状態を保存します。
        /// </summary>
        public void SAVE()
        {
            // 英語なら
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                // When the language is neither English nor Japanese, no LANGAGE entry is written
                // here.
                FMR.IniFile.SetString("SETTING", "LANGAGE", "ENGLISH");
            }
            // 日本語なら
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                FMR.IniFile.SetString("SETTING", "LANGAGE", "JAPANESE");
            }

            // COM PORT状態の保存
            FMR.IniFile.SetString("SETTING", "COMMPORTNO", FMR.CommPortNoStr);

            // Combo boxes are saved by their selected position, not their text, so the values
            // assume the item lists stay in the same order.
            FMR.IniFile.SetString("SETTING", "VOLTAGE", FMR.Question.Voltage.ToString());

            FMR.IniFile.SetString("SETTING", "PULSENUM", FMR.ComboBoxPulseNum.SelectedIndex.ToString());

            FMR.IniFile.SetString("SETTING", "DEGAUSSNUM", FMR.ComboBoxDegaussNum.SelectedIndex.ToString());

            FMR.IniFile.SetString("SETTING", "ADJUSTTYPE", FMR.ComboBoxAdjustType.SelectedIndex.ToString());

            FMR.IniFile.SetString("SETTING", "SAMPLING", FMR.ComboBoxSampling.SelectedIndex.ToString());

            int Cus0 = FMR.CustomVoltage_0;
            int Cus1 = FMR.CustomVoltage_1;
            int Cus2 = FMR.CustomVoltage_2;
            int Cus3 = FMR.CustomVoltage_3;
            int Cus4 = FMR.CustomVoltage_4;
            int Cus5 = FMR.CustomVoltage_5;

            FMR.IniFile.SetString("SETTING", "CUSTOM_V_0", Cus0.ToString());
            FMR.IniFile.SetString("SETTING", "CUSTOM_V_1", Cus1.ToString());
            FMR.IniFile.SetString("SETTING", "CUSTOM_V_2", Cus2.ToString());
            FMR.IniFile.SetString("SETTING", "CUSTOM_V_3", Cus3.ToString());
            FMR.IniFile.SetString("SETTING", "CUSTOM_V_4", Cus4.ToString());
            FMR.IniFile.SetString("SETTING", "CUSTOM_V_5", Cus5.ToString());
            
            return;
        }
        
        
        private int ReadIniFile_LANGUAGE()
        {
            // Getting back the default text Unknown opens the modal language dialog.
            string LangageStr = FMR.IniFile.GetString("SETTING", "LANGAGE", "Unknown");

            // 言語が未定義なら
            if (LangageStr == "Unknown")
            {
                ST4030A_DEMO_APP.FormSelectLanguage FSL = new ST4030A_DEMO_APP.FormSelectLanguage();

                FSL.ShowDialog();

                // The dialog's choice is copied before the dialog is disposed. If the dialog left
                // it UNKNOWN, the check below returns -1.
                FMR.LangType.Value = FSL.LangType.Value;

                FSL.Dispose();
            }

            // 英語なら
            if (LangageStr == "ENGLISH")
            {
                // Stored text other than Unknown, ENGLISH or JAPANESE opens no dialog and leaves
                // LangType as it was.
                FMR.LangType.Value = CDefinesEtc.CLASS_LangType.ENGLISH;
            }
            // 日本語なら
            if (LangageStr == "JAPANESE")
            {
                FMR.LangType.Value = CDefinesEtc.CLASS_LangType.JAPANESE;
            }

            // キャンセルされたのなら
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.UNKNOWN)
            {
                return -1;
            }

            return 0;
        }
        
        private int ReadIniFile_COMM()
        {
            // Port text 1 is the default. It is kept as text for SAVE and parsed into CommPortNo
            // for use.
            int Ret = -1; // 一応デフォルト異常
            FMR.CommPortNoStr = FMR.IniFile.GetString("SETTING", "COMMPORTNO", "1");
            FMR.CommPortNo = int.Parse(FMR.CommPortNoStr);

            int TmpRet;
            while (true)
            {
                // CheckCommPort's result drives the loop. A result of 0 accepts the current port;
                // a positive number replaces the port and checks again; a negative number ends
                // with -1. For example, a result of 3 sets CommPortNo to 3 and repeats the check.
                TmpRet = FMR.CheckCommPort();

                if (TmpRet == 0)
                {
                    Ret = 0;
                    break; //--- 抜ける ---
                }

                if (TmpRet > 0)
                {
                    FMR.CommPortNoStr = TmpRet.ToString();
                    FMR.CommPortNo = TmpRet;
                    continue;
                }

                if (TmpRet < 0)
                {
                    Ret = -1;
                    break; //--- 抜ける ---
                }
            }

            return Ret;
        }


        private void ReadIniFile_Forms()
        {
            // A SelectedIndex outside a combo box's item range throws ArgumentOutOfRangeException.
            // Custom voltage slots 2 to 5 default to -1, while slots 0 and 1 default to 100.
            FMR.Question.Voltage = int.Parse(FMR.IniFile.GetString("SETTING", "VOLTAGE", "100"));

            FMR.ComboBoxPulseNum.SelectedIndex = int.Parse(FMR.IniFile.GetString("SETTING", "PULSENUM", "0"));

            FMR.ComboBoxDegaussNum.SelectedIndex = int.Parse(FMR.IniFile.GetString("SETTING", "DEGAUSSNUM", "3"));

            FMR.ComboBoxAdjustType.SelectedIndex = int.Parse(FMR.IniFile.GetString("SETTING", "ADJUSTTYPE", "0"));

            FMR.ComboBoxSampling.SelectedIndex = int.Parse(FMR.IniFile.GetString("SETTING", "SAMPLING", "0"));

            FMR.CustomVoltage_0 = int.Parse(FMR.IniFile.GetString("SETTING", "CUSTOM_V_0", "100"));
            FMR.CustomVoltage_1 = int.Parse(FMR.IniFile.GetString("SETTING", "CUSTOM_V_1", "100"));
            FMR.CustomVoltage_2 = int.Parse(FMR.IniFile.GetString("SETTING", "CUSTOM_V_2", "-1"));
            FMR.CustomVoltage_3 = int.Parse(FMR.IniFile.GetString("SETTING", "CUSTOM_V_3", "-1"));
            FMR.CustomVoltage_4 = int.Parse(FMR.IniFile.GetString("SETTING", "CUSTOM_V_4", "-1"));
            FMR.CustomVoltage_5 = int.Parse(FMR.IniFile.GetString("SETTING", "CUSTOM_V_5", "-1"));
            
            return;
        }

        /// <summary>
        /// メイン・フォームの状態をロードします。
        /// </summary>
        public int LOAD()
        {
            // Ret starts at 0, so each step runs only when the step before it returned 0.
            int Ret = 0;

            // 言語のロード
            if (Ret == 0)
            {
                Ret = ReadIniFile_LANGUAGE();
            }

            // COM PORTのロード
            if (Ret == 0)
            {
                Ret = ReadIniFile_COMM();
            }
            
            // 各種パラメータのロード
            ReadIniFile_Forms();

            // Returns -1 when language selection or the port check failed, and 0 otherwise.
            return Ret;
        }
    }
}
