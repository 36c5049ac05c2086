using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// Sorting column for instant messages
	/// </summary>
	// ReSharper disable InconsistentNaming
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum InstantMessageSortColumn
	{
		/// <summary>
		/// GroupName
		/// </summary>
		[EnumMember]
		[EnumString("GroupName")]
		GroupName,

		/// <summary>
		/// ComputerName
		/// </summary>
		[EnumMember]
		[EnumString("ComputerName")]
		ComputerName,

		/// <summary>
		/// LogonName
		/// </summary>
		[EnumMember]
		[EnumString("LogonName")]
		LogonName,

		/// <summary>
		/// StartTime
		/// </summary>
		[EnumMember]
		[EnumString("StartTime")]
		StartTime,

		/// <summary>
		/// Participants
		/// </summary>
		[EnumMember]
		[EnumString("Participants")]
		Participants,

		/// <summary>
		/// Pattern
		/// </summary>
		[EnumMember]
		[EnumString("AlertItems")]
		Pattern,

		/// <summary>
		/// BookmarkId
		/// </summary>
		[EnumMember]
		[EnumString("BookmarkId")]
		BookmarkId
	}
}
