/*
 * Starts the web service host on a free loopback port and checks over HTTP that GetVersion answers
 * JSON holding Constants.ScannerVersion and that GetDevices lists both TWAIN-1 and WIA-1.
 */
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Web;
using Xunit;

namespace ScannerLibrary.Tests
{
    public class StartTests : TestFolder
    {
        [Fact]
        public void StartedServiceAnswersVersionAndDevicesOverHttp()
        {
            // Port 0 lets the system pick a free port, which is read and released so StartService
            // can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            using (WebServiceHost host = Program.StartService(port))
            using (var client = new WebClient())
            {
                string version = client.DownloadString("http://localhost:" + port + "/GetVersion?random=1");
                Assert.Equal("{\"GetVersionResult\":\"" + Constants.ScannerVersion + "\"}", version);

                string devices = client.DownloadString("http://localhost:" + port + "/GetDevices?random=1");
                Assert.Contains("\"DeviceId\":\"TWAIN-1\"", devices);
                Assert.Contains("\"DeviceId\":\"WIA-1\"", devices);
            }
        }
    }
}
