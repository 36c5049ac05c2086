using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
    /// <summary>
    /// Contains all of the values available for sorting website records.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum WebsiteSortColumn
    {
        /// <summary>
        /// Specifies that the content should be sorted by group name.
        /// </summary>
        [EnumString("GroupName")]
        [EnumMember]
        GroupName = 0,

        /// <summary>
        /// Specifies that the content should be sorted by computer name.
        /// </summary>
        [EnumString("ComputerName")]
        [EnumMember]
        ComputerName = 1,

        /// <summary>
        /// Specifies that the content should be sorted by logon name.
        /// </summary>
        [EnumString("LogonName")]
        [EnumMember]
        LogonName = 2,

        /// <summary>
        /// Specifies that the content should be sorted by last capture date.
        /// </summary>
        [EnumString("CaptureTimestamp")]
        [EnumMember]
        CaptureTimestamp = 3,

        /// <summary>
        /// Specifies that the content should be sorted by domain name.
        /// </summary>
        [EnumString("DomainName")]
        [EnumMember]
        DomainName = 4,

        /// <summary>
        /// Specifies that the content should be sorted by window title.
        /// </summary>
        [EnumString("WindowTitle")]
        [EnumMember]
        WindowTitle = 5,

        /// <summary>
        /// Specifies that the content should be sorted by duration.
        /// </summary>
        [EnumString("Duration")]
        [EnumMember]
        Duration = 6,

        /// <summary>
        /// Specifies that the content should be sorted by URL.
        /// </summary>
        [EnumString("URL")]
        [EnumMember]
        Url = 7,

        /// <summary>
        /// Specifies that the content should be sorted by search term.
        /// </summary>
        [EnumString("SearchTerm")]
        [EnumMember]
        SearchTerm = 8,

        /// <summary>
        /// Specifies that the content should be sorted by bookmark identifier.
        /// </summary>
        [EnumString("BookmarkId")]
        [EnumMember]
        BookmarkId = 9,

        /// <summary>
        /// Specifies that the content should be sorted by active time.
        /// </summary>
        [EnumString("ActiveTime")]
        [EnumMember]
        ActiveTime = 10,

        /// <summary>
        /// The sort field is the block type identifier, so rows order by the WebsiteBlockType
        /// number rather than by the displayed reason text.
        /// </summary>
        [EnumString("WebsiteBlockTypeId")]
        [EnumMember]
        BlockedReasonText = 11,

        /// <summary>
        /// Specifies that the content should be sorted by whether or not
        /// the result set contains a pattern related to an alert.
        /// </summary>
        [EnumString("AlertItems")]
        [EnumMember]
        Pattern = 12,

        /// <summary>
        /// Specifies that the content should be sorted by whether or not
        /// the resource was blocked by SONAR.
        /// </summary>
        [EnumString("Blocked")]
        [EnumMember]
        Blocked = 13,
    }
}
