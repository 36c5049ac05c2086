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
    /// Indicating the external status for internal emails.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="InternalEmailAction", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    [global::System.FlagsAttribute()]
    public enum InternalEmailAction {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Do not enforce policies")]
        DoNotEnforcePolicies = 0,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Report violations but do not block")]
        ReportViolationsButDoNotBlock = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Disable list and treat all email addresses as external")]
        DisableListAndTreatAllEmailAddressesAsExternal = 2,
    }
}
