/*
 * Keeps per-user scanner settings in one XML file, under a Scanner root, and reads them back into
 * a ScannerSetting. Each user's values sit in an element named UserId_ followed by the static
 * UserId, so UserId must be set before any call, because every element name and XPath is built
 * from it. Reading goes through GetScannerSetting, which calls Initialize. Initialize makes the
 * image folder, creates the file with defaults if it is absent, adds a missing user section
 * through SaveSetting, then parses each element with a fallback. SaveSetting writes a whole
 * setting, while the two narrower save methods change one element each.
 */
using static ScannerLibrary.Enums;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Xml;

namespace ScannerLibrary
{
    /// <summary>
    /// Holds shared static paths and the current user id, plus instance methods that load and save
    /// that user's section of the settings file.
    /// </summary>
    public class Setting
    {
        #region Variables

        private static readonly object lockObj = new object();
        /// <summary>
        /// A relative path, so file calls resolve it against the process's current working
        /// directory, not against MainDirectory.
        /// </summary>
        public static string SettingPath = @"Setting.xml";
        /// <summary>
        /// Read from the MainDirectory key of the application configuration, with a built-in folder
        /// used when the key is absent.
        /// </summary>
        public static string MainDirectory = ConfigurationManager.AppSettings["MainDirectory"] ?? @"C:\ObviVik\Scanner\";
        /// <summary>
        /// Recomputed on every read, so it follows the current UserId; for user 7 it gives
        /// MainDirectory\7\Image\ with a trailing separator, and a null UserId drops that segment,
        /// since Path.Combine omits empty strings.
        /// </summary>
        public static string ImageDirectory { get { return Path.Combine(MainDirectory, UserId ?? "", "Image") + Path.DirectorySeparatorChar; } }
        /// <summary>
        /// Computed once when the type initializes, from MainDirectory at that moment; it has no
        /// user segment and does not follow later changes to MainDirectory.
        /// </summary>
        public static string ImageHistoryDirectory = Path.Combine(MainDirectory, "_History_") + Path.DirectorySeparatorChar;
        public static string Extension = ".jpg";
        public static string TempFileName = "temp";

        /// <summary>
        /// Forms the element name UserId_&lt;UserId&gt; in every read and write, so changing it
        /// switches which section of the file is used.
        /// </summary>
        public static string UserId;
        #endregion Variables
        #region Methods

        /// <summary>
        /// Get access to scanner Setting if not exsit it create and if exsit but isnot valid it create new data
        /// </summary>
        public ScannerSetting GetScannerSetting
        {
            // Not cached: each get rereads the file and may create the directory, the file or the
            // user section.
            get { return Initialize(); }
        }

        public static string Main;
        public static string History;
     
        #endregion Methods

        #region Public methods

