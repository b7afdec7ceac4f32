// Stand-in for the impulse coil tester that the program drives over its serial line. It is
// started behind socat, which links a pty as COM<n> and hands the line to this process's
// standard input and output. It answers the commands and queries the program sends (CR LF
// lines, several queries in one line separated by ';'), and simulates a coil: each *TRG
// discharges the internal 10 nF, charged to level x adjust rate, into the coil (L, R) with its
// stray capacitance, and every FETCh answer is computed from that wave. A command it does not
// know sets the event status. The ST9000 licence is always "OFF".
//
// Usage: mono Instrument.exe [L [R [C]]] | short | open       (default: 1e-3 5 0)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Instrument
{
    public class Coil
    {
        public enum Kind { Coil, Short, Open }
        public Kind Type = Kind.Coil;
        public double L = 1e-3, R = 5.0, C = 0.0;
    }

    public class Tester
    {
        const double Cs = 10e-9;
        const int RecordLength = 8001;
        const double JumpAt = 100.4;   // the pulse starts between samples 100 and 101
        static readonly double[] SamplingHz = { 0, 10e6, 20e6, 50e6, 100e6, 200e6 };
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // Long forms of the keywords; a short form is the long one cut at its last capital.
        static readonly string[] Keywords = { "SYSTem", "LICense", "CAPacitance", "RESet", "FETCh",
            "NODe", "PULSe", "STATus", "WAVeform", "VOLTage", "ADJust", "MANual", "RATE", "RANGe",
            "LEVel", "TABLe", "SAVE", "NAME", "SELect", "CLEar", "REName", "REF", "VALid", "MODE",
            "PERiod", "CONTinuous", "RECord", "LENGth", "TRIGger", "DELay", "OPEN", "ERRor",
            "CHECk", "POSition", "RESTriction", "RISetime", "AREA", "DIFF", "FLUTter", "LAPLacian",
            "LCRC", "ENABle", "SAMPle", "AUTO", "DISPlay", "GRAPh", "SETTing", "ESE0", "ESE1",
            "ESR0", "ESR1" };

        readonly Coil coil;
        readonly Stream output;
        int esr, level = 100, charge = 100, range = 1, status = 1;
        readonly bool[] tableSaved = new bool[256];
        readonly string[] tableName = Enumerable.Repeat("", 256).ToArray();
        float[] wave = new float[0];
        List<int> zeros = new List<int>();   // the samples where the wave changes sign

        public Tester(Coil inCoil, Stream inOutput)
        {
            coil = inCoil;
            output = inOutput;
        }

        static string Normalize(string header)
        {
            var parts = header.Split(':').Select(token =>
            {
                string query = token.EndsWith("?") ? "?" : "";
                string up = token.TrimEnd('?').ToUpperInvariant();
                foreach (string k in Keywords)
                {
                    string shortForm = new string(k.TakeWhile(c => !char.IsLower(c)).ToArray());
                    if (up == k.ToUpperInvariant() || up == shortForm) return k.ToUpperInvariant() + query;
                }
                return up + query;
            });
            return string.Join(":", parts);
        }

        /// <summary>Runs one line and returns its answers (null where it has none).</summary>
        public string Line(string line)
        {
            var answers = new List<string>();
            foreach (string part in line.Split(';'))
            {
                string text = part.Trim();
                if (text == "") continue;
                int space = text.IndexOf(' ');
                string header = Normalize(space < 0 ? text : text.Substring(0, space));
                string arg = space < 0 ? "" : text.Substring(space + 1).Trim();
                string answer = Command(header, arg);
                if (answer != null) answers.Add(answer);
            }
            return answers.Count > 0 ? string.Join(";", answers) : null;
        }

        string Command(string header, string arg)
        {
            string[] args = arg.Split(',').Select(s => s.Trim()).ToArray();
            int n;
            switch (header)
            {
                case "*IDN?": return "BRILAVEL,ST4030A,SIM-0001,V2.00";
                case "*OPC?": return "1";
                case "*STB?": return "0";
                case "*ESR?": { int value = esr; esr = 0; return value.ToString(Inv); }
                case ":ESR0?": case ":ESR1?": return "0";
                case "*TRG": Trigger(); return null;
                case ":SYSTEM:LICENSE?": return "OFF";
                case ":SYSTEM:CAPACITANCE?": return Cs.ToString("0.0E+0", Inv);
                case ":SYSTEM:RESET":
                    level = charge = 100; range = 1; status = 1;
                    for (int i = 0; i < 256; i++) { tableSaved[i] = false; tableName[i] = ""; }
                    return null;
                case ":TABLE:SAVE?": return Table(args[0], out n) ? (tableSaved[n] ? "1" : "0") : null;
                case ":TABLE:NAME?": return Table(args[0], out n) ? tableName[n] : null;
                case ":TABLE:CLEAR": if (Table(args[0], out n)) { tableSaved[n] = false; tableName[n] = ""; } return null;
                case ":TABLE:RENAME":
                    if (Table(args[0], out n) && args.Length > 1) { tableName[n] = args[1].Trim('"'); tableSaved[n] = true; }
                    return null;
                case ":REF:VALID?": return "0";
                case ":RANGE": if (int.TryParse(arg, out n) && n >= 1 && n <= 5) range = n; else esr |= 0x20; return null;
                case ":RANGE?": return range.ToString(Inv);
                case ":LEVEL:VOLTAGE": if (int.TryParse(arg, out n)) level = charge = n; else esr |= 0x20; return null;
                case ":LEVEL:VOLTAGE?": return level.ToString(Inv);
                case ":LEVEL:VOLTAGE:ADJUST:MANUAL":
                    if (args.Length == 2 && args[0].ToUpperInvariant().StartsWith("VOLT") && int.TryParse(args[1], out n)) charge = n; else esr |= 0x20;
                    return null;
                case ":FETCH:VOLTAGE:ADJUST:RATE?": return ((double)charge / level).ToString("R", Inv);
                case ":FETCH:STATUS?": return status.ToString(Inv);
                case ":FETCH:PULSE?": return Fields(MaxAt(), MinAt(), Max(), Min());
                case ":FETCH?": return arg.ToUpperInvariant() == "PEAK" ? Fields(FirstPeak(), SecondPeak()) : Error();
                case ":FETCH:NODE?":
                    if (arg.ToUpperInvariant() == "RISE") return Rise();
                    if (arg.ToUpperInvariant() == "ZEROCROSS") return Fields(zeros.Concat(Enumerable.Repeat(-1, 10)).Take(10).Cast<object>().ToArray());
                    return Error();
                case ":FETCH:WAVEFORM?": SendWave(); return null;
                // These settings are accepted here without any effect: the wave always has
                // RecordLength samples and starts at JumpAt, whatever record length or trigger
                // delay is sent, whereas the tester applies them to its next acquisition.
                case ":MODE": case ":TABLE:SELECT": case ":LEVEL:PULSE": case ":LEVEL:PULSE:PERIOD":
                case ":LEVEL:PULSE:CONTINUOUS": case ":RECORD:LENGTH": case ":TRIGGER:DELAY":
                case ":OPEN:ERROR:CHECK": case ":VOLTAGE:ERROR:CHECK": case ":TRIGGER:POSITION:RESTRICTION":
                case ":RISETIME": case ":AREA": case ":DIFF": case ":FLUTTER": case ":LAPLACIAN": case ":LCRC":
                case ":LCRC:ENABLE": case ":SAMPLE:AUTO": case ":DISPLAY": case ":GRAPH:SETTING:DISPLAY":
                case ":ESE0": case ":ESE1":
                    return null;
                default:
                    return Error();
            }
        }

        string Error()
        {
            esr |= 0x20;    // command error
            return null;
        }

        bool Table(string text, out int n)
        {
            if (int.TryParse(text, out n) && n >= 1 && n <= 255) return true;
            esr |= 0x20;
            return false;
        }

        static string Fields(params object[] values) =>
            string.Join(",", values.Select(v => v is double d ? d.ToString("R", Inv) : Convert.ToString(v, Inv)));

        /// <summary>The discharge of Cs (charged to the charge voltage) into the coil.</summary>
        void Trigger()
        {
            double fs = SamplingHz[range], C = Cs + coil.C, V0 = charge * Cs / C;
            double a = coil.R / (2 * coil.L), w0sq = 1 / (coil.L * C);
            wave = new float[RecordLength];
            for (int n = 0; n < RecordLength; n++)
            {
                double t = (n - JumpAt) / fs, v;
                if (t < 0 || coil.Type == Coil.Kind.Short) v = 0;
                else if (coil.Type == Coil.Kind.Open) v = V0;
                else if (a * a < w0sq)
                {
                    double w = Math.Sqrt(w0sq - a * a);
                    v = V0 * Math.Exp(-a * t) * (Math.Cos(w * t) + a / w * Math.Sin(w * t));
                }
                else
                {
                    double root = Math.Sqrt(a * a - w0sq), s1 = -a + root, s2 = -a - root;
                    v = V0 * (s2 * Math.Exp(s1 * t) - s1 * Math.Exp(s2 * t)) / (s2 - s1);
                }
                wave[n] = (float)v;
            }
            zeros = Enumerable.Range(Start + 1, RecordLength - Start - 1).Where(n => (wave[n - 1] > 0) != (wave[n] > 0)).ToList();
            status = 0;
        }

        int Start => (int)Math.Ceiling(JumpAt);
        double Max() => wave.Length > 0 ? wave.Max() : 0;
        double Min() => wave.Length > 0 ? wave.Min() : 0;
        int MaxAt() => Array.IndexOf(wave, (float)Max());
        int MinAt() => Array.IndexOf(wave, (float)Min());

        double FirstPeak()
        {
            int end = zeros.Count > 0 ? zeros[0] : wave.Length;
            return wave.Skip(Start).Take(end - Start).DefaultIfEmpty(0f).Max();
        }

        double SecondPeak()
        {
            if (zeros.Count == 0) return 0;
            int end = zeros.Count > 1 ? zeros[1] : wave.Length;
            return wave.Skip(zeros[0]).Take(end - zeros[0]).Min();
        }

        /// <summary>
        /// [0] the pulse start, [1..5] the samples where the rise passes 10/30/50/70/90 % of the
        /// first peak, [6] the first peak's sample, [7] the number of zero crossings.
        /// </summary>
        string Rise()
        {
            double peak = FirstPeak();
            var fields = new List<object> { Start };
            foreach (double p in new[] { 0.1, 0.3, 0.5, 0.7, 0.9, 1.0 })
            {
                int at = -1;
                for (int n = 0; n < wave.Length && peak > 0; n++)
                {
                    if (wave[n] >= p * peak) { at = n; break; }
                }
                fields.Add(at);
            }
            fields.Add(zeros.Count);
            return Fields(fields.ToArray());
        }

        /// <summary>"#7", seven digits of the byte count, big-endian floats, CR LF.</summary>
        void SendWave()
        {
            var block = new MemoryStream();
            byte[] head = Encoding.ASCII.GetBytes("#7" + (wave.Length * 4).ToString("D7", Inv));
            block.Write(head, 0, head.Length);
            foreach (float f in wave)
            {
                byte[] b = BitConverter.GetBytes(f);
                Array.Reverse(b);
                block.Write(b, 0, 4);
            }
            block.Write(new byte[] { 13, 10 }, 0, 2);
            output.Write(block.ToArray(), 0, (int)block.Length);
            output.Flush();
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            var coil = new Coil();
            if (args.Length > 0 && args[0] == "short") coil.Type = Coil.Kind.Short;
            else if (args.Length > 0 && args[0] == "open") coil.Type = Coil.Kind.Open;
            else
            {
                if (args.Length > 0) coil.L = double.Parse(args[0], CultureInfo.InvariantCulture);
                if (args.Length > 1) coil.R = double.Parse(args[1], CultureInfo.InvariantCulture);
                if (args.Length > 2) coil.C = double.Parse(args[2], CultureInfo.InvariantCulture);
            }
            Stream input = Console.OpenStandardInput(), output = Console.OpenStandardOutput();
            var tester = new Tester(coil, output);
            var line = new StringBuilder();
            int b;
            while ((b = input.ReadByte()) >= 0)
            {
                if (b == '\r') continue;
                if (b != '\n') { line.Append((char)b); continue; }
                string answer = tester.Line(line.ToString());
                line.Clear();
                if (answer == null) continue;
                byte[] bytes = Encoding.ASCII.GetBytes(answer + "\r\n");
                output.Write(bytes, 0, bytes.Length);
                output.Flush();
            }
            return 0;
        }
    }
}
