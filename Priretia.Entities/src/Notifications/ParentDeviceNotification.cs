using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// A push message waiting for a parent's mobile device.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ParentDeviceNotification
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public int ParentDeviceNotificationCaseId { get; set; }
        [DataMember] public int UserId { get; set; }
        [DataMember] public string Token { get; set; }
        [DataMember] public string DeviceUDID { get; set; }
        [DataMember] public string PushMessage { get; set; }
        [DataMember] public bool OsType { get; set; }
    }
}
