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
    /// Indicating the day of week from 1 (Sunday) to 7 (Saturday).
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Day", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum Day {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Sunday = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Monday = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Tuesday = 3,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Wednesday = 4,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Thursday = 5,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Friday = 6,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Saturday = 7,
    }
}
