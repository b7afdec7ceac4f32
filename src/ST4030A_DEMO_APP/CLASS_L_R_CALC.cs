using System;
using System.Runtime.InteropServices;
using CCOMM;
using System.Diagnostics;
using CDataSet;
using CL_R_CALC_SET_1;
using CCalc;

namespace ST4030A_DEMO_APP
{
    internal class CLASS_L_R_CALC
    {
        [DllImport("ST4030A_L_R_CALC.dll", EntryPoint = "CALC_L_R")]
        private static extern Int32 _DLL_CALC_L_R(
            Int32 inRise10Per,                  // (in) Rise10Per
            Int32 inRise30Per,                  // (in) Rise30Per
            Int32 inRise50Per,                  // (in) Rise50Per
            Int32 inCrossZERO,                  // (in) CrossZERO
            Int32 inSamplingIndex,              // (in) SamplingIndex
            double inMaxPLUS,                   // (in) MaxPLUS
            double inMaxMINUS,                  // (in) MaxMINUS
            double inPeakRAW_0,                 // (in) PeakRAW_0
            double inPeakRAW_1,                 // (in) PeakRAW_1
            double inOutputVolt,                // (in) OutputVolt
            double inVoltAdjustManualRatio,     // (in) VoltAdjustManualRatio
            double inVoltAdjustAutoRatio,       // (in) VoltAdjustAutoRatio
            Int32 inINTERNAL_CAPACITY,          // (in) INTERNAL_CAPACITY
            IntPtr inpCH1,                      // (in) CH1 Wave
            Int32 inRecordLength,               // (in) Wave Length
            ref double outV,                    // (out) V
            ref double outL,                    // (out) L
            ref double outR,                    // (out) R
            ref double outC,                    // (out) C
            ref double outE,                    // (out) E
            ref Int32 outT,
            IntPtr outCalcWaveV                 // (out) CalcWaveV
            );
        
        private CLASS_COMM FMR_CommPort;

        public TimeSpan[] ProcessTime_L_R_CALC = new TimeSpan[4];
        public Stopwatch StopWatch = new Stopwatch();

        private CLASS_L_R_CALC_SET_1 L_R_Calc_Set1;

        public CLASS_L_R_Set L_R_Set = new CLASS_L_R_Set();

        public CLASS_L_R_CALC(CLASS_COMM inCommPort)
        {
            FMR_CommPort = inCommPort;
            L_R_Calc_Set1 = new CLASS_L_R_CALC_SET_1(FMR_CommPort);
        }

        /// <summary>
        /// Runs acquisition, then the native fit. The three ProcessTime slots record, in order,
        /// time since the previous call ended, acquisition time, and native calculation time.
        /// </summary>
        public void COIL_L_R(int inVOLT_ADJUST_TYPE)
        {
            L_R_Set.Initialize();
            StopWatch.Stop();
            ProcessTime_L_R_CALC[0] = StopWatch.Elapsed;
            StopWatch.Restart();

            // The native call runs only when both reads succeed; after a failure Set5 keeps the
            // -1 placeholders and the port is no longer ready.
            int ErrCode = L_R_Calc_Set1.Get_RisePosAve_CrossPos1st_Sampling_MaxMinPeak1Peak2Volt_ChargedVolt_InternalCs_InternalRs(ref L_R_Set, inVOLT_ADJUST_TYPE);
            if (L_R_Calc_Set1.GetWaveData(ref L_R_Set) != 0) { ErrCode = -1; }

            StopWatch.Stop();
            ProcessTime_L_R_CALC[1] = StopWatch.Elapsed;
            StopWatch.Restart();

            if (ErrCode != 0) { return; }

            double ret_V = -1;
            double ret_L = -1;
            double ret_R = -1;
            double ret_C = -1;
            double ret_E = -1;

            int ret_T = -1;

            int CalcWaveVSize;

            // Both native buffers are sized in doubles for OrgWaveLength samples. The library must
            // write no more than that many samples into outCalcWaveV.
            CalcWaveVSize = Marshal.SizeOf(typeof(double)) * L_R_Set.Set1.OrgWaveLength;
            IntPtr inCh = Marshal.AllocCoTaskMem(CalcWaveVSize);
            IntPtr outCalcWaveV = Marshal.AllocCoTaskMem(CalcWaveVSize);
            // Marshal.Copy copies double[] to double, so OrgWaveData must be a double array for
            // this overload.
            Marshal.Copy(L_R_Set.Set1.OrgWaveData, 0, inCh, L_R_Set.Set1.OrgWaveLength);

            _DLL_CALC_L_R(
            L_R_Set.Set1.Rise10Per,                     // (in) Rise10Per
            L_R_Set.Set1.Rise30Per,                     // (in) Rise30Per
            L_R_Set.Set1.Rise50Per,                     // (in) Rise50Per
            L_R_Set.Set1.CrossZERO,                     // (in) CrossZERO
            L_R_Set.Set1.SamplingIndex,                 // (in) SamplingIndex
            L_R_Set.Set1.MaxVolt,                       // (in) MaxPLUS
            L_R_Set.Set1.MinVolt,                       // (in) MaxMINUS
            L_R_Set.Set1.Peak1Volt,                     // (in) PeakRAW_0
            L_R_Set.Set1.Peak2Volt,                     // (in) PeakRAW_1
            L_R_Set.Set1.OutputVolt,                    // (in) OutputVolt
            L_R_Set.Set1.VoltAdjustManualRatio,         // (in) VoltAdjustManualRatio
            L_R_Set.Set1.VoltAdjustAutoRatio,           // (in) VoltAdjustAutoRatio
            L_R_Set.Set1.INTERNAL_CAPACITY,             // (in) INTERNAL_CAPACITY
            inCh,    // (in) CH1 Wave
            L_R_Set.Set1.OrgWaveLength,                 // (in) Wave Length
            ref ret_V,                                  // (out) V
            ref ret_L,                                  // (out) L
            ref ret_R,                                  // (out) R
            ref ret_C,                                  // (out) C
            ref ret_E,                                  // (out) E
            ref ret_T,                                  // (out) T
            outCalcWaveV                                // (out) CalcData
            );

            L_R_Set.Set5.OptimizedV = ret_V;
            L_R_Set.Set5.OptimizedL = ret_L;
            L_R_Set.Set5.OptimizedR = ret_R;
            L_R_Set.Set5.OptimizedC = ret_C;
            L_R_Set.Set5.OptimizedE = ret_E;
            L_R_Set.Set5.OptimizedT = ret_T;

            Marshal.Copy(outCalcWaveV, L_R_Set.Set5.OptimizedWaveVData, 0, L_R_Set.Set1.OrgWaveLength);
            L_R_Set.Set5.OptimizedWaveVLength = L_R_Set.Set1.OrgWaveLength;

            // Both buffers are allocated with AllocCoTaskMem and must be freed here. An exception
            // before this point would leak them, because there is no try/finally.
            Marshal.FreeCoTaskMem(inCh);
            Marshal.FreeCoTaskMem(outCalcWaveV);

            StopWatch.Stop();
            ProcessTime_L_R_CALC[2] = StopWatch.Elapsed;
            StopWatch.Restart();
        }
    }
}
