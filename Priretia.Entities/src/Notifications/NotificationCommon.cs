using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Priretia.Entities.Monitors;
using Priretia.Entities.Core;

namespace Priretia.Entities.Notifications
{
	/// <summary>
	/// This is the main object that contains all of the parameters that describe
	/// the notification that is to be sent if the filter criteria is met
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class NotificationCommon : GuidNameObject
	{
		/* Established at Object Creation */
		[DataMember(IsRequired = true)]
		public int AccountId;
		/// <summary>
		/// Type and AccountId are set when the object is created and are not meant to change later.
		/// </summary>
		[DataMember(IsRequired = true)]
		public NotificationSettingType Type;

		/* Modified Date of the NotificationSetting */
		[DataMember(IsRequired = true)]
		public DateTime ModifyTimestamp;

		/*Notification Setting Common Fields*/
		[DataMember(IsRequired = true)]
		public bool Enabled;
		/// <summary>
		/// These public fields are shared by every notification setting. All of them must be
		/// present when deserializing from a data contract.
		/// </summary>
		[DataMember(IsRequired = true)]
		public NotificationFrequency Frequency;
		[DataMember(IsRequired = true)]
		public NotificationDeliveryMethod DeliveryMethod;
		[DataMember(IsRequired = true)]
		public NotificationPriority Priority;
	}
}
