using System;
using System.CodeDom.Compiler;
using System.Web;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Schema;
using System.Runtime.Serialization.Json;
using System.Xml;

namespace Priretia.Entities.Notifications {
    /// <summary>
    /// Push Notification Type
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="PushNotificationType", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum PushNotificationType {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        iOSDataReady = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        iOSNoData = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        AlertWord = 3,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        WebsiteCategory = 4,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        DeviceAdministrator = 5,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ChildDeviceNotAvailable = 6,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        NewAppsInstalled = 7,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        BatteryLow = 8,
    }
}
