using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// One row of an account's notification list. LastSentTimestamp is null for a notification
    /// never sent.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class NotificationMetaData
    {
        [DataMember] public int AccountId { get; set; }
        [DataMember] public Guid SettingGuid { get; set; }
        [DataMember] public string SettingName { get; set; }
        [DataMember] public int SettingTypeId { get; set; }
        [DataMember] public string SettingTypeName { get; set; }
        [DataMember] public DateTime CreateTimestamp { get; set; }
        [DataMember] public DateTime ModifyTimestamp { get; set; }
        [DataMember] public bool Enabled { get; set; }
        [DataMember] public int FrequencyId { get; set; }
        [DataMember] public string FrequencyName { get; set; }
        [DataMember] public int DeliveryMethodId { get; set; }
        [DataMember] public DateTime? LastSentTimestamp { get; set; }
        [DataMember] public int FileTypeId { get; set; }
        [DataMember] public List<NotificationRecipient> Recipients { get; set; }
    }
}
