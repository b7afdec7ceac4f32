/*
 * Reads one measurement from the instrument over a CLASS_COMM port and stores it in the Set1 part
 * of a CLASS_L_R_Set. One method sends a single compound SCPI-style query and parses its answers
 * into rise, zero-cross, sampling, voltage, peak, charge and capacitance fields. The other fetches
 * the channel 1 waveform as a binary block and converts it to floats. Both methods check IsReady
 * before each step and call SetError on a malformed reply, and both return 0 on success or -1
 * otherwise.
 */
using System;
using System.Globalization;
using CCOMM;
using CDataSet;

namespace CL_R_CALC_SET_1
{
    internal class CLASS_L_R_CALC_SET_1
    {
        /// <summary>
        /// The port comes from the caller, so its ready and error state is shared with every other
        /// holder of the same instance.
        /// </summary>
        private CLASS_COMM FMR_CommPort;

        public CLASS_L_R_CALC_SET_1(CLASS_COMM inCommPort)
        {
            FMR_CommPort = inCommPort;
        }

        public int Get_RisePosAve_CrossPos1st_Sampling_MaxMinPeak1Peak2Volt_ChargedVolt_InternalCs_InternalRs(ref CLASS_L_R_Set outpL_R_Set, int inVOLT_ADJUST_TYPE)
        {
            string[] AnswerStr = { "", "", "", "", "", "", "", "" };
            int ErrCode = 0;

            int Rise10 = -1;
            int Rise30 = -1;
            int Rise50 = -1;
            int RisePosAve = -1;
            int CrossPosition = -1;
            int SamplingIndex = -1;
            int INTERNAL_CAPACITY = -1;

            double OutputVolt = -1;
            double VoltAdjustM = -1;
            double VoltAdjustA = -1;

            double Sampling = -1;
            double MaxVolt = 0;
            double MinVolt = 0;
            double Peak1Volt = 0;
            double Peak2Volt = 0;
            double ChargedVolt = -1;
            double InternalCs = -1;
            double InternalRs = -1;

            double wkValue = 0;
            
            // Every output field is first set to a placeholder (-1, or 0 for the voltages). A
            // reply that fails to parse then leaves a recognisable value instead of data from an
            // earlier measurement.
            outpL_R_Set.Set1.Rise10Per = Rise10;
            outpL_R_Set.Set1.Rise30Per = Rise30;
            outpL_R_Set.Set1.Rise50Per = Rise50;
            outpL_R_Set.Set1.CrossZERO = CrossPosition;
            outpL_R_Set.Set1.SamplingIndex = SamplingIndex;
            outpL_R_Set.Set1.INTERNAL_CAPACITY = INTERNAL_CAPACITY;

            outpL_R_Set.Set1.OutputVolt = OutputVolt;
            outpL_R_Set.Set1.VoltAdjustManualRatio = VoltAdjustM;
            outpL_R_Set.Set1.VoltAdjustAutoRatio = VoltAdjustA;

            outpL_R_Set.Set1.RisePos10 = Rise10;
            outpL_R_Set.Set1.RisePosAve = RisePosAve;
            outpL_R_Set.Set1.CrossPos1st = CrossPosition;
            outpL_R_Set.Set1.Sampling = Sampling;
            outpL_R_Set.Set1.MaxVolt = MaxVolt;
            outpL_R_Set.Set1.MinVolt = MinVolt;
            outpL_R_Set.Set1.Peak1Volt = Peak1Volt;
            outpL_R_Set.Set1.Peak2Volt = Peak2Volt;
            outpL_R_Set.Set1.ChargedVolt = ChargedVolt;
            outpL_R_Set.Set1.InternalCs = InternalCs;
            outpL_R_Set.Set1.InternalRs = InternalRs;


            if (FMR_CommPort.IsReady())
            {
                // A positive adjust type adds an eighth query for the adjust rate. Otherwise only
                // seven answers are requested and AnswerStr[7] keeps its initial empty string.
                if (inVOLT_ADJUST_TYPE > 0)
                {
                    FMR_CommPort.ReciveCommand(":FETCh:NODe? RISE;:FETCh:NODe? ZEROCROSS;:RANGe?;:FETCh:PULSe?;:FETCh? PEAK;:LEVel:VOLTage?;:SYSTem:CAPacitance?;:FETCh:VOLTage:ADJust:RATE?", ref AnswerStr, 8, FMR_CommPort.TIMEOUT.COMMON);
                }
                else
                {
                    FMR_CommPort.ReciveCommand(":FETCh:NODe? RISE;:FETCh:NODe? ZEROCROSS;:RANGe?;:FETCh:PULSe?;:FETCh? PEAK;:LEVel:VOLTage?;:SYSTem:CAPacitance?", ref AnswerStr, 7, FMR_CommPort.TIMEOUT.COMMON);
                }
            }
            else
            {
                ErrCode = -1;
            }

            // Answers are parsed in query order: [0] rise, [1] zero cross, [2] range, [3] pulse,
            // [4] peak, [5] level voltage, [6] capacitance, [7] adjust rate.
            if (FMR_CommPort.IsReady())
            {
                string[] buff1 = AnswerStr[0].Split(',');
                // The reply must have at least eight fields, but only fields 1 to 3 are used.
                if (buff1.Length >= 8)
                {
                    Rise10 = Convert.ToInt32(buff1[1], CultureInfo.InvariantCulture);
                    Rise30 = Convert.ToInt32(buff1[2], CultureInfo.InvariantCulture);
                    Rise50 = Convert.ToInt32(buff1[3], CultureInfo.InvariantCulture);
                    RisePosAve = Convert.ToInt32(buff1[1], CultureInfo.InvariantCulture);
                    RisePosAve += Convert.ToInt32(buff1[2], CultureInfo.InvariantCulture);
                    RisePosAve += Convert.ToInt32(buff1[3], CultureInfo.InvariantCulture);
                    // Integer division truncates: 100, 130 and 161 sum to 391 and average to 130.
                    RisePosAve = RisePosAve / 3;

                    outpL_R_Set.Set1.Rise10Per = Rise10;
                    outpL_R_Set.Set1.Rise30Per = Rise30;
                    outpL_R_Set.Set1.Rise50Per = Rise50;
                    outpL_R_Set.Set1.RisePos10 = Rise10;
                    outpL_R_Set.Set1.RisePosAve = RisePosAve;
                }
                else
                {
                    FMR_CommPort.SetError();
                    ErrCode = -1;
                }
            }

            if (FMR_CommPort.IsReady())
            {
                string[] buff1 = AnswerStr[1].Split(',');
                // Only the first of at least ten fields is taken, as the first crossing position.
                if (buff1.Length >= 10)
                {
                    CrossPosition = Convert.ToInt32(buff1[0], CultureInfo.InvariantCulture);
                    outpL_R_Set.Set1.CrossZERO = CrossPosition;
                    outpL_R_Set.Set1.CrossPos1st = CrossPosition;
                }
                else
                {
                    FMR_CommPort.SetError();
                    ErrCode = -1;
                }
            }

            if (FMR_CommPort.IsReady())
            {
                string[] buff1 = AnswerStr[2].Split(',');
                if (buff1.Length >= 1)
                {
                    SamplingIndex = Convert.ToInt32(buff1[0], CultureInfo.InvariantCulture);
                    // Range index 1 to 5 selects 10, 20, 50, 100 or 200 million. Any other index
                    // gives 1, so Sampling is never 0.
                    switch (SamplingIndex)
                    {
                        case 1:
                            Sampling = 10000000;
                            break;
                        case 2:
                            Sampling = 20000000;
                            break;
                        case 3:
                            Sampling = 50000000;
                            break;
                        case 4:
                            Sampling = 100000000;
                            break;
                        case 5:
                            Sampling = 200000000;
                            break;
                        default:
                            Sampling = 1;
                            break;
                    }
                    outpL_R_Set.Set1.SamplingIndex = SamplingIndex;
                    outpL_R_Set.Set1.Sampling = Sampling;
                }
                else
                {
                    FMR_CommPort.SetError();
                    ErrCode = -1;
                }
            }

            if (FMR_CommPort.IsReady())
            {
                string[] buff1 = AnswerStr[3].Split(',');
                if (buff1.Length >= 4)
                {
                    // Fields 2 and 3 of the pulse reply hold the maximum and minimum; fields 0 and
                    // 1 are ignored.
                    MaxVolt = Convert.ToDouble(buff1[2], CultureInfo.InvariantCulture);
                    MinVolt = Convert.ToDouble(buff1[3], CultureInfo.InvariantCulture);
                    outpL_R_Set.Set1.MaxVolt = MaxVolt;
                    outpL_R_Set.Set1.MinVolt = MinVolt;
                }
                else
                {
                    FMR_CommPort.SetError();
                    ErrCode = -1;
                }
            }

            if (FMR_CommPort.IsReady())
            {
                string[] buff1 = AnswerStr[4].Split(',');
                if (buff1.Length >= 2)
                {
                    Peak1Volt = Convert.ToDouble(buff1[0], CultureInfo.InvariantCulture);
                    Peak2Volt = Convert.ToDouble(buff1[1], CultureInfo.InvariantCulture);
                    // A peak of exactly 0 falls back to the maximum or minimum parsed just before.
                    // This is why the pulse block must run before this one.
                    if (Peak1Volt == 0)
                    {
                        Peak1Volt = MaxVolt;
                    }
                    if (Peak2Volt == 0)
                    {
                        Peak2Volt = MinVolt;
                    }
                    outpL_R_Set.Set1.Peak1Volt = Peak1Volt;
                    outpL_R_Set.Set1.Peak2Volt = Peak2Volt;
                }
                else
                {
                    FMR_CommPort.SetError();
                    ErrCode = -1;
                }
            }

            if (FMR_CommPort.IsReady())
            {
                string[] buff1 = AnswerStr[5].Split(',');
                string[] buff2 = AnswerStr[7].Split(',');
                // With adjust type 0, AnswerStr[7] is still the empty string. Split then returns
                // one empty element, so the length check passes and buff2 is never read.
                if ((buff1.Length >= 1) && (buff2.Length >= 1))
                {
                    double buff_Volt_1;
                    double buff_Volt_2;
                    if (inVOLT_ADJUST_TYPE == 0)
                    {
                        buff_Volt_1 = Convert.ToDouble(buff1[0], CultureInfo.InvariantCulture);
                        buff_Volt_2 = 1;
                    }
                    else
                    {
                        buff_Volt_1 = Convert.ToDouble(buff1[0], CultureInfo.InvariantCulture);
                        buff_Volt_2 = Convert.ToDouble(buff2[0], CultureInfo.InvariantCulture);
                    }
                    // The charged voltage is the level times the adjust ratio, rounded half away
                    // from zero to a whole number. For example, 200 × 1.0625 = 212.5 gives 213,
                    // and -12.5 gives -13.
                    wkValue = (buff_Volt_1 * buff_Volt_2);
                    if (wkValue < 0)
                    {
                        wkValue = -(int)((-wkValue) + 0.5);
                    }
                    else
                    {
                        wkValue = (int)(wkValue + 0.5);
                    }
                    ChargedVolt = wkValue;

                    outpL_R_Set.Set1.OutputVolt = buff_Volt_1;
                    outpL_R_Set.Set1.VoltAdjustManualRatio = buff_Volt_2;
                    // The auto ratio is not queried here and is always stored as 1.
                    outpL_R_Set.Set1.VoltAdjustAutoRatio = 1;
                    outpL_R_Set.Set1.ChargedVolt = ChargedVolt;
                }
                else
                {
                    FMR_CommPort.SetError();
                    ErrCode = -1;
                }
            }


            if (FMR_CommPort.IsReady())
            {
                string[] buff1 = AnswerStr[6].Split(',');
                if (buff1.Length >= 1)
                {
                    InternalCs = Convert.ToDouble(buff1[0], CultureInfo.InvariantCulture);
                    // The capacitance is divided by 1e-9 and rounded half up to an integer. For
                    // example, 4.7e-9 gives 4.7 + 0.5 = 5.2, which is stored as 5.
                    outpL_R_Set.Set1.INTERNAL_CAPACITY = (int)(InternalCs / 1e-9 + 0.5);
                    outpL_R_Set.Set1.InternalCs = InternalCs;
                }
                else
                {
                    FMR_CommPort.SetError();
                    ErrCode = -1;
                }
            }

            // InternalRs comes from a constant and is written even when an earlier step failed.
            outpL_R_Set.Set1.InternalRs = CLASS_L_R_Set.CLASS_L_R_Constant.INTERNAL_RS;

            return ErrCode;
        }

