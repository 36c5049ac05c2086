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
    /// Indicating account-level setting.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AccountSetting", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum AccountSetting {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Hotkey = 6,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        HotkeyModifier1 = 7,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        HotkeyModifier2 = 20,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        HotkeyModifier3 = 21,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        SmartCameraActive = 42,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        BlockNavigationType = 50,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        LicenseAutoAssignmentEnabled = 70,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        LicenseAutoAssignmentProductId = 71,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        TheftValidLockScreen = 72,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        LogonAliasIncludeDomain = 76,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        AllowDuplicateComputerSid = 79,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        DataLockCheckInFrequency = 80,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        AutoUpdateEnabled = 86,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        LimitDataTypeViews = 87,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        MaxUserDataTypeViews = 88,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        AutoUpdateCheckinFrequency = 90,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        PolicyEmailDomainResponse = 91,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        UserDeleteDeletesAudit = 92,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        AccountRecordRetention = 93,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        LtcGatherInterval = 112,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        WorkerInterval = 121,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ProxyInterval = 122,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        InterguardROINumOfEmployees = 141,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        InterguardROIAvgStaffCost = 142,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        InterguardROIAvgTimeWasted = 143,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        InterguardROIWasteReduction = 144,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        PushNotification_iOSDataReady = 166,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        PushNotification_iOSNoData = 167,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        PushNotification_AlertWord = 168,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        PushNotification_WebsiteCategory = 169,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        PushNotification_DeviceAdministrator = 170,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        PushNotification_ChildDeviceNotAvailable = 171,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        PushNotification_NewAppsInstalled = 172,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        PushNotification_BatteryLow = 173,
    }
}
