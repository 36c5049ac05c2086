using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary>
	/// The numbers are not in declaration order; for example, Application is 6 but listed after
	/// Photo (11). Identity comes from the number alone.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public enum MobileDataView
	{
		[EnumMember][XmlEnum][EnumString("Emails")] Email = 1,
		[EnumMember][XmlEnum][EnumString("Text Messages")] MobileMessage = 9,
		[EnumMember][XmlEnum][EnumString("Calls")] Call = 10,
		[EnumMember][XmlEnum][EnumString("Photos")]	Photo = 11,
		[EnumMember][XmlEnum][EnumString("Applications")] Application = 6,

		/// <summary>
		/// Note alot of these applications may be counted under the ApplicationFamilies,
		/// however were are reporting on particular activity in these apps - so we break
		/// them out here.
		/// </summary>
		[EnumMember]
		[XmlEnum]
		[EnumString("Snapchat - Photos")] Snapchat_Photo = 1023,
		/// <summary>
		/// The per-app views start above 1000, apart from the basic views. The numbers in that
		/// range that are not used here must not be reused.
		/// </summary>
		[EnumMember]
		[XmlEnum]
		[EnumString("Instagram - Photos")] Instagram_Photo = 1024,
		[EnumMember]
		[XmlEnum]
		[EnumString("WhatsApp Messages")] MobileMessage_WhatsApp = 1026,
		[EnumMember]
		[XmlEnum]
		[EnumString("Skype Messages")] InstantMessage_Skype = 1031,
		[EnumMember]
		[XmlEnum]
		[EnumString("Deleted Text Messages")] MobileMessage_Deleted = 1033,
		[EnumMember]
		[XmlEnum]
		[EnumString("kik Messages")] MobileMessage_Kik = 1034
	}
}
