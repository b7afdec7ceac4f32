/*
 * Drives FormMain through whole jobs as a user would. Each test builds its state with Bench, Ui
 * and Run, answers the dialogs the program opens from a ui.OnDialog callback, and then checks
 * labels, charts, saved settings and the messages the program showed. The callback gets each form
 * as it opens and may fill it in, click its buttons or close it, while ui.Answer gives a form a
 * plain DialogResult. Run.AfterStart and Run.AfterARun hand over a started program or one after a
 * run, and the latter also takes a coil string and a settings callback.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace ST4030A_DEMO_APP.Tests
{
    /// <summary>
    /// The program's jobs, done as a user would, through FormMain against the instrument
    /// stand-in on a pty.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Parses with the invariant culture so that a label such as 1.000 reads the same under any
        /// machine locale.
        /// </summary>
        static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);

        [Fact]
        public void Start_AsksTheLanguageOnce_AndEveryTextFollowsIt() => Run.Sta(() =>
        {
            using (var bench = new Bench())
            using (var ui = new Ui())
            {
                bench.Instrument();
                // Counts only the language question; every other dialog is answered with OK.
                int asked = 0;
                ui.OnDialog = f =>
                {
                    if (!(f is FormSelectLanguage)) return ui.Answer(f, DialogResult.OK);
                    asked++;
                    Ui.Find<Button>(f, "buttonJapanese").PerformClick();
                    return true;
                };
                FormMain fm = Run.Start();
                Assert.Equal("測定開始", fm.ButtonSTART.Text);
                Assert.Equal("印加電圧", fm.LabelTitleVoltage.Text);
                Assert.Equal("ヘルプ(&H)", fm.MainMenuStrip.Items[0].Text);
                fm.Close();

                // The second start must not ask again yet must stay in Japanese, so the choice
                // made the first time has to have been stored.
                fm = Run.Start();
                Assert.Equal(1, asked);
                Assert.Equal("測定開始", fm.ButtonSTART.Text);
                fm.Close();
            }
        });

        [Fact]
        public void Start_ClosingTheLanguageQuestionEndsTheProgram() => Run.Sta(() =>
        {
            using (var bench = new Bench())
            using (var ui = new Ui())
            {
                // The language form is closed with its window button instead of being answered,
                // and that alone must end the program.
                ui.OnDialog = f => { if (f is FormSelectLanguage) f.Close(); return true; };
                FormMain fm = Run.Start();
                Assert.True(Run.Ended(fm));
            }
        });

        [Fact]
        public void FindInstrument_TheChosenPortIsTriedAgain() => Run.Sta(() =>
        {
            using (var bench = new Bench())
            using (var ui = new Ui())
            {
                bench.Instrument();
                Run.English();
                // Port 7 is stored beforehand, so the port dialog first opens on 7. The callback
                // picks 2, which also fails, the dialog reopens on 2, and the second pick, 1, is
                // the port that answers.
                Run.Ini("COMMPORTNO", "7");
                string asked = null;
                var startedAt = new List<decimal>();
                ui.OnDialog = f =>
                {
                    if (!(f is FormSelectCommPort)) return ui.Answer(f, DialogResult.OK);
                    asked = Ui.Find<TextBox>(f, "textBoxMessage").Text;
                    var portNo = Ui.Find<NumericUpDown>(f, "UpDownPortNo");
                    startedAt.Add(portNo.Value);
                    portNo.Value = startedAt.Count == 1 ? 2 : 1;
                    Ui.Find<Button>(f, "buttonSET").PerformClick();
                    return true;
                };
                FormMain fm = Run.Start();
                Assert.StartsWith("Unable to communicate with ST4030A.", asked);
                Assert.Equal(new decimal[] { 7, 2 }, startedAt);
                Assert.False(Run.Ended(fm));
                Assert.Equal("1", fm.CommPortNoStr);
                Assert.Equal(4200, fm.VOLTAGE_MAX_LIMIT);
                fm.Close();
            }
        });

        [Theory]
        [InlineData("port dialog closed with X")]
        [InlineData("settings question cancelled")]
        public void FindInstrument_XOrCancelEndsTheProgram(string how) => Run.Sta(() =>
        {
            using (var bench = new Bench())
            using (var ui = new Ui())
            {
                bench.Instrument();
                Run.English();
                // Only the port case stores a port first; without one, the program first shows the
                // settings question checked below, and Cancel there ends it.
                if (how.StartsWith("port")) Run.Ini("COMMPORTNO", "7");
                ui.OnDialog = f =>
                {
                    if (f is FormSelectCommPort) { f.Close(); return true; }
                    return ui.Answer(f, DialogResult.Cancel);
                };
                FormMain fm = Run.Start();
                Assert.True(Run.Ended(fm));
                if (!how.StartsWith("port")) Assert.StartsWith("ST4030A settings will be initialized.", ui.Messages.Single());
            }
        });

        [Fact]
        public void Voltage_OptionalEntryReachesTheButtonAndTheInstrument_AndFiftyIsRefused() => Run.AfterStart((fm, ui) =>
        {
            string refused = null;
            bool stayedOpen = false;
            ui.OnDialog = f =>
            {
                // Button10Key on the question form leads to FormVoltInput, where 50 V must be
                // refused with the form left open before 250 V is accepted.
                if (f is FormQuestion) { Ui.Find<Button>(f, "Button10Key").PerformClick(); return true; }
                var input = f as FormVoltInput;
                if (input == null) return ui.Answer(f, DialogResult.OK);
                input.textBoxVoltage.Text = "50";
                input.ButtonOK.PerformClick();
                refused = input.LabelError.Text;
                stayedOpen = input.Visible && input.DialogResult != DialogResult.OK;
                input.textBoxVoltage.Text = "250";
                input.ButtonOK.PerformClick();
                return true;
            };
            fm.ButtonVoltage.PerformClick();
            Assert.Equal("Enter a voltage within the range.", refused);
            Assert.True(stayedOpen);
            Assert.Equal("250 V", fm.ButtonVoltage.Text);

            // Index 0 is the first degauss choice; the run that follows uses the 250 V just
            // entered.
            fm.ComboBoxDegaussNum.SelectedIndex = 0;
            Run.Measure(fm);
            // With INTERNAL adjustment the fitted initial voltage is the charge voltage sent.
            Assert.Equal(250.0, fm.Result_COIL.COIL.MeasuredDataCOIL.DataSetCOIL.AVE.FittingV, 0);
        });

        [Fact]
        public void Voltage_LongPressReprogramsAPreset_AndShortPressPicksIt() => Run.AfterStart((fm, ui) =>
        {
            var held = Stopwatch.StartNew();
            int stage = 0;
            ui.OnDialog = f =>
            {
                var input = f as FormVoltInput;
                if (input != null) { input.textBoxVoltage.Text = "300"; input.ButtonOK.PerformClick(); return true; }
                if (!(f is FormQuestion)) return false;
                Button preset = Ui.Find<Button>(f, "ButtonCustomV2");
                // Each call advances one stage. The callback presses the preset and keeps it held
                // past 1.5 s across later calls, so the long press opens the entry that stores 300
                // V. It then releases, checks the preset's text and presses briefly to pick it.
                if (stage == 0) { Ui.Mouse(preset, "OnMouseDown"); held.Restart(); stage = 1; }
                else if (stage == 1 && held.ElapsedMilliseconds > 1500) { stage = 2; Ui.Mouse(preset, "OnMouseUp"); }
                else if (stage == 2) { Assert.Equal("300 V", preset.Text); stage = 3; Ui.Mouse(preset, "OnMouseDown"); Ui.Mouse(preset, "OnMouseUp"); }
                return true;
            };
            fm.ButtonVoltage.PerformClick();
            Assert.Equal(300, fm.CustomVoltage_2);
            Assert.Equal("300 V", fm.ButtonVoltage.Text);
        });

        [Fact]
        public void Settings_TheChosenCountsAdjustTypeAndSamplingAreTheOnesTheRunUses() => Run.AfterARun((fm, ui) =>
        {
            // The settings callback below is given before the run, and these labels and the one
            // chart point per pulse must follow it.
            Assert.Equal("20", fm.LabelResultPulseNum.Text);
            Assert.Equal("5", fm.LabelResultDegaussNum.Text);
            Assert.Equal("1st peak", fm.LabelResultAdjustType.Text);
            Assert.Equal("100 MHz", fm.LabelResultSampling.Text);
            Assert.Equal(20, fm.chartRealLrALL.Series["COIL"].Points.Count);
        }, settings: fm =>
        {
            fm.ComboBoxPulseNum.SelectedIndex = 1;      // 20
            fm.ComboBoxAdjustType.SelectedIndex = 1;    // TOP
            fm.ComboBoxSampling.SelectedIndex = 4;      // 100 MHz
        });

        [Theory]
        [InlineData("1e-3 5 0", 1.0, 5.0)]
        [InlineData("10e-3 20 0", 10.0, 20.0)]
        public void Start_ShowsTheCoilsLAndR_AndPlotsEveryPulse(string coil, double milliHenry, double ohm) => Run.AfterARun((fm, ui) =>
        {
            // Averages are shown in mH with three decimals, so 1 mH reads 1.000, while MAX L and
            // MIN R are parsed and compared to two places.
            Assert.Equal(milliHenry.ToString("##0.000"), fm.labelResultAve_L.Text);
            Assert.Equal(ohm.ToString("##0.000"), fm.labelResultAve_R.Text);
            Assert.Equal(milliHenry, Number(fm.labelResultMax_L.Text), 2);
            Assert.Equal(ohm, Number(fm.labelResultMin_R.Text), 2);
            Series points = fm.chartRealLrALL.Series["COIL"];
            Assert.Equal(10, points.Points.Count);
            // Each pulse's point sits at its fitted L in mH, so all ten share the model's value.
            Assert.All(points.Points, p => Assert.Equal(milliHenry, p.XValue, 2));
            Assert.True(fm.ButtonCOPY.Enabled && fm.ButtonWAVE.Enabled);
        }, coil);

        [Theory]
        [InlineData("short", "Short circuit.")]
        [InlineData("open", "Disconnection.")]
        public void Faults_AShortedOrOpenCoilEndsTheRunWithItsMessage(string coil, string message) => Run.AfterARun((fm, ui) =>
        {
            Assert.Equal(message, ui.Messages.Last());
            Assert.True(fm.ButtonSTART.Enabled && fm.ButtonVoltage.Visible);
            Assert.False(fm.ButtonABORT.Enabled || fm.ButtonCOPY.Enabled || fm.ButtonWAVE.Enabled);
        }, coil);

        [Fact]
        public void Faults_CancelAtTheLeadsQuestionOrABORTInterruptsTheRun() => Run.AfterStart((fm, ui) =>
        {
            // Only the question starting with Connect is cancelled; any form that is not a
            // FormBigMessageDialog gets false from the callback.
            ui.OnDialog = f => f is FormBigMessageDialog question
                && ui.Answer(f, question.textBoxMessage.Text.StartsWith("Connect") ? DialogResult.Cancel : DialogResult.OK);
            Run.Measure(fm);
            Assert.Equal("Measurement interrupted.", ui.Messages.Last());
            Assert.True(fm.ButtonSTART.Enabled);

            ui.OnDialog = f => ui.Answer(f, DialogResult.OK);
            fm.ComboBoxDegaussNum.SelectedIndex = 0;
            // The largest pulse count keeps the run going long enough to press ABORT once more
            // than two pulses are stored.
            fm.ComboBoxPulseNum.SelectedIndex = fm.ComboBoxPulseNum.Items.Count - 1;
            fm.ButtonSTART.PerformClick();
            Run.Until(() => fm.Result_COIL.COIL.MeasuredDataCOIL.DataNum > 2);
            fm.ButtonABORT.PerformClick();
            Run.Until(() => fm.ButtonSTART.Enabled);
            Assert.Equal("Measurement interrupted.", ui.Messages.Last());
            Assert.True(fm.ButtonVoltage.Visible && !fm.ButtonABORT.Enabled);
        });

        [Fact]
        public void ChartRange_ZoomNormalWideSwitchTheAxisLimits() => Run.AfterARun((fm, ui) =>
        {
            // The default run's coil is 1 mH and 5 ohm, so ZOOM must frame those values closely,
            // NORMAL must enclose ZOOM, and WIDE must start both axes at 0 and reach past NORMAL.
            Axis x = fm.chartRealLrALL.ChartAreas["ChartArea"].AxisX;
            Axis y = fm.chartRealLrALL.ChartAreas["ChartArea"].AxisY;

            double[] Limits() => new[] { x.Minimum, x.Maximum, y.Minimum, y.Maximum };

            fm.RadioButtonGraphZoom.Checked = true;
            double[] zoom = Limits();
            Assert.Equal(new[] { fm.xMinZOOM, fm.xMaxZOOM, fm.yMinZOOM, fm.yMaxZOOM }, zoom);
            Assert.InRange(zoom[0], 0.98, 1.0);
            Assert.InRange(zoom[1], 1.0, 1.12);
            Assert.InRange(zoom[2], 4.9, 5.0);
            Assert.InRange(zoom[3], 5.0, 5.2);
            fm.RadioButtonGraphNormal.Checked = true;
            double[] normal = Limits();
            Assert.Equal(new[] { fm.xMinWIDE, fm.xMaxWIDE, fm.yMinWIDE, fm.yMaxWIDE }, normal);
            Assert.True(normal[0] < zoom[0] && normal[1] >= zoom[1] && normal[2] < zoom[2] && normal[3] > zoom[3]);
            fm.RadioButtonGraphWide.Checked = true;
            double[] wide = Limits();
            Assert.Equal(new[] { fm.xMinWHOLE, fm.xMaxWHOLE, fm.yMinWHOLE, fm.yMaxWHOLE }, wide);
            Assert.True(wide[0] == 0 && wide[2] == 0 && wide[1] > normal[1] && wide[3] > normal[3]);
        });

        [Fact]
        public void Wave_ShowsTheFirstMeasuredWave_AndTheCalculatedOneWithTheCheckBox() => Run.AfterARun((fm, ui) =>
        {
            fm.ButtonWAVE.PerformClick();
            Run.Events();
            Chart chart = fm.formShowWaves.chartWavesA;
            Series measured = chart.Series["COIL_L"], calculated = chart.Series["COIL_C"];
            Assert.Equal(8001, measured.Points.Count);
            // The measured series is row 0 of the stored raw waves, which is the first pulse.
            Assert.Equal(fm.Result_COIL.COIL.MeasuredDataCOIL.RawWaveVData[0, 101], measured.Points[101].YValue);
            Assert.False(calculated.IsVisibleInLegend);
            // Before the check box is ticked, the calculated series exists but is hidden: it is
            // left out of the legend and has a zero-width line, which the chart skips.
            Assert.Equal(0, calculated.BorderWidth);

            fm.formShowWaves.CheckBoxCalcWave.Checked = true;
            // Both series are read again by name after the check box changes, instead of through
            // the earlier references.
            calculated = chart.Series["COIL_C"];
            Assert.True(calculated.IsVisibleInLegend && calculated.BorderWidth == 1);
            measured = chart.Series["COIL_L"];
            // Every one of the 8001 samples of the calculated wave must match the measured one to
            // one decimal place.
            Assert.All(Enumerable.Range(0, 8001), i => Assert.Equal(measured.Points[i].YValue, calculated.Points[i].YValue, 1));
            fm.formShowWaves.Close();
        });

        [Fact]
        public void Copy_PutsTheResultTableOnTheClipboard() => Run.AfterARun((fm, ui) =>
        {
            fm.ButtonCOPY.PerformClick();
            string table = Clipboard.GetText();
            // Rows are tab-separated, with quoted labels and units, values in four-decimal E
            // notation and CR LF line ends.
            Assert.Contains("\"L(AVG)\"\t1.0000E-003\t\"[ H ]\"\t\"Estimated inductance.\"\r\n", table);
            Assert.Contains("\"R(MIN)\"\t5.0000E+000\t\"[ ohm ]\"\r\n", table);
            Assert.Contains("\"Measurement pulses\"\t10\r\n", table);
        });

        [Fact]
        public void HelpVersion_ShowsTheProgramsVersion() => Run.AfterStart((fm, ui) =>
        {
            string shown = null;
            // The callback reads the version form and closes it; the form is opened from the first
            // item under the first menu, Help.
            ui.OnDialog = f =>
            {
                var version = f as FormVersion;
                if (version == null) return false;
                shown = version.LabelProduct.Text + " / " + version.LabelVersion.Text;
                version.Close();
                return true;
            };
            ((ToolStripMenuItem)fm.MainMenuStrip.Items[0]).DropDownItems[0].PerformClick();
            Assert.Equal("ST4030A L R for Coil Demo Application / Version 0.33", shown);
        });

        [Fact]
        public void Closing_SavesTheSettings_AndTheNextStartRestoresThem() => Run.Sta(() =>
        {
            using (var bench = new Bench())
            using (var ui = new Ui())
            {
                bench.Instrument();
                Run.English();
                FormMain fm = Run.Start();
                // Pressing CANCEL on the voltage question must already write the custom voltage to
                // the ini file, before the program closes.
                fm.CustomVoltage_3 = 777;
                ui.OnDialog = f =>
                {
                    if (f is FormQuestion) { Ui.Find<Button>(f, "ButtonCANCEL").PerformClick(); return true; }
                    return ui.Answer(f, DialogResult.OK);
                };
                fm.ButtonVoltage.PerformClick();
                Assert.Equal("777", new CIniFile.CLASS_IniFile().GetString("SETTING", "CUSTOM_V_3", ""));

                // These indexes must come back after a restart as 30 pulses, 10 degauss, MAX and "
                // 50 MHz", whose leading space is part of the item text.
                fm.Question.Voltage = 1500;
                fm.ComboBoxPulseNum.SelectedIndex = 2;
                fm.ComboBoxDegaussNum.SelectedIndex = 1;
                fm.ComboBoxAdjustType.SelectedIndex = 2;
                fm.ComboBoxSampling.SelectedIndex = 3;
                fm.Close();

                fm = Run.Start();
                Assert.Equal("1500 V", fm.ButtonVoltage.Text);
                Assert.Equal(new[] { "30", "10", "MAX", " 50 MHz" },
                    new[] { fm.ComboBoxPulseNum.Text, fm.ComboBoxDegaussNum.Text, fm.ComboBoxAdjustType.Text, fm.ComboBoxSampling.Text });
                Assert.Equal(777, fm.CustomVoltage_3);
                Assert.Equal("START", fm.ButtonSTART.Text);
                fm.Close();
            }
        });
    }
}
