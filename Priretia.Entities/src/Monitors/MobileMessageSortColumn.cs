using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// Sorting column for mobile messages
	/// </summary>
	// ReSharper disable InconsistentNaming
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum MobileMessageSortColumn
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
		/// From
		/// </summary>
		[EnumMember]
		[EnumString("From")]
		From, 

		/// <summary>
		/// To
		/// </summary>
		[EnumMember]
		[EnumString("To")]
		To, 
		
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
		BookmarkId,

		/// <summary>
		/// SentReceived
		/// </summary>
		[EnumMember]
		[EnumString("Sent")]
		SentReceived,

		/// <summary>
		/// MobileMessageType
		/// </summary>
		[EnumMember]
		[EnumString("Type")]
		MobileMessageType
	}
}
