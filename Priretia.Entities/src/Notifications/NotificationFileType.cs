/*
 * Lists notification file formats as codes 1 to 4, with Unknown as zero, the default value; each
 * member's EnumString text equals its name, and every member carries EnumMember, so data-contract
 * serialization writes it by name.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Notifications
{
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum NotificationFileType
    {
        [EnumString("Unknown")]
        [EnumMember]
        Unknown = 0,

        [EnumString("JPEG")]
        [EnumMember]
        JPEG = 1,

        [EnumString("PDF")]
        [EnumMember]
        PDF = 2,

        [EnumString("Excel")]
        [EnumMember]
        Excel = 3,

        [EnumString("HTML")]
        [EnumMember]
        HTML = 4
    }
}
