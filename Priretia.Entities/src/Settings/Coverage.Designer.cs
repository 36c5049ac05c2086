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
    /// Indicating the email coverage.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Coverage", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    [global::System.FlagsAttribute()]
    public enum Coverage {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("All Email")]
        AllEmail = 1000002001,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Anywhere in the email")]
        AnywhereInTheEmail = 1000002001,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("In an attachment")]
        InAnAttachment = 1000003010,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("In the subject")]
        InTheSubject = 1000003009,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("In the body")]
        InTheBody = 1000003003,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("In any recipient")]
        InAnyRecipient = 1000003008,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("In the TO recipients")]
        InTheToRecipients = 1000003005,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("In the CC recipients")]
        InTheCcRecipients = 1000003006,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("In the BCC recipients")]
        InTheBccRecipients = 1000003007,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Outlook Only")]
        OutlookOnly = 1000003001,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("Webmail Only")]
        WebmailOnly = 1000004001,
    }
}
