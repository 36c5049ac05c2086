using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
 
namespace Priretia.Entities.Settings
{
    /// <summary>
    /// Callers must agree on the numeric values, since Json.NET writes enums as numbers by default.
    /// AlwaysBlock is 0, so an unset field reads as AlwaysBlock.
    /// </summary>
    [XmlRootAttribute(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract()]
    [Serializable()]
    public enum WebsiteAddressRadioSelection
    {
        /// <summary>
        /// Website with url contains pattern will always be blocked.
        /// </summary>
        [EnumMember()]
        AlwaysBlock = 0,

        /// <summary>
        /// Website url that contains words will use Website Block Category setting to determine how it should be blocked.
        /// </summary>
        [EnumMember()]
        UseCategorySetting = 1,

        /// <summary>
        /// Website will never be blocked. However, it will be scanned if it contains words that require blocking. If it does, 
        /// it will be blocked. 
        /// </summary>
        [EnumMember()]
        ContentScanOnly = 2,

        /// <summary>
        /// Website with url contains pattern will always be allowed.
        /// </summary>
        [EnumMember()]
        AlwaysAllow = 3,
    }
}
