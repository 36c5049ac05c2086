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
    /// Trigger types.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="TriggerFlag", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    [global::System.FlagsAttribute()]
    public enum TriggerFlag {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Email Sent")]
        Sent = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Attachment Attached")]
        Attach = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("File Modified")]
        Modified = 4,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("File Moved")]
        Moved = 8,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Computer is idle")]
        Idle = 4096,
    }
}
