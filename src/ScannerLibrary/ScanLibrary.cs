/*
 * Declares the contracts of a local scanning service and the option codes it uses. IScanner is a
 * plain interface for listing devices, scanning and reading scanner state. IScannerService is a
 * WCF contract whose operations are mapped to URL templates by WebInvoke and exchange JSON. Every
 * argument, even for the three POST operations, is bound from the query string, so no parameter is
 * read from a request body. The enums name integer codes that the service signatures accept only
 * as int, so callers and the implementation must agree on the numbers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.ServiceModel.Web;
using System.Windows.Forms;
using TwainDotNet;
using TwainDotNet.WinFroms;
using Image = System.Drawing.Image;
using ScannerLibrary.NorlelorWebserver;
using PdfSharp.Pdf;

namespace ScannerLibrary
{
    #region webservices
    /// <summary>
    /// It has no ServiceContract attribute, so WCF cannot expose it as an endpoint contract. Unlike
    /// the same-named operations of IScannerService, GetDevices and GetScannerState here take no
    /// extra argument.
    /// </summary>
    public interface IScanner
    {
        List<ScannerModel> GetDevices();
        string GetScan(string deviceId);
        ScanResult FastScan(string deviceId, int color, int resolution, int scanWidthPixels, int scanHeightPixels, int paperSize, int AdfOrFlat, bool Duplex);
        string GetScannerState();
    }
    #endregion
    #region NorlelorScanner
    /// <summary>
    /// Every GET operation sets BodyStyle to Wrapped, so WCF wraps its JSON reply in an object
    /// keyed by the operation name plus Result, for example {"GetVersionResult": ...}. The POST
    /// operations keep the default Bare style and return the value unwrapped, so a client calling
    /// both kinds must read both shapes.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface IScannerService
    {
        /// <summary>
        /// Each {name} in a UriTemplate binds the query value of that name to the parameter with
        /// the same name, converted to the parameter's type. If a template variable matches no
        /// parameter, the service host fails when it opens.
        /// </summary>
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetScan?deviceId={deviceId}")]
        [System.ServiceModel.OperationContract]
        string GetScan(string deviceId);

        /// <summary>
        /// The random value is only bound from the query string and has no other role in the
        /// signature. A different value on each call makes each request URL distinct.
        /// </summary>
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetDevices?random={random}")]
        [System.ServiceModel.OperationContract]
        List<ScannerModel> GetDevices(string random);
        [System.ServiceModel.OperationContract]
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetVersion?random={random}")]
        string GetVersion(string random);
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "Initialize?random={random}")]
        [System.ServiceModel.OperationContract]
        ScannerSetting Initialize(string random);
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "DeleteAll?random={random}")]
        [System.ServiceModel.OperationContract]
        bool DeleteAll(string random);
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "DeleteFile?fileName={fileName}")]
        [System.ServiceModel.OperationContract]
        bool DeleteFile(string fileName);
        /// <summary>
        /// The flag is an int, so the query text must parse as an integer, such as
        /// isFirstSeenNewScanner=1. Text that does not parse fails during binding, before the
        /// method runs.
        /// </summary>
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "SaveSettingForIsFirstSeenNewScanner?isFirstSeenNewScanner={isFirstSeenNewScanner}")]
        [System.ServiceModel.OperationContract]
        bool SaveSettingForIsFirstSeenNewScanner(int isFirstSeenNewScanner);
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetThisImageName?folderName={folderName}&imageName={imageName}")]
        [System.ServiceModel.OperationContract]
        string GetThisImageName(string folderName, string imageName);
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetAllImage?random={random}")]
        [System.ServiceModel.OperationContract]
        List<string> GetAllImage(string random);
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetPartOfImages?from={from}&to={to}&random={random}")]
        [System.ServiceModel.OperationContract]
        List<string> GetPartOfImages(int from, int to, string random);
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "MoveImage?imageNumber={imageNumber}&destination={destination}")]
        [System.ServiceModel.OperationContract]
        void MoveImage(int imageNumber, int destination);
        /// <summary>
        /// imageNumber is a string here but an int in MoveImage. This operation therefore accepts
        /// any text, while MoveImage rejects a non-numeric imageNumber during binding.
        /// </summary>
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "NegativeImage?imageNumber={imageNumber}")]
        [System.ServiceModel.OperationContract]
        MessageResult NegativeImage(string imageNumber);


        /// <summary>
        /// All seven values travel in the query string of a GET request, including the file name
        /// and the UDP text. The caller must percent-encode characters such as &amp; or #, or they
        /// will split the query or cut the URL short.
        /// </summary>
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "Upload?outputType={outputType}&address={address}&pageNumber={pageNumber}&pageSize={pageSize}&fileName={fileName}&indexName={indexName}&UDP={UDP}")]
        [System.ServiceModel.OperationContract]
        MessageResult Upload(int outputType, string address, int pageNumber, int pageSize, string fileName, string indexName, string UDP);

        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "MergeFile?outputType={outputType}&from={from}&to={to}&fileName={fileName}")]
        [System.ServiceModel.OperationContract]
        MessageResult MergeFile(int outputType, int from, int to, string fileName);
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "ColoredToBlackWhite?imageName={imageName}")]
        [System.ServiceModel.OperationContract]
        MessageResult ColoredToBlackWhite(string imageName);




        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "Brightness?imageName={imageName}&brightness={brightness}")]
        [System.ServiceModel.OperationContract]
        MessageResult Brightness(string imageName, float brightness);
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "Contrast?imageName={imageName}&contrast={contrast}")]
        [System.ServiceModel.OperationContract]
        MessageResult Contrast(string imageName, float contrast);
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetFileCount?random={random}")]
        [System.ServiceModel.OperationContract]
        int GetFileCount(string random);

        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "CropImage?imageName={imageName}&x={x}&y={y}&width={width}&height={height}")]
        [System.ServiceModel.OperationContract]
        bool CropImage(string imageName, int x, int y, int width, int height);

        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "ResizeImage?filename={filename}&width={width}&height={height}&percent={percent}&saveImage={saveImage}")]
        [System.ServiceModel.OperationContract]
        string ResizeImage(string filename, int width, int height, int percent, bool saveImage);
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "ChangeImage?fileName={fileName}&changeType={changeType}")]
        [System.ServiceModel.OperationContract]
        bool ChangeImage(string fileName, int changeType);

        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetScannerState?random={random}")]
        [System.ServiceModel.OperationContract]
        string GetScannerState(string random);


        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "SaveSettingForUnSavedFile?random={random}")]
        [System.ServiceModel.OperationContract]
        bool SaveSettingForUnSavedFile(string random);


        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "SaveSettingAfterUpload?unsaveFile={unsaveFile}&random={random}")]
        [System.ServiceModel.OperationContract]
        bool SaveSettingAfterUpload(int unsaveFile, string random);
        [WebInvoke(Method = "GET", BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "SetUserId?userId={userId}&random={random}")]
        [System.ServiceModel.OperationContract]
        bool SetUserId(string userId, string random);
        /// <summary>
        /// Duplex binds as a bool. AdfOrFlat has the same name as the enum below but is typed int,
        /// so only numbers bind, such as AdfOrFlat=2. A name like Flat will not bind.
        /// </summary>
        [System.ServiceModel.OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "FastScan?deviceId={deviceId}&color={color}&resolution={resolution}&scanWidthPixels={scanWidthPixels}&scanHeightPixels={scanHeightPixels}&paperSize={paperSize}&AdfOrFlat={AdfOrFlat}&Duplex={Duplex}")]
        ScanResult FastScan(string deviceId, int color, int resolution, int scanWidthPixels, int scanHeightPixels, int paperSize, int AdfOrFlat, bool Duplex);

        /// <summary>
        /// BodyStyle is not set, so the List&lt;string&gt; comes back as a bare JSON array.
        /// scannerType and outputType are ints, so a caller must send a number such as 2, not a
        /// name.
        /// </summary>
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "SaveSetting?deviceId={deviceId}&color={color}&resolution={resolution}&paperSize={paperSize}&scannerType={scannerType}&outputType={outputType}&showUI={showUI}")]
        [System.ServiceModel.OperationContract]
        List<string> SaveSetting(string deviceId, int color, int resolution, int paperSize, int scannerType, int outputType, bool showUI);

        /// <summary>
        /// serializeData comes from the query string, not the POST body. Its whole content must
        /// therefore be percent-encoded and fit within the URL length the host accepts.
        /// </summary>
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "CreateImage?serializeData={serializeData}&address={address}")]
        [System.ServiceModel.OperationContract]
        string CreateImage(string serializeData, string address);
    }
    /// <summary>
    /// Values 1, 2 and 4 are separate bits, but the enum has no Flags attribute. A combined value
    /// such as 3 therefore has no name, and ToString prints 3.
    /// </summary>
    public enum AdfOrFlat
    {
        Adf = 1,
        Flat = 2,
        AutoFeeder = 4
    }
    /// <summary>
    /// Scanning is 0, the default for the type. An uninitialised field or a default value therefore
    /// reads as Scanning, not as a separate unknown state.
    /// </summary>
    public enum ScannerState
    {
        Scanning,
        Compelete,
        Error
    }
    /// <summary>
    /// Numbering starts at 1, so default(MessageType), which is 0, matches no member, and
    /// Enum.IsDefined returns false for it.
    /// </summary>
    public enum MessageType
    {
        Error = 1,
        Information = 2,
        Warning = 3,
        Success = 4
    }
    public enum ScannerType
    {
        Wia = 1,
        Twain = 2
    }
    /// <summary>
    /// It uses the same 1, 2, 4 numbering as AdfOrFlat, so a cast between the two keeps the number.
    /// For example, 4 is Duplex here and AutoFeeder there.
    /// </summary>
    public enum WIA_ScanningSource
    {
        ADF = 1,
        FlatBed = 2,
        Duplex = 4
    }
    /// <summary>
    /// No member has the value 2, so casting 2 to this type gives an unnamed value.
    /// </summary>
    public enum ScannerPlateType
    {
        ADF = 1,
        Long = 4
    }
    public enum ColorSetting
    {
        Color = 1,
        Gray = 2,
        Blackwhite = 4
    }
    public enum PaperSize
    {
        /// <summary>
        /// Only A0 has an explicit number, and each later member is one more than the one before.
        /// So A4 is 5, A10 is 11, B0 is 12, B10 is 22, JisB0 is 23 and JisB10 is 33. Inserting a
        /// member in the middle shifts every number after it, which changes the meaning of any
        /// stored or transmitted int.
        /// </summary>
        A0 = 1, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10,
        B0, B1, B2, B3, B4, B5, B6, B7, B8, B9, B10,
        JisB0, JisB1, JisB2, JisB3, JisB4, JisB5, JisB6, JisB7, JisB8, JisB9, JisB10
    }
    #endregion
}
