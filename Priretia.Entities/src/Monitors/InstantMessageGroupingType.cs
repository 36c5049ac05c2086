using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// Values 0–5 are implicit, and the rest are pinned to the numbers used by the other grouping
	/// enums. LogonId (14) is written before AlertWordCategory (13), but only the numbers matter,
	/// not the order.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum InstantMessageGroupingType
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
		/// Logon
		/// </summary>
		[EnumMember]
		Logon,

		/// <summary>
		/// Computer
		/// </summary>
		[EnumMember]
		Computer,

		/// <summary>
		/// LogonId
		/// </summary>
		[EnumMember]
		LogonId = 14,

		/// <summary>
		/// AlertWordCategory
		/// </summary>
		[EnumMember]
		AlertWordCategory = 13,

		/// <summary>
		/// InstantMessageType
		/// </summary>
		[EnumMember]
		InstantMessageType = 20
	}
}
