/*
 * Collects the per-pulse results of a coil measurement and the summary figures built from them.
 * CLASS_DataCOIL.SetNewData takes one fitted pulse from a CDataSet.CLASS_L_R_Set. It stores that
 * pulse's values and waveforms at index DataNum and updates a running average, maximum and minimum
 * in the CLASS_DataSetCOIL it holds. The caller advances DataNum after each call, and Initialize
 * must run before a new series so that slots and summaries restart. CLASS_Result_COIL wraps one
 * CLASS_DataCOIL together with judgement and status fields, and its Initialize resets all of them
 * in one call.
 */
namespace CDefines
{
    // 各データ保持用のユニットを定義

    public class CLASS_DataUnit
    {
        /// <summary>
        /// The fields start at 0 here. CLASS_DataSetCOIL.Initialize then overwrites them with -1,
        /// so -1 is what a unit holds before any pulse is added.
        /// </summary>
        public double FittingL = 0;         // このデータのフィッティングで得た最適解[H](是レジ反映)
        public double FittingC = 0;         // このデータのフィッティングで得た最適解[F](是レジ反映)
        public double FittingR = 0;         // このデータのフィッティングで得た最適解[ohm](是レジ反映)
        public double FittingV = 0;         // このデータのフィッティングで得た電圧の初期値[V](是レジ反映)
        public double FittingE = 0;         // フィッティング誤差[V^2](是レジ反映)
    }

    /// <summary>
    /// AVE holds the running mean of each fitted value, and MAX and MIN hold the extremes seen so
    /// far. The ave* fields hold running means of the waveform features, all updated by
    /// CLASS_DataCOIL.SetNewData.
    /// </summary>
    public class CLASS_DataSetCOIL
    {
        public CLASS_DataUnit AVE = new CLASS_DataUnit();
        public CLASS_DataUnit MAX = new CLASS_DataUnit();
        public CLASS_DataUnit MIN = new CLASS_DataUnit();

        /// <summary>
        /// aveRisePos10 and avePeriod are ints, so their running means are truncated by integer
        /// division at each update.
        /// </summary>
        public int aveRisePos10;
        public int avePeriod;
        public double avePeak1st;
        public double avePeakRatio;

        public CLASS_DataSetCOIL()
        {
            Initialize();
        }

        public void Initialize()
        {
            aveRisePos10 = 0;
            avePeriod = 0;
            avePeak1st = -1;
            avePeakRatio = -1;

            AVE.FittingL = -1;
            AVE.FittingC = -1;
            AVE.FittingR = -1;
            AVE.FittingV = -1;
            AVE.FittingE = -1;

            MAX.FittingL = -1;
            MAX.FittingC = -1;
            MAX.FittingR = -1;
            MAX.FittingV = -1;
            MAX.FittingE = -1;

            MIN.FittingL = -1;
            MIN.FittingC = -1;
            MIN.FittingR = -1;
            MIN.FittingV = -1;
            MIN.FittingE = -1;
        }
    }


    public class CLASS_DataCOIL
    {

        /// <summary>
        /// These two constants fix the size of every per-pulse array (1000 slots) and the sample
        /// length of each stored waveform (8001 points).
        /// </summary>
        public const int MAX_PULSE_NUM = 1000;
        public const int MAX_WAVE_LENGTH = 8001;

        public static double CONVERGENCE_VALUE = -8;

        public static int MAPPING_TILE_NUM_VL;
        public static int MAPPING_TILE_NUM_R;
        public static double MAPPING_RATIO_MIN_V;
        public static double MAPPING_RATIO_MIN_L;
        public static double MAPPING_RATIO_MIN_R;
        public static double MAPPING_RATIO_MAX_V;
        public static double MAPPING_RATIO_MAX_L;
        public static double MAPPING_RATIO_MAX_R;

        public static int TYPE_OF_MODEL;

        public static int MEASURE_PULSE_NUM;
        public static int DEGAUSS_PULSE_NUM;

        /// <summary>
        /// These settings are static, so they are shared by every instance. CLASS_MAKE_RESULT reads
        /// them: TEST_VOLTAGE times VOLT_ADJUST_RATIO gives the internal charge voltage,
        /// VOLT_ADJUST_TYPE 0 to 2 and SAMPLING_RANGE 1 to 5 map to printed names, and any other
        /// value prints as "ERROR".
        /// </summary>
        public static int TEST_VOLTAGE;
        public static int VOLT_ADJUST_TYPE;
        public static double VOLT_ADJUST_RATIO;

        public static int SAMPLING_RANGE;


        //#### ここから下はインスタンスのpublic領域
        public int DataNum = 0;
        public int DegaussNum = 0;

