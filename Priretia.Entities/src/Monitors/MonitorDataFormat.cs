using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	// ReSharper disable InconsistentNaming
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum MonitorDataFormat
	{
		/// <summary>
		/// Indicates the data can be formatted as plain text without any markup special characters
		/// </summary>
		[EnumMember]
		Text,

		/// <summary>
		/// Indicates the data contains HTML markup so should be formatted with this content type.
		/// </summary>
		[EnumMember]
		Html,

		/// <summary>
		/// Indicates the data contains JSON markup data so should be formatted with this content type.
		/// </summary>
		[EnumMember]
		Json,

		/// <summary>
		/// Indicates the data contains XML markup data so should be formatted with this content type.
		/// </summary>
		[EnumMember]
		Xml,

		/// <summary>
		/// Indicates the data contains plain text, but should be converted to HTML before being rendered in the HTML report.
		/// </summary>
		[EnumMember]
		TextAsHtml,

		/// <summary>
		/// Indicates the data contains an image that can be displayed in the UI.
		/// </summary>
		[EnumMember]
		Image,

		/// <summary>
		/// Indicates the data contains a thumbnail of an image that can be displayed in the UI.
		/// </summary>
		[EnumMember]
		ImageThumbnail,

		/// <summary>
		/// Indicates the data contains a preview of an image that can be displayed in the UI.
		/// </summary>
		[EnumMember]
		ImagePreview,

		/// <summary>
		/// Indicates the data contains an attachment that cannot be rendered in the UI but is provided as an link to download the file.
		/// </summary>
		[EnumMember]
		Attachment
	}
}
