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
    /// ApplicationSettingAction
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ApplicationSettingAction", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum ApplicationSettingAction {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ApplicationScreenshot = 7,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ApplicationBlock = 8,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ApplicationIgnore = 9,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        All = 255,
    }
}
