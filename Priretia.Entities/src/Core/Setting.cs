using System;
using System.Runtime.Serialization;

namespace Priretia.Entities.Core
{
    /// <summary>
    /// A general purpose mechanism for allowing basic external configuration changes.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum Setting
    {
        /// <summary>
        /// Default with no setting. AppMaintenanceMode uses 164; new entries must pick unused
        /// numbers.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// An override to enable maintenance mode if the remote service is able to notify, but not enable/disable the mode itself.
        /// </summary>
        [EnumMember]
        AppMaintenanceMode = 164
    }
}
