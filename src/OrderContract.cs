/*
 * Carries the settings of one request as a flat set of public properties that the data contract
 * serializer reads and writes by name. No property has logic or validation, so whoever fills and
 * reads them decides the ranges and meanings. Each wire name is the property name exactly as
 * cased, so renaming a property breaks callers on the other side.
 */
using System.Runtime.Serialization;

namespace ScannerLibrary
{
    /// <summary>
    /// Under this attribute only members marked DataMember are serialized, so a new property
    /// without the mark is silently left out of the message.
    /// </summary>
    [DataContract]
    public class OrderContract
    {
        [DataMember]
        public int resolution { get; set; }

        [DataMember]
        public int color { get; set; }

        [DataMember]
        public string deviceId { get; set; }

        [DataMember]
        public int scanWidthPixels { get; set; }

        [DataMember]
        public int scanHeightPixels { get; set; }

        [DataMember]
        public int paperSize { get; set; }

        [DataMember]
        public string folderName { get; set; }

        [DataMember]
        public string imageName { get; set; }

        [DataMember]
        public int outputType { get; set; }

        [DataMember]
        public string fileName { get; set; }

        [DataMember]
        public string changeType { get; set; }

        [DataMember]
        public int x { get; set; }

        [DataMember]
        public int y { get; set; }

        [DataMember]
        public int width { get; set; }

        [DataMember]
        public int height { get; set; }

        /// <summary>
        /// The mixed casing here and in Duplex is part of the wire name, and the sender must match
        /// it.
        /// </summary>
        [DataMember]
        public int AdfOrFlat { get; set; }

        [DataMember]
        public bool Duplex { get; set; }

        [DataMember]
        public int imageNumber { get; set; }

        [DataMember]
        public int destination { get; set; }

        [DataMember]
        public int brightness { get; set; }

        [DataMember]
        public int contrast { get; set; }

        [DataMember]
        public string attachType { get; set; }

        [DataMember]
        public bool showUI { get; set; }

        [DataMember]
        public int scannerType { get; set; }

        [DataMember]
        public int naturalWidth { get; set; }

        [DataMember]
        public int naturalHeight { get; set; }

        [DataMember]
        public int percent { get; set; }

        [DataMember]
        public bool saveImage { get; set; }

        [DataMember]
        public string random { get; set; }

        [DataMember]
        public int unsaveFile { get; set; }

        [DataMember]
        public string serializeData { get; set; }

        [DataMember]
        public string address { get; set; }

        [DataMember]
        public string userId { get; set; }

        [DataMember]
        public int from { get; set; }

        [DataMember]
        public int to { get; set; }

        [DataMember]
        public int pageSize { get; set; }

        [DataMember]
        public int pageNumber { get; set; }

        [DataMember]
        public string indexName { get; set; }

        /// <summary>
        /// No member is marked required, so an incoming message that omits a field leaves ints at
        /// zero, bools false and strings null.
        /// </summary>
        [DataMember]
        public string UDP { get; set; }
    }
}
