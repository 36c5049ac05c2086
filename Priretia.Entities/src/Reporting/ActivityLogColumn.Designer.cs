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
    /// Activity Log Column
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ActivityLogColumn", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum ActivityLogColumn {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Date/Time")]
        CaptureTimestamp = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Device")]
        Device = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("User")]
        User = 3,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Duration")]
        Duration = 4,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Participants")]
        Participants = 5,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Data Type")]
        DataType = 6,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Details")]
        Details = 7,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Alert Words")]
        AlertWords = 8,
    }
}
