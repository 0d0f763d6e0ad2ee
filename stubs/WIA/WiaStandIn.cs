// Stand-in for the WIA automation library and its scanner (not the real library), compiled into
// ScannerLibrary.exe. It has one scanner device whose sheets are the image files in the folder named
// by the environment variable SCANNER_PAGES, in name order. With the feeder selected each transfer
// takes the next sheet, on the flatbed the first; when there is none it fails as WIA does, with a
// COMException carrying WIA's paper-empty code. Property values that are set are kept.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace WIA
{
    public class DeviceManager
    {
        /// <summary>
        /// Always lists this one fixed device, whereas WIA enumerates the devices installed on the
        /// machine.
        /// </summary>
        public IEnumerable DeviceInfos
        {
            get { return new List<DeviceInfo> { new DeviceInfo("WIA-1", "WIA Stand-in Scanner", "ScannerLibrary") }; }
        }
    }

    public class DeviceInfo
    {
        public DeviceInfo(string deviceId, string name, string manufacturer)
        {
            DeviceID = deviceId;
            Type = WiaDeviceType.ScannerDeviceType;
            Properties = new Properties();
            Properties[3].Value = manufacturer;
            Properties[7].Value = name;
        }

        public string DeviceID { get; private set; }

        public WiaDeviceType Type { get; private set; }

        public Properties Properties { get; private set; }

        public Device Connect()
        {
            return new Device(this);
        }
    }

    public class Device
    {
        public const int WIA_DPS_DOCUMENT_HANDLING_SELECT = 3088;
        public const int FEEDER = 1;

        public Device(DeviceInfo info)
        {
            DeviceID = info.DeviceID;
            Properties = new Properties();
            Properties[WIA_DPS_DOCUMENT_HANDLING_SELECT].Value = 2;
            Items = new Dictionary<int, Item> { { 1, new Item(this) } };
        }

        public string DeviceID { get; private set; }

        public Properties Properties { get; private set; }

        /// <summary>The device's items; as in WIA, the first one has index 1.</summary>
        public IDictionary<int, Item> Items { get; private set; }

        internal int NextSheet { get; set; }
    }

    public class Item : IItem
    {
        public const int WIA_ERROR_PAPER_EMPTY = unchecked((int)0x80210003);
        private readonly Device device;

        public Item(Device device)
        {
            this.device = device;
            Properties = new Properties();
        }

        public Properties Properties { get; private set; }

        internal ImageFile Transfer()
        {
            string folder = Environment.GetEnvironmentVariable("SCANNER_PAGES");
            string[] sheets = string.IsNullOrEmpty(folder) || !Directory.Exists(folder)
                ? new string[0]
                : Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            bool feeder = (Convert.ToInt32(device.Properties[Device.WIA_DPS_DOCUMENT_HANDLING_SELECT].Value) & Device.FEEDER) != 0;
            int sheet = feeder ? device.NextSheet++ : 0;
            if (sheet >= sheets.Length)
                throw new COMException("There are no documents in the document feeder.", WIA_ERROR_PAPER_EMPTY);
            return new ImageFile(File.ReadAllBytes(sheets[sheet]));
        }
    }

    public class Properties : IEnumerable<Property>
    {
        private readonly List<Property> properties = new List<Property>();

        /// <summary>A property by its id (a number or the number as text) or its name.</summary>
        public Property this[object index]
        {
            // An id or name not yet present is added with a null value. WIA's Properties indexer
            // fails for a property the item does not have.
            get
            {
                string key = Convert.ToString(index);
                Property property = properties.FirstOrDefault(p => p.PropertyID.ToString() == key || p.Name == key);
                if (property == null)
                {
                    int id;
                    property = int.TryParse(key, out id) ? new Property(id, key) : new Property(0, key);
                    properties.Add(property);
                }
                return property;
            }
        }

        public IEnumerator<Property> GetEnumerator()
        {
            return properties.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Property
    {
        public Property(int propertyId, string name)
        {
            PropertyID = propertyId;
            Name = name;
        }

        public int PropertyID { get; private set; }

        public string Name { get; private set; }

        public object Value { get; set; }
    }

    public class ImageFile
    {
        private readonly byte[] fileData;

        public ImageFile(byte[] fileData)
        {
            this.fileData = fileData;
        }

        public void SaveFile(string Filename)
        {
            File.WriteAllBytes(Filename, fileData);
        }
    }

    public class CommonDialog : ICommonDialog
    {
        /// <summary>
        /// Transfers straight from the first device's first item, without the dialog WIA shows. The
        /// intent, bias and format arguments are ignored.
        /// </summary>
        public ImageFile ShowAcquireImage(WiaDeviceType DeviceType = WiaDeviceType.UnspecifiedDeviceType, WiaImageIntent Intent = WiaImageIntent.UnspecifiedIntent, WiaImageBias Bias = WiaImageBias.MaximizeQuality, string FormatID = "{00000000-0000-0000-0000-000000000000}", bool AlwaysSelectDevice = false, bool UseCommonUI = true, bool CancelError = false)
        {
            return ShowSelectDevice(DeviceType, AlwaysSelectDevice, CancelError).Items[1].Transfer();
        }

        /// <summary>
        /// Returns the first device without WIA's device-selection dialog, whatever the arguments.
        /// </summary>
        public Device ShowSelectDevice(WiaDeviceType DeviceType = WiaDeviceType.UnspecifiedDeviceType, bool AlwaysSelectDevice = false, bool CancelError = false)
        {
            return new DeviceManager().DeviceInfos.Cast<DeviceInfo>().First().Connect();
        }

        public object ShowTransfer(Item Item, string FormatID = "{00000000-0000-0000-0000-000000000000}", bool CancelError = false)
        {
            // The format id is ignored: the bytes come back in whatever format the sheet file has.
            return Item.Transfer();
        }
    }
}