        /// <summary>
        /// Every per-pulse array is indexed by DataNum at the time SetNewData stores that pulse.
        /// </summary>
        public int[] RisePos10 = new int[MAX_PULSE_NUM];
        public int[] Period = new int[MAX_PULSE_NUM];

        public double[] FittingL = new double[MAX_PULSE_NUM];
        public double[] FittingC = new double[MAX_PULSE_NUM];
        public double[] FittingR = new double[MAX_PULSE_NUM];
        public double[] Sampling = new double[MAX_PULSE_NUM];
        public double[] ChargedVolt = new double[MAX_PULSE_NUM];
        public double[] Peak1st = new double[MAX_PULSE_NUM];
        public double[] PeakRatio = new double[MAX_PULSE_NUM];

        public CLASS_DataSetCOIL DataSetCOIL = new CLASS_DataSetCOIL();

        /// <summary>
        /// The three 1000 x 8001 double arrays take about 64 MB each, close to 192 MB per instance.
        /// Each CLASS_COIL allocates one such instance.
        /// </summary>
        public double[,] RawWaveVData = new double[MAX_PULSE_NUM, MAX_WAVE_LENGTH];
        public int[] RawWaveVLength = new int[MAX_PULSE_NUM];

        public double[,] CalcWaveVData = new double[MAX_PULSE_NUM, MAX_WAVE_LENGTH];
        public int[] CalcWaveVLength = new int[MAX_PULSE_NUM];

        public double[,] CalcWaveIData = new double[MAX_PULSE_NUM, MAX_WAVE_LENGTH];
        public int[] CalcWaveILength = new int[MAX_PULSE_NUM];


        public CLASS_DataCOIL()
        {
            Initialize();
            return;
        }

        public void Initialize()
        {

            DataNum = 0;
            DegaussNum = 0;

            // The per-pulse position, period and fit slots are filled with -1, and the voltage and
            // peak slots further down with 0.
            for (int count = 0; count < RisePos10.Length; count++)
            {
                RisePos10[count] = -1;  //はみ出し抑止用
            }
            for (int count = 0; count < Period.Length; count++)
            {
                Period[count] = -1;  //はみ出し抑止用
            }
            for (int count = 0; count < FittingL.Length; count++)
            {
                FittingL[count] = -1;  //はみ出し抑止用
            }
            for (int count = 0; count < FittingC.Length; count++)
            {
                FittingC[count] = -1;  //はみ出し抑止用
            }
            for (int count = 0; count < FittingR.Length; count++)
            {
                FittingR[count] = -1;  //はみ出し抑止用
            }
            for (int count = 0; count < Sampling.Length; count++)
            {
                Sampling[count] = -1;  //はみ出し抑止用
            }
            for (int count = 0; count < ChargedVolt.Length; count++)
            {
                ChargedVolt[count] = 0;  //はみ出し抑止用
            }
            for (int count = 0; count < Peak1st.Length; count++)
            {
                Peak1st[count] = 0;  //はみ出し抑止用
            }
            for (int count = 0; count < PeakRatio.Length; count++)
            {
                PeakRatio[count] = 0;  //はみ出し抑止用
            }

            // Resetting the summary here makes the next SetNewData with DataNum 0 reseed the
            // averages and extremes.
            DataSetCOIL.Initialize();


            // Every waveform cell is zeroed, about 24 million writes in all. A later pulse shorter
            // than MAX_WAVE_LENGTH therefore leaves zeros, not older data, beyond its recorded
            // length.
            for (int xP = 0; xP < RawWaveVData.GetLength(0); xP++) { for (int xL = 0; xL < RawWaveVData.GetLength(1); xL++) { RawWaveVData[xP, xL] = 0; } }
            for (int xL = 0; xL < RawWaveVLength.Length; xL++) { RawWaveVLength[xL] = 0; }

            for (int xP = 0; xP < CalcWaveVData.GetLength(0); xP++) { for (int xL = 0; xL < CalcWaveVData.GetLength(1); xL++) { CalcWaveVData[xP, xL] = 0; } }
            for (int xL = 0; xL < CalcWaveVLength.Length; xL++) { CalcWaveVLength[xL] = 0; }

            for (int xP = 0; xP < CalcWaveIData.GetLength(0); xP++) { for (int xL = 0; xL < CalcWaveIData.GetLength(1); xL++) { CalcWaveIData[xP, xL] = 0; } }
            for (int xL = 0; xL < CalcWaveILength.Length; xL++) { CalcWaveILength[xL] = 0; }

        }

