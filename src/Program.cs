using System;
using System.Configuration;
using System.ServiceModel.Web;
using System.Windows.Forms;

namespace ScannerLibrary
{
    public static class Program
    {
        /// <summary>
        /// Hosts ScannerService on localhost at the port of App.config until the process is stopped.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // ScannerService and Twain2 are Forms created on the service's worker threads, which run no message
            // loop: a synchronization context installed there stops Mono's SOAP client after two calls (Upload).
            WindowsFormsSynchronizationContext.AutoInstall = false;
            int port = int.Parse(ConfigurationManager.AppSettings["Port"] ?? "8090");
            using (WebServiceHost host = StartService(port))
            {
                Console.WriteLine("ScannerService listens on " + host.BaseAddresses[0]);
                Application.Run();
            }
        }

        public static WebServiceHost StartService(int port)
        {
            var host = new WebServiceHost(typeof(ScannerService), new Uri("http://localhost:" + port + "/"));
            host.Open();
            return host;
        }
    }
}
