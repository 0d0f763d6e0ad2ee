using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using ScannerLibrary;
using System.ServiceModel;
using System.CodeDom.Compiler;

namespace ScannerLibrary.NorlelorWebserver
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://scanner-ws.example/Norlelor/WebServices/Scanner/", ConfigurationName="NorlelorWebserver.ScannerSoap")]
    public interface ScannerSoap
    {

        // CODEGEN INFO: <soap11bodywrapdisabled xmlns="http://schemas.microsoft.com/xml-serializer-settings">True</soap11bodywrapdisabled>
        [System.ServiceModel.OperationContractAttribute(Action="http://scanner-ws.example/Norlelor/WebServices/Scanner/FenverioClientServiceProvider", ReplyAction="*")]
        FenverioClientServiceProviderResponse FenverioClientServiceProvider(FenverioClientServiceProviderRequest request);

        // CODEGEN INFO: <soap11bodywrapdisabled xmlns="http://schemas.microsoft.com/xml-serializer-settings">True</soap11bodywrapdisabled>
        [System.ServiceModel.OperationContractAttribute(Action="http://scanner-ws.example/Norlelor/WebServices/Scanner/FenverioClientServiceProvider2", ReplyAction="*")]
        FenverioClientServiceProvider2Response FenverioClientServiceProvider2(FenverioClientServiceProvider2Request request);

        // CODEGEN INFO: <soap11bodywrapdisabled xmlns="http://schemas.microsoft.com/xml-serializer-settings">True</soap11bodywrapdisabled>
        [System.ServiceModel.OperationContractAttribute(Action="http://scanner-ws.example/Norlelor/WebServices/Scanner/FenverioClientServiceProvider3", ReplyAction="*")]
        FenverioClientServiceProvider3Response FenverioClientServiceProvider3(FenverioClientServiceProvider3Request request);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FenverioClientServiceProvider", WrapperNamespace="http://scanner-ws.example/Norlelor/WebServices/Scanner/", IsWrapped=true)]
    public partial class FenverioClientServiceProviderRequest
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://scanner-ws.example/Norlelor/WebServices/Scanner/", Order=0)]
        public string serializeData;

        public FenverioClientServiceProviderRequest()
        {
        }

        public FenverioClientServiceProviderRequest(string serializeData)
        {
            this.serializeData = serializeData;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FenverioClientServiceProviderResponse", WrapperNamespace="http://scanner-ws.example/Norlelor/WebServices/Scanner/", IsWrapped=true)]
    public partial class FenverioClientServiceProviderResponse
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://scanner-ws.example/Norlelor/WebServices/Scanner/", Order=0)]
        public ScannerService.ICSPResult FenverioClientServiceProviderResult;

        public FenverioClientServiceProviderResponse()
        {
        }

        public FenverioClientServiceProviderResponse(ScannerService.ICSPResult FenverioClientServiceProviderResult)
        {
            this.FenverioClientServiceProviderResult = FenverioClientServiceProviderResult;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FenverioClientServiceProvider2", WrapperNamespace="http://scanner-ws.example/Norlelor/WebServices/Scanner/", IsWrapped=true)]
    public partial class FenverioClientServiceProvider2Request
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://scanner-ws.example/Norlelor/WebServices/Scanner/", Order=0)]
        public byte[] data;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://scanner-ws.example/Norlelor/WebServices/Scanner/", Order=1)]
        public string fileName;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://scanner-ws.example/Norlelor/WebServices/Scanner/", Order=2)]
        public string path;

        public FenverioClientServiceProvider2Request()
        {
        }

        public FenverioClientServiceProvider2Request(byte[] data, string fileName, string path)
        {
            this.data = data;
            this.fileName = fileName;
            this.path = path;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FenverioClientServiceProvider2Response", WrapperNamespace="http://scanner-ws.example/Norlelor/WebServices/Scanner/", IsWrapped=true)]
    public partial class FenverioClientServiceProvider2Response
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://scanner-ws.example/Norlelor/WebServices/Scanner/", Order=0)]
        public ScannerService.ICSPResultForUpload FenverioClientServiceProvider2Result;

        public FenverioClientServiceProvider2Response()
        {
        }

        public FenverioClientServiceProvider2Response(ScannerService.ICSPResultForUpload FenverioClientServiceProvider2Result)
        {
            this.FenverioClientServiceProvider2Result = FenverioClientServiceProvider2Result;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FenverioClientServiceProvider3", WrapperNamespace="http://scanner-ws.example/Norlelor/WebServices/Scanner/", IsWrapped=true)]
    public partial class FenverioClientServiceProvider3Request
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://scanner-ws.example/Norlelor/WebServices/Scanner/", Order=0)]
        public string UDP;

        public FenverioClientServiceProvider3Request()
        {
        }

        public FenverioClientServiceProvider3Request(string UDP)
        {
            this.UDP = UDP;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FenverioClientServiceProvider3Response", WrapperNamespace="http://scanner-ws.example/Norlelor/WebServices/Scanner/", IsWrapped=true)]
    public partial class FenverioClientServiceProvider3Response
    {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://scanner-ws.example/Norlelor/WebServices/Scanner/", Order=0)]
        public string FenverioClientServiceProvider3Result;

        public FenverioClientServiceProvider3Response()
        {
        }

        public FenverioClientServiceProvider3Response(string FenverioClientServiceProvider3Result)
        {
            this.FenverioClientServiceProvider3Result = FenverioClientServiceProvider3Result;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ScannerSoapClient : System.ServiceModel.ClientBase<ScannerSoap>, ScannerSoap
    {

        public ScannerSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FenverioClientServiceProviderResponse ScannerSoap.FenverioClientServiceProvider(FenverioClientServiceProviderRequest request)
        {
            return base.Channel.FenverioClientServiceProvider(request);
        }

        public ScannerService.ICSPResult FenverioClientServiceProvider(string serializeData)
        {
            FenverioClientServiceProviderRequest inValue = new FenverioClientServiceProviderRequest(serializeData);
            FenverioClientServiceProviderResponse retVal = ((ScannerSoap)(this)).FenverioClientServiceProvider(inValue);
            return retVal.FenverioClientServiceProviderResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FenverioClientServiceProvider2Response ScannerSoap.FenverioClientServiceProvider2(FenverioClientServiceProvider2Request request)
        {
            return base.Channel.FenverioClientServiceProvider2(request);
        }

        public ScannerService.ICSPResultForUpload FenverioClientServiceProvider2(byte[] data, string fileName, string path)
        {
            FenverioClientServiceProvider2Request inValue = new FenverioClientServiceProvider2Request(data, fileName, path);
            FenverioClientServiceProvider2Response retVal = ((ScannerSoap)(this)).FenverioClientServiceProvider2(inValue);
            return retVal.FenverioClientServiceProvider2Result;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FenverioClientServiceProvider3Response ScannerSoap.FenverioClientServiceProvider3(FenverioClientServiceProvider3Request request)
        {
            return base.Channel.FenverioClientServiceProvider3(request);
        }

        public string FenverioClientServiceProvider3(string UDP)
        {
            FenverioClientServiceProvider3Request inValue = new FenverioClientServiceProvider3Request(UDP);
            FenverioClientServiceProvider3Response retVal = ((ScannerSoap)(this)).FenverioClientServiceProvider3(inValue);
            return retVal.FenverioClientServiceProvider3Result;
        }
    }
}
