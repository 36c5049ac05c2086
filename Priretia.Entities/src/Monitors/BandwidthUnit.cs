/*
 * Size units for bandwidth figures, each with an EnumString plural label. Byte is 0, the default.
 */
using System;
using System.Runtime.Serialization;

namespace Priretia.Entities.Monitors
{
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum BandwidthUnit
    {
        [EnumMember]
        [EnumString("Bytes")]
        Byte = 0,

        /// <summary>
        /// Each larger unit's value is three lower than the one before it: 0, -3, -6, -9, -12.
        /// </summary>
        [EnumMember]
        [EnumString("Kilobytes")]
        Kilobyte = -3,

        [EnumMember]
        [EnumString("Megabytes")]
        Megabyte = -6,

        [EnumMember]
        [EnumString("Gigabytes")]
        Gigabyte = -9,

        [EnumMember]
        [EnumString("Terabytes")]
        Terabyte = -12
    }
}
