using System;
using System.CodeDom.Compiler;
using System.Web;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Schema;
using System.Runtime.Serialization.Json;
using System.Xml;

namespace Priretia.Entities.Reporting {
    /// <summary>
    /// Report Status
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ReportStatus", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum ReportStatus {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Pending")]
        Pending = 0,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Scheduled")]
        Scheduled = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Processing")]
        Processing = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Completed")]
        Completed = 3,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Exception")]
        Exception = 4,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("No Result")]
        NoResult = 5,
    }
}
