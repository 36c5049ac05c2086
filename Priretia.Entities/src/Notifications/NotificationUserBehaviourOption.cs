using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// What the user-behaviour report editor offers: the criteria grouped by data type, and the
    /// lists the criteria choose from.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class NotificationUserBehaviourOption
    {
        [DataMember] public List<List<NotificationTypeOption>> OptionsList { get; set; }
        [DataMember] public List<IdNameObject> WebsiteCategories { get; set; }
        [DataMember] public List<IdNameObject> EmailTypes { get; set; }
        [DataMember] public List<IdNameObject> ImTypes { get; set; }
        [DataMember] public List<IdNameObject> KeyphraseGroups { get; set; }
        [DataMember] public List<IdNameObject> ScreenshotTypes { get; set; }
        [DataMember] public List<IdNameObject> FileActionTypes { get; set; }
    }

    /// <summary>
    /// One user-behaviour criterion. Id is its guid ("D" format); NotificationType is the
    /// NotificationSettingType value.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class NotificationTypeOption
    {
        [DataMember] public string Id { get; set; }
        [DataMember] public uint NotificationType { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public string Query { get; set; }
        [DataMember] public string DataType { get; set; }
    }
}
