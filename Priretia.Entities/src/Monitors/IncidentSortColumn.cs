using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// Sorting column for incidents
	/// </summary>
	// ReSharper disable InconsistentNaming
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum IncidentSortColumn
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
		/// LogonName
		/// </summary>
		[EnumMember] [EnumString("LogonName")] LogonName,

		/// <summary>
		/// ReceivedTimestamp
		/// </summary>
		[EnumMember] [EnumString("CaptureTimestamp")] CaptureTimestamp,

		/// <summary>
		/// BookmarkId
		/// </summary>
		[EnumMember] [EnumString("BookmarkId")] BookmarkId,

		/// <summary>
		/// PolicyName
		/// </summary>
		[EnumMember] [EnumString("PoliciesViolated")] PoliciesViolated,

		/// <summary>
		/// PolicySeverityName
		/// </summary>
		[EnumMember] [EnumString("PolicySeverityName")] Severity,

		/// <summary>
		/// IncidentStatus
		/// </summary>
		[EnumMember] [EnumString("PolicyIncidentStatus")] IncidentStatus,

		/// <summary>
		/// PolicyTypeName
		/// </summary>
		[EnumMember] [EnumString("PolicyTypeName")] PolicyType
	}
}
