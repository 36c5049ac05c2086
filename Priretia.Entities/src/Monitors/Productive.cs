using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// Productive status for a monitored application
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum Productive
	{
		/// <summary>
		/// Not Applicable specifies that the administrator does not want to worry about the status of the application.
		/// </summary>
		[EnumMember]
		[XmlEnum]
		NotApplicable = 0,

		/// <summary>
		/// Not Set
		/// The productivity has not yet been specified.
		/// </summary>
		[EnumMember]
		[XmlEnum]
		NotSet = 1,

		/// <summary>
		/// Not Productive
		/// The administrator is specifying that this application should NOT be considered productive and be very alert about it's monitoring
		/// </summary>
		[EnumMember]
		[XmlEnum]
		Unproductive = 2,

		/// <summary>
		/// Productive
		/// The administrator is specifying this applicaiton should be considered productive, and does not require very close monitoring
		/// </summary>
		[EnumMember]
		[XmlEnum]
		Productive = 3
	}
}
