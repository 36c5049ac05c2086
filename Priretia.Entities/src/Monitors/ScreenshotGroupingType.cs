/*
 * Lists the ways screenshot results can be grouped, as fixed but non-consecutive codes (0 to 5,
 * then 8, 13 and 21); every member has EnumMember, so data-contract serialization writes member
 * names while integer conversion uses these codes.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
    /// <summary>
    /// Represents all screenshot grouping types supported by PriretiaApi.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum ScreenshotGroupingType
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        Date = 1,

        [EnumMember]
        Bookmark = 2,

        [EnumMember]
        Group = 3,

        [EnumMember]
        Logon = 4,

        [EnumMember]
        Computer = 5,

        [EnumMember]
        Trigger = 8,

        [EnumMember]
        AlertWordCategory = 13,

        [EnumMember]
        ScreenshotType = 21,
    }
}
