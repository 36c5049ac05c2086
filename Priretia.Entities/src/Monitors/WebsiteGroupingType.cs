/*
 * Lists the ways website results can be grouped. It shares names and codes with the screenshot
 * grouping members None 0 through Computer 5 and AlertWordCategory 13, so casting between the two
 * enums keeps the name only for those; Domain, WebsiteCategory, LogonId and
 * NonBlockedAlertWordCategory have no screenshot counterpart.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
    /// <summary>
    /// Represents all website grouping types supported by PriretiaApi.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum WebsiteGroupingType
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
        Domain = 7,

        [EnumMember]
        WebsiteCategory = 9,

        [EnumMember]
        AlertWordCategory = 13,

        [EnumMember]
        LogonId = 14,

        [EnumMember]
        NonBlockedAlertWordCategory = 31
    }
}
