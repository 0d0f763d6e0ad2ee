// Replacement of the Norlelor SOAP server (not the real server). It hosts the project's own
// ScannerSoap contract with BasicHttpBinding at http://127.0.0.1:<port>/Webservice/Scanner.asmx and
// keeps the uploaded files in a storage folder:
// - operation 3 turns the UDP into the upload's destination folder, under the storage folder;
// - operation 2 appends an uploaded chunk to fileName in that folder (chunks arrive in order);
// - operation 1 answers the stored files that serializeData names (a JSON array of names,
//   relative to the storage folder).
// Start: mono NorlelorServer.exe <port> <storage folder>
using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Web.Script.Serialization;
using ScannerLibrary;
using ScannerLibrary.NorlelorWebserver;

namespace NorlelorServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class NorlelorScannerServer : ScannerSoap
    {
        private readonly string storage;

        public NorlelorScannerServer(string storage)
        {
            this.storage = Path.GetFullPath(storage);
            Directory.CreateDirectory(this.storage);
        }

        public static void Main(string[] args)
        {
            using (ServiceHost host = Start(int.Parse(args[0]), args[1]))
            {
                Console.WriteLine("Norlelor server replacement listens on " + host.BaseAddresses[0]);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public static ServiceHost Start(int port, string storage)
        {
            var host = new ServiceHost(new NorlelorScannerServer(storage), new Uri("http://127.0.0.1:" + port + "/Webservice/Scanner.asmx"));
            var binding = new BasicHttpBinding() { MaxReceivedMessageSize = int.MaxValue, TransferMode = TransferMode.Streamed };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            host.AddServiceEndpoint(typeof(ScannerSoap), binding, "");
            host.Open();
            return host;
        }

        public FenverioClientServiceProviderResponse FenverioClientServiceProvider(FenverioClientServiceProviderRequest request)
        {
            var result = new ScannerService.ICSPResult() { Result = true, Images = new List<byte[]>() };
            foreach (string name in new JavaScriptSerializer().Deserialize<List<string>>(request.serializeData))
            {
                string file = InStorage(name);
                if (file == null || !File.Exists(file))
                    return new FenverioClientServiceProviderResponse(new ScannerService.ICSPResult() { Result = false, Message = "The server does not hold a file named " + name });
                result.Images.Add(File.ReadAllBytes(file));
            }
            return new FenverioClientServiceProviderResponse(result);
        }

        public FenverioClientServiceProvider2Response FenverioClientServiceProvider2(FenverioClientServiceProvider2Request request)
        {
            var result = new ScannerService.ICSPResultForUpload() { path = request.path };
            string file = request.path == null || string.IsNullOrEmpty(request.fileName) ? null : InStorage(Path.Combine(request.path, request.fileName));
            try
            {
                if (file == null)
                    throw new ArgumentException("The file name " + request.fileName + " is not in an upload folder.");
                using (var stream = new FileStream(file, FileMode.Append))
                {
                    stream.Write(request.data, 0, request.data.Length);
                }
                result.Result = true;
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
            }
            return new FenverioClientServiceProvider2Response(result);
        }

        public FenverioClientServiceProvider3Response FenverioClientServiceProvider3(FenverioClientServiceProvider3Request request)
        {
            string folder = InStorage(request.UDP ?? "");
            if (folder != null)
                Directory.CreateDirectory(folder);
            return new FenverioClientServiceProvider3Response(folder);
        }

        /// <summary>
        /// The full path of a name under the storage folder, or null when it points outside it.
        /// </summary>
        private string InStorage(string name)
        {
            string full = Path.GetFullPath(Path.Combine(storage, name));
            return full == storage || full.StartsWith(storage + Path.DirectorySeparatorChar) ? full : null;
        }
    }
}
