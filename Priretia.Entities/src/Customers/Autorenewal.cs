using System;
using System.Linq;

namespace Priretia.Entities.Customers
{
    #region ENUM AutoRenewableAction
    /// <summary>
    /// Specifies what action should be taken on order record
    /// during auto renewal process or when renewal 
    /// process job starts.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum AutoRenewalAction
    {
        /// <summary>
        /// Default: no action is taken on the order.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("None")]
        None = 0,
        /// <summary>
        /// Notify sends a notice only; Charge (2) bills the card.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Notify")]
        Notify = 1,
        /// <summary>
        /// Charge credit card for the auto renewal order
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Charge")]
        Charge = 2,
        /// <summary>
        /// Notify admin about the failure of charging to the credit card (APA-21)
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("NotifyFailure")]
        NotifyFailure = 3,
        /// <summary>
        /// Submit to settlement in Cybersource
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Submit for Settlement")]
        Settle = 4,
        /// <summary>
        /// Void Transaction in Cybersource 
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Void Transaction")]
        Void = 5
    }
    #endregion

    #region ENUM AutoRenewalResult
    /// <summary>
    /// Result from the previous auto renewal decision
    /// or result from previous renewal notifications (APA-53)
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum AutoRenewalResult
    {
        /// <summary>
        /// Default when no renewal has run yet.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("None")]
        None = 0,
        /// <summary>
        /// Result values pair with AutoRenewalAction: Notify gives Notified, Charge gives Charged
        /// or a decline, Settle gives Settled, and Void gives Voided.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Notified")]
        Notified = 1,
        /// <summary>
        /// Successfully charged
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Charged")]
        Charged = 2,
        /// <summary>
        /// A plain decline; ChargeDeclinedCardExpired (4) separates out expired cards.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Charge Declined")]
        ChargeDeclined = 3,
        /// <summary>
        /// Kept separate from ChargeDeclined so that a different email,
        /// CCChargeDeclinedExpNotification, can be chosen.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Charge Declined (Card Expired)")]
        ChargeDeclinedCardExpired = 4,
        /// <summary>
        /// Indicates that we have sent non-credit card renewal 
        /// notification email to the customer before, but 
        /// still not been renewed (APA-53)
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Notified Again For Corporate Non-CC Renewal")]
        NotifiedAgainForCorpNonCCRenewal = 5,
        /// <summary>
        /// Indicates that the failure notification email for renewal 
        /// has been re-sent
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Notified Failed Corporate Renewal")]
        NotifiedFailedCorpRenewal = 6,
        /// <summary>
        /// Indicate that the Cybersource Capture request is
        /// successfully settled in the batch
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Settled")]
        Settled = 7,
        /// <summary>
        /// Indicate that the transaction is successfully voided.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Voided")]
        Voided = 8
    }
    #endregion

    #region ENUM AutoRenewalDecision
    /// <summary>
    /// Decision to be taken during the nightly automated 
    /// process of auto renewal
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum AutoRenewalDecision
    {
        /// <summary>
        /// Default when no renewal path has been chosen.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("None")]
        None = 0,
        /// <summary>
        /// When CC info on file and has PurchasedCBO = 0
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Auto Renewing")]
        AutoRenewing = 1,
        /// <summary>
        /// X days BEFORE expiration date - The Early Manual Renew method (X days)
        /// Based on CyberSource-Level2RenewalNotification (APA-51)
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Early Manual Renewing")]
        EarlyManualRenewing = 2,
        /// <summary>
        /// X days AFTER expiration date - The Late Manual Renew method (X days)
        /// When no CC on file and has PurchaseCBO = 1
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Half-year Manual Renewing")]
        HalfYearManualRenewing = 3,
        /// <summary>
        /// The order will not be renewed; see CancellationReason.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Cancellation")]
        Cancellation = 4
    }
    #endregion

    #region ENUM AutoRenewalEmailType
    /// <summary>
    /// Type of notification being sent to the customer
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum AutoRenewalEmailType
    {
        /// <summary>
        /// Starts at 1, so a default of 0 matches no email type.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Auto Renewal Notification")]
        AutoRenewalNotification = 1,
        /// <summary>
        /// The email sent for a plain decline; the expired-card case uses value 3.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Credit Card Charge Declined Notification")]
        CCChargeDeclinedNotification = 2,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Credit Card Charge Declined (Expired) Notification")]
        CCChargeDeclinedExpNotification = 3,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Credit Card Expired Notification")]
        CCExpNotification = 4,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Credit Card Missing Notification")]
        CCMissingNotification = 5,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Auto Renewal Purchase Receipt")]
        PurchaseReceiptAutoRenewal = 6,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Renewal Notification")]
        RenewalNotification = 7,
        /// <summary>
        /// The trailing comma is valid C#; new values continue from 9.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Credit Card Charge Failure Expiration Notification")]
        CCChargeFailureExpirationNotification = 8,
    }
    #endregion

    #region ENUM CancellationReason
    /// <summary>
    /// Reason for service cancellation
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum CancellationReason
    {
        /// <summary>
        /// Default when no reason was given.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Unknown")]
        Unknown = 0,
        /// <summary>
        /// EnumString holds the text shown to the customer. Several labels ask for free text, but
        /// that text is stored outside this enum.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("No longer need the software")]
        No_Longer_Need_The_Software = 1,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Technical challenges (please specify)")]
        Technical_Challenges_Please_Specify = 2,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Not in Budget")]
        Not_In_Budget = 3,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Using a different product (specify which one)")]
        Using_A_Different_Product_Specify_Which_One = 4,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Product functionality (require a brief reason why)")]
        Product_Functionality_Require_A_Brief_Reason_Why = 5,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Other (required to leave a brief reason why)")]
        Other_Require_To_Leave_A_Brief_Reason_Why = 6
    }
    #endregion

    #region ENUM AutoReplenishType
    /// <summary>
    /// Only Screenshot is defined so far; Unknown (0) is the default.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum AutoReplenishType
    {
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Unknown")]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Screenshot")]
        Screenshot = 1
    }
    #endregion
}
