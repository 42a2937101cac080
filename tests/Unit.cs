using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// The unit stand-in (stubs/unit/unit.py) on the far end of a socat pseudo-terminal pair whose
    /// near end is linked as /dev/ttyUSBn, so that the program lists it as a serial port.
    /// </summary>
    public sealed class Unit : IDisposable
    {
        public static readonly string Repo = FindRepo();
        public readonly string Port;
        public readonly List<string> Output = new List<string>();
        readonly string far;
        /// <summary>The far end of the pty pair, for a test that plays the unit itself.</summary>
        public string Far => far;
        readonly Process socat;
        Process unit;
        public Unit(string args = "")
        {
            // A random start and a claim file made with CreateNew keep test runs that go on at the
            // same time (other checkouts) off each other's pair.
            int n = 20 + new Random().Next(9000);
            while (File.Exists("/dev/ttyUSB" + n) || File.Exists("/tmp/unit-far-" + n) || !Claim("/tmp/unit-far-" + n + ".claim"))
                n++;
            Port = "/dev/ttyUSB" + n;
            far = "/tmp/unit-far-" + n;
            socat = Start("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + far);
            App.WaitFor(() => File.Exists(Port) && File.Exists(far), 5000);
            if (args != null)
                Restart(args);
        }

        /// <summary>Starts (again) the unit on the far end, with its command-line options.</summary>
        public void Restart(string args)
        {
            StopUnit();
            int ready = Ready();
            unit = Start("python3", Path.Combine(Repo, "stubs", "unit", "unit.py") + " --tty " + far + " --verbose " + args);
            App.WaitFor(() => Ready() > ready);
        }

        /// <summary>How often the unit has said it is listening on its end.</summary>
        int Ready()
        {
            lock (Output)
                return Output.Count(l => l.StartsWith("unit: ready on "));
        }

        public void StopUnit()
        {
            if (unit != null && !unit.HasExited)
                unit.Kill();
            unit?.WaitForExit(2000);
            unit = null;
        }

        /// <summary>Signals the unit stand-in: "STOP" makes it read nothing until "CONT".</summary>
        public void Signal(string name) => Process.Start("kill", "-" + name + " " + unit.Id).WaitForExit();

        public string Log { get { lock (Output) return string.Join("\n", Output); } }

        Process Start(string file, string args)
        {
            var p = new Process { StartInfo = new ProcessStartInfo(file, args) {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true } };
            p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (Output) Output.Add(e.Data); };
            p.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (Output) Output.Add(e.Data); };
            p.Start();
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        public void Dispose()
        {
            StopUnit();
            if (!socat.HasExited)
                socat.Kill();
            socat.WaitForExit(2000);
            File.Delete(Port);
            File.Delete(far);
            File.Delete(far + ".claim");
        }

        static bool Claim(string path)
        {
            try { new FileStream(path, FileMode.CreateNew).Dispose(); return true; }
            catch (IOException) { return false; }
        }

        static string FindRepo()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Main.csproj")))
                dir = dir.Parent;
            return dir?.FullName;
        }
    }
}
