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
    /// Indicating policy action of removable device.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="RemovableDeviceAccessRestriction", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum RemovableDeviceAccessRestriction {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("No restriction")]
        None = 0,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Disable write access")]
        Write = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Disable read & write access")]
        ReadAndWrite = 3,
    }
}
