/*
 * Switches the main form's controls between an idle editing state and a running-measurement state,
 * and sets their captions per language. InitializeControls sets the first-launch layout.
 * SetItems_START swaps each setting control for its result label of the same width and shows the
 * in-progress label. SetItems_END and SetItems_ABORT swap them back and differ only in whether
 * WAVE and COPY become enabled. SetControls reads LangType, so it must run after the language is
 * known; any value other than Japanese or English leaves the designer captions in place.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;


namespace CFormMain_Controls
{
    /// <summary>
    /// フォーム、メイン、コントロールチェック編
    /// </summary>
    public class CLASS_FormMain_Controls
    {
        private ST4030A_DEMO_APP.FormMain FMR;

        public CLASS_FormMain_Controls(ST4030A_DEMO_APP.FormMain inFormMain)
        {
            FMR = inFormMain;
            return;
        }


        /// <summary>
        /// アイテムの初期化（設定）
        /// </summary>
        public void InitializeControls()
        {
            // Clearing ActiveControl leaves no control focused when the form first appears.
            FMR.ActiveControl = null; // アクティブなコントロールが不要なものを除外

            // 最初起動時、測定開始ボタンしか有効にしない
            FMR.ButtonSTART.Enabled = true;
            FMR.ButtonABORT.Enabled = false;
            FMR.ButtonWAVE.Enabled = false;
            FMR.ButtonCOPY.Enabled = false;


            // 判定時間設定ボタン等の表示
            FMR.ButtonVoltage.Enabled = true;
            FMR.ComboBoxPulseNum.Enabled = true;
            FMR.ComboBoxDegaussNum.Enabled = true;
            FMR.ComboBoxAdjustType.Enabled = true;
            FMR.ComboBoxSampling.Enabled = true;

            FMR.ButtonVoltage.Show();
            FMR.ComboBoxPulseNum.Show();
            FMR.ComboBoxDegaussNum.Show();
            FMR.ComboBoxAdjustType.Show();
            FMR.ComboBoxSampling.Show();

            // Default choices are set by list position. Index 3 on the degauss list needs at least
            // four items, or the assignment throws ArgumentOutOfRangeException.
            FMR.ComboBoxPulseNum.SelectedIndex = 0;
            FMR.ComboBoxDegaussNum.SelectedIndex = 3;
            FMR.ComboBoxAdjustType.SelectedIndex = 1;
            FMR.ComboBoxSampling.SelectedIndex = 0;


            // 現在設定の数値等の表示
            FMR.LabelResultVoltage.Hide();
            FMR.LabelResultPulseNum.Hide();
            FMR.LabelResultDegaussNum.Hide();
            FMR.LabelResultAdjustType.Hide();
            FMR.LabelResultSampling.Hide();
            FMR.LabelInternalVoltage.Hide();
            
            // サイズを、変更用テキストボックスに合わせる
            FMR.LabelResultVoltage.Width = FMR.ButtonVoltage.Size.Width;
            // Each result label takes the width of the setting control it replaces during a run,
            // so the swap keeps the columns aligned. The charge-voltage label matches the voltage
            // button's width.
            FMR.LabelResultPulseNum.Width = FMR.ComboBoxPulseNum.Size.Width;
            FMR.LabelResultDegaussNum.Width = FMR.ComboBoxDegaussNum.Size.Width;
            FMR.LabelResultAdjustType.Width = FMR.ComboBoxAdjustType.Size.Width;
            FMR.LabelResultSampling.Width = FMR.ComboBoxSampling.Size.Width;
            FMR.LabelInternalVoltage.Width = FMR.ButtonVoltage.Size.Width;

            // 測定中を表示するラベルは隠しておく
            FMR.LabelINST.Hide();
            // グラフは隠しておく
            FMR.chartRealLrALL.Hide();
            // グループ見えないの扱い
            FMR.GroupBoxGraphZoom.Hide();

            return;
        }


        /// <summary>
        /// フォーム後処理
        /// </summary>
        public void SetControls()
        {
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            // ファイルのバージョンを取得
            FMR.Text = version.ProductName;

            FMR.Text = "ST4030A L R for Coil Demo Application";

            // 日本語なら
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                // メニュー系
                FMR.MainMenuStrip.Items[0].Text = "ヘルプ(&H)";
                ((ToolStripMenuItem)FMR.MainMenuStrip.Items[0]).DropDownItems[0].Text = "バージョン(&A)...";

                // 各種項目
                FMR.LabelTitleVoltage.Text = "印加電圧";
                FMR.LabelTitlePulseNum.Text = "測定パルス数";
                FMR.LabelTitleDegaussNum.Text = "消磁パルス数";
                FMR.LabelTitleAdjustType.Text = "電圧調整方法";
                FMR.LabelTitleSampling.Text = "サンプリング周波数";
                FMR.LabelTitleInternal.Text = "充電電圧";

                // 各種ボタン
                FMR.ButtonSTART.Text = "測定開始";
                FMR.ButtonABORT.Text = "中断";
                FMR.ButtonWAVE.Text = "波形表示";
                FMR.ButtonCOPY.Text = "結果コピー";

                // 表示範囲系
                FMR.GroupBoxGraphZoom.Text = "表示範囲";
                FMR.RadioButtonGraphZoom.Text = "拡大";
                FMR.RadioButtonGraphNormal.Text = "標準";
                FMR.RadioButtonGraphWide.Text = "縮小";

                // 計算結果
                FMR.LabelTitleAVG.Text = "平均";
                FMR.LabelTitleMAX.Text = "最大";
                FMR.LabelTitleMIN.Text = "最小";
            }

            // 英語なら
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                // メニュー系
                FMR.MainMenuStrip.Items[0].Text = "Help(&H)";
                ((ToolStripMenuItem)FMR.MainMenuStrip.Items[0]).DropDownItems[0].Text = "Version(&A)...";

                // 各種項目
                FMR.LabelTitleVoltage.Text = "Applied voltage";
                FMR.LabelTitlePulseNum.Text = "Measurement pulses";
                FMR.LabelTitleDegaussNum.Text = "Degauss pulses";
                FMR.LabelTitleAdjustType.Text = "Voltage adjustment method";
                FMR.LabelTitleSampling.Text = "Sampling frequency";
                FMR.LabelTitleInternal.Text = "Charge voltage";

                // 各種ボタン
                FMR.ButtonSTART.Text = "START";
                FMR.ButtonABORT.Text = "ABORT";
                FMR.ButtonWAVE.Text = "WAVE";
                FMR.ButtonCOPY.Text = "COPY";

                // 表示範囲系
                FMR.GroupBoxGraphZoom.Text = "Display area";
                FMR.RadioButtonGraphZoom.Text = "ZOOM";
                FMR.RadioButtonGraphNormal.Text = "NORMAL";
                FMR.RadioButtonGraphWide.Text = "WIDE";

                // 計算結果
                FMR.LabelTitleAVG.Text = "AVG";
                FMR.LabelTitleMAX.Text = "MAX";
                FMR.LabelTitleMIN.Text = "MIN";
            }

            return;
        }


        /// <summary>
        /// アイテムの設定、印加電圧
        /// </summary>
        public void SetItems_ButtonVoltage(int inVoltage)
        {
            // Shows the integer voltage followed by the unit; for example, 100 is shown as "100
            // V".
            FMR.ButtonVoltage.Text = inVoltage.ToString() + " V";
            return;
        }


        /// <summary>
        /// アイテムの設定、測定開始時
        /// </summary>
        public void SetItems_START()
        {
            // The wave window is closed at the start of a run. WAVE is disabled just below, so the
            // window cannot be reopened until SetItems_END enables it.
            FMR.formShowWaves.Close();

            // Only ABORT stays usable while measuring, and the setting controls are hidden next,
            // so settings cannot be edited mid-run.
            FMR.ButtonSTART.Enabled = false;
            FMR.ButtonABORT.Enabled = true;
            FMR.ButtonWAVE.Enabled = false;
            FMR.ButtonCOPY.Enabled = false;

            FMR.ButtonVoltage.Hide();
            FMR.ComboBoxPulseNum.Hide();
            FMR.ComboBoxDegaussNum.Hide();
            FMR.ComboBoxAdjustType.Hide();
            FMR.ComboBoxSampling.Hide();

            // The result labels take the place of the hidden controls, showing the values in
            // effect for this run.
            FMR.LabelResultVoltage.Show();
            FMR.LabelResultPulseNum.Show();
            FMR.LabelResultDegaussNum.Show();
            FMR.LabelResultAdjustType.Show();
            FMR.LabelResultSampling.Show();
            FMR.LabelInternalVoltage.Show();

            FMR.LabelINST.Show();

            // The chart stays hidden until SetItems_END or SetItems_ABORT shows it again; the zoom
            // group is already visible.
            FMR.chartRealLrALL.Hide();
            FMR.GroupBoxGraphZoom.Show();

            return;
        }


        /// <summary>
        /// アイテムの設定、測定終了時
        /// </summary>
        public void SetItems_END()
        {
            // After a completed run WAVE and COPY are enabled, so the result can be viewed or
            // copied.
            FMR.ButtonSTART.Enabled = true;
            FMR.ButtonABORT.Enabled = false;
            FMR.ButtonWAVE.Enabled = true;
            FMR.ButtonCOPY.Enabled = true;

            FMR.ButtonVoltage.Show();
            FMR.ComboBoxPulseNum.Show();
            FMR.ComboBoxDegaussNum.Show();
            FMR.ComboBoxAdjustType.Show();
            FMR.ComboBoxSampling.Show();

            FMR.LabelResultVoltage.Hide();
            FMR.LabelResultPulseNum.Hide();
            FMR.LabelResultDegaussNum.Hide();
            FMR.LabelResultAdjustType.Hide();
            FMR.LabelResultSampling.Hide();
            // The charge-voltage label stays visible after the run while the other result labels
            // are hidden. It has no setting control of its own to swap with.
            FMR.LabelInternalVoltage.Show();

            FMR.LabelINST.Hide();

            FMR.chartRealLrALL.Show();
            FMR.GroupBoxGraphZoom.Show();
            return;
        }

        /// <summary>
        /// アイテムの設定、中断時
        /// </summary>
        public void SetItems_ABORT()
        {
            // This is the same layout as SetItems_END except that WAVE and COPY stay disabled, so
            // after an abort only a new START is available.
            FMR.ButtonSTART.Enabled = true;
            FMR.ButtonABORT.Enabled = false;
            FMR.ButtonWAVE.Enabled = false;
            FMR.ButtonCOPY.Enabled = false;

            FMR.ButtonVoltage.Show();
            FMR.ComboBoxPulseNum.Show();
            FMR.ComboBoxDegaussNum.Show();
            FMR.ComboBoxAdjustType.Show();
            FMR.ComboBoxSampling.Show();

            FMR.LabelResultVoltage.Hide();
            FMR.LabelResultPulseNum.Hide();
            FMR.LabelResultDegaussNum.Hide();
            FMR.LabelResultAdjustType.Hide();
            FMR.LabelResultSampling.Hide();
            FMR.LabelInternalVoltage.Show();

            FMR.LabelINST.Hide();

            FMR.chartRealLrALL.Show();
            FMR.GroupBoxGraphZoom.Show();
            return;
        }
    }
}
