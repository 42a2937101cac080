using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Tests
{
    /// <summary>
    /// The upgrade server stand-in (stubs/upgrade_server.py) on a free port with a temporary
    /// firmware folder, reached by the program through http_proxy.
    /// One server for the whole run (Mono takes http_proxy once); Started() empties its folder.
    /// </summary>
    public sealed class UpgradeServer
    {
        public readonly string Folder = Path.Combine(App.Home, "firmware");
        readonly Process server;
        static UpgradeServer shared;

        public static UpgradeServer Started()
        {
            if (shared == null)
                shared = new UpgradeServer();
            foreach (var file in Directory.GetFiles(shared.Folder))
                File.Delete(file);
            lock (shared.log) shared.log.Clear();
            return shared;
        }

        UpgradeServer()
        {
            Directory.CreateDirectory(Folder);
            server = new Process { StartInfo = new ProcessStartInfo("python3",
                Path.Combine(Unit.Repo, "stubs", "upgrade_server.py") + " --port 0 --firmware " + Folder) {
                UseShellExecute = false, RedirectStandardError = true } };
            var started = new System.Threading.ManualResetEventSlim();
            server.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (log) log.Add(e.Data); started.Set(); };
            server.Start();
            server.BeginErrorReadLine();
            started.Wait(5000);
            var port = Regex.Match(Log, @"127\.0\.0\.1:(\d+)").Groups[1].Value;
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            // first request of the run: waits for the server, and Mono compiles its HTTP code here
            // rather than in the middle of a job
            try { new System.Net.WebClient().DownloadString("http://127.0.0.1:" + port + "/aslupgrade-request.php?V=1&PID=0"); } catch (System.Net.WebException) { }
        }

        /// <summary>Ends the server, if one was started (at the end of the tests).</summary>
        public static void Stop()
        {
            if (shared != null && !shared.server.HasExited)
                shared.server.Kill();
        }

        readonly System.Collections.Generic.List<string> log = new System.Collections.Generic.List<string>();

        /// <summary>The server's stderr: its start line, then one line a request.</summary>
        public string Log { get { lock (log) return string.Join("\n", log); } }

        public void Add(string name, string text) => File.WriteAllText(Path.Combine(Folder, name), text);

        /// <summary>Firmware text in the bootloader's format (stubs/unit/bootloader.py): restart,
        /// remarks, image header, Intel-HEX records, end record.</summary>
        public static string Firmware(string product, string version, int records, bool bl6)
        {
            var sb = new StringBuilder();
            sb.Append(Frame("#BLR,0"));
            if (bl6)
                sb.Append(Frame("#REM,0,BL6,test firmware"));
            sb.Append(Frame("#BLH,0," + product + "," + version + "," + records + ",0"));
            for (int r = 0; r < records; r++)
            {
                var rec = new byte[21];
                rec[0] = 16; rec[1] = (byte)(r >> 4); rec[2] = (byte)(r << 4); rec[3] = 0;
                for (int i = 0; i < 16; i++) rec[4 + i] = (byte)(r + i);
                rec[20] = (byte)(-rec.Take(20).Sum(b => b));
                sb.Append(':').Append(BitConverter.ToString(rec).Replace("-", "")).Append("\r\n");
            }
            sb.Append(":00000001FF\r\n");
            return sb.ToString();
        }

        static string Frame(string body) => new Main.ASLCmdMsg(body, false, 0, 0).ToString();
    }
}
