using System;
using System.CodeDom.Compiler;
using System.Web;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Schema;
using System.Runtime.Serialization.Json;
using System.Xml;

namespace Priretia.Entities.Settings {
    /// <summary>
    /// OverrideStatus.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="OverrideStatus", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum OverrideStatus {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Pending")]
        Pending = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Approved")]
        Approved = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Declined")]
        Declined = 3,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Abandoned")]
        Abandoned = 4,
    }
}
