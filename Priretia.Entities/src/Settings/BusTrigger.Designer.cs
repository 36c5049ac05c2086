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
    /// Bus Trigger Type.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="BusTrigger", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum BusTrigger {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Scan removable media")]
        Scan = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Enforce readonly on removable media")]
        ReadOnly = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Disable access on removable media")]
        Disabled = 3,
    }
}