        /// <summary>
        /// Stores one pulse at slot DataNum and folds it into the summaries. DataNum must equal the
        /// number of pulses already stored, which the caller keeps by incrementing it after each
        /// call.
        /// </summary>
        public void SetNewData(in CDataSet.CLASS_L_R_Set inData)
        {
            // The period is the first crossing position minus the averaged rise position, for
            // example 1250 - 1000 = 250.
            int _Period = (inData.Set1.CrossPos1st - inData.Set1.RisePosAve);

            // On the first pulse, MAX and MIN are seeded with its values. Without this, Max
            // against the -1 left by Initialize would hold for negative values, and Min would stay
            // -1 for any positive value.
            if (DataNum == 0)
            {

                DataSetCOIL.aveRisePos10 = inData.Set1.RisePos10;
                DataSetCOIL.avePeriod = _Period;
                DataSetCOIL.avePeak1st = inData.Set1.Peak1Volt;
                DataSetCOIL.avePeakRatio = inData.Set1.PeakRatio;

                DataSetCOIL.AVE.FittingL = inData.Set5.OptimizedL;
                DataSetCOIL.AVE.FittingC = inData.Set5.OptimizedC;
                DataSetCOIL.AVE.FittingR = inData.Set5.OptimizedR;
                DataSetCOIL.AVE.FittingV = inData.Set5.OptimizedV;
                DataSetCOIL.AVE.FittingE = inData.Set5.OptimizedE;

                DataSetCOIL.MAX.FittingL = inData.Set5.OptimizedL;
                DataSetCOIL.MAX.FittingC = inData.Set5.OptimizedC;
                DataSetCOIL.MAX.FittingR = inData.Set5.OptimizedR;
                DataSetCOIL.MAX.FittingV = inData.Set5.OptimizedV;
                DataSetCOIL.MAX.FittingE = inData.Set5.OptimizedE;

                DataSetCOIL.MIN.FittingL = inData.Set5.OptimizedL;
                DataSetCOIL.MIN.FittingC = inData.Set5.OptimizedC;
                DataSetCOIL.MIN.FittingR = inData.Set5.OptimizedR;
                DataSetCOIL.MIN.FittingV = inData.Set5.OptimizedV;
                DataSetCOIL.MIN.FittingE = inData.Set5.OptimizedE;

            }

            // From the 1001st call on, when DataNum is 1000 or more, nothing is stored and no
            // summary changes.
            if (DataNum < MAX_PULSE_NUM)
            {

                RisePos10[DataNum] = inData.Set1.RisePos10;
                Period[DataNum] = _Period;

                FittingL[DataNum] = inData.Set5.OptimizedL;
                FittingC[DataNum] = inData.Set5.OptimizedC;
                FittingR[DataNum] = inData.Set5.OptimizedR;
                Sampling[DataNum] = inData.Set1.Sampling;
                ChargedVolt[DataNum] = inData.Set1.ChargedVolt;
                Peak1st[DataNum] = inData.Set1.Peak1Volt;
                PeakRatio[DataNum] = inData.Set1.PeakRatio;

                // A running mean is kept as (n * old + new) / (n + 1). With n = 0 it yields the
                // new value itself. For the int fields with n = 2, old 10 and new 12, it gives 32
                // / 3 = 10 after truncation.
                DataSetCOIL.aveRisePos10 = (DataNum * DataSetCOIL.aveRisePos10 + inData.Set1.RisePos10) / (DataNum + 1);
                DataSetCOIL.avePeriod = (DataNum * DataSetCOIL.avePeriod + _Period) / (DataNum + 1);
                DataSetCOIL.avePeak1st = (DataNum * DataSetCOIL.avePeak1st + inData.Set1.Peak1Volt) / (DataNum + 1);
                DataSetCOIL.avePeakRatio = (DataNum * DataSetCOIL.avePeakRatio + inData.Set1.PeakRatio) / (DataNum + 1);

                // The same running mean on doubles: n = 2, old L 1.0e-3 and new L 1.3e-3 give
                // (2.0e-3 + 1.3e-3) / 3 = 1.1e-3.
                DataSetCOIL.AVE.FittingL = (DataNum * DataSetCOIL.AVE.FittingL + inData.Set5.OptimizedL) / (DataNum + 1);
                DataSetCOIL.AVE.FittingC = (DataNum * DataSetCOIL.AVE.FittingC + inData.Set5.OptimizedC) / (DataNum + 1);
                DataSetCOIL.AVE.FittingR = (DataNum * DataSetCOIL.AVE.FittingR + inData.Set5.OptimizedR) / (DataNum + 1);
                DataSetCOIL.AVE.FittingV = (DataNum * DataSetCOIL.AVE.FittingV + inData.Set5.OptimizedV) / (DataNum + 1);
                DataSetCOIL.AVE.FittingE = (DataNum * DataSetCOIL.AVE.FittingE + inData.Set5.OptimizedE) / (DataNum + 1);

                DataSetCOIL.MAX.FittingL = System.Math.Max(DataSetCOIL.MAX.FittingL, inData.Set5.OptimizedL);
                DataSetCOIL.MAX.FittingC = System.Math.Max(DataSetCOIL.MAX.FittingC, inData.Set5.OptimizedC);
                DataSetCOIL.MAX.FittingR = System.Math.Max(DataSetCOIL.MAX.FittingR, inData.Set5.OptimizedR);
                DataSetCOIL.MAX.FittingV = System.Math.Max(DataSetCOIL.MAX.FittingV, inData.Set5.OptimizedV);
                DataSetCOIL.MAX.FittingE = System.Math.Max(DataSetCOIL.MAX.FittingE, inData.Set5.OptimizedE);

                DataSetCOIL.MIN.FittingL = System.Math.Min(DataSetCOIL.MIN.FittingL, inData.Set5.OptimizedL);
                DataSetCOIL.MIN.FittingC = System.Math.Min(DataSetCOIL.MIN.FittingC, inData.Set5.OptimizedC);
                DataSetCOIL.MIN.FittingR = System.Math.Min(DataSetCOIL.MIN.FittingR, inData.Set5.OptimizedR);
                DataSetCOIL.MIN.FittingV = System.Math.Min(DataSetCOIL.MIN.FittingV, inData.Set5.OptimizedV);
                DataSetCOIL.MIN.FittingE = System.Math.Min(DataSetCOIL.MIN.FittingE, inData.Set5.OptimizedE);


                //測定波形(原波形）
                for (int xL = 0; xL < inData.Set1.OrgWaveLength; xL++)
                {
                    // OrgWaveLength must not exceed MAX_WAVE_LENGTH (8001). A longer wave would
                    // index past the second dimension and throw IndexOutOfRangeException, and the
                    // same holds for OptimizedWaveVLength below.
                    RawWaveVData[DataNum, xL] = inData.Set1.OrgWaveData[xL];
                }
                // The recorded length marks how many leading samples of this row are valid.
                RawWaveVLength[DataNum] = inData.Set1.OrgWaveLength;

                // 再現波形（Ｖ）
                for (int xL = 0; xL < inData.Set5.OptimizedWaveVLength; xL++)
                {
                    CalcWaveVData[DataNum, xL] = inData.Set5.OptimizedWaveVData[xL];
                }
                // DataNum is not incremented in this method; the caller counts it up after each
                // call.
                CalcWaveVLength[DataNum] = inData.Set5.OptimizedWaveVLength;
            }
        }
    }


