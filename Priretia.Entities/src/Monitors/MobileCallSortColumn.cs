using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// Sorting column for mobile calls
	/// </summary>
	// ReSharper disable InconsistentNaming
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum MobileCallSortColumn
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
		/// Duration
		/// </summary>
		[EnumMember]
		[EnumString("Duration")]
		Duration,

		/// <summary>
		/// Participants
		/// </summary>
		[EnumMember]
		[EnumString("Participants")]
		Participants,

		/// <summary>
		/// CallType
		/// </summary>
		[EnumMember]
		[EnumString("Type")]
		CallType,

		/// <summary>
		/// BookmarkId
		/// </summary>
		[EnumMember]
		[EnumString("BookmarkId")]
		BookmarkId
	}
}
