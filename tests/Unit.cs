using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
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
        readonly string far, claim;
        readonly Process socat;
        Process unit;

        public Unit(string args = "")
        {
            int n = 20;
            // the lock file claims the number atomically against runs in other worktrees
            while (File.Exists("/dev/ttyUSB" + n) || Directory.Exists("/tmp/unit-far-" + n) || !Claim("/tmp/unit-lock-" + n))
                n++;
            claim = "/tmp/unit-lock-" + n;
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
            unit = Start("python3", Path.Combine(Repo, "stubs", "unit", "unit.py") + " --tty " + far + " " + args);
            Thread.Sleep(300);
        }

        public void StopUnit()
        {
            if (unit != null && !unit.HasExited)
                unit.Kill();
            unit?.WaitForExit(2000);
            unit = null;
        }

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
            File.Delete(claim);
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
