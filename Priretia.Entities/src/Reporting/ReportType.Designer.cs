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

namespace Priretia.Entities.Reporting {
    /// <summary>
    /// Report type
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ReportType", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum ReportType {
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Unknown")]
        Unknown = 0,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Cumulative Export")]
        Cumulative = 1,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Summary Export")]
        Summary = 2,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Detail Export")]
        Detail = 3,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Activity Report")]
        Activity = 4,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("User Report")]
        User = 5,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Pre-Set Report")]
        Dashboard = 6,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Summary User Report")]
        SummaryUser = 7,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Summary Device Report")]
        SummaryComputer = 8,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Investigation Report")]
        Advanced = 9,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Daily User Overview Report")]
        UserOverview = 10,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Daily User Behavior Report")]
        UserBehavior = 11,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Idle Time Report")]
        IdleTime = 12,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Account Summary Report")]
        AccountSummaryReport = 13,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Website Event Activity")]
        WebsiteEventActivity = 14,
    }
}