        /// <summary>
        /// Reads channel 1 voltage samples as an IEEE 488.2 definite-length block: '#', the digit
        /// count '7', seven ASCII digits giving the byte count, the data bytes, then two trailing
        /// bytes. ErrCode stays -1 unless every stage, including the trailing read, succeeds.
        /// </summary>
        public int GetWaveData(ref CLASS_L_R_Set outpL_R_Set)
        {
            int ErrCode = -1;
            int WaveformLength = 0;
            int i;

            if (FMR_CommPort.IsReady())
            {
                FMR_CommPort.SendCommand(":FETCh:WAVeform? 1,VOLTage,BINARY");
            }
            if (FMR_CommPort.IsReady())
            {
                byte[] buff01 = new byte[2];

                if (FMR_CommPort.ReciveBinary(2, buff01, FMR_CommPort.TIMEOUT.COMMON) != 2)
                {
                    FMR_CommPort.SetError();
                }
                // Any bytes other than '#' followed by '7' mean the reply is not a block with a
                // seven-digit length, so the later stages are skipped.
                if (buff01[0] != '#')
                {
                    FMR_CommPort.SetError();
                }
                if (buff01[1] != '7')
                {
                    FMR_CommPort.SetError();
                }
            }

            if (FMR_CommPort.IsReady())
            {
                byte[] buff02 = new byte[7];

                if (FMR_CommPort.ReciveBinary(7, buff02, FMR_CommPort.TIMEOUT.COMMON) != 7)
                {
                    FMR_CommPort.SetError();
                }
                else
                {
                    WaveformLength = int.Parse("" +
                    Convert.ToChar(buff02[0]) +
                    Convert.ToChar(buff02[1]) +
                    Convert.ToChar(buff02[2]) +
                    Convert.ToChar(buff02[3]) +
                    Convert.ToChar(buff02[4]) +
                    Convert.ToChar(buff02[5]) +
                    Convert.ToChar(buff02[6]));
                }
                // The byte count is limited to the 32004-byte receive buffer and, at four bytes
                // per sample, to the capacity of OrgWaveData. A count over either limit becomes 0
                // and raises an error.
                if ((WaveformLength < 0) || (WaveformLength > 32004) || ((WaveformLength / 4) > outpL_R_Set.Set1.OrgWaveData.Length))
                {
                    WaveformLength = 0;
                    FMR_CommPort.SetError();
                }
            }

            if (FMR_CommPort.IsReady())
            {
                CDefineEndianConvert.T_ByteFloat tByteFloat;
                tByteFloat = new CDefineEndianConvert.T_ByteFloat();

                byte[] buff01 = new byte[32004];
                int RCV_BYTES = FMR_CommPort.ReciveBinary(WaveformLength, buff01, FMR_CommPort.TIMEOUT.COMMON);

                if (RCV_BYTES == WaveformLength)
                {
                    int RD_POS = 0;
                    int WR_POS = 0;
                    // From here on, WaveformLength counts samples rather than bytes: 32004 bytes
                    // give 8001 floats, and any remainder below 4 bytes is dropped.
                    WaveformLength = RCV_BYTES / 4;

                    for (i = 0; i < WaveformLength; i++)
                    {
                        // Each group of four bytes is stored with its first byte in Byte3 and its
                        // last in Byte0 before Float reads the assembled value.
                        tByteFloat.Byte3 = buff01[RD_POS++];
                        tByteFloat.Byte2 = buff01[RD_POS++];
                        tByteFloat.Byte1 = buff01[RD_POS++];
                        tByteFloat.Byte0 = buff01[RD_POS++];
                        outpL_R_Set.Set1.OrgWaveData[WR_POS++] = tByteFloat.Float;
                    }
                }
                else
                {
                    FMR_CommPort.SetError();
                }
            }
            if (FMR_CommPort.IsReady())
            {
                byte[] buff01 = new byte[2];

                // Only the number of trailing bytes is checked, not their values.
                if (FMR_CommPort.ReciveBinary(2, buff01, FMR_CommPort.TIMEOUT.COMMON) == 2)
                {
                    ErrCode = 0;
                }
                else
                {
                    FMR_CommPort.SetError();
                }
            }

            // After a full read this is the sample count that callers use to size their copies of
            // OrgWaveData.
            outpL_R_Set.Set1.OrgWaveLength = WaveformLength;

            return ErrCode;
        }
    }
}
