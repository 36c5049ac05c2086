using System;
using System.Runtime.Serialization;

namespace Priretia.Entities.Core
{
    /// <summary>
    /// Represents the current state of a particular software license.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum LicenseStatus
    {
        /// <summary>
        /// Unknown LicenseStatus
        /// </summary>
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// Represents an activated software license.
        /// </summary>
        [EnumMember]
        Activated = 1,

        /// <summary>
        /// Represents a suspended software license.
        /// </summary>
        [EnumMember]
        Suspended = 2,

        /// <summary>
        /// Represents a deactivated software license.
        /// </summary>
        [EnumMember]
        Deactivated = 3,

        /// <summary>
        /// Suspended by system for inactivity.
        /// </summary>
        [EnumMember]
        [EnumString("Suspended for inactivity")]
        SuspendedForInactivity = 4,

        /// <summary>
        /// In the process of being downloaded.
        /// </summary>
        [EnumMember]
        Downloading = 5
    }
}
