/*
 * Commands that can be sent to a device, with Unknown at 0. XmlEnum with no name keeps each member
 * name as its XML value, and EnumString supplies the display text.
 */
namespace Priretia.Entities.GeoLocation
{
    public enum Command
    {
        [System.Xml.Serialization.XmlEnum]
        [EnumString("Unknown")]
        Unknown = 0,

        [System.Xml.Serialization.XmlEnum]
        [EnumString("On Demand Location")]
        OnDemandLocation = 1,

        [System.Xml.Serialization.XmlEnum]
        [EnumString("On Demand Pause")]
        OnDemandPause = 2,

        [System.Xml.Serialization.XmlEnum]
        [EnumString("Play Loud Sound")]
        PlayLoudSound = 3
    }
}
