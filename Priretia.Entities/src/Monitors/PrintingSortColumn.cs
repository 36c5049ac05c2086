using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// Sorting column for printing
	/// </summary>
	// ReSharper disable InconsistentNaming
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum PrintingSortColumn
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
		/// PrinterName
		/// </summary>
		[EnumMember]
		[EnumString("PrinterName")]
		PrinterName,

		/// <summary>
		/// DocumentName
		/// </summary>
		[EnumMember]
		[EnumString("DocumentName")]
		DocumentName,
		
		/// <summary>
		/// LogonName
		/// </summary>
		[EnumMember]
		[EnumString("LogonName")]
		LogonName
	}
}
