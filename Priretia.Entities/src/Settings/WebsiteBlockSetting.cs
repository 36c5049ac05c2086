using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
 
namespace Priretia.Entities.Settings
{
    /// <summary>
    /// Zero is the documented default, so an unset field means block-list blocking with
    /// whitelisting that turns off blocking for linked pages. Renumbering would silently change
    /// what stored settings mean.
    /// </summary>
    [XmlRootAttribute(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract()]
    [Serializable()]
    public enum WebsiteBlockSetting
    {      
        /// <summary>
        /// The default setting. Website whose url contains pattern in the block list will be blocked. The blocking will 
        /// be turned off if users visit a web page from a whitelisted website. For example, if users visit www.google.com 
        /// and click a link on www.google.com that goes to www.webMD.com, then www.webMD.com will not be blocked.
        /// </summary>
        [EnumMember()]
        BlockInBlockListAndDisableWhitelisting = 0,

        /// <summary>
        /// Website whose url contains pattern in the block list will be blocked. If users visit a web page from a whitelisted 
        /// website, the blocking will still be on unless the website is whitelisted. For example, if users visit www.google.com 
        /// and click a link on www.google.com that goes to www.webMD.com, then www.webMD.com will still be blocked.
        /// </summary>
        [EnumMember()]
        BlockInBlockListExceptAlsoWhitelisted = 1,

        /// <summary>
        /// All website that is not in whitelist will be blocked. Block list is ignored in this case. 
        /// </summary>
        [EnumMember()]
        BlockAllExceptWhitelisted = 2,
    }
}
