using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// Logon (4) is left out on purpose, so Computer is pinned to 5 to keep the shared grouping
	/// number. Type, Sender and Recipient use 14–16, and 14 means LogonId in the other grouping
	/// enums.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum MobileMessageGroupingType
	{
		/// <summary>
		/// None
		/// </summary>
		[EnumMember]
		None,

		/// <summary>
		/// Date
		/// </summary>
		[EnumMember]
		Date,

		/// <summary>
		/// Bookmark
		/// </summary>
		[EnumMember]
		Bookmark,

		/// <summary>
		/// Group
		/// </summary>
		[EnumMember]
		Group,

		/// <summary>
		/// Computer
		/// </summary>
		[EnumMember]
		Computer = 5,

		/// <summary>
		/// AlertWordCategory
		/// </summary>
		[EnumMember]
		AlertWordCategory = 13,

		/// <summary>
		/// Mobile Message Type
		/// </summary>
		[EnumMember]
		Type = 14,

		/// <summary>
		/// The message was sent from this sender
		/// </summary>
		[EnumMember]
		Sender = 15,

		/// <summary>
		/// The message was addressed to this recipient
		/// </summary>
		[EnumMember]
		Recipient = 16
	}
}
