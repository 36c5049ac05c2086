/*
 * Lists the client kinds as integer codes 0 through 9, each with an EnumString display label.
 * Unknown is 0, so an unset field of this type reads as Unknown.
 */
using System;

namespace Priretia.Entities.Account
{
    /// <summary>
    /// The values are set explicitly. The data contract and XML serializers write member names, not
    /// numbers, so renaming a member breaks existing serialized data even when its number stays the
    /// same.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum ClientType
    {
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Windows Client")]
        WindowsClient = 1,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Free Windows Client")]
        FreeWindowsClient = 2,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("BlackBerry Client")]
        BlackBerryClient = 3,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Android Client")]
        AndroidClient = 4,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Macintosh Client")]
        MacintoshClient = 5,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Android Filtering Client")]
        AndroidFilteringClient = 6,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Apple iCloud Client")]
        AppleiCloudClient = 7,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Apple iOS App")]
        AppleiOSApp = 8,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Chrome OS Client")]
        ChromeOSClient = 9
    }
}
