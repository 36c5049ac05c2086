/*
 * Names the Mandrill email templates, each with a code from 1 to 40 in declared order and an
 * EnumString text; Unknown is zero and has no text. Member prefixes split them into a WW_ family
 * and a CORP_ or Corp_ family, and several CORP texts are the matching WW text with 'Corp - ' in
 * front.
 */
namespace Priretia.Entities.Net.Mail
{
    public enum MandrillTemplate
    {
        /// <summary>
        /// Zero, so a default-initialized value is Unknown; it has no EnumString text.
        /// </summary>
        Unknown = 0,

        [EnumString("Auto-renewal")]
        [System.Runtime.Serialization.EnumMember]
        WW_AutoRenewalNotification = 1,

        [EnumString("Cancellation")]
        [System.Runtime.Serialization.EnumMember]
        WW_SubscriptionCancellation = 2,

        /// <summary>
        /// Codes 3 to 11 are the CORP auto-renewal set; each text starts with 'Corp - AR - '
        /// followed by 'CC' or 'Non-CC'.
        /// </summary>
        [EnumString("Corp - AR - CC Auto-Renewal Notification")]
        [System.Runtime.Serialization.EnumMember]
        CORP_AutoRenewalNotification = 3,

        [EnumString("Corp - AR - CC Charge Declined")]
        [System.Runtime.Serialization.EnumMember]
        CORP_AutoRenewalCreditCardChargeDeclined = 4,

        [EnumString("Corp - AR - CC Charge Declined - Exp")]
        [System.Runtime.Serialization.EnumMember]
        CORP_AutoRenewalCreditCardChargeDeclinedExpired = 5,

        [EnumString("Corp - AR - CC Charge Failure")]
        [System.Runtime.Serialization.EnumMember]
        CORP_AutoRenewalCreditCardChargeFailure = 6,

        [EnumString("Corp - AR - CC Expiration")]
        [System.Runtime.Serialization.EnumMember]
        CORP_AutoRenewalCreditCardExpiration = 7,

        [EnumString("Corp - AR - CC Missing")]
        [System.Runtime.Serialization.EnumMember]
        CORP_AutoRenewalCreditCardMissing = 8,

        [EnumString("Corp - AR - CC Purchase Receipt Notification")]
        [System.Runtime.Serialization.EnumMember]
        CORP_AutoRenewalCreditCardPurchaseReceiptNotification = 9,

        [EnumString("Corp - AR - Non-CC Customers Renewal Notification")]
        [System.Runtime.Serialization.EnumMember]
        CORP_AutoRenewalNonCreditCardRenewalNotification = 10,

        [EnumString("Corp - AR - Non-CC Expiration Notification")]
        [System.Runtime.Serialization.EnumMember]
        CORP_AutoRenewalNonCreditCardExpirationNotification = 11,

        /// <summary>
        /// Codes 12 to 16 pair with WW codes 25 to 29 by adding 13:
        /// CORP_LowStorageNotificationMonitorOnly is 15, and 15 + 13 = 28 is
        /// WW_LowStorageNotificationMonitorOnly; the paired texts differ only by the 'Corp - '
        /// prefix.
        /// </summary>
        [EnumString("Corp - Screenshots Running Low Notification")]
        [System.Runtime.Serialization.EnumMember]
        CORP_LowScreenshotsNotification = 12,

        /// <summary>
        /// The three storage variants end in MobileOnly, MonitorMobile and MonitorOnly, in that
        /// order in both families.
        /// </summary>
        [EnumString("Corp - Storage Running Low Notification MobileOnly")]
        CORP_LowStorageNotificationMobileOnly = 13,

        [EnumString("Corp - Storage Running Low Notification MonitorMobile")]
        CORP_LowStorageNotificationMonitorMobile = 14,

        [EnumString("Corp - Storage Running Low Notification MonitorOnly")]
        CORP_LowStorageNotificationMonitorOnly = 15,

        [EnumString("Corp - Subscription - Purchase Receipt Notification")]
        CORP_SubscriptionPurchaseReceiptNotification = 16,

