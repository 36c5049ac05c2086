using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// Mobile Photo Grouping Type
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum MobilePhotoGroupingType
	{
		/// <summary>
		/// None
		/// </summary>
		[EnumMember] None = 0,

		/// <summary>
		/// Date
		/// </summary>
		[EnumMember] Date = 1,
		
		/// <summary>
		/// Bookmark
		/// </summary>
		[EnumMember] Bookmark = 2,
		
		/// <summary>
		/// Group
		/// </summary>
		[EnumMember] Group = 3,
		
		/// <summary>
		/// Logon
		/// </summary>
		[EnumMember] Logon = 4,
		
		/// <summary>
		/// Computer
		/// </summary>
		[EnumMember] Computer = 5,

		/// <summary>
		/// AlertWordCategory
		/// </summary>
		[EnumMember] AlertWordCategory = 13
	}
}
