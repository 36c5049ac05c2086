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
    /// Export Request Status
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ExportRequestStatus", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum ExportRequestStatus {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Requested")]
        Requested = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Received")]
        Received = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Processing")]
        Processing = 3,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Completed")]
        Completed = 4,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Exception")]
        Exception = 5,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("NoResult")]
        NoResult = 6,
    }
}
