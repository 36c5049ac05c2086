using System;
using System.CodeDom.Compiler;
using System.Web;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Schema;
using System.Runtime.Serialization.Json;
using System.Xml;

namespace Priretia.Entities.Reporting {
    /// <summary>
    /// Report rendering formats.
    /// </summary>
    [global::System.SerializableAttribute()]
    public enum ReportRenderingFormat {
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("PDF")]
        Pdf = 1,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Image")]
        Image = 2,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Excel")]
        Excel = 3,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("CSV")]
        Csv = 4,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("HTML")]
        Html = 5,
        
        [global::System.Xml.Serialization.XmlEnumAttribute()]
        [System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("XML")]
        Xml = 6,
    }
}
