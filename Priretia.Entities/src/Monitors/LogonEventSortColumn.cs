using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// Sorting column for remote access events
	/// </summary>
	// ReSharper disable InconsistentNaming
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum LogonEventSortColumn
	{
		/// <summary>
		/// GroupName
		/// </summary>
		[EnumMember] [EnumString("GroupName")] GroupName,

		/// <summary>
		/// ComputerName
		/// </summary>
		[EnumMember] [EnumString("ComputerName")] ComputerName,

		/// <summary>
		/// CaptureTimestamp
		/// </summary>
		[EnumMember] [EnumString("CaptureTimestamp")] CaptureTimestamp,

		/// <summary>
		/// BookmarkId
		/// </summary>
		[EnumMember] [EnumString("BookmarkId")] BookmarkId,

		/// <summary>
		/// RemoteAccessEventTypeId
		/// </summary>
		[EnumMember] [EnumString("LogonEventTypeName")] LogonEventTypeName,

		/// <summary>
		/// IPAddress
		/// </summary>
		[EnumMember] [EnumString("IPAddress")] IPAddress,

		/// <summary>
		/// RemoteHost
		/// </summary>
		[EnumMember] [EnumString("RemoteHost")] RemoteHost,

		/// <summary>
		/// LogonName
		/// </summary>
		[EnumMember] [EnumString("LogonName")] LogonName
	}
}
