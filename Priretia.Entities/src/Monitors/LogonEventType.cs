/*
 * Lists logon event kinds with explicit values 0 to 7 and an EnumString label for each. Unlike the
 * neighbouring enums, it carries XmlEnum but no DataContract or EnumMember attributes.
 */
using Priretia.Entities;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
	// ReSharper disable InconsistentNaming
	public enum LogonEventType
	{
		[XmlEnum] [EnumString("Unknown")] Unknown = 0,
		[XmlEnum] [EnumString("Login")]	Login = 1,
		[XmlEnum] [EnumString("Logout")] Logout = 2,
		[XmlEnum] [EnumString("Lock Screen")] LockScreen = 3,
		[XmlEnum] [EnumString("Un-Lock Screen")] UnLockScreen = 4,
		[XmlEnum] [EnumString("Remote Login")] RemoteLogin = 5,
		[XmlEnum] [EnumString("Remote Disconnect")] RemoteDisconnect = 6,
		[XmlEnum] [EnumString("Failed Login")] FailedLogin = 7,
	}
}
