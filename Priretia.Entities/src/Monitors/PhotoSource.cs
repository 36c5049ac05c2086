using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// Source of Photo Capture
	/// </summary>
	// ReSharper disable InconsistentNaming
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum PhotoSource
	{
		/// <summary>
		/// Unspecified
		/// </summary>
		[EnumMember] Unspecified = 0,

		/// <summary>
		/// CameraApp
		/// </summary>
		[EnumMember] CameraApp = 1,

		/// <summary>
		/// Snapchat
		/// </summary>
		[EnumMember] SnapchatApp = 2,

		/// <summary>
		/// Instagram
		/// </summary>
		[EnumMember] InstagramApp = 3,

		/// <summary>
		/// MMS
		/// </summary>
		[EnumMember] MMS = 4
	}
}
