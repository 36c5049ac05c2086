using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
 
namespace Priretia.Entities.Settings
{
    /// <summary>
    /// Blocked is 0, so an unset or default result reads as Blocked rather than Allowed.
    /// Undetermined means the decision is still pending content analysis.
    /// </summary>
    [XmlRootAttribute(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract()]
    [Serializable()]
    public enum WebsiteBlockingResult
    {
        /// <summary>
        /// Website is blocked.
        /// </summary>
        [EnumMember()]
        Blocked = 0,

        /// <summary>
        /// Blocking result is undetermined, waiting for content that needs to be analyzed.
        /// </summary>
        [EnumMember()]
        Undetermined = 1,

        /// <summary>
        /// Website is allowed.
        /// </summary>
        [EnumMember()]
        Allowed = 2,
    }
}
