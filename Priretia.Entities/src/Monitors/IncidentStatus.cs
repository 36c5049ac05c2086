using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// Incident Status
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum IncidentStatus
	{
		/// <summary>
		/// Unknown
		/// </summary>
		[EnumMember]
		Unknown = -1,

		/// <summary>
		/// Blocked - user attempted to violate a policy when blocked switch was enabled
		/// </summary>
		[EnumMember]
		Blocked = 1,

		/// <summary>
		/// Overridden - user attempted to violate a policy when blocked switch was enabled and was approved by administrator
		/// </summary>
		[EnumMember]
		Overridden = 2,

		/// <summary>
		/// Pending - user attempted to violate a policy when blocked switch was enabled, still awaiting administrator response
		/// </summary>
		[EnumMember]
		Pending = 3,

		/// <summary>
		/// Allowed - user violated a policy and allowed to do so
		/// </summary>
		[EnumMember]
		Allowed = 4,

		/// <summary>
		/// Detected - user violated a policy
		/// </summary>
		[EnumMember] Detected = 5
	}
}
