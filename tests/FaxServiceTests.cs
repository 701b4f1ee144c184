using System.IO;
using System.Net;
using System.Net.Sockets;
using GalraNo.Faxing.FaxInterface;
using Xunit;

namespace GalraNo.Faxing.FaxSvcManager.Tests
{
    // The service commands of the manager (Start/Stop Service, the status bar's DB status):
    // FaxSvcControl runs the stand-in fax service (stubs/FaxService, which the test project
    // references so that GalraNo.Faxing.FaxService.exe lies beside the program) under
    // mono-service, and ServerStatusProxy asks it for the database status on ServerParams.HttpPort.
    public class FaxServiceTests
    {
        [Fact]
        public void StartSvc_AnswersStatus_AndStopSvc_StopsIt()
        {
            FaxSvcControl fsc = new FaxSvcControl();
            Assert.True(fsc.IsStopped, "the fax service is already running; stop it before this test");

            ServerParams.Initialize(false);
            int savedPort = ServerParams.HttpPort;
            string settings = Path.Combine(AppParams.AppDir, "ServerParams.xml");
            byte[] savedSettings = File.Exists(settings) ? File.ReadAllBytes(settings) : null;
            ServerParams.HttpPort = FreePort();
            ServerParams.SaveFile();
            try
            {
                Assert.True(fsc.StartSvc());
                Assert.True(fsc.IsRunning);
                string status = new ServerStatusProxy(ServerParams.HttpPort).GetDBConnectionStatus();
                Assert.Contains(status, new[] { "Connected", "Disconnected" });
                Assert.True(fsc.StopSvc());
                Assert.True(fsc.IsStopped);
            }
            finally
            {
                fsc.StopSvc();
                ServerParams.HttpPort = savedPort;
                if (savedSettings != null)
                {
                    File.WriteAllBytes(settings, savedSettings);
                }
                else
                {
                    File.Delete(settings);
                }
            }
        }

        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
