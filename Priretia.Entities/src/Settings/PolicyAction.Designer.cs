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
    /// Indicating policy action types defined in the service bus.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="PolicyAction", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum PolicyAction {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Unknown")]
        Unknown = 0,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Scan")]
        Scan = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Enforce readonly on removable media")]
        ReadOnlyRemovable = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Disable access on removable media")]
        DisableRemovable = 3,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Scan for files during idle of user interaction")]
        ScanIdle = 4096,
    }
}
