/*
 * Status codes for a backup download request, each with an EnumString display label. Numbering
 * starts at 1 and there is no zero member, so a default-initialized value of 0 matches no named
 * status.
 */
using System;

namespace Priretia.Entities.Account
{
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum ElcomsoftDownloadRequestStatus
    {
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Requested")]
        Requested = 1,

        /// <summary>
        /// No backup found on the iCloud account.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("No Backup")]
        NoBackup = 2,

        /// <summary>
        /// Backup was created too long ago and too old.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Backup Time Too Old")]
        BackupTimeTooOld = 3,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("Parsed")]
        Parsed = 4,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("Exception")]
        Exception = 5,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("Received")]
        Received = 6,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("Downloading")]
        Downloading = 7,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("Downloaded")]
        Downloaded = 8,

        /// <summary>
        /// The label differs from the member name, so code that matches on display text must use
        /// "Not Processed (unknown reason)", not "NotProcessed".
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Not Processed (unknown reason)")]
        NotProcessed = 9,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("No New Backup")]
        NoNewBackup = 10,

        /// <summary>
        /// ExceptionRetried (11) is a separate code from Exception (5), so a check for exception
        /// states must test both values.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Exception Retried")]
        ExceptionRetried = 11,

        /// <summary>
        /// Reprocessed by background process
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Watchdog Reprocessed")]
        WatchdogReprocessed = 12,

        /// <summary>
        /// Wrong external (apple) credentials.
        /// </summary> 
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Wrong Credentials")]
        WrongCredentials = 13,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("Backup Size Too Large")]
        BackupSizeTooLarge = 14,

        /// <summary>
        /// AutoRequested is 15 while Requested is 1, so code that looks for a request having been
        /// made must test both values.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Auto Requested")]
        AutoRequested = 15
    }
}
