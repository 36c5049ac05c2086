/*
 * Lists screenshot sort columns as codes 0 to 9, each with an EnumString text and EnumMember; most
 * texts repeat the member name exactly, but two members carry a different text.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum ScreenshotSortColumn
    {
        [EnumString("GroupName")]
        [EnumMember]
        GroupName = 0,
        [EnumString("ComputerName")]
        [EnumMember]
        ComputerName = 1,
        [EnumString("LogonName")]
        [EnumMember]
        LogonName = 2,
        [EnumString("CaptureTimestamp")]
        [EnumMember]
        CaptureTimestamp = 3,
        [EnumString("SessionId")]
        [EnumMember]
        SessionId = 4,
        [EnumString("Trigger")]
        [EnumMember]
        Trigger = 5,
        [EnumString("ScreenshotCount")]
        [EnumMember]
        ScreenshotCount = 6,
        [EnumString("BookmarkId")]
        [EnumMember]
        BookmarkId = 7,
        /// <summary>
        /// The text here is AlertItems, so anything keyed on the EnumString text sees AlertItems,
        /// not the member name Pattern.
        /// </summary>
        [EnumString("AlertItems")]
        [EnumMember]
        Pattern = 8,
        /// <summary>
        /// The text is ScreenshotTypeId, which differs from the member name ScreenshotType.
        /// </summary>
        [EnumString("ScreenshotTypeId")]
        [EnumMember]
        ScreenshotType = 9
    }
}
