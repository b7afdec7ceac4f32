/*
 * Holds one judgement result, which starts as NODATA and returns to it whenever Initialize is
 * called.
 */
using System.Windows.Forms;

namespace CDefinesBaseUnit
{
    public class CLASS_Judge
    {
        // 判定結果 (-1:未判定, 0:正常, 1:異常)
        public int Judge;

        // 判定結果定数
        public const int NODATA = -1;
        public const int PASS = 0;
        public const int FAIL = 1;

        public CLASS_Judge()
        {
            // Reuses Initialize so a new object and a reset one start alike.
            Initialize();
        }

        // 初期化
        public void Initialize()
        {
            Judge = NODATA;
        }
    }
}
