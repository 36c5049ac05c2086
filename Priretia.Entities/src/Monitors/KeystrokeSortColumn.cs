using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// Sorting column for keystrokes
	/// </summary>
	// ReSharper disable InconsistentNaming
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum KeystrokeSortColumn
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
		/// LogonName
		/// </summary>
		[EnumMember]
		[EnumString("LogonName")]
		LogonName, 

		/// <summary>
		/// CaptureTimestamp
		/// </summary>
		[EnumMember]
		[EnumString("CaptureTimestamp")]
		CaptureTimestamp,

		/// <summary>
		/// ExecutableName
		/// </summary>
		[EnumMember]
		[EnumString("ExecutableName")]
		ExecutableName,

		/// <summary>
		/// ExecutableDescription
		/// </summary>
		[EnumMember]
		[EnumString("ExecutableDescription")]
		ExecutableDescription,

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
		/// WindowTitle
		/// </summary>
		[EnumMember]
		[EnumString("WindowTitle")]
		WindowTitle
	}
}
