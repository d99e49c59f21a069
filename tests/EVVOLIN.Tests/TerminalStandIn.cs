// Starts the terminal stand-in (stubs/Terminal) on 127.0.0.1 and reads what it prints.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Xunit;

namespace EVVOLIN.Tests
{
    public sealed class TerminalStandIn : IDisposable
    {
        private readonly Process process;
        private readonly List<string> lines = new List<string>();

        public TerminalStandIn(int port, int id)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Harness.Dir + "Terminal.exe\" " + port + " " + id)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            process = Process.Start(start);
            process.OutputDataReceived += (sender, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            WaitFor("listening");
        }

        public List<string> Frames
        {
            get { lock (lines) return lines.Where(l => l.StartsWith("frame")).ToList(); }
        }

        /// <summary>Types a card reading on the stand-in's standard input.</summary>
        public void Feed(string reading)
        {
            process.StandardInput.WriteLine(reading);
            WaitFor("reading queued card=" + reading.Split(' ')[0]);
        }

        public string WaitFor(string text)
        {
            for (int i = 0; i < 100; i++)
            {
                lock (lines)
                {
                    string found = lines.FirstOrDefault(l => l.Contains(text));
                    if (found != null) return found;
                }
                Harness.Pump();
                Thread.Sleep(50);
            }
            Assert.Fail("the terminal did not print " + text + "; it printed:\n" + string.Join("\n", lines));
            return null;
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            process.Dispose();
        }
    }
}
