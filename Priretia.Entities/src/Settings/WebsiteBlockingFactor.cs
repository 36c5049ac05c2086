using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
 
namespace Priretia.Entities.Settings
{
    /// <summary>
    /// Records which setting decided a blocking result. None (0) is the default, so an unset factor
    /// reads as "no setting affected the outcome". The numbers should stay fixed, because Json.NET
    /// writes enums as numbers by default.
    /// </summary>
    [XmlRootAttribute(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract()]
    [Serializable()]
    public enum WebsiteBlockingFactor
    {      
        /// <summary>
        /// No settings affect the blocking.
        /// </summary>
        [EnumMember()]
        None = 0,

        /// <summary>
        /// Website is whitelisted, thus will not be blocked.
        /// </summary>
        [EnumMember()]
        Whitelisted = 1,

        /// <summary>
        /// Website that is not in whitelist and will be blocked due to "Block all website and not whitelisted" setting.
        /// </summary>
        [EnumMember()]
        BlockAllAndNotWhitelisted = 2,

        /// <summary>
        /// Website is in the block list.
        /// </summary>
        [EnumMember()]
        OnBlockList = 3,

        /// <summary>
        /// Website is blocked because it contains keyword that requires block action.
        /// </summary>
        [EnumMember()]
        ContentScanOnly = 4,

        /// <summary>
        /// Website is blocked due to category setting. 
        /// </summary>
        [EnumMember()]
        Category = 5,
    }     
}