        /// <summary>
        /// Returns a one-item list holding "1" on success; on any failure it throws to the caller
        /// instead of returning a status.
        /// </summary>
        public List<string> SaveSetting(ScannerSetting scannerSetting)
        {
            try
            {
                if (!File.Exists(SettingPath))
                {
                    using (StreamWriter sw = File.CreateText(SettingPath))
                    {
                        // Used only when no file exists yet: writes the root and this user's
                        // section in one string, with Port first, UnSavedFile reset to 0 and
                        // IsFirstSeenNewScanner empty. ScannerId is escaped because it is free
                        // text joined into markup, while the other values are numbers or bool
                        // text.
                        sw.WriteLine(@"<Scanner><UserId_" + UserId + ">"
                                + "<Port>" + scannerSetting.Port + @"</Port>"
                                 + "<ScannerId>" + System.Security.SecurityElement.Escape(scannerSetting.ScannerId) + @"</ScannerId>"
                                 + "<Color>" + scannerSetting.Color + @"</Color>"
                                 + @"<Resolution>" + scannerSetting.Resolution + @"</Resolution>"
                                 + @"<PageSize>" + scannerSetting.PageSize + @"</PageSize>"
                                 + @"<ScannerType>" + scannerSetting.ScannerType + @"</ScannerType>"
                                 + @"<OutPutType>" + scannerSetting.OutPutType + @"</OutPutType>"
                                 + @"<ShowUI>" + scannerSetting.ShowUI.ToString() + @"</ShowUI>"
                                 + @"<UnSavedFile>0</UnSavedFile><IsFirstSeenNewScanner></IsFirstSeenNewScanner>"
                                 + @"</UserId_" + UserId + "></Scanner>");
                    }
                }
                else
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(SettingPath);

                    // The file exists but has no section for this user, for example one created
                    // for another user, so a new section is built and appended beside the others.
                    if (doc.SelectSingleNode(@"/Scanner/UserId_" + UserId) == null)
                    {
                        // Port is not among these elements; the lookup after this block inserts
                        // it.
                        XmlElement root = doc.CreateElement(@"UserId_" + UserId);
                        XmlElement scannerId = doc.CreateElement(@"ScannerId");
                        XmlElement color = doc.CreateElement(@"Color");
                        XmlElement resolution = doc.CreateElement(@"Resolution");
                        XmlElement pageSize = doc.CreateElement(@"PageSize");
                        XmlElement scannerType = doc.CreateElement(@"ScannerType");
                        XmlElement outPutType = doc.CreateElement(@"OutPutType");
                        XmlElement showUI = doc.CreateElement(@"ShowUI");
                        XmlElement unSavedFile = doc.CreateElement(@"UnSavedFile");
                        XmlElement isFirstSeenNewScanner = doc.CreateElement(@"IsFirstSeenNewScanner");
                        // ScannerId goes through InnerText so its characters are escaped; the
                        // other values are number or bool strings, which InnerXml stores
                        // unchanged.
                        scannerId.InnerText = scannerSetting.ScannerId;
                        color.InnerXml = scannerSetting.Color.ToString();
                        resolution.InnerXml = scannerSetting.Resolution.ToString();
                        pageSize.InnerXml = scannerSetting.PageSize.ToString();
                        scannerType.InnerXml = scannerSetting.ScannerType.ToString();
                        outPutType.InnerXml = scannerSetting.OutPutType.ToString();
                        showUI.InnerXml = scannerSetting.ShowUI.ToString();
                        unSavedFile.InnerXml = "0";
                        isFirstSeenNewScanner.InnerXml = "";

                        // Throws a NullReferenceException if the file has no Scanner root, and the
                        // catch below rethrows it.
                        doc.SelectSingleNode(@"/Scanner").AppendChild(root);
                        root.AppendChild(scannerId);
                        root.AppendChild(color);
                        root.AppendChild(resolution);
                        root.AppendChild(pageSize);
                        root.AppendChild(scannerType);
                        root.AppendChild(outPutType);
                        root.AppendChild(showUI);
                        root.AppendChild(unSavedFile);
                        root.AppendChild(isFirstSeenNewScanner);
                    }

                    // Finds Port or, when the section has none, as with the one just built or one
                    // written by Initialize's defaults, creates it as the section's first child.
                    var portNode = doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/Port")
                        ?? doc.SelectSingleNode(@"/Scanner/UserId_" + UserId).PrependChild(doc.CreateElement(@"Port"));
                    portNode.InnerText = scannerSetting.Port.ToString();
                    // Unlike Port, the following elements are updated only when they exist and are
                    // never recreated; UnSavedFile and IsFirstSeenNewScanner are not touched, so
                    // they keep their stored values.
                    var scannerIdNode = doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/ScannerId");
                    if (scannerIdNode != null)
                        scannerIdNode.InnerText = scannerSetting.ScannerId;
                    var colorNode = doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/Color");
                    if (colorNode != null)
                        colorNode.InnerText = scannerSetting.Color.ToString();
                    var resolutionNode = doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/Resolution");
                    if (resolutionNode != null)
                        resolutionNode.InnerText = scannerSetting.Resolution.ToString();
                    var pageSizeNode = doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/PageSize");
                    if (pageSizeNode != null)
                        pageSizeNode.InnerText = scannerSetting.PageSize.ToString();
                    var scannerTypeNode = doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/ScannerType");
                    if (scannerTypeNode != null)
                        scannerTypeNode.InnerText = scannerSetting.ScannerType.ToString();
                    var outPutTypeNode = doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/OutPutType");
                    if (outPutTypeNode != null)
                        outPutTypeNode.InnerText = scannerSetting.OutPutType.ToString();
                    var showUINode = doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/ShowUI");
                    if (showUINode != null)
                        showUINode.InnerText = scannerSetting.ShowUI.ToString();


                    // Replaces the whole file with the in-memory document, so every other user's
                    // section is written back unchanged.
                    File.WriteAllText(SettingPath, doc.OuterXml);
                }

                return new List<string>
                {
                    "1"
                };
            }
            catch (Exception e)
            {
                // The exception is passed on to the caller, unlike the two methods below, which
                // log it and return false.
                throw e;
            }
        }

