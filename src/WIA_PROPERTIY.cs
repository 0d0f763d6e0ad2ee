/*
 * Integer WIA property IDs and a few property values, several equal to the string IDs in
 * ScannerInputEnums, such as 6147 for horizontal resolution; the class holds only constants and
 * keeps no state.
 */
namespace ScannerLibrary
{
    /// <summary>
    /// 属性常量类
    /// </summary>
    public class WIA_PROPERTIY
    {

        public const int WIA_DEVICE_NAME = 7;//设备名称			
        /// <summary>
        /// 扫描分辨率属性   
        /// </summary>
        public const int WIA_HORIZONTAL_SCAN_RESOLUTION_DPI = 6147;//水平分辨率
        public const int WIA_VERTICAL_SCAN_RESOLUTION_DPI = 6148;//垂直分辨率

        /// <summary>
        /// 设置扫描坐标属性
        /// </summary>
        public const int WIA_HORIZONTAL_SCAN_START_PIXEL = 6149;//扫描区域X方向起始位置坐标
        public const int WIA_VERTICAL_SCAN_START_PIXEL = 6150;//扫描区域Y方向起始位置坐标
        public const int WIA_HORIZONTAL_SCAN_SIZE_PIXELS = 6151;//扫描区域目的宽度
        public const int WIA_VERTICAL_SCAN_SIZE_PIXELS = 6152;//扫描区域目的高度


        public const int WIA_SCAN_BRIGHTNESS_PERCENTS = 6154;//亮度						
        public const int WIA_SCAN_CONTRAST_PERCENTS = 6155;//对比度	

        public const int WIA_SCAN_COLOR = 6146;//扫描色彩模式


        public const int WIA_SCAN_COLOR_BIT_DEPTH = 4104;//以字节为单位的色彩模式

        //常量
        //在SCANSETTINGS结构中与扫描仪的装纸、走纸有一定关系
        //在此，我们作扩展处理
        //产生两个进纸设备属性
        public const int WIA_DOCUMENT_HANDLING_STATUS = 3087;
        public const int WIA_DOCUMENT_HANDLING_SELECT = 3088;
        public const int WIA_DOCUMENT_HANDLING_CAPACITY = 3089;
        public const int WIA_RESERVED_FOR_NEW_PROPS = 1024;

        public const int WIA_DIP_FIRST = 2;
        /// <summary>
        /// Each range start adds 1024 to the one before: 1024 + 2 = 1026, then 1024 + 1026 = 2050,
        /// then 1024 + 2050 = 3074, matching FirmwareVersion, PicturesTaken and HorizontalBedSize
        /// in ScannerInputEnums.
        /// </summary>
        public const int WIA_DPA_FIRST = WIA_RESERVED_FOR_NEW_PROPS + 2;
        public const int WIA_DPC_FIRST = WIA_RESERVED_FOR_NEW_PROPS + WIA_DPA_FIRST;
        public const int WIA_DPS_FIRST = WIA_RESERVED_FOR_NEW_PROPS + WIA_DPC_FIRST;

        /// <summary>
        /// 设置扫描类型，4个选项：1.平板，2.单页进纸器，3.双面进纸器，0.自动侦测
        /// </summary>
        public const int WIA_DPS_DOCUMENT_HANDLING_STATUS = 3087;
        /// <summary>
        /// These repeat the values of the WIA_DOCUMENT_HANDLING constants above, so either name
        /// refers to the same property ID.
        /// </summary>
        public const int WIA_DPS_DOCUMENT_HANDLING_SELECT = 3088;
        public const int WIA_DPS_DOCUMENT_HANDLING_CAPABILITIES = 3086;//扫描仪能力，这个值和我们判断进纸器是否可用无关


        /// <summary>
        /// A4 is about 8.27 by 11.69 inches, so at 300 DPI that gives 2480 by 3508 pixels.
        /// </summary>
        public const int WIA_A4_WITH_AT_300_DPI = 2480;
        public const int WIA_A4_HEIGHT_AT_300_DPI = 3508;


        public const int WIA_PROPERTY_VALUE_Color = 1;      // color mode
        public const int WIA_PROPERTY_VALUE_Gray = 2;        // grayscale mode
        public const int WIA_PROPERTY_VALUE_BlackAndWhite = 4;  // black&white mode		

        //扫描仪属性，指的是一次扫描的最大页数
        public const int WIA_DPS_PAGES = 3096;
        //进纸器的缓冲区，当缓冲区满的时候，扫描仪会停止扫描
        public const int WIA_DPS_SCAN_AHEAD_PAGES = 3094;
        public const int WIA_DPS_PAGE_SIZE = 3097;
        /// <summary>
        /// Same value as WIA_DPS_PAGE_SIZE, so both names address one property ID.
        /// </summary>
        public const int WIA_IPS_PAGE_SIZE = 3097;
    }
}
