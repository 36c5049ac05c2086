using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Core;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// A queued push notification: the device to reach, the template and merge tags, and the
    /// recorded item that raised it.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class PushNotificationQueue
    {
        [DataMember] public int PushNotificationQueueId { get; set; }
        [DataMember] public int AccountId { get; set; }
        [DataMember] public AccountType AccountType { get; set; }
        [DataMember] public int UserId { get; set; }
        [DataMember] public string Token { get; set; }
        [DataMember] public int OSType { get; set; }
        [DataMember] public string MergeTags { get; set; }
        [DataMember] public string Template { get; set; }
        [DataMember] public int ComputerId { get; set; }
        [DataMember] public string ComputerName { get; set; }
        [DataMember] public int LogonId { get; set; }
        [DataMember] public string LogonName { get; set; }
        [DataMember] public DateTime CreateTimestamp { get; set; }
        [DataMember] public DateTime CaptureTimestamp { get; set; }
        [DataMember] public DataType DataType { get; set; }
    }
}
