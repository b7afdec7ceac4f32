/*
 * Checks single rules under the jobs: the identity check on the instrument's reply, the serial
 * exchange, the binary wave block, per-pulse averaging, voltage adjustment in degauss and the
 * rounding of graph limits. Most tests script the bench to answer each command line with a fixed
 * reply and then call one class directly. The degauss ones reuse Run.AfterARun with a coil string
 * and settings.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ST4030A_DEMO_APP.Tests
{
    /// <summary>The rules the jobs rest on, where a job test does not already take them.</summary>
    public class RuleTests
    {
        /// <summary>
        /// The cases show these rules. ST4030A sets a 4200 V limit even when the maker is refused,
        /// while an unknown model or a reply short of a field leaves 3300. V9.05 and V1.05 are
        /// refused, while V1.20, V2.00 and V9.06 pass. Every refusal returns -1 with one message
        /// and opens the port dialog.
        /// </summary>
        [Theory]
        [InlineData("BRILAVEL,ST4030A,7,V2.00", 0, 4200, null)]
        [InlineData("BRILAVEL,ST4030,7,V1.20", 0, 3300, null)]
        [InlineData("BRILAVEL,ST4030A,7,V9.06", 0, 4200, null)]
        [InlineData("BRILAVEL,ST4030A,7,V9.05", -1, 4200, "Check the software version of the instrument.")]
        [InlineData("BRILAVEL,ST4030A,7,V1.05", -1, 4200, "Check the software version of the instrument.")]
        [InlineData("ACME,ST4030A,7,V2.00", -1, 4200, "This device is not supported.")]
        [InlineData("BRILAVEL,ST9999,7,V2.00", -1, 3300, "This device is not supported.")]
        [InlineData("BRILAVEL,ST4030A,V2.00", -1, 3300, "This device is not supported.")]
        public void CheckCommPort_MakerModelAndFirmwareRules(string idn, int expected, int maxLimit, string message) => Run.Sta(() =>
        {
            using (var bench = new Bench())
            using (var ui = new Ui())
            {
                // The script answers every line it reads with the same identity reply.
                bench.Script("while read l; do printf '%s\\r\\n' '" + idn + "'; done");
                var fm = new FormMain();
                // The language is set directly, so no language question is asked.
                fm.LangType.Value = CDefinesEtc.CLASS_LangType.ENGLISH;
                bool portDialog = false;
                ui.OnDialog = f =>
                {
                    if (f is FormSelectCommPort) { portDialog = true; f.Close(); return true; }
                    return ui.Answer(f, DialogResult.OK);
                };
                Assert.Equal(expected, fm.CheckCommPort());
                Assert.Equal(maxLimit, fm.VOLTAGE_MAX_LIMIT);
                Assert.Equal(message, ui.Messages.SingleOrDefault());
                Assert.Equal(expected != 0, portDialog);
                fm.Dispose();
            }
        });

        static CCOMM.CLASS_COMM Open()
        {
            var comm = new CCOMM.CLASS_COMM();
            comm.Open(new SerialPort("COM1", 38400) { ReadTimeout = 1000 });
            return comm;
        }

        [Fact]
        public void Comm_RepliesSplitIntoExactlyTheAskedFieldCount()
        {
            using (var bench = new Bench())
            {
                bench.Script("while read l; do printf '1;2\\r\\n'; done");
                var comm = Open();
                var answers = new string[3];
                // Each reply has two fields: asking for two fills the first two slots and leaves
                // the third null, while asking for three puts the port in its error state.
                comm.ReciveCommand("A?;B?", ref answers, 2, 5);
                Assert.True(comm.IsReady());
                Assert.Equal(new[] { "1", "2", null }, answers);
                comm.ReciveCommand("A?;B?;C?", ref answers, 3, 5);
                Assert.True(comm.IsError());
                comm.Close();
            }
        }

        [Fact]
        public void Comm_NoAnswerTimesOut()
        {
            using (var bench = new Bench())
            {
                // The bench reads the command and then stays silent for 2 s, past the 1 s
                // ReadTimeout, so the call returns the exception's type name.
                bench.Script("read l; sleep 2");
                var comm = Open();
                Assert.Equal("TimeoutException", comm.ReciveCommand("*IDN?", 1));
                Assert.False(comm.IsReady());
                comm.ClrError();
            }
        }

        // 1.5 and -2.25 as big-endian floats, then CR LF
        const string Floats = "\\077\\300\\000\\000\\300\\020\\000\\000\\r\\n";

        [Theory]
        [InlineData("#70000008" + Floats, 0, 2)]
        [InlineData("#60000008" + Floats, -1, 0)]
        [InlineData("#7", -1, 0)]       // no count digits arrive
        public void WaveBlock_HeaderCountAndBigEndianFloats(string block, int expected, int length)
        {
            using (var bench = new Bench())
            {
                bench.Script("read l; printf '" + block + "'; sleep 7");
                var comm = Open();
                var set = new CDataSet.CLASS_L_R_Set();
                Assert.Equal(expected, new CL_R_CALC_SET_1.CLASS_L_R_CALC_SET_1(comm).GetWaveData(ref set));
                Assert.Equal(length, set.Set1.OrgWaveLength);
                Assert.Equal(expected == 0 ? new[] { 1.5, -2.25 } : new[] { 0.0, 0.0 }, set.Set1.OrgWaveData.Take(2));
                comm.Close();
            }
        }

        [Fact]
        public void Acquisition_AFailedReplyEndsInAPortError_NotAnException()
        {
            using (var bench = new Bench())
            {
                bench.Script("while read l; do printf '1;2\\r\\n'; done");
                var comm = Open();
                var calc = new CLASS_L_R_CALC(comm);
                // Every reply is 1;2, which the acquisition cannot use, so it ends with the port
                // in error and the optimized L and R left at -1.
                calc.COIL_L_R(1);
                Assert.True(comm.IsError());
                Assert.Equal(new[] { -1.0, -1.0 }, new[] { calc.L_R_Set.Set5.OptimizedL, calc.L_R_Set.Set5.OptimizedR });
            }
        }

        [Fact]
        public void SetNewData_AveragesAndLimitsOverThePulses()
        {
            var data = new CDefines.CLASS_DataCOIL();
            foreach (double l in new[] { 2e-3, 1e-3, 4e-3 })
            {
                var set = new CDataSet.CLASS_L_R_Set();
                set.Set5.OptimizedL = l;
                set.Set5.OptimizedR = l * 1000;
                set.Set1.RisePosAve = 100;
                // The period is CrossPos1st - RisePosAve, here l * 10000 samples: 20, 10 and 40.
                set.Set1.CrossPos1st = 100 + (int)(l * 10000);
                data.SetNewData(set);
                // DataNum is raised after SetNewData, so each call sees the count of pulses
                // already stored.
                data.DataNum++;
            }
            Assert.Equal(7e-3 / 3, data.DataSetCOIL.AVE.FittingL, 12);
            Assert.Equal(new[] { 4e-3, 1e-3 }, new[] { data.DataSetCOIL.MAX.FittingL, data.DataSetCOIL.MIN.FittingL });
            Assert.Equal(new[] { 4.0, 1.0 }, new[] { data.DataSetCOIL.MAX.FittingR, data.DataSetCOIL.MIN.FittingR });
            Assert.Equal(23, data.DataSetCOIL.avePeriod);   // integer means: (20 + 10) / 2 = 15, (2 * 15 + 40) / 3 = 23
            // Period's fourth slot is never filled and still holds -1.
            Assert.Equal(new[] { 20, 10, 40, -1 }, data.Period.Take(4));
        }

        [Fact]
        public void Degauss_TopAdjustRaisesTheChargeToTheTestVoltage_AndAutoRaisesTheSampling() => Run.AfterARun((fm, ui) =>
        {
            // V0 = Vc * 10 / 11, so the first peak reaches 100 V once Vc is 110 V.
            Assert.Equal("110 V", fm.LabelInternalVoltage.Text);
            Assert.Equal(1.1, CDefines.CLASS_DataCOIL.VOLT_ADJUST_RATIO, 3);
            // With TOP adjust, the fitted V0 is the 100 V test voltage and C is the 1 nF stray
            // capacity from the coil string.
            Assert.Equal(100.0, fm.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.AVE.FittingV, 0);
            Assert.Equal(1e-9, fm.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.AVE.FittingC, 11);
            // AUTO sampling ends at 200 MHz for this coil.
            Assert.Equal("200 MHz", fm.LabelResultSampling.Text);
            Assert.Equal("1.000", fm.labelResultAve_L.Text);
        }, "1e-3 5 1e-9", fm =>
        {
            fm.ComboBoxAdjustType.SelectedIndex = 1;    // TOP
            fm.ComboBoxSampling.SelectedIndex = 0;      // AUTO
        });

        [Fact]
        public void Degauss_AnAdjustedVoltageAboveTheModelsLimitEndsTheRun() => Run.AfterARun((fm, ui) =>
        {
            Assert.Equal("Set voltage too high.", ui.Messages.Last());
            Assert.False(fm.ButtonCOPY.Enabled);
        }, "1e-3 5 1e-9", fm =>
        {
            // 4000 V raised by 1.1 gives 4400 V, above the 4200 V limit found for the ST4030A.
            fm.Question.Voltage = 4000;
            fm.ComboBoxAdjustType.SelectedIndex = 1;
        });

        /// <summary>
        /// GetGraphMax rounds up and GetGraphMin rounds down to the given count of leading digits:
        /// 0.37 at one digit gives 0.4 and 0.3, 123 at two gives 130 and 120, and 0 stays 0.
        /// </summary>
        [Theory]
        [InlineData(0.37, 1, 0.4, 0.3)]
        [InlineData(123.0, 2, 130.0, 120.0)]
        [InlineData(4.56, 2, 4.6, 4.5)]
        [InlineData(0.0, 2, 0.0, 0.0)]
        public void GraphLimits_RoundToTheLeadingDigits(double value, int digits, double max, double min)
        {
            Assert.Equal(max, CUtility.CLASS_Utility.GetGraphMax(value, digits), 9);
            Assert.Equal(min, CUtility.CLASS_Utility.GetGraphMin(value, digits), 9);
        }
    }
}
