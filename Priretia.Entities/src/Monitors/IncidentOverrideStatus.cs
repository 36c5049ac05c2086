using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// Status of a blocked incident - is it still pending, or was it approved/denied
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum IncidentOverrideStatus
	{
		/// <summary>
		/// Pending - awaiting a response from an administrator
		/// </summary>
		[EnumMember]
		Pending = 1,

		/// <summary>
		/// Approved - approved for execution
		/// </summary>
		[EnumMember]
		Approved = 2,

		/// <summary>
		/// Denied - denied for execution
		/// </summary>
		[EnumMember]
		Declined = 3,

		/// <summary>
		/// Abandoned - Agent has abandoned the request for override. Considered declined for the purpose of agent behavior.
		/// </summary>
		[EnumMember]
		Abandonded = 4
	}
}
