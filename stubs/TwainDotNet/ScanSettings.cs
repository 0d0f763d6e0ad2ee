// Stand-in for the TwainDotNet library: the scan settings that Twain2 fills in.
namespace TwainDotNet
{
    public class ScanSettings
    {
        public bool ShowTwainUI { get; set; }
        public bool ShowProgressIndicatorUI { get; set; }
        public bool UseDocumentFeeder { get; set; }
        public bool UseAutoFeeder { get; set; }
        public bool AbortWhenNoPaperDetectable { get; set; }
        public bool UseDuplex { get; set; }
        public ResolutionSettings Resolution { get; set; }
        public PageSettings Page { get; set; }
    }

    public class ResolutionSettings
    {
        public int? Dpi { get; set; }
        public ColourSetting ColourSetting { get; set; }

        public static ResolutionSettings Fax
        {
            get { return new ResolutionSettings { Dpi = 200, ColourSetting = ColourSetting.BlackAndWhite }; }
        }

        public static ResolutionSettings ColourPhotocopier
        {
            get { return new ResolutionSettings { Dpi = 300, ColourSetting = ColourSetting.Colour }; }
        }
    }

    public enum ColourSetting
    {
        BlackAndWhite,
        GreyScale,
        Colour
    }

    public class PageSettings
    {
        public TwainNative.PageType Size { get; set; }
    }
}

namespace TwainDotNet.TwainNative
{
    public enum PageType
    {
        None,
        A0, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10,
        IsoB0, IsoB1, IsoB2, B3, B4, IsoB5, B6, IsoB7, IsoB8, IsoB9, IsoB10,
        JisB0, JisB1, JisB2, JisB3, JisB4, B5Letter, JisB6, JisB7, JisB8, JisB9, JisB10
    }
}