        /// <summary>
        /// WW codes 17 to 20 carry credit-card texts whose CORP counterparts by wording sit at 4,
        /// 5, 7 and 8, so unlike codes 12 to 16 no single offset maps between the families here.
        /// </summary>
        [EnumString("Credit Card Charge Declined")]
        WW_CreditCardChargeDeclined = 17,

        [EnumString("Credit Card Charge Declined - CC Exp")]
        WW_CreditCardChargeDeclinedExpired = 18,

        [EnumString("Credit Card Expiration Reminder")]
        WW_CreditCardExpirationReminder = 19,

        [EnumString("Credit Card Missing")]
        WW_CreditCardMissing = 20,

        [EnumString("Customer WW - Failed ARB Charge")]
        WW_ARBChargeFailure = 21,

        [EnumString("Customer WW - Welcome Email with Instructions")]
        WW_WelcomeEmail = 22,

        [EnumString("Purchase Receipt Notification")]
        WW_PurchaseReceiptNotification = 23,

        [EnumString("Renewal Non-CC Customers")]
        WW_NonCreditCardRenewal = 24,

        [EnumString("Screenshots Running Low Notification")]
        [System.Runtime.Serialization.EnumMember]
        WW_LowScreenshotsNotification = 25,

        [EnumString("Storage Running Low Notification MobileOnly")]
        WW_LowStorageNotificationMobileOnly = 26,

        [EnumString("Storage Running Low Notification MonitorMobile")]
        WW_LowStorageNotificationMonitorMobile = 27,

        [EnumString("Storage Running Low Notification MonitorOnly")]
        WW_LowStorageNotificationMonitorOnly = 28,

        [EnumString("Subscription - Purchase Receipt Notification")]
        WW_SubscriptionPurchaseReceiptNotification = 29,

        /// <summary>
        /// Codes 30 to 33 carry 'SAR' texts; this CORP pair uses the Corp_ spelling, as does
        /// Corp_FormFillOutWelcomeEmail, so matching members by a case-sensitive CORP_ prefix would
        /// skip them.
        /// </summary>
        [EnumString("Corp - SAR - CC Charge Declined")]
        Corp_ScreenshotAutoReplenishCreditCardChargeDeclined = 30,

        [EnumString("Corp - SAR - CC Charge Declined - Exp")]
        Corp_ScreenshotAutoReplenishCreditCardChargeDeclinedExpired = 31,

        [EnumString("SAR - Credit Card Charge Declined")]
        WW_ScreenshotAutoReplenishCreditCardChargeDeclined = 32,

        [EnumString("SAR - Credit Card Charge Declined - CC Exp")]
        WW_ScreenshotAutoReplenishCreditCardChargeDeclinedExpired = 33,

        /// <summary>
        /// Numbered 34, far from WW_SubscriptionCancellation at 2; its text is that member's text
        /// with 'Corp - ' in front.
        /// </summary>
        [EnumString("Corp - Cancellation")]
        [System.Runtime.Serialization.EnumMember]
        CORP_SubscriptionCancellation = 34,

        /// <summary>
        /// Specifies confirmation of free trial.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Free Trial Subscription Activation Notification")]
        WW_FreeTrialSubscriptionActivationNotification = 35,

        /// <summary>
        /// Specifies a Mandrill email for an AppSubscription ProspectA product
        /// activation confirmation.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Prospect A - Free Trial 1 - Activate")]
        WW_ProspectAFreeTrial1Activate = 36,

        /// <summary>
        /// Specifies a Mandrill email for a trial subscription.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("IGS - Form Fill Out - Welcome Email")]
        Corp_FormFillOutWelcomeEmail = 37,

        /// <summary>
        /// Codes 38 to 40 are three further WW welcome templates alongside WW_WelcomeEmail at 22,
        /// each with its own text.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("App Welcome Email")]
        WW_AppWelcomeEmail = 38,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("FT3 Welcome Email")]
        WW_FT3WelcomeEmail = 39,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("Risk Free Trial Welcome Email")]
        WW_RFTWelcomeEmail = 40
    }
}
