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
    /// Policy Type.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="PolicyType", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum PolicyType {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Unknown")]
        Unknown = 0,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Email / Email Attachment")]
        Email = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("File - Removable Media")]
        FileRemovable = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("File - Disable Removable Media")]
        FileDisableRemovable = 3,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("File - Data at Rest")]
        FileDataAtRest = 4,
    }
}
