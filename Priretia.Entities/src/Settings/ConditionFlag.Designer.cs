using System;
using System.CodeDom.Compiler;
using System.Web;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Schema;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Xml;

namespace Priretia.Entities.Settings {
    /// <summary>
    /// Condition types.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ConditionFlag", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    [global::System.FlagsAttribute()]
    public enum ConditionFlag {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("EmailContentAndAttachments")]
        EmailContentAndAttachments = 15,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("File Content")]
        Content = 2048,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Block File Type")]
        FileType = 512,
    }
}
