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
    /// Action types.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ResponseFlag", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    [global::System.FlagsAttribute()]
    public enum ResponseFlag {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Overridable")]
        Overridable = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Upload Data")]
        UploadData = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Upload Context")]
        UploadContext = 4,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Report Only")]
        ReportOnly = 8,
    }
}
