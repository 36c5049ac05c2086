using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	/// <summary> . Description for MobileMessageType.</summary>
	// ReSharper disable InconsistentNaming
	public enum MobileMessageType
	{
		/// <summary>
		/// unspecified / unknown / mobile messages, not classificable as something else.
		/// </summary>
		[Description("Unspecified")]
		Unspecified = 0,

		/// <summary>
		/// text message sent with 160 character limit
		/// </summary>
		[Description("Text Message")]
		Sms = 1,

		/// <summary>
		/// multimedia text message, can contain photos, attachments, etc, sent via mms protocol
		/// </summary>
		[Description("Multimedia Message")]
		Mms = 2,

		/// <summary>
		/// iMessage text message sent on iOS devices over wifi connections to/from other iOS devices
		/// </summary>
		[Description("iMessage")]
		iMessage = 3,

		/// <summary>
		/// whatsapp message
		/// </summary>
		[Description("WhatsApp Message")]
		WhatsApp = 4,

		/// <summary>
		/// kik message
		/// </summary>
		[Description("Kik Message")]
		Kik = 5,
        
        /// <summary>
        /// Tinder message.
        /// </summary>
		[Description("Tinder Message")]
		Tinder = 6,
        
        /// <summary>
        /// viber message.
        /// </summary>
		[Description("Viber Message")]
		Viber = 7,

		/// <summary>
		/// Facebook message
		/// </summary>
		[Description("Facebook Message")]
		Facebook = 8,

		/// <summary>
		/// Instagram message
		/// </summary>
		[Description("Instagram Message")]
		Instagram = 9,

		/// <summary>
		/// Snapchat Message
		/// </summary>
		[Description("Snapchat Message")]
		Snapchat = 10,

		/// <summary>
		/// TikTok Message
		/// </summary>
		[Description("TikTok Message")]
		TikTok = 11,

		/// <summary>
		/// All Messages - only used in reporting for now
		/// </summary>
		[Description("All Messages")]
		All = 9999
	}
}
