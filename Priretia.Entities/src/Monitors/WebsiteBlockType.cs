using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
    /// <summary>
    /// Defines all events for websites depending on whether or not
    /// the website was blocked by the product.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum WebsiteBlockType
    {
        /// <summary>
        /// Indicates the visit was not blocked by software.
        /// </summary>
        /// <example>No exception or categories were applied for a URL.</example>
        [EnumString("Not Blocked")]
        [EnumMember]
        NotBlocked = 0,

        /// <summary>
        /// Indicates that a matching blocked exception was found.
        /// </summary>
        [EnumString("URL")]
        [EnumMember]
        UrlMatch = 1,

        /// <summary>
        /// Indicates that the characteristics of the URL match a blocked category.
        /// </summary>
        [EnumString("Content")]
        [EnumMember]
        ContentMatch = 2,

        /// <summary>
        /// Indicates that the URL matches a blocked category based on the web filter's library.
        /// </summary>
        [EnumString("Category")]
        [EnumMember]
        CategoryMatch = 3,

        /// <summary>
        /// Indicates that the URL matches a non-blocked exception.
        /// </summary>
        [EnumString("Whitelist Blocked")]
        [EnumMember]
        WhitelistOnly = 4
    }
}
