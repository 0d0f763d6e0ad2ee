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
    }}
