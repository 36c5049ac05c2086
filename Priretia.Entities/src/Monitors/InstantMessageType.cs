using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	// ReSharper disable InconsistentNaming
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum InstantMessageType
	{
		/// <summary>
		/// Unknown
		/// </summary>
		[EnumMember] [EnumString("Generic / Unspecified / Unknown IM client")] Unknown = 0,

		/// <summary>
		/// Windows/Live Messenger
		/// </summary>
		[EnumMember] [EnumString("Windows/Live Messenger")] WindowsLive = 1,

		/// <summary>
		/// Yahoo! Messenger
		/// </summary>
		[EnumMember] [EnumString("Yahoo! Messenger")] Yahoo = 2,

		/// <summary>
		/// AIM Instant Messenger
		/// </summary>
		[EnumMember] [EnumString("AIM/AOL Instant Messenger")] AOL = 3,

		/// <summary>
		/// Facebook Webchat
		/// </summary>
		[EnumMember] [EnumString("Facebook Webchat")] Facebook = 4,

		/// <summary>
		/// MySpace Webchat
		/// </summary>
		[EnumMember] [EnumString("MySpace Webchat")] Myspace = 5,

		/// <summary>
		/// Skype
		/// </summary>
		[EnumMember] [EnumString("Skype")] Skype = 6,

		/// <summary>
		/// Twitter
		/// </summary>
		[EnumMember] [EnumString("Twitter")] Twitter = 7,

		/// <summary>
		/// XMPP / Jabber
		/// </summary>
		[EnumMember] [EnumString("Jabber")] Jabber = 8,

		/// <summary>
		/// Apple Bonjour
		/// </summary>
		[EnumMember] [EnumString("Bonjour")] Bonjour = 9,

		/// <summary>
		/// Gadu-Gadu
		/// </summary>
		[EnumMember] [EnumString("Gadu-Gadu")] Gadu = 10,

		/// <summary>
		/// Google Talk
		/// </summary>
		[EnumMember] [EnumString("Google Talk")] Google = 11,

		/// <summary>
		/// ICQ
		/// </summary>
		[EnumMember] [EnumString("ICQ")] ICQ = 12,

		/// <summary>
		/// IRC (Internet Relay Chat)
		/// </summary>
		[EnumMember] [EnumString("IRC (Internet Relay Chat)")] IRC = 13,

		/// <summary>
		/// LiveJournal
		/// </summary>
		[EnumMember] [EnumString("LiveJournal")] LiveJournal = 14,

		/// <summary>
		/// Lotus / Sametime / Notes
		/// </summary>
		[EnumMember] [EnumString("Lotus")] Lotus = 15,

		/// <summary>
		/// Apple Mobile Me ("Darwin")
		/// </summary>
		[EnumMember] [EnumString("Apple MobileMe")] MobileMe = 16,

		/// <summary>
		/// Novell GroupWise
		/// </summary>
		[EnumMember] [EnumString("Novell GroupWise")] Novell = 17,

		/// <summary>
		/// Tencent QQ
		/// </summary>
		[EnumMember] [EnumString("Tencent QQ")] QQ = 18,

		/// <summary>
		/// SIP / SIMPLE
		/// </summary>
		[EnumMember] [EnumString("SIP / SIMPLE")] SIP = 19,

		/// <summary>
		/// StatusNet
		/// </summary>
		[EnumMember] [EnumString("StatusNet")] StatusNet = 20,

		/// <summary>
		/// iChat / iMessage
		/// </summary>
		[EnumMember] [EnumString("iChat / iMessage")] iChat_iMessage = 21,

		/// <summary>
		/// Skype for Business / Lync
		/// </summary>
		[EnumMember] [EnumString("Skype for Business")] SkypeBusiness = 22
	}
}
