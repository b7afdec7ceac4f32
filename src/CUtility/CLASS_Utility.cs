/*
 * Rounds a value to one or two significant digits for chart axis limits: GetGraphMax moves a
 * positive value up to the next step, and GetGraphMin cuts it down. Both scale the magnitude by
 * powers of ten into a fixed band, adjust it with Math.Floor, then undo the scaling.
 */
using System;

namespace CUtility
{
    internal class CLASS_Utility
    {
        /// <summary>
        /// inDigit 1 keeps one significant digit and any other value keeps two. With 3.47, inDigit
        /// 1 gives 4, and inDigit 2 scales to 34.7, gives 35, and returns 3.5. An input of 0.0347
        /// with inDigit 1 is scaled by 100 to 3.47, becomes 4, and returns 0.04 within
        /// floating-point rounding. Exact values still move up: 3.0 gives 4. Zero and NaN fail both
        /// sign tests and come back unchanged.
        /// </summary>
        public static double GetGraphMax(double inValue, int inDigit)
        {
            double retValue;
            int LoopCount1 = 0;
            int LoopCount2 = 0;
            double GraphBase1, GraphBase2;
            if (inDigit == 1)
            {
                GraphBase1 = 1;
                GraphBase2 = 10;
            }
            else
            {
                GraphBase1 = 10;
                GraphBase2 = 100;
            }
            retValue = inValue;
            // The counters record how many times the value was multiplied or divided by ten, so
            // the later loops restore the magnitude. For any input only one of them becomes
            // nonzero, because a value raised past GraphBase1 stays below GraphBase2.
            if (inValue > 0)
            {
                while (retValue < GraphBase1)
                {
                    retValue *= 10.0;
                    LoopCount1++;
                }
                while (retValue >= GraphBase2)
                {
                    retValue /= 10.0;
                    LoopCount2++;
                }
                retValue = Math.Floor(retValue) + 1.0;
                while (LoopCount1 > 0)
                {
                    retValue /= 10.0;
                    LoopCount1--;
                }
                while (LoopCount2 > 0)
                {
                    retValue *= 10.0;
                    LoopCount2--;
                }
            }
            // For a negative input the magnitude is normalised and Floor minus one shrinks it.
            // With inDigit 1, -3.47 becomes 3 - 1 = 2 and returns -2, and -1.5 returns zero.
            if (inValue < 0)
            {
                retValue = -retValue;
                while (retValue < GraphBase1)
                {
                    retValue *= 10.0;
                    LoopCount1++;
                }
                while (retValue >= GraphBase2)
                {
                    retValue /= 10.0;
                    LoopCount2++;
                }
                retValue = Math.Floor(retValue) - 1.0;
                while (LoopCount1 > 0)
                {
                    retValue /= 10.0;
                    LoopCount1--;
                }
                while (LoopCount2 > 0)
                {
                    retValue *= 10.0;
                    LoopCount2--;
                }
                retValue = -retValue;
            }
            return retValue;
        }

        /// <summary>
        /// Uses the same scaling, but the magnitude is only floored; the "- 0.0" and "+ 0.0" leave
        /// it unchanged. So 3.47 gives 3 with inDigit 1 and 3.4 with inDigit 2, and a negative
        /// input keeps its sign with its magnitude cut the same way.
        /// </summary>
        public static double GetGraphMin(double inValue, int inDigit)
        {
            double retValue;
            int LoopCount1 = 0;
            int LoopCount2 = 0;
            double GraphBase1, GraphBase2;
            if (inDigit == 1)
            {
                GraphBase1 = 1;
                GraphBase2 = 10;
            }
            else
            {
                GraphBase1 = 10;
                GraphBase2 = 100;
            }
            retValue = inValue;
            if (inValue > 0)
            {
                while (retValue < GraphBase1)
                {
                    retValue *= 10.0;
                    LoopCount1++;
                }
                while (retValue >= GraphBase2)
                {
                    retValue /= 10.0;
                    LoopCount2++;
                }
                retValue = Math.Floor(retValue) - 0.0;
                while (LoopCount1 > 0)
                {
                    retValue /= 10.0;
                    LoopCount1--;
                }
                while (LoopCount2 > 0)
                {
                    retValue *= 10.0;
                    LoopCount2--;
                }
            }
            if (inValue < 0)
            {
                retValue = -retValue;
                while (retValue < GraphBase1)
                {
                    retValue *= 10.0;
                    LoopCount1++;
                }
                while (retValue >= GraphBase2)
                {
                    retValue /= 10.0;
                    LoopCount2++;
                }
                retValue = Math.Floor(retValue) + 0.0;
                while (LoopCount1 > 0)
                {
                    retValue /= 10.0;
                    LoopCount1--;
                }
                while (LoopCount2 > 0)
                {
                    retValue *= 10.0;
                    LoopCount2--;
                }
                retValue = -retValue;
            }
            return retValue;
        }
    }
}
