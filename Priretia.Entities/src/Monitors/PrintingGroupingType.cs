using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// None through Computer are implicit 0–5. PrinterName is fixed at 17, and 17 means no other
	/// value in the other grouping enums shown.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum PrintingGroupingType
	{
		/// <summary>
		/// None
		/// </summary>
		[EnumMember]
		None,

		/// <summary>
		/// Date
		/// </summary>
		[EnumMember]
		Date,

		/// <summary>
		/// Bookmark
		/// </summary>
		[EnumMember]
		Bookmark,

		/// <summary>
		/// Group
		/// </summary>
		[EnumMember]
		Group,

		/// <summary>
		/// Logon
		/// </summary>
		[EnumMember]
		Logon,

		/// <summary>
		/// Computer
		/// </summary>
		[EnumMember]
		Computer,

		/// <summary>
		/// LogonId
		/// </summary>
		[EnumMember]
		LogonId = 14,

		/// <summary>
		/// PrinterName
		/// </summary>
		[EnumMember]
		PrinterName = 17
	}
}
