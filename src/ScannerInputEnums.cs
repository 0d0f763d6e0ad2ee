namespace ScannerLibrary
{
    /// <summary>
    /// 属性入参的常量
    /// </summary>
    public class ScannerInputEnums
    {
        #region 设备属性
        /// <summary>
        /// DeviceID
        /// 设备的名称
        /// </summary>
        public const string DeviceId="2";

        /// <summary>
        /// Manufacturer
        /// 制造商的名字
        /// </summary>
        public const string Manufacturer="3";
        /// <summary>
        /// Description
        /// 设备的描述信息
        /// </summary>
        public const string Description="4";
        /// <summary>
        /// Type
        /// 设备类型
        /// </summary>
        public const string Type = "5";

        /// <summary>
        /// Port
        /// 应用程序和设备之间的通讯接口
        /// </summary>
        public const string Port = "6";

        /// <summary>
        /// Name
        /// 设备本地名称
        /// </summary>
        public const string Name = "7";

        /// <summary>
        /// Server
        /// 网络摄像头的服务器名
        /// </summary>
        public const string Server = "8";

        /// <summary>
        /// MStrRemDevID
        /// 远程设备ID
        /// </summary>
        public const string RemoteDevId = "9";

        /// <summary>
        /// UIClassID
        /// 应用程序和设备之间的UI类名称
        /// </summary>
        public const string UiClassId = "10";

        /// <summary>
        /// Firmware Version
        /// 固件版本
        /// </summary>
        public const string FirmwareVersion = "1026";

        /// <summary>
        /// Connect Status
        /// 连接的状态
        /// </summary>
        public const string ConnectStatus = "1027";

        /// <summary>
        /// Device Time
        /// 设备时间
        /// </summary>
        public const string DeviceTime = "1028";
        #endregion

        #region 拍摄属性
        /// <summary>
        /// Pictures Taken
        /// 拍摄了图片数量
        /// </summary>
        public const string PicturesTaken = "2050"; 

        /// <summary>
        /// Pictures Remaining
        /// 剩下的图片数量
        /// </summary>
        public const string PicturesRemaining = "2051"; 

        /// <summary>
        /// Exposure Mode
        /// 曝光模式
        /// </summary>
        public const string ExposureMode = "2052"; 

        /// <summary>
        /// Exposure Compensation
        /// 曝光补偿
        /// </summary>
        public const string ExposureCompensation = "2053"; 

        /// <summary>
        /// Exposure Time
        /// 曝光的时间
        /// </summary>
        public const string ExposureTime = "2054"; 

        /// <summary>
        /// F Number
        /// F-缩放值，它与镜头光圈大小相关
        /// </summary>
        public const string FNumber = "2055"; 

        /// <summary>
        /// Flash Mode
        /// 闪光灯模式
        /// </summary>
        public const string FlashMode = "2056"; 

        /// <summary>
        /// Focus Mode
        /// 对焦模式
        /// </summary>
        public const string FocusMode = "2057"; 

        /// <summary>
        /// Focus Manual Dist
        /// 手动设置对焦的距离
        /// </summary>
        public const string FocusManualDist = "2058"; 

        /// <summary>
        /// Zoom Position
        /// 镜头缩放距离
        /// </summary>
        public const string ZoomPosition = "2059"; 

        /// <summary>
        /// Pan Position
        /// 平移的位置
        /// </summary>
        public const string PanPosition = "2060"; 

        /// <summary>
        /// Tilt Position
        /// 镜头倾斜角度
        /// </summary>
        public const string TiltPosition = "2061"; 

        /// <summary>
        /// Timer Mode
        /// 延时模式
        /// </summary>
        public const string TimerMode = "2062"; 

        /// <summary>
        /// Timer Value
        /// 延时时间
        /// </summary>
        public const string TimerValue = "2063"; 

        /// <summary>
        /// Power Mode
        /// 电源模式
        /// </summary>
        public const string PowerMode = "2064"; 

        /// <summary>
        /// Battery Status
        /// 电池电量状态
        /// </summary>
        public const string BatteryStatus = "2065"; 
        #endregion

        #region 扫描仪属性
        /// <summary>
        /// Dimension
        /// 维度
        /// </summary>
        public const string Dimension = "2070";

        /// <summary>
        /// Horizontal Bed Size
        /// 水平床尺寸
        /// </summary>
        public const string HorizontalBedSize = "3074";

        /// <summary>
        /// Vertical Bed Size
        /// 垂直床尺寸
        /// </summary>
        public const string VerticalBedSize = "3075";

        /// <summary>
        /// Horizontal Sheet Feed Size
        /// 进纸器水平尺寸
        /// </summary>
        public const string HorizontalSheetFeedSize = "3076";

        /// <summary>
        /// Vertical Sheet Feed Size
        /// 进纸器垂直尺寸
        /// </summary>
        public const string VerticalSheetFeedSize = "3077";

        /// <summary>
        /// Sheet Feeder Registration
        /// 进纸仪的走纸方向
        /// </summary>
        public const string SheetFeederRegistration = "3078";

        /// <summary>
        /// Horizontal Bed Registration
        /// 水平方向的床
        /// </summary>
        public const string HorizontalBedRegistration = "3079";

        /// <summary>
        /// Vertical Bed Registraion
        /// 垂直方向的床
        /// </summary>
        public const string VerticalBedRegistration = "3080";

        /// <summary>
        /// Platen Color
        /// 压板颜色
        /// </summary>
        public const string PlatenColor = "3081";

        /// <summary>
        /// Pad Color
        /// 衬垫颜色
        /// </summary>
        public const string PadColor = "3082";

        /// <summary>
        /// Filter Select
        /// 滤波器选择
        /// </summary>
        public const string FilterSelect = "3083";

        /// <summary>
        /// Dither Select
        /// 抖动选择
        /// </summary>
        public const string DitherSelect = "3084";

        /// <summary>
        /// Dhiter Pattern Data
        /// 模式数据
        /// </summary>
        public const string DitherPatternData = "3085";

        /// <summary>
        /// Document Handling Capabilities
        /// 文档处理功能
        /// </summary>
        public const string DocumentHandlingCapabilities = "3086";

        /// <summary>
        /// Document Handling Status
        /// 文档处理状态
        /// </summary>
        public const string DocumentHandlingStatus = "3087";

        /// <summary>
        /// Document Handling Select
        /// 文档处理选择
        /// </summary>
        public const string DocumentHandlingSelect = "3088";

        /// <summary>
        /// Document Handling Capacity
        /// 文档处理容量
        /// </summary>
        public const string DocumentHandlingCapacity = "3089";

        /// <summary>
        /// Horizontal Optical Resolution
        /// 水平方向的光学分辨率
        /// </summary>
        public const string HorizontalOpticalResolution = "3090";

        /// <summary>
        /// Vertical Optical Resolution
        /// 垂直方向的光学分辨率
        /// </summary>
        public const string VerticalOpticalResolution = "3091";

        /// <summary>
        /// Endorser Characters
        /// 能否设置背书字符
        /// </summary>
        public const string EndorserCharacters = "3092";

        /// <summary>
        /// Endorser String
        /// 背书字符串
        /// </summary>
        public const string EndorserString = "3093";

        /// <summary>
        /// Scan Ahead Pages
        /// 每次从进纸累计扫描的图像数扫描模块将从3进纸盒中拾取的图像数
        /// </summary>
        public const string ScanAheadPages = "3094";

        /// <summary>
        /// Max Scan Time
        /// 最大扫描时间
        /// </summary>
        public const string MaxScanTime = "3095";

        /// <summary>
        /// Pages
        /// 扫描页数
        /// </summary>
        public const string Pages = "3096";

        /// <summary>
        /// Page Size
        /// 页面大小
        /// </summary>
        public const string PageSize = "3097";

        /// <summary>
        /// Page Width
        /// 页面宽度
        /// </summary>
        public const string PageWidth = "3098";

        /// <summary>
        /// Page Height
        /// 页面高度
        /// </summary>
        public const string PageHeight = "3099";

        /// <summary>
        /// Preview
        /// 预览页面
        /// </summary>
        public const string Preview = "3100";

        /// <summary>
        /// Transparency Adapter
        /// 透明屏幕的属性
        /// </summary>
        public const string TransparencyAdapter = "3101";

        /// <summary>
        /// Transparency Adapter Select
        /// 透明屏幕是否被选择
        /// </summary>
        public const string TransparencyAdapterSelect = "3102"; 
        #endregion

        #region 照片属性
        /// <summary>
        /// Item Name
        /// 图像项目名称
        /// </summary>
        public const string ItemName = "4098";

        /// <summary>
        /// Full Item Name
        /// 图像的完全合格的路径名
        /// </summary>
        public const string FullItemName = "4099";

        /// <summary>
        /// Item Timestamp
        /// 图像项的上次打开日期和时间
        /// </summary>
        public const string ItemTimeStamp = "4100";

        /// <summary>
        /// Item Flags
        /// 图像项的特点
        /// </summary>
        public const string ItemFlags = "4101";

        /// <summary>
        /// Access Rights
        /// 访问权限
        /// </summary>
        public const string AccessRights = "4102";

        /// <summary>
        /// Data Type
        /// 图像数据类型
        /// </summary>
        public const string DataType = "4103";

        /// <summary>
        /// Bits Per Pixel
        /// 每个像素所含的二进制位数
        /// </summary>
        public const string BitsPerPixel = "4104";

        /// <summary>
        /// Preferred Format
        /// 首选的输出文件格式
        /// </summary>
        public const string PreferredFormat = "4105";

        /// <summary>
        /// Format 
        /// 图像应有的文件格式
        /// </summary>
        public const string Format = "4106";

        /// <summary>
        /// Compression
        /// 压缩算法
        /// </summary>
        public const string Compression = "4107";

        /// <summary>
        /// Media Type
        /// 媒体类型
        /// </summary>
        public const string MediaType = "4108";

        /// <summary>
        /// Channels Per Pixel
        /// 每个像素点的信道数
        /// </summary>
        public const string ChannelsPerPixel = "4109";

        /// <summary>
        /// Bits Per Channel
        /// 每通道二进制位数
        /// </summary>
        public const string BitsPerChannel = "4110";

        /// <summary>
        /// Planar
        /// 平面属性
        /// </summary>
        public const string Planar = "4111";

        /// <summary>
        /// Pixels Per Line
        /// 每行像素个数
        /// </summary>
        public const string PixelsPerLine = "4112";

        /// <summary>
        /// Bytes Per Line
        /// 每行的字节数
        /// </summary>
        public const string BytesPerLine = "4113";

        /// <summary>
        /// Number Of Lines
        /// 图像行数
        /// </summary>
        public const string NumberOfLines = "4114";

        /// <summary>
        /// Gamma Curves
        /// 伽玛曲线
        /// </summary>
        public const string GammaCurves = "4115";

        /// <summary>
        /// Item Size
        /// 字节数
        /// </summary>
        public const string ItemSize = "4116";

        /// <summary>
        /// Color profiles
        /// 彩色显像
        /// </summary>
        public const string ColorProfiles = "4117";

        /// <summary>
        /// Buffer Size
        /// 缓冲区大小
        /// </summary>
        public const string BufferSize = "4118";

        /// <summary>
        /// Region Type
        /// 地区类型
        /// </summary>
        public const string RegionType = "4119";

        /// <summary>
        /// Color Profile Name
        /// 彩色显像名字
        /// </summary>
        public const string ColorProfileName = "4120";

        /// <summary>
        /// Application Color Mapping
        /// 应用颜色映射
        /// </summary>
        public const string ApplicationAppliesColorMapping = "4121";

        /// <summary>
        /// Steam Compatibilty Id
        /// 流兼容ID
        /// </summary>
        public const string StreamCompatibilityId = "4122"; 
        #endregion

        #region 缩略图属性
        /// <summary>
        /// Thumb Data
        /// 主图像缩略图数据
        /// </summary>
        public const string ThumbData = "5122";

        /// <summary>
        /// Thumb Width
        /// 拇指主图像宽度
        /// </summary>
        public const string ThumbWidth = "5123";

        /// <summary>
        /// Thumb Height
        /// 拇指主图像的高度
        /// </summary>
        public const string ThumbHeight = "5124";

        /// <summary>
        /// Audio Available
        /// 音频可用
        /// </summary>
        public const string AudioAvailable = "5125";

        /// <summary>
        /// Audio Format
        /// 拇指图像的音频格式
        /// </summary>
        public const string AudioFormat = "5126";

        /// <summary>
        /// Audio Data
        /// 拇指图像的音频数据
        /// </summary>
        public const string AudioData = "5127";

        /// <summary>
        /// Pictures Per Row
        /// 每行拍摄的图像数
        /// </summary>
        public const string PicturesPerRow = "5128";

        /// <summary>
        /// Sequence Number
        /// 由相机指定的图像序列零数字
        /// </summary>
        public const string SequenceNumber = "5129";

        /// <summary>
        /// Time Delay
        /// 延迟拍摄图像和下载到主机的时间
        /// </summary>
        public const string TimeDelay = "5130"; 
        #endregion

        #region 扫描项属性
        /// <summary>
        /// Current Intent
        /// 当前扫描意图
        /// </summary>
        public const string CurrentIntent = "6146";

        /// <summary>
        /// Horizontal Resolution
        /// 水平分辨率
        /// </summary>
        public const string HorizontalResolution = "6147";

        /// <summary>
        /// Vertical Resolution
        /// 垂直分辨率
        /// </summary>
        public const string VerticalResolution = "6148";

        /// <summary>
        /// Horizontal Start Position
        /// 水平方向起始位置
        /// </summary>
        public const string HorizontalStartPosition = "6149";

        /// <summary>
        /// Vertical Start Position
        /// 垂直方向起始位置
        /// </summary>
        public const string VerticalStartPosition = "6150";

        /// <summary>
        /// Horizontal Extent
        /// 水平方向范围
        /// </summary>
        public const string HorizontalExtent = "6151";

        /// <summary>
        /// Vertical Extent
        /// 垂直方向范围
        /// </summary>
        public const string VerticalExtent = "6152";

        /// <summary>
        /// Photometric Interpretation
        /// 光度解释
        /// </summary>
        public const string PhotometricInterpretation = "6153";

        /// <summary>
        /// Brightness
        /// 亮度
        /// </summary>
        public const string Brightness = "6154";

        /// <summary>
        /// Contrast
        /// 对比度
        /// </summary>
        public const string Contrast = "6155";

        /// <summary>
        /// Orientation
        /// 方向
        /// </summary>
        public const string Orientation = "6156";

        /// <summary>
        /// Rotation
        /// 旋转
        /// </summary>
        public const string Rotation = "6157";

        /// <summary>
        /// Mirror
        /// 镜像
        /// </summary>
        public const string Mirror = "6158";

        /// <summary>
        /// Threshold
        /// 阈值
        /// </summary>
        public const string Threshold = "6159";

        /// <summary>
        /// Invert
        /// 反色
        /// </summary>
        public const string Invert = "6160";

        /// <summary>
        /// Lamp Warm Up Time
        /// 灯管预热时间
        /// </summary>
        public const string LampWarmUpTime = "6161";
        #endregion
    }
}
