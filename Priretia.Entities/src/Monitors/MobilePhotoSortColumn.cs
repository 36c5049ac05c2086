using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// Sorting column for Photos
	/// </summary>
	// ReSharper disable InconsistentNaming
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum MobilePhotoSortColumn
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
		/// CaptureTimestamp
		/// </summary>
		[EnumMember]
		[EnumString("CaptureTimestamp")]
		CaptureTimestamp,

		/// <summary>
		/// BookmarkId
		/// </summary>
		[EnumMember]
		[EnumString("BookmarkId")]
		BookmarkId,

		/// <summary>
		/// AlertItems
		/// </summary>
		[EnumMember]
		[EnumString("AlertItems")]
		Pattern,

		/// <summary>
		/// Filename
		/// </summary>
		[EnumMember]
		[EnumString("OriginalFilename")]
		Filename,

		/// <summary>
		/// Photo Properties
		/// </summary>
		[EnumMember]
		[EnumString("Properties")]
		Properties,

		/// <summary>
		/// Photo Source
		/// </summary>
		[EnumMember]
		[EnumString("PhotoSourceName")]
		PhotoSourceName
	}
}
