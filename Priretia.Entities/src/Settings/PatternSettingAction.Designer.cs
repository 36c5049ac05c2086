using System;
using System.CodeDom.Compiler;
using System.Web;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Schema;
using System.Runtime.Serialization.Json;
using System.Configuration;
using System.Xml;

namespace Priretia.Entities.Settings {
    /// <summary>
    /// Pattern Setting Action
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="PatternSettingAction", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum PatternSettingAction {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("KeyphraseKeystrokeScreenshot")]
        KeystrokeScreenshot = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("KeyphraseWebsiteScreenshot")]
        WebsiteScreenshot = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("KeyphraseWebsiteBlock")]
        WebsiteBlock = 3,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        [EnumString("KeyphraseHighlight")]
        Highlight = 16,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        All = 255,
    }
}
