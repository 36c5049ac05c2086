using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities.Monitors
{
    /// <summary>
    /// Indicates how the screenshot was captures, the content,
    /// or both are alert triggers related.
    ///
    /// All Alerts is not an interval value.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum ScreenshotType
    {
        /// <summary>
        /// The screenshot type is unknown.
        /// </summary>
        [EnumString("Unknown")]
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// A keystroke alert triggered the screenshot.
        /// </summary>
        [EnumString("Alert Word Screenshots – Typed")]
        [EnumMember]
        Keystroke = 1,

        /// <summary>
        /// A web content capture alert triggered the screenshot.
        /// </summary>
        [EnumString("Alert Word Screenshots – Viewed")]
        [EnumMember]
        WebContent = 2,

        /// <summary>
        /// The camera captured the screenshot. It captured on activity
        /// and no keystrokes or web content occurred.
        /// </summary>
        [EnumString("Snapshots by Program")]
        [EnumMember]
        SmartCameraApplication = 3,

        /// <summary>
        /// The camera captured the screenshot. It captured on activity
        /// and no keystrokes or web content occurred.
        /// </summary>
        [EnumString("Snapshots by Website")]
        [EnumMember]
        SmartCameraWebsite = 4,

        /// <summary>
        /// The screenshot was captures on the timer interval.
        /// </summary>
        [EnumString("Continuous Camera Screenshots")]
        [EnumMember]
        Timer = 5,
    }
}
