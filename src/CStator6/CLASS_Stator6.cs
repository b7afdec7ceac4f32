/*
 * Stores the FormMain passed to its constructor and has no other members.
 */
using ST4030A_DEMO_APP;

namespace CStator6
{
    public class CLASS_Stator6
    {
        FormMain FMR;

        public CLASS_Stator6(FormMain inFormMain)
        {
            FMR = inFormMain;
        }
    }
}
