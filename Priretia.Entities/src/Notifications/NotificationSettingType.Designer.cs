using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Web;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Schema;
using System.Runtime.Serialization.Json;
using System.Configuration;
using System.Xml;

namespace Priretia.Entities.Notifications {
    /// <summary>
    /// Notification Setting Type
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="NotificationSettingType", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    [global::System.FlagsAttribute()]
    public enum NotificationSettingType : uint {
        
        Unknown = 0,

        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Alert Word Category")]
        AlertWordCategory = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Policy Violation")]
        DlpPolicyViolations = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Website Category")]
        Website = 4,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Pending Override")]
        DlpPendingOverrides = 8,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Pre-Set Report")]
        Dashboard = 16,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Export Report")]
        Export = 32,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("User Activity Report")]
        UserActivity = 64,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Summary User Report")]
        SummaryUser = 128,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Summary Device Report")]
        SummaryComputer = 256,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Investigation Report")]
        Advanced = 512,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Daily User Overview Report")]
        UserOverview = 1024,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("User Behavior Frequency")]
        UserBehaviorFrequency = 2048,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("User Behavior Report")]
        UserBehaviorReport = 4096,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Idle Time Report")]
        IdleTimeReport = 8192,
    }
}
