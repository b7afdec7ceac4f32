/*
 * Provides static array helpers. Two overloads write one value into every element of a double or
 * int array. A copy routine writes a source array into the front of a destination array.
 */
using CDefinesBaseUnit;
using CDataSet;

namespace CDataTools
{
    /// <summary>
    /// （雑多な）データを扱う上で必要になる機能を定義。
    /// </summary>
    public class DataTools
    {
        public static void ArrayFill(ref double[] inVar, in double inData)
        {
            for (int i = 0; i < inVar.Length; i++)
            {
                inVar[i] = inData;
            }

            return;
        }

        public static void ArrayFill(ref int[] inVar, in int inData)
        {
            for (int i = 0; i < inVar.Length; i++)
            {
                inVar[i] = inData;
            }

            return;
        }

        /// <summary>
        /// The copy happens only when the destination is at least as long as the source; a shorter
        /// destination is left untouched. Elements past the source length keep their previous
        /// values.
        /// </summary>
        public static void ArrayDeepCopy(ref double[] inDes, in double[] inSrc)
        {
            // ターゲットが同じか、大きいなら
            if (inDes.Length >= inSrc.Length)
            {
                for (int i = 0; i < inSrc.Length; i++)
                {
                    inDes[i] = inSrc[i];
                }
            }

            return;
        }
    }
}
