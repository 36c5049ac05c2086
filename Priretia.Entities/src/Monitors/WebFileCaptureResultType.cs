using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
    /// <summary>
    /// Represents search result category for a file
    /// captured by the web file replication page.
    /// </summary>
    public enum WebFileCaptureResultType
    {
        /// <summary>
        /// XML carries the short code, so renaming a member is harmless, but changing a code breaks
        /// the exchanged files.
        /// </summary>
        [XmlEnum(Name = "u")]
        Unknown = 0,

        [XmlEnum(Name = "c")]
        Captured = 1,

        [XmlEnum(Name = "nc")]
        NotCaptured = 2,

        /// <summary>
        /// The file was not stored because of its size.
        /// </summary>
        [XmlEnum(Name = "tl")]
        TooLarge = 3,
    }
}