        /// <summary>
        /// Stores the UnSavedFile count for the current user only; if the file or the section is
        /// absent it changes nothing yet still returns true.
        /// </summary>
        public bool SaveSettingForUnSavedFile(int unSavedFile)
        {
            try
            {
                if (File.Exists(SettingPath))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(SettingPath);
                    if (doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId) != null)
                    {
                        var unSavedFileNode = doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/UnSavedFile");
                        if (unSavedFileNode != null)
                            unSavedFileNode.InnerText = unSavedFile.ToString();
                    }
                    // Runs even when the section was missing, in which case it rewrites the file's
                    // unchanged content.
                    File.WriteAllText(SettingPath, doc.OuterXml);
                }

                return true;

            }
            catch (Exception e)
            {
                // Errors such as unreadable XML are logged rather than thrown, and false is the
                // only signal to the caller.
                new Log().SetMessage(e.Message, MessageType.Error);
                return false;
            }
        }

        /// <summary>
        /// Stores the flag as integer text, which Initialize reads back with int.Parse, where empty
        /// text counts as 0.
        /// </summary>
        public bool SaveSettingForIsFirstSeenNewScanner(int isFirstSeenNewScanner)
        {
            try
            {
                if (File.Exists(SettingPath))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(SettingPath);
                    if (doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId) != null)
                    {
                        var isFirstSeenNewScannerNode = doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/IsFirstSeenNewScanner");
                        if (isFirstSeenNewScannerNode != null)
                            isFirstSeenNewScannerNode.InnerText = isFirstSeenNewScanner.ToString();
                    }
                    File.WriteAllText(SettingPath, doc.OuterXml);
                }

                return true;

            }
            catch (Exception e)
            {
                new Log().SetMessage(e.Message, MessageType.Error);
                return false;
            }
        }


        /// <summary>
        /// Get access to scanner Setting if not exsit it create and if exsit but isnot valid it create new data
        /// </summary>
        private ScannerSetting Initialize()
        {
            // Created before the try, so a ScannerSetting is returned even on failure, keeping any
            // fields parsed before the error.
            ScannerSetting scannerSetting = new ScannerSetting();
            try
            {
                #region check ImageDirectory Exist
                if (!Directory.Exists(ImageDirectory))
                {
                    // CreateDirectory also creates any missing parent folders, such as
                    // MainDirectory and the user folder.
                    Directory.CreateDirectory(ImageDirectory);
                }
                #endregion check ImageDirectory Exist


                if (!File.Exists(SettingPath))
                {
                    using (StreamWriter sw = File.CreateText(SettingPath))
                    {
                        // The default file has no Port element, so Port reads back as 0 through
                        // its fallback until SaveSetting inserts one.
                        sw.WriteLine(@"<Scanner><UserId_" + UserId + ">"
                                + "<ScannerId></ScannerId>"
                                 + "<Color>4</Color>"
                                 + @"<Resolution>100</Resolution>"
                                 + @"<PageSize>0</PageSize>"
                                 + @"<ScannerType>2</ScannerType>"
                                 + @"<OutPutType>2</OutPutType>"
                                 + @"<ShowUI>false</ShowUI>"
                                 + @"<UnSavedFile>0</UnSavedFile><IsFirstSeenNewScanner></IsFirstSeenNewScanner>"
                                 + @"</UserId_" + UserId + "></Scanner>");
                    }
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(SettingPath);

                if (doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId) == null)
                {
                    // This user has no section in an existing file, so defaults built from the
                    // enums are saved through SaveSetting, which takes its branch for an existing
                    // file.
                    ScannerSetting s = new ScannerSetting
                    {
                        ScannerId = "",
                        Color = (int)ColorSetting.Blackwhite,
                        Resolution = 100,
                        PageSize = 0,
                        ScannerType = (int)ScannerType.Twain,
                        OutPutType = (int)OutputType.Tiff,
                        ShowUI = false,
                        UnSavedFile = 0

                    };
                    SaveSetting(s);
                    // SaveSetting loaded and wrote its own XmlDocument, so this copy must be
                    // reloaded to see the new section.
                    doc.Load(SettingPath);
                }
                // Each field takes the element's text when it is not blank and otherwise a
                // fallback literal, then parses it. A missing element yields null through ?. and
                // so takes the fallback, while non-numeric text throws a FormatException that the
                // catch below records.
                scannerSetting.IsFirstSeenNewScanner = int.Parse(!string.IsNullOrWhiteSpace(doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/IsFirstSeenNewScanner")?.InnerText) ? doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/IsFirstSeenNewScanner").InnerText : "0");
                scannerSetting.Port = int.Parse(!string.IsNullOrWhiteSpace(doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/Port")?.InnerText) ? doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/Port").InnerText : "0");
                // Kept as text, so a blank or missing ScannerId becomes an empty string.
                scannerSetting.ScannerId = !string.IsNullOrWhiteSpace(doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/ScannerId")?.InnerText) ? doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/ScannerId").InnerText : "";
                // These fallbacks can differ from what the default file writes: a blank Resolution
                // element reads as 300, though a new file stores 100.
                scannerSetting.Color = int.Parse(!string.IsNullOrWhiteSpace(doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/Color")?.InnerText) ? doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/Color").InnerText : "1");
                scannerSetting.Resolution = int.Parse(!string.IsNullOrWhiteSpace(doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/Resolution")?.InnerText) ? doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/Resolution").InnerText : "300");
                scannerSetting.PageSize = int.Parse(!string.IsNullOrWhiteSpace(doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/PageSize")?.InnerText) ? doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/PageSize").InnerText : "0");
                scannerSetting.ScannerType = int.Parse(!string.IsNullOrWhiteSpace(doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/ScannerType")?.InnerText) ? doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/ScannerType").InnerText : "2");
                scannerSetting.OutPutType = int.Parse(!string.IsNullOrWhiteSpace(doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/OutPutType")?.InnerText) ? doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/OutPutType").InnerText : "2");
                // bool.Parse ignores case, so both the "false" written by default and the "True"
                // or "False" from bool.ToString parse.
                scannerSetting.ShowUI = bool.Parse(!string.IsNullOrWhiteSpace(doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/ShowUI")?.InnerText) ? doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/ShowUI").InnerText : "false");
                scannerSetting.UnSavedFile = int.Parse(!string.IsNullOrWhiteSpace(doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/UnSavedFile")?.InnerText) ? doc?.SelectSingleNode(@"/Scanner/UserId_" + UserId + @"/UnSavedFile").InnerText : "0");

                // When a positive count is stored, the count is reset to 0 if FileManagement's
                // conversion of image "1" with its Extension returns null or whitespace. Only the
                // returned object changes; the file keeps the stored count.
                if (scannerSetting.UnSavedFile > 0)
                {
                    if (string.IsNullOrWhiteSpace(new FileManagement().ConvertThisImageToStringBase64(@"1", FileManagement.Extension)))
                    {
                        scannerSetting.UnSavedFile = 0;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, in folder creation, file access, XML loading or parsing, ends up as
                // a message on the returned object instead of an exception.
                scannerSetting.Messages = new List<string>() { e.Message };
            }

            return scannerSetting;
        }

        #endregion Public methods
    }
}
