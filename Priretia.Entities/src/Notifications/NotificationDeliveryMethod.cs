using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// EnumString holds the user-facing label. Smtp is shown as "Email" and Sms as "Text Message".
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum NotificationDeliveryMethod
    {
        /// <summary>
        /// A default value of 0 lands here and names no delivery channel.
        /// </summary>
        [EnumString("Unknown")]
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// Notification will be delivered as email to each recipient.
        /// </summary>
        [EnumString("Email")]
        [EnumMember]
        Smtp = 1,

        /// <summary>
        /// Notification will be delivered as a text message to each recipient.
        /// </summary>
        [EnumString("Text Message")]
        [EnumMember]
        Sms = 2,

        /// <summary>
        /// Notification will be delivered as a direct message on Twitter on a single account.
        /// </summary>
        [EnumString("Twitter")]
        [EnumMember]
        Twitter = 3
    }
}
