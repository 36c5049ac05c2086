/*
 * Two enums for credentials held for an outside service: ExternalCredentialType names the kind of
 * credential, and ExternalCredentialStatus records the outcome of using it. Both start with
 * Unknown at 0, so an unset value reads as Unknown, and every member carries an EnumString display
 * label.
 */
using System;

namespace Priretia.Entities.Account
{
    /// <summary>
    /// Represents a external credentials (e.g. Apple ID) registered for a computer
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContractAttribute]
    public enum ExternalCredentialType
    {
        [EnumString("Unknown")]
        [System.Runtime.Serialization.EnumMember]
        Unknown = 0,

        [EnumString("Apple ID")]
        [System.Runtime.Serialization.EnumMember]
        AppleID = 1
    }

    /// <summary>
    /// Apart from Unknown and Success, codes 2 through 7 each describe why use of the credential
    /// did not succeed.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContractAttribute]
    public enum ExternalCredentialStatus
    {
        [EnumString("Unknown")]
        [System.Runtime.Serialization.EnumMember]
        Unknown = 0,

        [EnumString("Success")]
        [System.Runtime.Serialization.EnumMember]
        Success = 1,
        
        [EnumString("Authentication Failure")]
        [System.Runtime.Serialization.EnumMember]
        AuthenticationFailure = 2,
      
        [EnumString("Other Failure")]
        [System.Runtime.Serialization.EnumMember]
        OtherFailure = 3,
      
        /// <summary>
        /// An identifier cannot start with a digit, so the member name spells out "TwoStep" while
        /// the label keeps "2-Step".
        /// </summary>
        [EnumString("2-Step Verification Failure")]
        [System.Runtime.Serialization.EnumMember]
        TwoStepVerificationFailure = 4,
      
        [EnumString("Account Locked-out Failure")]
        [System.Runtime.Serialization.EnumMember]
        AccountLockedOutFailure = 5,
      
        [EnumString("IP Blacklisted")]
        [System.Runtime.Serialization.EnumMember]
        IPBlacklisted = 6,
      
        [EnumString("Authentication Token Expiration")]
        [System.Runtime.Serialization.EnumMember]
        AuthTokenExpiration = 7
    }
}
