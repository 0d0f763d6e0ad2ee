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
