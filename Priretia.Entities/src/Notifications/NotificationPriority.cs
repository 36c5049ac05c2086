using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// Specifies a priority of the notification used to determine resource allocation
    /// for notifications.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum NotificationPriority
    {
        /// <summary>
        /// Specifies a priority to infer on the back-end.
        /// </summary>
        [EnumString("Unknown")]
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// Specifies the default priority.
        /// </summary>
        [EnumString("Normal Priority")]
        [EnumMember]
        Normal = 1,

        /// <summary>
        /// Specifies a low level of priority.
        /// </summary>
        [EnumString("Low Priority")]
        [EnumMember]
        Low = 2,

        /// <summary>
        /// Specifies a high level of priority.
        /// </summary>
        [EnumString("High Priority")]
        [EnumMember]
        High = 3
    }
}