    /// <summary>
    /// CLASS_COIL groups the open, short and discharge judgements, the status codes, the maximum
    /// voltage and the measured data for one coil.
    /// </summary>
    public class CLASS_Result_COIL
    {
        public class CLASS_COIL
        {

            // 判定結果
            public CDefinesBaseUnit.CLASS_Judge Short = new CDefinesBaseUnit.CLASS_Judge();
            /// <summary>
            /// The status fields use -1 as the value before any measurement result, as set in
            /// Initialize.
            /// </summary>
            public int MeasStatusOpenShort;

            public CDefinesBaseUnit.CLASS_Judge Open = new CDefinesBaseUnit.CLASS_Judge();

            public CDefinesBaseUnit.CLASS_Judge Discharge = new CDefinesBaseUnit.CLASS_Judge();
            public int MeasStatusDischarge;

            public double MaxVoltage;

            public int VCalStatus;

            public CLASS_DataCOIL MeasuredDataCOIL = new CLASS_DataCOIL();

            public CLASS_COIL()
            {
                Initialize();
            }

            /// <summary>
            /// Resets judgements and statuses and clears MeasuredDataCOIL, including all of its
            /// waveform arrays.
            /// </summary>
            public void Initialize()
            {
                MeasStatusOpenShort = -1;
                Short.Initialize();
                Open.Initialize();

                MeasStatusDischarge = -1;
                Discharge.Initialize();

                MaxVoltage = 0;

                VCalStatus = -1;

                MeasuredDataCOIL.Initialize();
            }
        }

        /// <summary>
        /// The COIL field is declared below this method, but field initializers run at
        /// construction, so COIL exists before Initialize can be called.
        /// </summary>
        public void Initialize()
        {

            COIL.Initialize();
        }

        public CLASS_COIL COIL = new CLASS_COIL();
    }


}
