using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GalraNo.Faxing.FaxSvcManager.ProtusWebService;
using Xunit;

namespace GalraNo.Faxing.FaxSvcManager.Tests
{
    // The path of the Test button on the MyFax page of Configure > Server Properties
    // (frmServerConfig.cmdTest_Click): the program's generated client StatusReports calls
    // GetCoverPageNameList, here against the stand-in of the MyFax status reports web service
    // (stubs/MyFaxService), which the test project references so that MyFaxService.exe is
    // copied beside the test assembly.
    public class MyFaxTests
    {
        private const long UserId = 1234567;
        private const string Password = "s3cret";

        [Fact]
        public void GetCoverPageNameList_AcceptsTheAccount_AndRejectsAWrongPassword()
        {
            int port = FreePort();
            using (Process service = StartStandIn(port, UserId, Password))
            {
                try
                {
                    string url = "http://localhost:" + port + "/";

                    GetCoverPageNameListResult accepted = new StatusReports { Url = url }.GetCoverPageNameList(UserId, Password);
                    Assert.NotNull(accepted.Header);
                    Assert.False(accepted.Header.ErrorFlag);

                    GetCoverPageNameListResult rejected = new StatusReports { Url = url }.GetCoverPageNameList(UserId, "wrong-" + Password);
                    Assert.NotNull(rejected.Header);
                    Assert.True(rejected.Header.ErrorFlag);
                    Assert.Equal("Invalid user ID or password", rejected.Header.ReturnMessage);
                }
                finally
                {
                    if (!service.HasExited)
                    {
                        service.Kill();
                    }
                    service.WaitForExit(10000);
                }
            }
        }

        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // Starts "mono MyFaxService.exe PORT USERID PASSWORD" and waits for its
        // "listening on" line.
        private static Process StartStandIn(int port, long userId, string password)
        {
            string exe = FindStandIn();
            ProcessStartInfo info = new ProcessStartInfo("mono",
                "\"" + exe + "\" " + port + " " + userId + " \"" + password + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                CreateNoWindow = true,
            };
            StringBuilder output = new StringBuilder();
            ManualResetEventSlim ready = new ManualResetEventSlim(false);
            Process process = new Process { StartInfo = info };
            process.OutputDataReceived += (s, e) =>
            {
                if (e.Data == null) return;
                lock (output) output.AppendLine(e.Data);
                if (e.Data.StartsWith("listening on ", StringComparison.Ordinal)) ready.Set();
            };
            process.ErrorDataReceived += (s, e) =>
            {
                if (e.Data != null) lock (output) output.AppendLine(e.Data);
            };
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            DateTime deadline = DateTime.UtcNow.AddSeconds(30);
            while (!ready.Wait(100))
            {
                if (process.HasExited || DateTime.UtcNow > deadline)
                {
                    if (!process.HasExited) process.Kill();
                    process.WaitForExit(10000);
                    string text;
                    lock (output) text = output.ToString();
                    process.Dispose();
                    throw new InvalidOperationException("The MyFax stand-in did not start on port " + port + ":\n" + text);
                }
            }
            return process;
        }

        private static string FindStandIn()
        {
            string[] folders =
            {
                AppDomain.CurrentDomain.BaseDirectory,
                Path.GetDirectoryName(new Uri(typeof(MyFaxTests).Assembly.CodeBase).LocalPath),
                Path.GetDirectoryName(typeof(MyFaxTests).Assembly.Location),
            };
            foreach (string folder in folders)
            {
                string exe = Path.Combine(folder ?? string.Empty, "MyFaxService.exe");
                if (File.Exists(exe)) return exe;
            }
            throw new FileNotFoundException("MyFaxService.exe is not beside the test assembly (searched "
                + string.Join(", ", folders) + ").");
        }
    }
}
