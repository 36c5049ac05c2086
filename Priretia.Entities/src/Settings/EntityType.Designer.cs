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
    /// Entity Type
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="EntityType", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum EntityType {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Computer = 0,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        User = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Group = 2,
    }
}
