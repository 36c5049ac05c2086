using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// An account due for the online-activity summary, with its time zone id.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class SummaryOnlineActivityAccountTimeZone
    {
        [DataMember] public int AccountId { get; set; }
        [DataMember] public string TimeZone { get; set; }
    }

    /// <summary>
    /// The counts of an account's online-activity summary e-mail and its addressee.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class SummaryOnlineActivity
    {
        [DataMember] public int AccountId { get; set; }
        [DataMember] public int AlertWordTotal { get; set; }
        [DataMember] public int CallTotal { get; set; }
        [DataMember] public int Incoming { get; set; }
        [DataMember] public int Outgoing { get; set; }
        [DataMember] public int PhotoTotal { get; set; }
        [DataMember] public int Received { get; set; }
        [DataMember] public int Searches { get; set; }
        [DataMember] public int Sent { get; set; }
        [DataMember] public int SitesVisited { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public string FirstName { get; set; }
        [DataMember] public string LastName { get; set; }
    }
}
