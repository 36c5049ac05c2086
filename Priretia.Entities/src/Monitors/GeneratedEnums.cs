/*
 * Defines the serializable enumerations used to label monitored activity, covering captured data
 * kinds, the views that list them, directory-load progress, email direction, grouping, sort
 * columns, email clients and file-action categories. Each type carries [Serializable],
 * [DataContract] and an [XmlRoot] namespace, and most members carry [EnumMember] for
 * DataContractSerializer, [XmlEnum] for XmlSerializer and often an [EnumString] label. The stored
 * integers and the XML names are what serialized data holds, so renumbering or renaming a member
 * changes how previously written values read back. Several enums share numbers on purpose, so a
 * cast between them keeps meaning only where the values line up.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Web;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Priretia.Entities.Monitors
{
  # region Enum Defintions


  /// <summary>
  /// Computer-side subset of the view categories. Each number here equals the DataView member of
  /// the same name, for example 1004 is Screenshot_SmartCamera in both, so a value cast between the
  /// two stays meaningful. There is no member for 0, so default(ComputerDataView) is an unnamed
  /// value and Enum.IsDefined returns false for it.
  /// </summary>
  [Serializable]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  [DataContract]
  public enum ComputerDataView
  {

    /// <summary>
    /// XmlEnum with no Name makes XmlSerializer write the member name "Email", not the number or
    /// the EnumString label. EnumMember with no Value does the same for data contracts, so renaming
    /// a member changes its wire form in both.
    /// </summary>
    [XmlEnum()]
    [EnumString("Emails")]
    [EnumMember()]
    Email = 1, 

    [XmlEnum()]
    [EnumString("IMs & Chats")]
    [EnumMember()]
    InstantMessage = 2, 

    [XmlEnum()]
    [EnumString("Keystrokes")]
    [EnumMember()]
    Keystroke = 3, 

    [XmlEnum()]
    [EnumString("Web Activity - Websites")]
    [EnumMember()]
    Website = 4, 

    [XmlEnum()]
    [EnumString("Screenshots")]
    [EnumMember()]
    Screenshot = 5, 

    [XmlEnum()]
    [EnumString("Applications")]
    [EnumMember()]
    Application = 6, 

    /// <summary>
    /// The numbering jumps from 6 to 8 and later to 12, 14 and 15; the missing numbers exist only
    /// in DataType and DataView, and the ones present match those enums.
    /// </summary>
    [XmlEnum()]
    [EnumString("Data Loss Prevention - Policy Violations")]
    [EnumMember()]
    Incident = 8, 

    [XmlEnum()]
    [EnumString("Printed Documents")]
    [EnumMember()]
    Printing = 12, 

    [XmlEnum()]
    [EnumString("File Tracking - SONAR Enterprise Only")]
    [EnumMember()]
    FileAction = 14, 

    [XmlEnum()]
    [EnumString("Logon Event - SONAR Enterprise Only")]
    [EnumMember()]
    LogonEvent = 15, 

    /// <summary>
    /// The range above 1000 holds the finer views and uses the same numbers as DataView; 1002 and
    /// 1013–1016 are left out here, and so are 1023 and 1024.
    /// </summary>
    [XmlEnum()]
    [EnumString("Web Activity - Searches")]
    [EnumMember()]
    SearchesPerformed = 1001,        

    [XmlEnum()]
    [EnumString("Screenshots - Alert Word")]
    [EnumMember()]
    Screenshot_AlertWords = 1003,        

    [XmlEnum()]
    [EnumString("Screenshots - Smart Camera")]
    [EnumMember()]
    Screenshot_SmartCamera = 1004,        

    [XmlEnum()]
    [EnumString("Social Networking - All Messages")]
    [EnumMember()]
    SocialNetworking_Email = 1005,        

    [XmlEnum()]
    [EnumString("Social Networking - All IMs & Chats")]
    [EnumMember()]
    SocialNetworking_InstantMessage = 1006,        

    [XmlEnum()]
    [EnumString("Social Networking - All Website activities")]
    [EnumMember()]
    SocialNetworking_Website = 1007,        

    [XmlEnum()]
    [EnumString("Social Networking - All Screenshots")]
    [EnumMember()]
    SocialNetworking_Screenshot = 1008,        

    [XmlEnum()]
    [EnumString("Social Networking - Facebook Messages")]
    [EnumMember()]
    SocialNetworking_Facebook_Email = 1009,        

    [XmlEnum()]
    [EnumString("Social Networking - Facebook IMs & Chats")]
    [EnumMember()]
    SocialNetworking_Facebook_InstantMessage = 1010,        

    [XmlEnum()]
    [EnumString("Social Networking - Facebook Website activities")]
    [EnumMember()]
    SocialNetworking_Facebook_Website = 1011,        

    [XmlEnum()]
    [EnumString("Social Networking - Facebook Screenshots")]
    [EnumMember()]
    SocialNetworking_Facebook_Screenshot = 1012,        

    /// <summary>
    /// Jumps from 1012 to 1017, skipping the four MySpace views that DataView defines at 1013–1016.
    /// </summary>
    [XmlEnum()]
    [EnumString("Social Networking - Twitter Website activities")]
    [EnumMember()]
    SocialNetworking_Twitter_Website = 1017,        

    [XmlEnum()]
    [EnumString("Social Networking - Twitter Screenshots")]
    [EnumMember()]
    SocialNetworking_Twitter_Screenshot = 1018,        

    [XmlEnum()]
    [EnumString("Social Networking - LinkedIn Website activities")]
    [EnumMember()]
    SocialNetworking_LinkedIn_Website = 1019,        

    [XmlEnum()]
    [EnumString("Social Networking - LinkedIn Screenshots")]
    [EnumMember()]
    SocialNetworking_LinkedIn_Screenshot = 1020,        

    [XmlEnum()]
    [EnumString("Social Networking - YouTube Website activities")]
    [EnumMember()]
    SocialNetworking_YouTube_Website = 1021,        

    [XmlEnum()]
    [EnumString("Social Networking - YouTube Screenshots")]
    [EnumMember()]
    SocialNetworking_YouTube_Screenshot = 1022,        

    /// <summary>
    /// 1025 follows 1022 because DataView uses 1023 and 1024 for Snapchat and Instagram photos,
    /// which this enum does not define.
    /// </summary>
    [XmlEnum()]
    [EnumString("Social Networking - LinkedIn Emails")]
    [EnumMember()]
    SocialNetworking_LinkedIn_Email = 1025,        
}

  /// <summary>
  /// Stages of a directory load with ascending values from 0 to 3, plus a negative sentinel. Its
  /// members carry no XmlEnum, and XmlSerializer then writes the member names; the misspelled names
  /// are part of that output.
  /// </summary>
  [Serializable]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  [DataContract]
  public enum ComputerDirectoryLoadStatus
  {

    /// <summary>
    /// Unknown is -1, not 0, so an unassigned field of this type reads as NoFileRecieved rather
    /// than Unknown.
    /// </summary>
    [EnumMember()]Unknown = -1,

    [EnumMember()]
    NoFileRecieved = 0, 

    [EnumMember()]
    FileRecieved = 1, 

    [EnumMember()]
    Loading = 2, 

    [EnumMember()]
    Loaded = 3, 
  }

  /// <summary>
  /// Kinds of captured data. Values 1–15 line up with the same-numbered DataView members (9 is Sms
  /// here and MobileMessage there), but Geolocate and UserBehavior use numbers that mean nothing in
  /// DataView.
  /// </summary>
  [Serializable]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  [DataContract]
  public enum DataType
  {

    /// <summary>
    /// Unknown is 0, so it is also default(DataType) and the value an unset field holds.
    /// </summary>
    [XmlEnum()]
    [EnumString("Unknown")]
    [EnumMember()]
    Unknown = 0, 

    [XmlEnum()]
    [EnumString("Emails")]
    [EnumMember()]
    Email = 1, 

    [XmlEnum()]
    [EnumString("IMs & Chats")]
    [EnumMember()]
    InstantMessage = 2, 

    [XmlEnum()]
    [EnumString("Keystrokes")]
    [EnumMember()]
    Keystroke = 3, 

    [XmlEnum()]
    [EnumString("Web Activity - Websites")]
    [EnumMember()]
    Website = 4, 

    [XmlEnum()]
    [EnumString("Screenshots")]
    [EnumMember()]
    Screenshot = 5, 

    [XmlEnum()]
    [EnumString("Applications")]
    [EnumMember()]
    Application = 6, 

    [XmlEnum()]
    [EnumString("Recovered Data")]
    [EnumMember()]
    RecoveredData = 7, 

    [XmlEnum()]
    [EnumString("Data Loss Prevention - Policy Violations")]
    [EnumMember()]
    Incident = 8, 

    /// <summary>
    /// The member is named Sms, but its label is "Messages"; DataView labels number 9 "Text
    /// Messages" under the name MobileMessage.
    /// </summary>
    [XmlEnum()]
    [EnumString("Messages")]
    [EnumMember()]
    Sms = 9, 

    [XmlEnum()]
    [EnumString("Calls")]
    [EnumMember()]
    Call = 10, 

    [XmlEnum()]
    [EnumString("Photos")]
    [EnumMember()]
    Photo = 11, 

    [XmlEnum()]
    [EnumString("Printed Documents")]
    [EnumMember()]
    Printing = 12, 

    [XmlEnum()]
    [EnumString("Network Bandwidth")]
    [EnumMember()]
    NetworkBandwidth = 13, 

    [XmlEnum()]
    [EnumString("File Tracking - SONAR Enterprise Only")]
    [EnumMember()]
    FileAction = 14, 

    /// <summary>
    /// Unlike the ComputerDataView and DataView labels for 15, this label has no "SONAR Enterprise
    /// Only" suffix.
    /// </summary>
    [XmlEnum()]
    [EnumString("Logon Event")]
    [EnumMember()]
    LogonEvent = 15, 

    /// <summary>
    /// Geolocate is 16 here but 1046 in DataView, so casting DataType.Geolocate to DataView gives
    /// 16, which is not a named DataView member.
    /// </summary>
    [XmlEnum()]
    [EnumString("Geolocate")]
    [EnumMember()]
    Geolocate = 16, 

    [XmlEnum()]
    [EnumString("User Behavior")]
    [EnumMember()]
    UserBehavior = 17, 
  }

  /// <summary>
  /// The full set of selectable views. Values up to 15 follow DataType, while 1001 and above name
  /// narrower views such as per-network social activity or per-app mobile messages. Labels use " :
  /// " as separator where ComputerDataView uses " - ", so code comparing label text must use the
  /// right enum. With no member for 0, XmlSerializer rejects default(DataView) when writing it.
  /// </summary>
  [Serializable]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  [DataContract]
  public enum DataView
  {

    [XmlEnum()]
    [EnumString("Emails")]
    [EnumMember()]
    Email = 1, 

    [XmlEnum()]
    [EnumString("IMs & Chats")]
    [EnumMember()]
    InstantMessage = 2, 

    [XmlEnum()]
    [EnumString("Keystrokes")]
    [EnumMember()]
    Keystroke = 3, 

    /// <summary>
    /// This label separates the parts with a colon; the matching ComputerDataView label "Web
    /// Activity - Websites" uses a dash.
    /// </summary>
    [XmlEnum()]
    [EnumString("Web Activity : Websites")]
    [EnumMember()]
    Website = 4, 

    [XmlEnum()]
    [EnumString("Screenshots")]
    [EnumMember()]
    Screenshot = 5, 

    [XmlEnum()]
    [EnumString("Programs")]
    [EnumMember()]
    Application = 6, 

    /// <summary>
    /// RecoveredData has no EnumString, so no label text is attached to it, unlike its DataType
    /// counterpart "Recovered Data".
    /// </summary>
    [XmlEnum()]
    [EnumMember()]
    RecoveredData = 7, 

    [XmlEnum()]
    [EnumString("Data Loss Prevention : Policy Violations")]
    [EnumMember()]
    Incident = 8, 

    [XmlEnum()]
    [EnumString("Text Messages")]
    [EnumMember()]
    MobileMessage = 9, 

    [XmlEnum()]
    [EnumString("Calls")]
    [EnumMember()]
    Call = 10, 

    [XmlEnum()]
    [EnumString("Photos")]
    [EnumMember()]
    Photo = 11, 

    [XmlEnum()]
    [EnumString("Printed Documents")]
    [EnumMember()]
    Printing = 12, 

    [XmlEnum()]
    [EnumString("Network Bandwidth")]
    [EnumMember()]
    NetworkBandwidth = 13, 

    [XmlEnum()]
    [EnumString("File Tracking : SONAR Enterprise Only")]
    [EnumMember()]
    FileAction = 14, 

    [XmlEnum()]
    [EnumString("Logon Event : SONAR Enterprise Only")]
    [EnumMember()]
    LogonEvent = 15, 

    [XmlEnum()]
    [EnumString("Web Activity : Searches")]
    [EnumMember()]
    SearchesPerformed = 1001,        

    /// <summary>
    /// PendingOverride also carries no EnumString label, and ComputerDataView has no member for
    /// 1002.
    /// </summary>
    [XmlEnum()]
    [EnumMember()]
    PendingOverride = 1002,        

    [XmlEnum()]
    [EnumString("Screenshots : Alert Word")]
    [EnumMember()]
    Screenshot_AlertWords = 1003,        

    [XmlEnum()]
    [EnumString("Screenshots : Smart Camera")]
    [EnumMember()]
    Screenshot_SmartCamera = 1004,        

    [XmlEnum()]
    [EnumString("Social Networking : All Messages")]
    [EnumMember()]
    SocialNetworking_Email = 1005,        

    [XmlEnum()]
    [EnumString("Social Networking : All IMs & Chats")]
    [EnumMember()]
    SocialNetworking_InstantMessage = 1006,        

    [XmlEnum()]
    [EnumString("Social Networking : All Website activities")]
    [EnumMember()]
    SocialNetworking_Website = 1007,        

    [XmlEnum()]
    [EnumString("Social Networking : All Screenshots")]
    [EnumMember()]
    SocialNetworking_Screenshot = 1008,        

    [XmlEnum()]
    [EnumString("Social Networking : Facebook Messages")]
    [EnumMember()]
    SocialNetworking_Facebook_Email = 1009,        

    [XmlEnum()]
    [EnumString("Social Networking : Facebook IMs & Chats")]
    [EnumMember()]
    SocialNetworking_Facebook_InstantMessage = 1010,        

    [XmlEnum()]
    [EnumString("Social Networking : Facebook Website activities")]
    [EnumMember()]
    SocialNetworking_Facebook_Website = 1011,        

    [XmlEnum()]
    [EnumString("Social Networking : Facebook Screenshots")]
    [EnumMember()]
    SocialNetworking_Facebook_Screenshot = 1012,        

    [XmlEnum()]
    [EnumString("Social Networking : MySpace Messages")]
    [EnumMember()]
    SocialNetworking_Myspace_Email = 1013,        

    [XmlEnum()]
    [EnumString("Social Networking : MySpace IMs & Chats")]
    [EnumMember()]
    SocialNetworking_Myspace_InstantMessage = 1014,        

    [XmlEnum()]
    [EnumString("Social Networking : MySpace Website activities")]
    [EnumMember()]
    SocialNetworking_Myspace_Website = 1015,        

    [XmlEnum()]
    [EnumString("Social Networking : MySpace Screenshots")]
    [EnumMember()]
    SocialNetworking_Myspace_Screenshot = 1016,        

    [XmlEnum()]
    [EnumString("Social Networking : Twitter Website activities")]
    [EnumMember()]
    SocialNetworking_Twitter_Website = 1017,        

    [XmlEnum()]
    [EnumString("Social Networking : Twitter Screenshots")]
    [EnumMember()]
    SocialNetworking_Twitter_Screenshot = 1018,        

    [XmlEnum()]
    [EnumString("Social Networking : LinkedIn Website activities")]
    [EnumMember()]
    SocialNetworking_LinkedIn_Website = 1019,        

    [XmlEnum()]
    [EnumString("Social Networking : LinkedIn Screenshots")]
    [EnumMember()]
    SocialNetworking_LinkedIn_Screenshot = 1020,        

    [XmlEnum()]
    [EnumString("Social Networking : YouTube Website activities")]
    [EnumMember()]
    SocialNetworking_YouTube_Website = 1021,        

    [XmlEnum()]
    [EnumString("Social Networking : YouTube Screenshots")]
    [EnumMember()]
    SocialNetworking_YouTube_Screenshot = 1022,        

    /// <summary>
    /// 1023 and 1024 are photo views for single apps; they have no counterpart in ComputerDataView
    /// or DataType.
    /// </summary>
    [XmlEnum()]
    [EnumString("Snapchat : Photos")]
    [EnumMember()]
    Snapchat_Photo = 1023,        

    [XmlEnum()]
    [EnumString("Instagram : Photos")]
    [EnumMember()]
    Instagram_Photo = 1024,        

    [XmlEnum()]
    [EnumString("Social Networking : LinkedIn Emails")]
    [EnumMember()]
    SocialNetworking_LinkedIn_Email = 1025,        

    [XmlEnum()]
    [EnumString("WhatsApp Messages")]
    [EnumMember()]
    MobileMessage_WhatsApp = 1026,        

    /// <summary>
    /// These file-action views parallel FileActionCategory, but with different numbers: Dropbox is
    /// 2 there and 1027 here, Usb is 4 there and 1029 here, so the two cannot be cast into each
    /// other.
    /// </summary>
    [XmlEnum()]
    [EnumString("Dropbox File Action")]
    [EnumMember()]
    FileAction_Dropbox = 1027,        

    [XmlEnum()]
    [EnumString("Download File Action")]
    [EnumMember()]
    FileAction_Download = 1028,        

    [XmlEnum()]
    [EnumString("USB File Action")]
    [EnumMember()]
    FileAction_Usb = 1029,        

    [XmlEnum()]
    [EnumString("Documents File Action")]
    [EnumMember()]
    FileAction_Documents = 1030,        

    [XmlEnum()]
    [EnumString("IM - Skype")]
    [EnumMember()]
    InstantMessage_Skype = 1031,        

    /// <summary>
    /// ScreenshotAll is a separate number from Screenshot (5), with its own label, rather than a
    /// flag on it.
    /// </summary>
    [XmlEnum()]
    [EnumString("Screenshots without group by sessions")]
    [EnumMember()]
    ScreenshotAll = 1032,        

    [XmlEnum()]
    [EnumString("Deleted Text Messages")]
    [EnumMember()]
    MobileMessage_Deleted = 1033,        

    [XmlEnum()]
    [EnumString("Kik Messages")]
    [EnumMember()]
    MobileMessage_Kik = 1034,        

    [XmlEnum()]
    [EnumString("Attachment File Action")]
    [EnumMember()]
    FileAction_Attachment = 1035,        

    [XmlEnum()]
    [EnumString("Print Screenshots")]
    [EnumMember()]
    Printing_Screenshot = 1036,        

    [XmlEnum()]
    [EnumString("Tinder Messages")]
    [EnumMember()]
    MobileMessage_Tinder = 1037,        

    [XmlEnum()]
    [EnumString("Viber Messages")]
    [EnumMember()]
    MobileMessage_Viber = 1038,        

    [XmlEnum()]
    [EnumString("Facebook Messages")]
    [EnumMember()]
    MobileMessage_Facebook = 1039,        

    [XmlEnum()]
    [EnumString("IM - Google")]
    [EnumMember()]
    InstantMessage_Google = 1040,        

    [XmlEnum()]
    [EnumString("iMessages")]
    [EnumMember()]
    MobileMessage_iMessage = 1041,        

    [XmlEnum()]
    [EnumString("Mobile Messages : Activity Log")]
    [EnumMember()]
    MobileMessage_ActivityLog = 1042,        

    [XmlEnum()]
    [EnumString("Instagram Messages")]
    [EnumMember()]
    MobileMessage_Instagram = 1043,        

    [XmlEnum()]
    [EnumString("Camera - Photos")]
    [EnumMember()]
    Camera_Photo = 1044,        

    [XmlEnum()]
    [EnumString("Instant Message : Google Chat")]
    [EnumMember()]
    InstantMessage_GoogleChat = 1045,        

    /// <summary>
    /// Geolocate sits at 1046 in the extended range, not at DataType's 16.
    /// </summary>
    [XmlEnum()]
    [EnumString("Geolocate")]
    [EnumMember()]
    Geolocate = 1046,        

    [XmlEnum()]
    [EnumString("Snapchat Messages")]
    [EnumMember()]
    MobileMessage_Snapchat = 1047,        

    [XmlEnum()]
    [EnumString("Programs : Activity Log")]
    [EnumMember()]
    Application_ActivityLog = 1048,        

    [XmlEnum()]
    [EnumString("MMS : Photos")]
    [EnumMember()]
    MMS_Photo = 1049,        

    [XmlEnum()]
    [EnumString("MMS")]
    [EnumMember()]
    MobileMessage_MMS = 1050,        

    [XmlEnum()]
    [EnumString("SMS")]
    [EnumMember()]
    MobileMessage_SMS = 1051,        

    [XmlEnum()]
    [EnumString("TikTok")]
    [EnumMember()]
    MobileMessage_TikTok = 1052,        
  }

  /// <summary>
  /// Whether an email was received or sent. XML carries the one-letter names, and Inbound as 0 is
  /// also the value of an unset field.
  /// </summary>
  [Serializable]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  [DataContract]
  public enum EmailDirection
  {

    /// <summary>
    /// XmlEnum(Name = "i") makes XmlSerializer write and expect "i" instead of "Inbound"; reading
    /// "Inbound" from XML would fail, and so would any change to these short names.
    /// </summary>
    [XmlEnum(Name = "i")]
    [EnumString("Received Email")]
    [EnumMember()]
    Inbound = 0, 

    [XmlEnum(Name = "o")]
    [EnumString("Sent Email")]
    [EnumMember()]
    Outbound = 1, 
  }

  /// <summary>
  /// Ways of grouping email results. The numbers are not contiguous: 6–12 and 14–18 have no
  /// members, and stored values must keep their numbers.
  /// </summary>
  [Serializable]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  [DataContract]
  public enum EmailGroupingType
  {

    [EnumMember()]
    None = 0, 

    [EnumMember()]
    Date = 1, 

    [EnumMember()]
    Bookmark = 2, 

    [EnumMember()]
    Group = 3, 

    [EnumMember()]
    Logon = 4, 

    [EnumMember()]
    Computer = 5,        

    /// <summary>
    /// AlertWordCategory is 13 and EmailType is 19; nothing here takes the values between them.
    /// </summary>
    [EnumMember()]
    AlertWordCategory = 13,        

    [EnumMember()]
    EmailType = 19,        

    [EnumMember()]
    LogonId = 20,        

    [EnumMember()]
    SentOrReceived = 21,        
  }

  /// <summary>
  /// Columns an email list can be sorted by, each paired with an EnumString text.
  /// </summary>
  [Serializable]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  [DataContract]
  public enum EmailSortColumn
  {

    [EnumString("GroupName")]
    [EnumMember()]
    GroupName = 0, 

    [EnumString("ComputerName")]
    [EnumMember()]
    ComputerName = 1, 

    [EnumString("LogonName")]
    [EnumMember()]
    LogonName = 2, 

    [EnumString("CaptureTimestamp")]
    [EnumMember()]
    CaptureTimestamp = 3, 

    [EnumString("From")]
    [EnumMember()]
    From = 4, 

    [EnumString("To")]
    [EnumMember()]
    To = 5, 

    [EnumString("HasAttachments")]
    [EnumMember()]
    HasAttachments = 6, 

    [EnumString("Subject")]
    [EnumMember()]
    Subject = 7, 

    /// <summary>
    /// Pattern is the only member whose EnumString text differs from its name: sorting by Pattern
    /// pairs it with "AlertItems".
    /// </summary>
    [EnumString("AlertItems")]
    [EnumMember()]
    Pattern = 8, 

    [EnumString("BookmarkId")]
    [EnumMember()]
    BookmarkId = 9, 

    [EnumString("EmailTypeName")]
    [EnumMember()]
    EmailTypeName = 10, 

    [EnumString("Sent")]
    [EnumMember()]
    Sent = 11,         
  }

  /// <summary>
  /// Variants of an email capture, written to XML as short codes. Numbering starts at 1, so
  /// default(EmailSubType) is 0, has no XML name, and XmlSerializer rejects it on write.
  /// </summary>
  [Serializable]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  [DataContract]
  public enum EmailSubType
  {

    /// <summary>
    /// "d" is also used by EmailType.Default and FileActionCategory.Dropbox; each code only has to
    /// be unique within its own enum, so these do not clash.
    /// </summary>
    [XmlEnum(Name = "d")]
    [EnumMember()]
    Default = 1, 

    [XmlEnum(Name = "aj")]
    [EnumMember()]
    AJAX = 2, 

    [XmlEnum(Name = "a9")]
    [EnumMember()]
    AOL9 = 3, 

    [XmlEnum(Name = "aw")]
    [EnumMember()]
    AOLAIMWebmail = 4, 

    [XmlEnum(Name = "aor")]
    [EnumMember()]
    AolOpenRide = 5, 

    [XmlEnum(Name = "lc")]
    [EnumMember()]
    LiveClassic = 6, 

    [XmlEnum(Name = "aws")]
    [EnumMember()]
    AOLWebmailStandard = 7, 

    [XmlEnum(Name = "awb")]
    [EnumMember()]
    AOLWebmailBasic = 8, 

    [XmlEnum(Name = "pxml")]
    [EnumMember()]
    ParsedXML = 9, 

    [XmlEnum(Name = "advowa")]
    [EnumMember()]
    Adventist = 10, 

    [XmlEnum(Name = "allowa")]
    [EnumMember()]
    AllState = 11, 
  }

  /// <summary>
  /// Email clients and webmail services, written to XML as short codes; 0 is Unknown and so is the
  /// default.
  /// </summary>
  [Serializable]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  [DataContract]
  public enum EmailType
  {

    [XmlEnum(Name = "u")]
    [EnumMember()]
    Unknown = 0, 

    [XmlEnum(Name = "o")]
    [EnumMember()]
    Outlook = 1, 

    [XmlEnum(Name = "oe")]
    [EnumMember()]
    OutlookExpress = 2, 

    [XmlEnum(Name = "h")]
    [EnumMember()]
    Hotmail = 3, 

    /// <summary>
    /// Values are not contiguous: 4 and 6 are skipped, then 11–18 before OutlookWebAccess at 19;
    /// the existing numbers must stay fixed for stored data.
    /// </summary>
    [XmlEnum(Name = "y")]
    [EnumMember()]
    Yahoo = 5, 

    [XmlEnum(Name = "a")]
    [EnumMember()]
    AOL = 7, 

    [XmlEnum(Name = "m")]
    [EnumMember()]
    MySpace = 8, 

    [XmlEnum(Name = "d")]
    [EnumMember()]
    Default = 9, 

    [XmlEnum(Name = "dy")]
    [EnumMember()]
    Dummy = 10, 

    [XmlEnum(Name = "owa")]
    [EnumMember()]
    OutlookWebAccess = 19, 

    [XmlEnum(Name = "g")]
    [EnumMember()]
    Gmail = 20, 

    [XmlEnum(Name = "c")]
    [EnumMember()]
    Comcast = 21, 

    [XmlEnum(Name = "f")]
    [EnumMember()]
    Facebook = 22, 

    [XmlEnum(Name = "bb")]
    [EnumMember()]
    Blackberry = 23, 

    [XmlEnum(Name = "mm")]
    [EnumMember()]
    MacMail = 24, 

    [XmlEnum(Name = "li")]
    [EnumMember()]
    LinkedIn = 25, 

    [XmlEnum(Name = "o365")]
    [EnumMember()]
    Office365 = 26, 
  }

  /// <summary>
  /// Where a file action came from, numbered 0–5 with short XML codes and label texts. Unspecified
  /// at 0 covers unset fields.
  /// </summary>
  [Serializable]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  [DataContract]
  public enum FileActionCategory
  {

    [XmlEnum(Name = "u")]
    [EnumString("Unspecified")]
    [EnumMember()]
    Unspecified = 0, 

    [XmlEnum(Name = "g")]
    [EnumString("Generic")]
    [EnumMember()]
    Generic = 1, 

    [XmlEnum(Name = "d")]
    [EnumString("Dropbox")]
    [EnumMember()]
    Dropbox = 2, 

    [XmlEnum(Name = "dl")]
    [EnumString("Download")]
    [EnumMember()]
    Download = 3, 

    [XmlEnum(Name = "usb")]
    [EnumString("USB")]
    [EnumMember()]
    Usb = 4, 

    /// <summary>
    /// Attachment is written as "att" in XML, and its label says "Webmail Attachment" rather than
    /// the member name.
    /// </summary>
    [XmlEnum(Name = "att")]
    [EnumString("Webmail Attachment")]
    [EnumMember()]
    Attachment = 5, 
  }


  #endregion
}
