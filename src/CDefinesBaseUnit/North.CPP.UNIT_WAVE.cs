/*
 * Defines shared numeric constants and a wave container that holds a voltage array and a current
 * array, each with its valid length. Each array has 8192 slots, but copying in fills at most
 * MAX_WAVE_LENGTH (8001) samples. Every setter first clears both arrays through Initialize, so
 * SetV also wipes any stored current data. DeepCopy returns an instance whose arrays are not
 * shared with the original.
 */
using CDataTools;


namespace CDefinesBaseUnit
{
    using static CDataTools.DataTools;


    /// <summary>
    /// 浮動小数点のイプシロン（C++のDBL_EPSILON相当）
    /// </summary>
    public class CLASS_VCpp
    {
        /// <summary>
        /// The gap between 1.0 and the next larger double, used as a tolerance when comparing
        /// floating-point values.
        /// </summary>
        public const double DBL_EPSILON = 2.220446049250313e-16;
    }

    /// <summary>
    /// 測定データ格納のタイプ設定
    /// </summary>
    public class CLASS_MeasureType
    {
        public const int NEW = 1;
        public const int RE = 2;
        public const int ADD = 3;
    }

    /// <summary>
    /// データのタイプを定義するクラス
    /// 消磁 & 測定 & 両方のデータ、の目印に使用の定数クラス
    /// </summary>
    public class CLASS_DataType
    {
        public const int DEGA = 1; // 消磁
        public const int MEAS = 2; // 測定
        public const int ALL = 3; // 合計
    }


    /// <summary>
    /// 波形データ構造体
    /// </summary>
    public class CLASS_UNIT_WAVE
    {
        private const int MAX_ARRAY_LENGTH = 8192; // 配列個数

        /// <summary>
        /// Copy-in limit for the setters. It is below the 8192-slot allocation of MAX_ARRAY_LENGTH,
        /// so the loops below never index past the arrays.
        /// </summary>
        public const int MAX_WAVE_LENGTH = 8001; // 与えられた定義を使用

        public int LengthV;
        public double[] WaveV = new double[MAX_ARRAY_LENGTH];

        public int LengthI;
        public double[] WaveI = new double[MAX_ARRAY_LENGTH];


        public CLASS_UNIT_WAVE()
        {
            Initialize();
            return;
        }

        /// <summary>
        /// 初期化
        /// 構造体の初期化関数
        /// </summary>
        public void Initialize()
        {
            ArrayFill(ref this.WaveV, 0.0);
            ArrayFill(ref this.WaveI, 0.0);
            this.LengthV = 0;
            this.LengthI = 0;

            return;
        }

        /// <summary>
        /// 消去
        /// </summary>
        public void Clear()
        {
            Initialize();
            return;
        }

        /// <summary>
        /// 設定
        /// </summary>
        /// <param name="inWaveV">電圧データ</param>
        /// <param name="inWaveI">電流データ</param>
        public void SetVI(ref double[] inWaveV, in int inLengthV, ref double[] inWaveI, in int inLengthI)
        {
            // Clearing first means samples beyond the new length read as 0 rather than as data
            // left over from an earlier call.
            Initialize();
            // A negative length skips this block, leaving LengthV at 0. A length above 8001 skips
            // the copy but is still stored in LengthV, with the samples left at 0; for example,
            // 9000 gives LengthV 9000 and all-zero data.
            if (inLengthV >= 0)
            {
                if (inLengthV <= MAX_WAVE_LENGTH)
                {
                    for (int i = 0; i < inLengthV; i++)
                    {
                        this.WaveV[i] = inWaveV[i];
                    }
                }

                this.LengthV = inLengthV;
            }

            // The current channel follows the same rules as the voltage channel above,
            // independently of it.
            if (inLengthI >= 0)
            {
                if (inLengthI <= MAX_WAVE_LENGTH)
                {
                    for (int i = 0; i < inLengthI; i++)
                    {
                        this.WaveI[i] = inWaveI[i];
                    }
                }

                this.LengthI = inLengthI;
            }

            return;
        }

        /// <summary>
        /// 設定
        /// </summary>
        /// <param name="inWaveV">電圧データ</param>
        public void SetV(ref double[] inWaveV, in int inLengthV)
        {
            // Initialize also clears WaveI and LengthI, so after this call only the voltage
            // channel holds data.
            Initialize();
            if (inLengthV >= 0)
            {
                if (inLengthV <= MAX_WAVE_LENGTH)
                {
                    for (int i = 0; i < inLengthV; i++)
                    {
                        this.WaveV[i] = inWaveV[i];
                    }
                }

                this.LengthV = inLengthV;
            }

            return;
        }

        /// <summary>
        /// 複写して、戻す
        /// </summary>
        public CLASS_UNIT_WAVE DeepCopy()
        {
            // MemberwiseClone copies the lengths but would leave both instances sharing the same
            // arrays. Cloning WaveV and WaveI separates them, so later edits to either instance do
            // not affect the other.
            CLASS_UNIT_WAVE Copy = (CLASS_UNIT_WAVE)(this.MemberwiseClone());
            Copy.WaveV = (double[])this.WaveV.Clone();
            Copy.WaveI = (double[])this.WaveI.Clone();
            return Copy;
        }
    }
}
