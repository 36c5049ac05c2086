/*
 * Lists three views (default, device and user), each tagged with an EnumString label. Their
 * implicit values are 0, 1 and 2, in declaration order.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities;

namespace Priretia.Entities.Monitors
{
	// ReSharper disable InconsistentNaming
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum GroupView
	{
		[EnumMember] [XmlEnum] [EnumString("Default View")]
		Default,

		[EnumMember] [XmlEnum] [EnumString("Device View")]
		DeviceView,

		[EnumMember] [XmlEnum] [EnumString("User View")]
		UserView
	}
}
