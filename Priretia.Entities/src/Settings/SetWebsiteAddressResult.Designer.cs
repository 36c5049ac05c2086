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
    /// Set Website Address Return Value
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SetWebsiteAddressResult", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum SetWebsiteAddressResult {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Blocked = 0,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Allowed = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Undetermined = 2,
    }
}
