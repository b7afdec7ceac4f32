/*
 * Sets the caption of the calculated-wave check box on the wave window owned by the main form. The
 * text is chosen in Japanese or English from the main form's language; any other value leaves the
 * caption unchanged.
 */
using System.Windows.Forms;


namespace CFormShowWaves_Controls
{
    /// <summary>
    /// フォーム、メイン、コントロールチェック編
    /// </summary>
    public class CLASS_FormShowWaves_Controls
    {
        private ST4030A_DEMO_APP.FormMain FMR;

        public CLASS_FormShowWaves_Controls(ST4030A_DEMO_APP.FormMain inFormMain)
        {
            FMR = inFormMain;
            return;
        }


        /// <summary>
        /// 放置するとWARNINGが出る、のを回避する為にINIT系の中に入れている
        /// </summary>
        public void InitializeItems()
        {
            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.JAPANESE)
            {
                FMR.formShowWaves.CheckBoxCalcWave.Text = "L値、R値、V値から計算した波形を表示する";
            }

            if (FMR.LangType.Value == CDefinesEtc.CLASS_LangType.ENGLISH)
            {
                FMR.formShowWaves.CheckBoxCalcWave.Text = "Display the wave calculated from the L and R and V.";
            }
        }
    }
}
