/*
 * Identifies mailing lists by code; Unknown is zero and has no EnumString text, while each other
 * member pairs a code with a display text.
 */
namespace Priretia.Entities.Net.Mail
{
    public enum MailChimpList
    {
        Unknown = 0,

        [EnumString("WebWatcher Master List")]
        [System.Runtime.Serialization.EnumMember]
        WebWatcherMasterList = 1,

        [EnumString("WebWatcher Renewal List")]
        [System.Runtime.Serialization.EnumMember]
        WebWatcherRenewalList = 2,

        [EnumString("InterGuard Master List")]
        [System.Runtime.Serialization.EnumMember]
        InterGuardMasterList = 3
    }
}
