/*
 * Keeps a reference to the main form passed to its constructor and has no other members.
 */
using System.Windows.Forms;

using ST4030A_DEMO_APP;
using CDefines;
using CUtility;
using CCalc;
using CDispSub;

namespace CRotor3Star
{
    public class CLASS_Rotor3Star
    {
        // 呼出元との参照渡し
        FormMain FMR;

        // コンストラクタ
        public CLASS_Rotor3Star(ST4030A_DEMO_APP.FormMain inFormMain)
        {
            this.FMR    = inFormMain;
        }

    }  
}
