using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
 
namespace Priretia.Entities.Settings
{
    /// <summary>
    /// The values are not contiguous (4, 5, 6, 10, 255) and there is no zero member. This means
    /// default(WebsiteSettingAction) is not a defined value, and a range check such as "between
    /// UrlBlock and UrlIgnore" would wrongly accept 7 to 9. All (255) marks every entry in the list
    /// rather than a single action.
    /// </summary>
    [XmlRootAttribute(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract()]
    [Serializable()]
    public enum WebsiteSettingAction
    {       
        /// <summary>
        /// Block browser access to the web page for the specified url. 
        /// </summary>
        [EnumMember()]
        UrlBlock = 4,

        /// <summary>
        /// Allow browser access to the web page for the specified url, and include words in the screenshot summary report/email 
        /// if screenshots are enabled.
        /// (Note: If Website captures word enabled, the words will not be included in the Monitor Desktop.) 
        /// </summary>
        [EnumMember()]
        UrlScreenshot = 5,

        /// <summary>
        /// Allow browser access to the web page for the specified url, but ignore the words, so they will not be included in the 
        /// screenshot summary report/email if screenshots are enabled.
        /// (Note: words will still be included in the Monitor Desktop if Website captures words is enabled.)
        /// </summary>
        [EnumMember()]
        UrlAllow = 6,

        /// <summary>
        /// Allow browser access to the web page for the specified url, but ignore the words, so they will not be included in any 
        /// monitor setting.
        /// </summary>
        [EnumMember()]
        UrlIgnore = 10,

        /// <summary>
        /// All web page in web page content list.
        /// </summary>
        [EnumMember()]
        All = 255,
    }
}
