/*
 * Location sources, numbered from 1 with no zero member, so a default value of 0 matches none of
 * them. XmlEnum keeps each member name as its XML value.
 */
namespace Priretia.Entities.GeoLocation
{
    public enum LocationType
    {
        [System.Xml.Serialization.XmlEnum]
        [EnumString("Skyhook")]
        Skyhook = 1,

        [System.Xml.Serialization.XmlEnum]
        [EnumString("Assisted GPS")]
        AssistedGPS = 2,

        [System.Xml.Serialization.XmlEnum]
        [EnumString("Autonomous GPS")]
        AutonomousGPS = 3,

        [System.Xml.Serialization.XmlEnum]
        [EnumString("Cell Site")]
        CellSite = 4,
    }
}
