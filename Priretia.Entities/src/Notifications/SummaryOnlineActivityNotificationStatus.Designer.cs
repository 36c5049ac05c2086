using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Web;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Schema;
using System.Runtime.Serialization.Json;
using System.Xml;

namespace Priretia.Entities.Notifications {
    /// <summary>
    /// Summary Online Activity Notification Status
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SummaryOnlineActivityNotificationStatus", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum SummaryOnlineActivityNotificationStatus {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("To Be Notified")]
        ToBeNotified = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Notified")]
        Notified = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Failed")]
        Failed = 3,
    }
}
