/*
 * Builds pulse waves from the damped ringing of the model, passes them to the native CALC_L_R the
 * way the program does, and checks what comes back. Wave samples the closed-form voltage. Fit
 * derives the rise and zero-cross nodes and the extremes from the wave itself. Result starts every
 * output at -7, so an output that the fit never writes stays visible.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

namespace ST4030A_DEMO_APP.Tests
{
    /// <summary>
    /// The native fit, called with the DllImport that CLASS_L_R_CALC declares, on waves of the
    /// pulse model: Cs = 10 nF charged to 100 V discharging into L, R and a stray C.
    /// </summary>
    public class FitTests
    {
        [DllImport("ST4030A_L_R_CALC.dll", EntryPoint = "CALC_L_R")]
        static extern Int32 CALC_L_R(Int32 inRise10Per, Int32 inRise30Per, Int32 inRise50Per, Int32 inCrossZERO,
            Int32 inSamplingIndex, double inMaxPLUS, double inMaxMINUS, double inPeakRAW_0, double inPeakRAW_1,
            double inOutputVolt, double inVoltAdjustManualRatio, double inVoltAdjustAutoRatio, Int32 inINTERNAL_CAPACITY,
            double[] inpCH1, Int32 inRecordLength, ref double outV, ref double outL, ref double outR, ref double outC,
            ref double outE, ref Int32 outT, double[] outCalcWaveV);

        /// <summary>
        /// Indexed by the sampling range, which is passed to both Wave and CALC_L_R: range 1
        /// samples at 10 MHz and range 4 at 100 MHz.
        /// </summary>
        static readonly double[] SamplingHz = { 0, 10e6, 20e6, 50e6, 100e6, 200e6 };

        class Result
        {
            public int Ret, T = -7;
            public double V = -7, L = -7, R = -7, C = -7, E = -7;
            public double[] Calc = new double[8001];
        }

        /// <summary>Fits a wave as the program would, with the nodes the instrument reports.</summary>
        static Result Fit(double[] wave, int range)
        {
            // start is the first nonzero sample and is passed as all three rise nodes; cross is
            // the first negative sample after it, or -1 for a wave that never goes below zero.
            int start = Array.FindIndex(wave, v => v != 0), cross = Array.FindIndex(wave, start, v => v < 0);
            double max = -1e9, min = 1e9;
            foreach (double v in wave) { max = Math.Max(max, v); min = Math.Min(min, v); }
            var r = new Result();
            r.Ret = CALC_L_R(start, start, start, cross, range, max, min, max, min, 100.0, 1.0, 1.0, 10,
                wave, wave.Length, ref r.V, ref r.L, ref r.R, ref r.C, ref r.E, ref r.T, r.Calc);
            return r;
        }

        static double[] Wave(double L, double R, double Cp, int range)
        {
            // For L = 1 mH and Cp = 200 pF, C = 10.2 nF, so the 100 V on Cs shares down to V0 ≈
            // 98.04 V; a*a must stay below 1/(LC), or w is NaN.
            double Cs = 10e-9, C = Cs + Cp, V0 = 100.0 * Cs / C, a = R / (2 * L), w = Math.Sqrt(1 / (L * C) - a * a);
            var wave = new double[8001];
            for (int n = 0; n < wave.Length; n++)
            {
                // Time zero falls at sample 100.4, so sample 101 is the first nonzero one, which
                // the checks on T and Calc[100] rely on.
                double t = (n - 100.4) / SamplingHz[range];
                wave[n] = t < 0 ? 0 : (float)(V0 * Math.Exp(-a * t) * (Math.Cos(w * t) + a / w * Math.Sin(w * t)));
            }
            return wave;
        }

        [Theory]
        [InlineData(1e-3, 5.0, 200e-12, 1)]
        [InlineData(10e-3, 20.0, 1e-9, 4)]
        public void ModelWave_GivesLRCAndVBack(double L, double R, double Cp, int range)
        {
            double[] wave = Wave(L, R, Cp, range);
            Result r = Fit(wave, range);
            Assert.Equal(0, r.Ret);
            Assert.InRange(r.L / L, 0.99, 1.01);
            Assert.InRange(r.R / R, 0.99, 1.01);
            Assert.InRange(r.C / Cp, 0.95, 1.05);
            Assert.Equal(100.0 * 10e-9 / (10e-9 + Cp), r.V, 2);
            Assert.Equal(101, r.T);
            Assert.True(r.E < 1e-6);
            Assert.Equal(0.0, r.Calc[100]);
            Assert.Equal(wave[3000], r.Calc[3000], 3);
        }

        [Fact]
        public void WaveThatDoesNotRing_IsRefusedAndLeavesTheOutputs()
        {
            var wave = new double[8001];
            // The wave never goes negative, so cross is -1 and the fit has to refuse it.
            for (int n = 101; n < wave.Length; n++) wave[n] = 100.0;
            Result r = Fit(wave, 1);
            Assert.NotEqual(0, r.Ret);
            Assert.Equal(new[] { -7.0, -7, -7, -7, -7, -7 }, new[] { r.V, r.L, r.R, r.C, r.E, r.T });
        }
    }
}
