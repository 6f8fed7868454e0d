/*
 * Stand-in for dorvolinDevHealth.exe, the scanner-health agent (a service beside the scanner
 * driver). It has no scanner to watch: it serves the administration console's pipe
 * "dorvolinDevHealthUI" with the commands the Device health panel sends, and keeps what it is
 * given for as long as it runs: the thresholds, the exception and sheet counts (none until a
 * scanner reports some, and none again after Clear history) and the target-sheet option.
 * The scanner's reports stand on the standard input, one a line: "<module> <n>", the module being
 * an indicator's letter (P, F, M exceptions; R, U, C image values), n the exceptions it adds or the
 * image value it measured. When a report takes an indicator past its warning or critical threshold,
 * a trap "`A,T,<module>,<trap id>,<threshold>,<health>~" (the trap id being the indicator's place in
 * the list) goes to every reader of the interactive viewer's pipe
 * "dorvolinDevHealthManagerIn".
 *
 *   dorvolinDevHealth.exe [dorvolinLauncher]
 */
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Linq;
using System.Text;
using System.Threading;

namespace DorvolinDevHealth
{
    /// <summary>One health indicator: an exception count (E) or an image value (I) of a scanner side.</summary>
    internal class Indicator
    {
        public string Kind, Side, Module, Name;
        public int Warning, Critical, Count, Value = 100, Reference;

        /// <summary>Exceptions lower the health by their count; an image value is the health.</summary>
        public int Health
        {
            get { return Kind == "E" ? Math.Max(0, 100 - Count) : Value; }
        }

        public int State
        {
            get { return Health < Critical ? 2 : Health < Warning ? 1 : 0; }
        }

        /// <summary>The record's fields in the order the panel reads them (see DeviceHealthUtils' indexes).</summary>
        public override string ToString()
        {
            return string.Join(",", Kind, Side, Module, Name, "0", "0", State, 0, 0, 0, Count, Count, Warning, Critical, Count, Health, "", Reference);
        }
    }

    internal static class Program
    {
        private static readonly object s_Lock = new object();
        private static readonly List<Indicator> s_Indicators = new List<Indicator>
        {
            new Indicator { Kind = "E", Side = "F", Module = "P", Name = "PaperJams", Warning = 60, Critical = 30 },
            new Indicator { Kind = "E", Side = "F", Module = "F", Name = "Feeder", Warning = 60, Critical = 30 },
            new Indicator { Kind = "E", Side = "F", Module = "M", Name = "Multifeed", Warning = 60, Critical = 30 },
            new Indicator { Kind = "I", Side = "F", Module = "R", Name = "Rollers", Warning = 70, Critical = 40 },
            new Indicator { Kind = "I", Side = "R", Module = "U", Name = "Uniformity", Warning = 70, Critical = 40 },
            new Indicator { Kind = "I", Side = "F", Module = "C", Name = "Clarity", Warning = 70, Critical = 40 },
        };
        private static bool s_TargetSheet;
        private static int s_TargetSheetCount;
        private static int s_SheetCount;
        private static readonly List<NamedPipeServerStream> s_TrapReaders = new List<NamedPipeServerStream>();

        /// <summary>The pipes served, each with its command handler.</summary>
        private static readonly Dictionary<string, Func<string, string>> Pipes = new Dictionary<string, Func<string, string>>
        {
            { "dorvolinDevHealthUI", Answer },
        };

        private static void Main(string[] args)
        {
            foreach (KeyValuePair<string, Func<string, string>> pipe in Pipes)
            {
                new Thread(() => Listen(pipe.Key, pipe.Value)) { IsBackground = false }.Start();
            }
            new Thread(() => AcceptTrapReaders("dorvolinDevHealthManagerIn")) { IsBackground = false }.Start();
            new Thread(ReadReports) { IsBackground = true }.Start();
        }

        /// <summary>Takes each reader that connects to the trap pipe; traps are written to them all.</summary>
        private static void AcceptTrapReaders(string name)
        {
            while (true)
            {
                var pipe = new NamedPipeServerStream(name, PipeDirection.Out, NamedPipeServerStream.MaxAllowedServerInstances);
                pipe.WaitForConnection();
                lock (s_Lock)
                {
                    s_TrapReaders.Add(pipe);
                }
            }
        }

