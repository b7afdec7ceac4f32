using CDefinesBaseUnit;
using CDataTools;


namespace CDataSet
{
    /// <summary>
    /// Ｌ値とＲ値を格納する
    /// Ｌ値とＲ値を計算するには、SET構造変数内の数値をＦＰＧＡへ書き込む必要が有る
    /// </summary>
    public class CLASS_L_R_Set
    {
        public CLASS_L_R_Constant Constant = new CLASS_L_R_Constant();

        /// <summary>
        /// Per the class summary, these values must be written to the FPGA before L and R can be
        /// calculated.
        /// </summary>
        public CLASS_L_R_Set1 Set1 = new CLASS_L_R_Set1();
        public CLASS_L_R_Set5 Set5 = new CLASS_L_R_Set5();

        public CLASS_L_R_Set()
        {
            Initialize();
            return;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            Set1.Initialize();
            Set5.Initialize();

            return;
        }



        /// <summary>
        /// ファンクション，内蔵機能に使う定義
        /// </summary>
        public class CLASS_L_R_Constant
        {
            /// <summary>
            /// 内蔵の容量と抵抗の値
            /// </summary>
            public const double INTERNAL_CS_10nF = 10e-9; // 10 nF
            /// <summary>
            /// For example, two internal capacitances of 10 nF and 30 nF, with an internal
            /// resistance of 12 Ω.
            /// </summary>
            public const double INTERNAL_CS_30nF = 30e-9; // 30 nF
            public const double INTERNAL_RS = 12.0; // 12 Ω

            /// <summary>
            /// 波形の配列制限値（前半／後半）の現状の最小値
            /// </summary>
            public const int WAVE_SIZE_LIMI_MIN = 101; // 101 cnt
        }


        /// <summary>
        /// 測定１で使うＬ・Ｒ算定に必要なパラメータ、高速測定などで使います
        /// </summary>
        public class CLASS_L_R_Set1
        {
            /// <summary>
            /// ピーク値の10%へ到達した箇所を格納しておく
            /// </summary>
            public int Rise10Per; // =-1

            /// <summary>
            /// ピーク値の30%へ到達した箇所を格納しておく
            /// </summary>
            public int Rise30Per; // =-1

            /// <summary>
            /// ピーク値の50%へ到達した箇所を格納しておく
            /// </summary>
            public int Rise50Per; // =-1

            /// <summary>
            /// ゼロ・クロス箇所を格納しておく
            /// </summary>
            public int CrossZERO; // =-1

            /// <summary>
            /// 高速測定か、標準測定か、0: 標準, 1: 高速
            /// </summary>
            public int SamplingIndex; // =-1;

            /// <summary>
            /// 内部容量
            /// </summary>
            public int INTERNAL_CAPACITY; // =-1

            /// <summary>
            /// 電圧調整時の印可デューティ
            /// </summary>
            public double OutputVolt; // =-1.0;

            /// <summary>
            /// 手動調整時の充電電圧
            /// </summary>
            public double VoltAdjustManualRatio; // =-1.0;

            /// <summary>
            /// 自動調整時の充電電圧
            /// </summary>
            public double VoltAdjustAutoRatio; // =-1.0;

            /// <summary>
            /// 内部容量
            /// </summary>
            public double InternalCs; // =-1.0

            /// <summary>
            /// 内部抵抗
            /// </summary>
            public double InternalRs; // =-1.0

            /// <summary>
            /// サンプリング周波数
            /// </summary>
            public double Sampling; // =-1.0

            /// <summary>
            /// 立ち上がり10%位置, 平均値, 第1ピーク位置,
            /// </summary>
            public int RisePos10; // =-1

            /// <summary>
            /// 立ち上がり10%位置, 平均値, 第1ピーク位置,
            /// </summary>
            public int RisePosAve; // =-1

            /// <summary>
            /// 立ち上がり10%位置, 平均値, 第1ピーク位置,
            /// </summary>
            public int CrossPos1st; // =-1

            /// <summary>
            /// 充電電圧
            /// </summary>
            public double ChargedVolt; // =0.0

            /// <summary>
            /// 波形の最大値
            /// </summary>
            public double MaxVolt; // =0.0

            /// <summary>
            /// 波形の最小値
            /// </summary>
            public double MinVolt; // =0.0

