using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
    /// <summary>
    /// Defines website and content browsers supported by PriretiaApi.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum WebBrowserType
    {
        /// <summary>
        /// Unknown browser source.
        /// </summary>
        [XmlEnum(Name = "Unknown")]
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// Event from Microsoft Internet Explorer.
        /// </summary>
        [EnumString("Internet Explorer")]
        [XmlEnum(Name = "InternetExplorer")]
        [EnumMember]
        InternetExplorer = 1,

        /// <summary>
        /// Event from Mozilla Firefox.
        /// </summary>
        [EnumString("Mozilla Firefox")]
        [XmlEnum(Name = "Firefox")]
        [EnumMember]
        Firefox = 2,

        /// <summary>
        /// Event from Google Chrome.
        /// </summary>
        [EnumString("Google Chrome")]
        [XmlEnum(Name = "Chrome")]
        [EnumMember]
        Chrome = 3,

        /// <summary>
        /// Event from Apple Safari.
        /// </summary>
        [EnumString("Safari")]
        [XmlEnum(Name = "Safari")]
        [EnumMember]
        Safari = 4
    }
}
