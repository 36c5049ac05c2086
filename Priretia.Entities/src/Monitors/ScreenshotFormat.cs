using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary> . Description for ScreenshotFormat.</summary>
	// ReSharper disable InconsistentNaming
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum ScreenshotFormat
	{
		/// <summary>
		/// Defines the PNG image format.
		/// </summary>
		[EnumMember]
		Png = 1,
		
		/// <summary>
		/// Defines the BMP image format.
		/// </summary>
		[EnumMember]
		Bmp = 2,
		
		/// <summary>
		/// Defines the JPEG image format.
		/// </summary>
		[EnumMember]
		Jpeg = 3,
		
		/// <summary>
		/// Defines the GIF image format.
		/// </summary>
		[EnumMember]
		Gif = 4,
		
		/// <summary>
		/// Defines the TIFF image format.
		/// </summary>
		[EnumMember]
		Tiff = 5,

		/// <summary>
		/// Defines the PNG image format - our FileScreenShot preferred method.
		/// </summary>
		[EnumMember]
		PngAlt = 13,
	}
}