        /// <summary>Applies the scanner's reports, and sends a trap for each indicator whose state they worsen.</summary>
        private static void ReadReports()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] fields = line.Split(' ');
                int n;
                lock (s_Lock)
                {
                    Indicator indicator = s_Indicators.FirstOrDefault(i => i.Module == fields[0]);
                    if (indicator == null || fields.Length < 2 || !int.TryParse(fields[1], out n))
                    {
                        continue;
                    }
                    int state = indicator.State;
                    if (indicator.Kind == "E")
                    {
                        indicator.Count += n;
                    }
                    else
                    {
                        indicator.Value = n;
                    }
                    if (indicator.State > state)
                    {
                        SendTrap(string.Format("`A,T,{0},{1:D3},{2:D4},{3:D4}~", indicator.Module, s_Indicators.IndexOf(indicator), indicator.State == 2 ? indicator.Critical : indicator.Warning, indicator.Health));
                    }
                }
            }
        }

        private static void SendTrap(string trap)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(trap);
            foreach (NamedPipeServerStream pipe in s_TrapReaders.ToList())
            {
                try
                {
                    pipe.Write(bytes, 0, bytes.Length);
                    pipe.Flush();
                }
                catch (Exception)
                {
                    pipe.Dispose();
                    s_TrapReaders.Remove(pipe);
                }
            }
        }

        /// <summary>Serves one client after another on the pipe; each read is one command, each write its reply.</summary>
        private static void Listen(string name, Func<string, string> answer)
        {
            var buffer = new byte[500];
            while (true)
            {
                using (var pipe = new NamedPipeServerStream(name, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances))
                {
                    pipe.WaitForConnection();
                    int read;
                    while ((read = pipe.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        string reply;
                        lock (s_Lock)
                        {
                            reply = answer(Encoding.UTF8.GetString(buffer, 0, read).TrimEnd('~'));
                        }
                        byte[] bytes = Encoding.UTF8.GetBytes(reply + "~");
                        pipe.Write(bytes, 0, bytes.Length);
                        pipe.Flush();
                    }
                }
            }
        }

        /// <summary>The reply to one command of the console's Device health panel.</summary>
        internal static string Answer(string command)
        {
            string[] fields = command.Split(',');
            int warning, critical;
            switch (fields[0])
            {
                case "`R":      // the scanner: source, pocket, manufacturer, model, firmware, sheets
                    return string.Join(",", "`R", "1", "0", "Stand-in", "Scanner", "1.0", s_SheetCount);
                case "`G":      // exception records
                    return Records("`G", "E");
                case "`H":      // image records, after the analysis flag and the target sheet count
                    return Records(string.Join(",", "`H", "0", s_TargetSheet ? "1" : "0", s_TargetSheetCount), "I");
                case "`X":      // `X,module,warning,critical
                case "`I":      // `I,side,module,warning,critical
                    int at = fields[0] == "`X" ? 2 : 3;
                    Indicator indicator = s_Indicators.FirstOrDefault(i => i.Kind == (fields[0] == "`X" ? "E" : "I") && i.Module == fields[at - 1] && (at == 2 || i.Side == fields[1]));
                    if (indicator == null || fields.Length <= at + 1 || !int.TryParse(fields[at], out warning) || !int.TryParse(fields[at + 1], out critical))
                    {
                        return "`U";
                    }
                    indicator.Warning = warning;
                    indicator.Critical = critical;
                    return "`Y";
                case "`S":      // `S,C (clear history), `S,E / `S,D (target sheet accumulation on / off)
                    switch (fields.Length > 1 ? fields[1] : "")
                    {
                        case "C":
                            foreach (Indicator i in s_Indicators)
                            {
                                i.Count = 0;
                                i.Value = 100;
                            }
                            s_SheetCount = 0;
                            s_TargetSheetCount = 0;
                            return "`Y";
                        case "E":
                        case "D":
                            s_TargetSheet = fields[1] == "E";
                            return "`Y";
                    }
                    return "`U";
                default:
                    return "`U";
            }
        }

        private static string Records(string header, string kind)
        {
            return header + " " + string.Join(" ", s_Indicators.Where(i => i.Kind == kind).Select(i => i.ToString()));
        }
    }
}
