using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// Choices offered by the notification-condition editor, one list per kind.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class NotificationConditionOptions
    {
        [DataMember] public List<IdNameObject> Devices { get; set; }
        [DataMember] public List<IdNameObject> WebsiteBlockTypes { get; set; }
        [DataMember] public List<IdNameObject> WebsiteBlockCategories { get; set; }
        [DataMember] public List<IdNameObject> EmailTypes { get; set; }
        [DataMember] public List<IdNameObject> IMTypes { get; set; }
        [DataMember] public List<IdNameObject> FileTrackingTypes { get; set; }
        [DataMember] public List<IdNameObject> Executables { get; set; }
        [DataMember] public List<IdNameObject> AlertwordGroups { get; set; }
        [DataMember] public List<IdNameObject> LogonEventTypes { get; set; }
        [DataMember] public List<IdNameObject> FileTrackingCategories { get; set; }
    }
}
