using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
    /// <summary>
    /// Represents the response type provided by a monitoring agent
    /// when the server is looking for a response regarding
    /// immediate download or file size.
    /// </summary>
    public enum WebFileOverrideResponseType
    {
        /// <summary>
        /// Only the short XML codes are exchanged with the agent, so they must stay stable.
        /// </summary>
        [XmlEnum(Name = "u")]
        Unknown = 0,

        [XmlEnum(Name = "y")]
        Yes = 1,

        [XmlEnum(Name = "n")]
        No = 2,

        /// <summary>
        /// Sent when the question asked does not apply to the file.
        /// </summary>
        [XmlEnum(Name = "na")]
        NA = 3,
    }
}
