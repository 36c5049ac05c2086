/*
 * Names the merge variables filled into Mandrill templates, with codes 1 to 43 in declared order
 * and Unknown as zero with no EnumString text. Every other member's EnumString text is exactly its
 * member name, underscores included, so ToString on a member gives the same text as its attribute.
 */
namespace Priretia.Entities.Net.Mail
{
    public enum MandrillMergeVars
    {
        /// <summary>
        /// Zero is the default for an uninitialized field, so an unset variable reads as Unknown.
        /// </summary>
        Unknown = 0,

        [EnumString("Email_Address")]
        [System.Runtime.Serialization.EnumMember]
        Email_Address = 1,

        [EnumString("Password")]
        [System.Runtime.Serialization.EnumMember]
        Password = 2,

        [EnumString("First_Name")]
        [System.Runtime.Serialization.EnumMember]
        First_Name = 3,

        [EnumString("Last_Name")]
        [System.Runtime.Serialization.EnumMember]
        Last_Name = 4,

        [EnumString("Date")]
        [System.Runtime.Serialization.EnumMember]
        Date = 5,

        [EnumString("Order_Id")]
        [System.Runtime.Serialization.EnumMember]
        Order_Id = 6,

        [EnumString("Charged_Amount")]
        [System.Runtime.Serialization.EnumMember]
        Charged_Amount = 7,

        [EnumString("Company_Name")]
        [System.Runtime.Serialization.EnumMember]
        Company_Name = 8,

        [EnumString("Address1")]
        [System.Runtime.Serialization.EnumMember]
        Address1 = 9,

        [EnumString("Address2")]
        [System.Runtime.Serialization.EnumMember]
        Address2 = 10,

        [EnumString("City")]
        [System.Runtime.Serialization.EnumMember]
        City = 11,

        [EnumString("State")]
        [System.Runtime.Serialization.EnumMember]
        State = 12,

        [EnumString("Zip")]
        Zip = 13,

        [EnumString("Country_Name")]
        Country_Name = 14,

        [EnumString("Phone1")]
        Phone1 = 15,

        [EnumString("Phone2")]
        Phone2 = 16,

        /// <summary>
        /// Product1 to Product6 are codes 17 to 22 and Quantity1 to Quantity6 are 23 to 28, so slot
        /// n is Product at 16 + n and Quantity at 22 + n; for slot 3, Product3 is 19 and Quantity3
        /// is 25.
        /// </summary>
        [EnumString("Product1")]
        Product1 = 17,

        [EnumString("Product2")]
        Product2 = 18,

        [EnumString("Product3")]
        Product3 = 19,

        [EnumString("Product4")]
        Product4 = 20,

        [EnumString("Product5")]
        Product5 = 21,

        [EnumString("Product6")]
        Product6 = 22,

        [EnumString("Quantity1")]
        Quantity1 = 23,

        [EnumString("Quantity2")]
        Quantity2 = 24,

        [EnumString("Quantity3")]
        [System.Runtime.Serialization.EnumMember]
        Quantity3 = 25,

        [EnumString("Quantity4")]
        Quantity4 = 26,

        [EnumString("Quantity5")]
        Quantity5 = 27,

        [EnumString("Quantity6")]
        Quantity6 = 28,

        [EnumString("Order_Detail")]
        Order_Detail = 29,

        [EnumString("Renewal_Date")]
        Renewal_Date = 30,

        [EnumString("Renewal_Amount")]
        Renewal_Amount = 31,

        [EnumString("CC_Last_4_Digit")]
        CC_Last_4_Digit = 32,

        [EnumString("Low_Screenshot_Remaining")]
        Low_Screenshot_Remaining = 33,

        /// <summary>
        /// Specifies the last date when data was recorded.
        /// </summary>
        [EnumString("Recorded_Data_Date")]
        Recorded_Data_Date = 34,

        /// <summary>
        /// Codes 35 to 42 form one block sharing the Extended_Viewing_Expiring_ prefix, one member
        /// per suffix: Call, SMS, Photo, Email, Screenshot, InstantMessage, Keystroke and Website.
        /// </summary>
        [EnumString("Extended_Viewing_Expiring_Call")]
        Extended_Viewing_Expiring_Call = 35,

        [EnumString("Extended_Viewing_Expiring_SMS")]
        Extended_Viewing_Expiring_SMS = 36,

        [EnumString("Extended_Viewing_Expiring_Photo")]
        Extended_Viewing_Expiring_Photo = 37,

        [EnumString("Extended_Viewing_Expiring_Email")]
        Extended_Viewing_Expiring_Email = 38,

        [EnumString("Extended_Viewing_Expiring_Screenshot")]
        Extended_Viewing_Expiring_Screenshot = 39,

        [EnumString("Extended_Viewing_Expiring_InstantMessage")]
        Extended_Viewing_Expiring_InstantMessage = 40,

        [EnumString("Extended_Viewing_Expiring_Keystroke")]
        Extended_Viewing_Expiring_Keystroke = 41,

        [EnumString("Extended_Viewing_Expiring_Website")]
        Extended_Viewing_Expiring_Website = 42,

        /// <summary>
        /// Num_Remaining has the highest code, 43; the numbering stays in declared order only if a
        /// variable added after it takes 44.
        /// </summary>
        [EnumString("Num_Remaining")]
        Num_Remaining = 43
    }
}
