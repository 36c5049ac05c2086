using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	// ReSharper disable InconsistentNaming
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum IncidentGroupingType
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
		/// PolicyType
		/// </summary>
		[EnumMember]
		PolicyType = 10,

		/// <summary>
		/// Severity
		/// </summary>
		[EnumMember]
		Severity = 11,

		/// <summary>
		/// AlertWordCategory
		/// </summary>
		[EnumMember]
		AlertWordCategory = 13,

		/// <summary>
		/// LogonId
		/// </summary>
		[EnumMember]
		LogonId = 14,
	}
}
