using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
    /// <summary>
    /// The user's recorded-data filter: the selected computers, logons and groups and the time
    /// range, in UTC and in the local time of TimeZoneId. The lists start empty.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class DataFilter
    {
        private List<int> _computerIds = new List<int>();
        private List<string> _logonAliases = new List<string>();
        private List<int> _logonIds = new List<int>();
        private List<int> _groupIds = new List<int>();
        private DateTime _startUtcTimestamp;
        private DateTime _endUtcTimestamp;
        private DateTime _startLocalTimestamp;
        private DateTime _endLocalTimestamp;
        private string _timeZoneId;

        [DataMember]
        public List<int> ComputerIds { get { return _computerIds; } set { _computerIds = value; } }

        [DataMember]
        public List<string> LogonAliases { get { return _logonAliases; } set { _logonAliases = value; } }

        [DataMember]
        public List<int> LogonIds { get { return _logonIds; } set { _logonIds = value; } }

        [DataMember]
        public List<int> GroupIds { get { return _groupIds; } set { _groupIds = value; } }

        [DataMember]
        public DateTime StartUtcTimestamp { get { return _startUtcTimestamp; } set { _startUtcTimestamp = value; } }

        [DataMember]
        public DateTime EndUtcTimestamp { get { return _endUtcTimestamp; } set { _endUtcTimestamp = value; } }

        [DataMember]
        public DateTime StartLocalTimestamp { get { return _startLocalTimestamp; } set { _startLocalTimestamp = value; } }

        [DataMember]
        public DateTime EndLocalTimestamp { get { return _endLocalTimestamp; } set { _endLocalTimestamp = value; } }

        /// <summary>
        /// Windows time-zone id of the local timestamps.
        /// </summary>
        [DataMember]
        public string TimeZoneId { get { return _timeZoneId; } set { _timeZoneId = value; } }
    }

    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ApplicationFilter : DataFilter
    {
    }

    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class IncidentFilter : DataFilter
    {
    }

    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class KeystrokeFilter : DataFilter
    {
    }

    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class MobilePhotoFilter : DataFilter
    {
    }

    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ScreenshotFilter : DataFilter
    {
    }

    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class WebsiteFilter : DataFilter
    {
    }
}
