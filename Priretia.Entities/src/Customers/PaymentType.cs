using System;

namespace Priretia.Entities.Customers
{
    /// <summary>
    /// Identifies an orders current payment type.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public enum PaymentType : uint
    {
        /// <summary>
        /// Payment was not applicable to the order in question.
        /// </summary>
        [EnumString("None")]
        None = 0,
        
        /// <summary>
        /// Payment was provided through cash, check or a money order
        /// </summary>
        [EnumString("Cash, Check or Money order")]
        CashCheckMoneyOrder = 6,
        
        /// <summary>
        /// Payment was provided through an accepted purchase order.
        /// </summary>
        [EnumString("Purchase Order")]
        PurchaseOrder = 10,
        
        /// <summary>
        /// Payment was provided through a purchase order that required an exception to be granted.
        /// </summary>
        [EnumString("Purchase Order Exception")]
        PurchaseOrderException = 11,
        
        /// <summary>
        /// Payment was provided freight wire transfer (i.e. overseas)
        /// </summary>
        [EnumString("Wire Transfer")]
        WireTransfer = 12,
        
        /// <summary>
        /// Payment was provided through a credit card.
        /// </summary>
        [EnumString("Credit Card")]
        CreditCard = 13,
        
        /// <summary>
        /// Payment to be invoiced through Ingram Micro
        /// </summary>
        [EnumString("Ingram Micro Billing")]
        Ingram = 97,

        /// <summary>
        /// Payment was provided through a credit card authorization form, later finalized in the web store.
        /// </summary>
        [EnumString("Credit Card Authorization Form")]
        CCAuthForm = 98,

        /// <summary>
        /// Payment was not required, already taken care of, or otherwise secure
        /// </summary>
        [EnumString("Payment on File")]
        PaymentOnFile = 99
    }

    /// <summary>
    /// Not marked for serialisation, and it has no 0 member, so default(SilentInstallerBuildStatus)
    /// matches no state.
    /// </summary>
    public enum SilentInstallerBuildStatus
    {
        Queued = 1,

        InProgress = 2,

        Skipped = 3,

        Built = 4
    }
}
