using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// One row of a website summary: visits and time (duration) a user spent on a domain.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class WebsiteSummary
    {
        public WebsiteSummary(string websiteDomainName, string websiteCategoryName, int visits, int duration, string computerName, string logonName)
        {
            WebsiteDomainName = websiteDomainName;
            WebsiteCategoryName = websiteCategoryName;
            Visits = visits;
            Duration = duration;
            ComputerName = computerName;
            LogonName = logonName;
        }

        [DataMember] public string WebsiteDomainName { get; set; }
        [DataMember] public string WebsiteCategoryName { get; set; }
        [DataMember] public int Visits { get; set; }
        [DataMember] public int Duration { get; set; }
        [DataMember] public string ComputerName { get; set; }
        [DataMember] public string LogonName { get; set; }
    }

    /// <summary>
    /// One recorded visit behind a website summary.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class WebsiteSummaryRecordedData
    {
        public WebsiteSummaryRecordedData(string websiteDomainName, string websiteCategoryName, string computerName, string logonName, int duration, string windowTitle, DateTime captureTimestamp)
        {
            WebsiteDomainName = websiteDomainName;
            WebsiteCategoryName = websiteCategoryName;
            ComputerName = computerName;
            LogonName = logonName;
            Duration = duration;
            WindowTitle = windowTitle;
            CaptureTimestamp = captureTimestamp;
        }

        [DataMember] public string WebsiteDomainName { get; set; }
        [DataMember] public string WebsiteCategoryName { get; set; }
        [DataMember] public string ComputerName { get; set; }
        [DataMember] public string LogonName { get; set; }
        [DataMember] public int Duration { get; set; }
        [DataMember] public string WindowTitle { get; set; }
        [DataMember] public DateTime CaptureTimestamp { get; set; }
    }
}
