using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// Application takes 6 implicitly because it follows Computer (5). Inserting a member above it
	/// would shift that number.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum KeystrokeGroupingType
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
		/// Application
		/// </summary>
		[EnumMember]
		Application,

		/// <summary>
		/// LogonId
		/// </summary>
		[EnumMember]
		LogonId = 14,

		/// <summary>
		/// AlertWordCategory
		/// </summary>
		[EnumMember]
		AlertWordCategory = 13
	}
}
