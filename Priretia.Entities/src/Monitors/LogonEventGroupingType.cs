using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// None through Computer are implicit 0–5. LogonId (14) and LogonEventType (22) are fixed to
	/// match the numbering of the other grouping enums.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum LogonEventGroupingType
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
		/// LogonEventType
		/// </summary>
		[EnumMember]
		LogonEventType = 22
	}
}
