/*
 * Identifies the web service and direction of captured webmail, web chat and web message content,
 * with None as zero. Codes are explicit and do not follow declaration order or form a full run:
 * several members sit beside related names while holding later numbers, and 20 and 56 have no
 * member. Every member carries EnumMember, so data-contract serialization writes the name, while
 * any integer conversion uses the code.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities.Monitors
{
    /// <summary>
    /// Indicates the source of the web content. Will not exist for Website
    /// capture type.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum WebContent
    {
        /// <summary>
        /// Most website captures are not from a message.
        /// </summary>
        [EnumMember]
        None = 0,

        [EnumMember]
        HotmailSent = 1,

        [EnumMember]
        HotmailReceived = 2,

        [EnumMember]
        AolAimWebmailSent = 3,

        [EnumMember]
        AolAimWebmailReceived = 4,

        [EnumMember]
        MyspaceWebmailSent = 5,

        /// <summary>
        /// Declared beside the 5 and 6 pair but numbered 34; Enum.GetValues sorts by value, so
        /// there it comes after 33, not after 5.
        /// </summary>
        [EnumMember]
        MyspaceAlternativeSent = 34,

        [EnumMember]
        MyspaceWebmailReceived = 6,

        [EnumMember]
        YahooSent = 7,

        [EnumMember]
        YahooAlternativeSent = 8,

        /// <summary>
        /// Sent is 43 and its received counterpart below is 42, so in this pair the sent code is
        /// the higher one, unlike most pairs above.
        /// </summary>
        [EnumMember]
        YahooClassicAjaxSent = 43,

        [EnumMember]
        YahooReceived = 9,

        [EnumMember]
        YahooAlternativeReceived = 32,

        [EnumMember]
        YahooClassicAjaxReceived = 42,

        [EnumMember]
        WindowsLiveHotmailFullSent = 10,

        [EnumMember]
        WindowsLiveHotmailFullReceived = 11,

        [EnumMember]
        YahooAjaxSent = 12,

        [EnumMember]
        YahooAjaxReceived = 13,

        [EnumMember]
        ExciteSent = 14,

        [EnumMember]
        ExciteReceived = 15,

        [EnumMember]
        NetscapeSent = 16,

        [EnumMember]
        NetscapeReceived = 17,

        [EnumMember]
        VerizonSent = 18,

        [EnumMember]
        VerizonReceived = 19,

        /// <summary>
        /// No member has the value 20, so casting 20 to this enum yields an unnamed value whose
        /// ToString is just the digits.
        /// </summary>
        [EnumMember]
        AdventistOWASent = 21,

        /// <summary>
        /// Received content for this service is split into preview and read variants, 22 and 23,
        /// rather than one received code.
        /// </summary>
        [EnumMember]
        AdventistOWAReceivedPreview = 22,

        [EnumMember]
        AdventistOWAReceivedRead = 23,

        [EnumMember]
        WindowsLiveHotmailClassicSent = 24,

        [EnumMember]
        WindowsLiveHotmailClassicReceived = 25,

        [EnumMember]
        GmailSent = 26,

        [EnumMember]
        GmailReceived = 27,

        [EnumMember]
        GmailAlternativeReceived = 33,

        [EnumMember]
        AolWebmailStandardSent = 28,

        [EnumMember]
        AolWebmailStandardReceived = 29,

        [EnumMember]
        AolWebmailBasicSent = 30,

        [EnumMember]
        AolWebmailBasicReceived = 31,

        [EnumMember]
        GmailBasicSent = 35,

        [EnumMember]
        GmailBasicReceived = 36,

        [EnumMember]
        ComcastLiteSent = 37,

        [EnumMember]
        ComcastLiteReceived = 38,

        [EnumMember]
        ComcastAjaxSent = 39,

        [EnumMember]
        ComcastAjaxReceived = 40,

        [EnumMember]
        ComcastAjaxAlternativeReceived = 41,

        [EnumMember]
        TorsaRixOWAPremiumSent = 44,

        [EnumMember]
        TorsaRixOWABasicSent = 45,

        [EnumMember]
        TorsaRixOWAReceivedPreview = 46,

        [EnumMember]
        TorsaRixOWAReceivedOpen = 47,

        /// <summary>
        /// Code 48 is a third received variant named after the 24 and 25 pair, declared after
        /// members with higher numbers.
        /// </summary>
        [EnumMember]
        WindowsLiveHotmailClassicReceivedPrefetched = 48,

        [EnumMember]
        YahooAjaxReceivedV3 = 49,

        [EnumMember]
        LinkedInSent = 50,

        [EnumMember]
        LinkedInReceived = 51,

        [EnumMember]
        Office365Sent = 52,

        [EnumMember]
        Office365Received = 53,

        [EnumMember]
        OutlookLiveSent = 54,

        [EnumMember]
        OutlookLiveReceived = 55,

        [EnumMember]
        GmailNewSent = 57,

        [EnumMember]
        GmailNewReceived = 58,

        /// <summary>
        /// Codes 1001 to 1004 carry chat names and 2001 to 2002 message names, apart from the mail
        /// codes, which all stay below 60.
        /// </summary>
        [EnumMember]
        FacebookWebChat = 1001,

        [EnumMember]
        MySpaceWebChat = 1002,

        [EnumMember]
        GoogleChatReceived = 1003,

        [EnumMember]
        GoogleChatSent = 1004,

        [EnumMember]
        FacebookAjaxWebMessage = 2001,

        [EnumMember]
        FacebookWebMessage = 2002
    }
}