            /// <summary>
            /// 第1ピーク値
            /// </summary>
            public double Peak1Volt; // =0.0

            /// <summary>
            /// 第2ピーク値（最大振幅）
            /// </summary>
            public double Peak2Volt; // =0.0

            /// <summary>
            /// 第1ピーク値／第2ピーク値
            /// </summary>
            public double PeakRatio; // =0.0

            /// <summary>
            /// オリジナルの波形
            /// </summary>
            public double[] OrgWaveData = new double[CLASS_UNIT_WAVE.MAX_WAVE_LENGTH];

            /// <summary>
            /// オリジナルの波形の長さ
            /// </summary>
            public int OrgWaveLength; // = 0


            public CLASS_L_R_Set1()
            {
                Initialize();
                return;
            }

            /// <summary>
            /// 初期化
            /// </summary>
            public void Initialize()
            {
                // A value of -1 marks an index or parameter that has not been found or set yet.
                // Voltages reset to 0.0 instead.
                Rise10Per = -1;
                Rise30Per = -1;
                Rise50Per = -1;
                CrossZERO = -1;

                SamplingIndex = -1;
                INTERNAL_CAPACITY = -1;
                OutputVolt = -1.0;
                VoltAdjustManualRatio = -1.0;
                VoltAdjustAutoRatio = -1.0;
                InternalCs = -1.0;
                InternalRs = -1.0;
                Sampling = -1.0;

                //立ち上がり10%位置, 平均値, 第1ピーク位置
                RisePos10 = -1;
                RisePosAve = -1;
                CrossPos1st = -1;
                //充電電圧, 波形の最大値、最小値
                ChargedVolt = 0.0;
                MaxVolt = 0.0;
                MinVolt = 0.0;
                //最初の電圧ピーク値が第1ピーク、その次のピーク値が第2ピーク値＝最大振幅、第1ピーク/第2ピーク比（絶対値）
                Peak1Volt = 0.0;
                Peak2Volt = 0.0;
                PeakRatio = 0.0;

                // 波形データ
                DataTools.ArrayFill(ref OrgWaveData, 0.0);
                OrgWaveLength = 0;

                return;
            }
        }

        /// <summary>
        /// 測定５で使うＬ・Ｒ算定に必要なパラメータ
        /// </summary>
        public class CLASS_L_R_Set5
        {
            /// <summary>
            /// 電圧の最適化値
            /// </summary>
            public double OptimizedV; // =-1.0

            /// <summary>
            /// インダクタンスの最適化値
            /// </summary>
            public double OptimizedL; // =-1.0

            /// <summary>
            /// 抵抗の最適化値
            /// </summary>
            public double OptimizedR; // =-1.0

            /// <summary>
            /// 容量の最適化値
            /// </summary>
            public double OptimizedC; // =-1.0

            /// <summary>
            /// 誤差の最適化値
            /// </summary>
            public double OptimizedE; // =-1.0

            /// <summary>
            /// 時間の最適化値
            /// </summary>
            public int OptimizedT; // =-1

            /// <summary>
            /// 時間の最適化値に合わせた波形（仮に造った波形なので、波形を見るのには使っていない）
            /// </summary>
            public double[] OptimizedWaveVData = new double[CLASS_UNIT_WAVE.MAX_WAVE_LENGTH];

            /// <summary>
            /// 時間の最適化値に合わされた波形の長さ
            /// </summary>
            public int OptimizedWaveVLength; // = 0;


            /// <summary>
            /// OptimizedWaveVData has MAX_WAVE_LENGTH entries, so OptimizedWaveVLength should not
            /// go above 8001.
            /// </summary>
            public CLASS_L_R_Set5()
            {
                Initialize();
                return;
            }

            /// <summary>
            /// 初期化
            /// </summary>
            public void Initialize()
            {
                OptimizedV = -1.0;
                OptimizedL = -1.0;
                OptimizedR = -1.0;
                OptimizedC = -1.0;
                OptimizedE = -1.0;
                OptimizedT = -1;

                // 波形データ
                DataTools.ArrayFill(ref OptimizedWaveVData, 0.0);
                OptimizedWaveVLength = 0;

                return;
            }
        }
    }
}
