/*
 * Defines three enums for file actions: which column to sort by, which field to group by, and what
 * kind of change was recorded. All three are marked for both DataContract and XML serialization
 * under one shared schema namespace. Sort columns and change kinds carry string attributes that
 * differ from the member names. Grouping values are numbered explicitly.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities;

namespace Priretia.Entities.Monitors
{
	// ReSharper disable InconsistentNaming
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum FileActionSortColumn
	{
		[EnumMember]
		[EnumString("GroupName")]
		GroupName,
		[EnumMember]
		[EnumString("ComputerName")]
		ComputerName,
		[EnumMember]
		[EnumString("CaptureTimestamp")]
		CaptureTimestamp,
		[EnumMember]
		[EnumString("BookmarkId")]
		BookmarkId,
		[EnumMember]
		[EnumString("AlertItems")]
		Pattern,
		[EnumMember]
		[EnumString("FileActionTypeName")]
		FileActionTypeName,
		[EnumMember]
		[EnumString("SourceFilename")]
		SourceFilename,
		[EnumMember]
		[EnumString("TargetFilename")]
		TargetFilename,
	}

	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum FileActionGroupingType
	{
		/// <summary>
		/// The values are explicit and leave gaps (4, 6 to 13, 15 to 17), so a new member needs its
		/// own explicit number to avoid colliding with the existing ones.
		/// </summary>
		[EnumMember]
		None = 0,

		/// <summary>
		/// Date
		/// </summary>
		[EnumMember]
		Date = 1,

		/// <summary>
		/// Bookmark
		/// </summary>
		[EnumMember]
		Bookmark = 2,

		/// <summary>
		/// Group
		/// </summary>
		[EnumMember]
		Group = 3,

		/// <summary>
		/// Computer
		/// </summary>
		[EnumMember]
		Computer = 5,

		/// <summary>
		/// LogonId
		/// </summary>
		[EnumMember]
		LogonId = 14,

		/// <summary>
		/// FileActionType
		/// </summary>
		[EnumMember]
		FileActionType = 18,
	}

	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum FileActionType
	{
		/// <summary>
		/// XmlSerializer writes and reads the XmlEnum codes instead of member names, so Added
		/// appears as a and RenamedNewName as rn. The numbers are implicit (0 to 5 in order), so
		/// reordering the members changes them.
		/// </summary>
		[EnumMember]
		[XmlEnum("u")]
		Unknown,

		[EnumMember]
		[XmlEnum("a")]
		Added,

		[EnumMember]
		[XmlEnum("r")]
		Removed,

		[EnumMember]
		[XmlEnum("m")]
		Modified,

		[EnumMember]
		[XmlEnum("ro")]
		RenamedOldName,

		[EnumMember]
		[XmlEnum("rn")]
		RenamedNewName		
	}
}
