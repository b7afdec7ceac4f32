/*
 * Turns two triples of line values into scaled U, V, W triples. Calc2 runs a product path and a
 * ratio path on the same inputs. Each path combines the triples position by position, scales them
 * with Std3, converts line values to U, V, W with UV_VW_WU_to_U_V_W, and scales again. The two
 * timing arrays are not read or written here.
 */
using System;

namespace CCalc
{
    internal class CLASS_Calc
    {
        /// <summary>
        /// Scales three values in place so the one with the largest magnitude becomes +1. Example:
        /// (2, -4, 1) has a maximum magnitude of 4; because -4 matches it, the divisor becomes -4
        /// and the result is (-0.5, 1, -0.25).
        /// </summary>
        public void Std3(ref double inoutValUV, ref double inoutValVW, ref double inoutValWU)
        {
            double ABSRatioUV = Math.Abs(inoutValUV);
            double ABSRatioVW = Math.Abs(inoutValVW);
            double ABSRatioWU = Math.Abs(inoutValWU);

            double ABSRatioMax = Math.Max(
                    ABSRatioUV,
                    Math.Max(ABSRatioVW, ABSRatioWU)
                );

            // When equal magnitudes have opposite signs, the negative value takes priority and is
            // the one that ends up as +1.
            if ((ABSRatioMax == -inoutValUV) || (ABSRatioMax == -inoutValVW) || (ABSRatioMax == -inoutValWU))
            {
                ABSRatioMax = -ABSRatioMax;
            }

            // All-zero input would divide by zero, so all three values are set to 0 instead.
            if (Math.Abs(ABSRatioMax) > 0)
            {
                inoutValUV = inoutValUV / ABSRatioMax;
                inoutValVW = inoutValVW / ABSRatioMax;
                inoutValWU = inoutValWU / ABSRatioMax;
            }
            else
            {
                inoutValUV = 0;
                inoutValVW = 0;
                inoutValWU = 0;
            }
        }

        /// <summary>
        /// Each output adds two inputs and subtracts the third. For example, (3, 1, 2) gives U = 4,
        /// V = 2, W = 0, and U+V+W always equals UV+VW+WU.
        /// </summary>
        public void UV_VW_WU_to_U_V_W(ref double outU, ref double outV, ref double outW, double inUV, double inVW, double inWU)
        {
            outU = inUV - inVW + inWU;
            outV = inUV + inVW - inWU;
            outW = -inUV + inVW + inWU;
        }

        private void Calc2M(ref double outU, ref double outV, ref double outW, double inUV1, double inVW1, double inWU1, double inUV2, double inVW2, double inWU2)
        {
            double M_UV = 0;
            double M_VW = 0;
            double M_WU = 0;

            double M_U = 0;
            double M_V = 0;
            double M_W = 0;

            outU = 0;
            outV = 0;
            outW = 0;

            M_UV = inUV1 * inUV2;
            M_VW = inVW1 * inVW2;
            M_WU = inWU1 * inWU2;

            Std3(ref M_UV, ref M_VW, ref M_WU);

            UV_VW_WU_to_U_V_W(ref M_U, ref M_V, ref M_W, M_UV, M_VW, M_WU);
            Std3(ref M_U, ref M_V, ref M_W);

            outU = M_U;
            outV = M_V;
            outW = M_W;
        }

        private void Calc2D(ref double outU, ref double outV, ref double outW, double inUV1, double inVW1, double inWU1, double inUV2, double inVW2, double inWU2)
        {
            double D_UV = 0;
            double D_VW = 0;
            double D_WU = 0;

            double D_U = 0;
            double D_V = 0;
            double D_W = 0;

            outU = 0;
            outV = 0;
            outW = 0;

            // A zero divisor in any position leaves all three ratio outputs at 0 rather than
            // producing infinities.
            if (Math.Abs(inUV2) > 0 && Math.Abs(inVW2) > 0 && Math.Abs(inWU2) > 0)
            {
                D_UV = inUV1 / inUV2;
                D_VW = inVW1 / inVW2;
                D_WU = inWU1 / inWU2;

                Std3(ref D_UV, ref D_VW, ref D_WU);

                UV_VW_WU_to_U_V_W(ref D_U, ref D_V, ref D_W, D_UV, D_VW, D_WU);
                Std3(ref D_U, ref D_V, ref D_W);

                outU = D_U;
                outV = D_V;
                outW = D_W;
            }
        }

        /// <summary>
        /// Both paths get the same six inputs and neither reads the other's outputs, so the order
        /// of the two calls has no effect.
        /// </summary>
        public void Calc2(ref double outU_M, ref double outV_M, ref double outW_M, ref double outU_D, ref double outV_D, ref double outW_D, double inUV1, double inVW1, double inWU1, double inUV2, double inVW2, double inWU2)
        {
            Calc2M(ref outU_M, ref outV_M, ref outW_M, inUV1, inVW1, inWU1, inUV2, inVW2, inWU2);
            Calc2D(ref outU_D, ref outV_D, ref outW_D, inUV1, inVW1, inWU1, inUV2, inVW2, inWU2);
        }

        private const int WaveSizeLimitMIN = 101;

        public TimeSpan[] ProcessTimeA1 = new TimeSpan[20];
        public TimeSpan[] ProcessTimeA2 = new TimeSpan[20];
    }
}
