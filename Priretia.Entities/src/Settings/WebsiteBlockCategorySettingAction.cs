using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
 
namespace Priretia.Entities.Settings
{
    /// <summary>
    /// Values start at 13 and have no zero member, so default(WebsiteBlockCategorySettingAction) is
    /// 0, which is not defined here. DataContract serialization fails on such an undefined value.
    /// </summary>
    [XmlRootAttribute(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract()]
    [Serializable()]
    public enum WebsiteBlockCategorySettingAction
    {
        /// <summary>
        /// Block browser access to web pages with words related to the category settings.
        /// </summary>
        [EnumMember()]
        WebsiteBlockCategoryBlock = 13,

        /// <summary>
        /// Allow browser access to web pages with words related to the category settings, and include words in the screenshot 
        /// summary report/email if screenshots are enabled.
        /// </summary>
        [EnumMember()]
        WebsiteBlockCategoryAllow = 14,

        /// <summary>
        /// Allow browser access to web pages with words related to the category settings, but ignore the words, so they will 
        /// not be included in the screenshot summary report/email if screenshots are enabled.
        /// </summary>
        [EnumMember()]
        WebsiteBlockCategoryIgnore = 15,
    }
}
