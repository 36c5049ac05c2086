using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// The numbers are serialized. A value of 0 means the type was not given or was not recognised.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum AccountNotificationType
    {
        /// <summary>
        /// A default value of 0 lands here.
        /// </summary>
        [EnumString("Unknown")]
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// Specifies a LowScreenshot account notification.
        /// </summary>
        [EnumString("Low Screenshot")]
        [EnumMember]
        LowScreenshot = 1,

        /// <summary>
        /// Specifies an ExtendedViewing account notification.
        /// </summary>
        [EnumString("Extended Viewing")]
        [EnumMember]
        ExtendedViewing = 2
    }
}
