namespace Priretia.Entities.Monitors
{
    /// <summary>
    /// Call type
    /// </summary>
    public enum CallType
    {
        /// <summary>
        /// Incoming call
        /// </summary>
        [System.Xml.Serialization.XmlEnum]
        [EnumString("Incoming")]
        Incoming = 1,

        /// <summary>
        /// Outgoing call
        /// </summary>
        [System.Xml.Serialization.XmlEnum]
        [EnumString("Outgoing")]
        Outgoing = 2,

        /// <summary>
        /// A Conference
        /// </summary>
        [System.Xml.Serialization.XmlEnum]
        [EnumString("Conference")]
        Conference = 3,

        /// <summary>
        /// Missed
        /// </summary>
        [System.Xml.Serialization.XmlEnum]
        [EnumString("Missed")]
        Missed = 4
    }
}
