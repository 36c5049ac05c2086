using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// A queued summary notification: its setting, the frequency window it covers (the window and
    /// the setting guid key the queue entry) and the recorded items collected for it.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class SummaryNotification
    {
        private List<XmlDocument> _serializedData = new List<XmlDocument>();

        [DataMember] public NotificationSetting NotificationSetting { get; set; }
        [DataMember] public DateTime FrequencyStartUtcTimestamp { get; set; }
        [DataMember] public DateTime FrequencyEndUtcTimestamp { get; set; }
        [DataMember] public DateTime FrequencyStartLocalTimestamp { get; set; }
        [DataMember] public DateTime FrequencyEndLocalTimestamp { get; set; }

        /// <summary>
        /// Not a data member: XmlDocument has no data contract.
        /// </summary>
        public List<XmlDocument> SerializedData
        {
            get { return _serializedData; }
            set { _serializedData = value; }
        }
    }

    /// <summary>
    /// A notification setting due by schedule.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ScheduledNotification
    {
        [DataMember] public Guid SettingGuid { get; set; }
        [DataMember] public NotificationFrequency Frequency { get; set; }
        [DataMember] public string TimeZoneId { get; set; }
        [DataMember] public DayOfWeek FirstDayOfWeek { get; set; }
    }

    /// <summary>
    /// The dates of an immediate export.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class DateRange
    {
        [DataMember] public DateTime FromDate { get; set; }
        [DataMember] public DateTime ToDate { get; set; }
    }
}
