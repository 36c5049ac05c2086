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
    /// Indicating group-level setting.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="GroupSetting", Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd", IsNullable=false)]
    [global::System.SerializableAttribute()]
    public enum GroupSetting {
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Emails = 1,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        InstantMessages = 2,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Keystrokes = 3,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        WebsitesCapture = 4,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Applications = 5,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        EmailsOutlookExpress = 8,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        EmailsOutlook = 9,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        EmailsWebmail = 10,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        InstantMessagesMsn = 11,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        InstantMessagesAol = 12,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        InstantMessagesYahoo = 13,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Screenshots = 14,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ScreenshotsBitDepth = 15,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        WebsitesBlock = 16,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        WebsitesWhitelist = 17,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        WebsitesMixedWhitelistBlock = 19,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ScreenshotsGreyscale = 22,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ScreenshotsFormatId = 23,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        WebPasswords = 24,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        KeystrokesMaxBuffer = 25,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        KeystrokesUploadInterval = 26,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        InstantMessagesUploadInterval = 27,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ApplicationsUploadInterval = 28,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        WebsitesScanContent = 29,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        EmailsOutlookMaxMessageSize = 30,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        EmailsOutlookExpressMaxMessageSize = 31,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        EmailsOutlookExpressSendDelay = 32,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        EmailsOutlookExpressScanDelay = 33,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Websites = 35,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Programs = 36,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        SmartCamera = 37,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        AlertWords = 38,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ProgramsBlock = 39,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        WebsitesBlockList = 40,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ProgramsLog = 43,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        EmailsWindowsMail = 44,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        EmailsWindowsMailMaxMessageSize = 45,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        EmailsWindowsMailSendDelay = 46,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        EmailsWindowsMailScanDelay = 47,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        TheftValid = 54,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        geoEnabled = 55,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        geoInterval = 56,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ScreenshotsTimerInterval = 57,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        ScreenshotsInactiveThreshold = 58,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        DumbCamera = 62,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        SaveException = 63,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        SafeSearch = 89,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        FileTracking = 123,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        Printing = 132,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        NetworkBandwidth = 133,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        InvestigationMode = 146,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        InvestigationModeMessage = 147,
        
        [global::System.Runtime.Serialization.EnumMemberAttribute()]
        LogonEvent = 148,
    }
}
