using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// Specifies a grouping mechanism for email notifications.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum NotificationFrequency
    {
        /// <summary>
        /// For keyword or alert addition.
        /// </summary>
        [EnumString("Any")]
        [EnumMember]
        Any = 0,

        /// <summary>
        /// Specifies where to extract the notifications at time intervals
        /// specified in minutes down to last second.
        /// </summary>
        [EnumString("Immediate")]
        [EnumMember]
        RealTime = 1,

        /// <summary>
        /// Specifies a daily interval for sending alert notification emails.
        /// </summary>
        [EnumString("Daily")]
        [EnumMember]
        Daily = 2,

        /// <summary>
        /// Specifies a weekly interval for sending alert notification emails.
        /// </summary>
        [EnumString("Weekly")]
        [EnumMember]
        Weekly = 3,

        /// <summary>
        /// Specifies a monthly interval for sending alert notification emails.
        /// </summary>
        [EnumString("Monthly")]
        [EnumMember]
        Monthly = 4,

        /// <summary>
        /// Specifies an hourly interval for sending alert notification emails.
        /// </summary>
        [EnumString("Hourly")]
        [EnumMember]
        Hourly = 5,

        /// <summary>
        /// For keyword or alert addition.
        /// </summary>
        [EnumString("Immmediately")]
        [EnumMember]
        Immediately = 6
    }
}
