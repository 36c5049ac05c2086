/*
 * Represents an email domain entry with an id, the domain string and two flags, as private fields
 * behind data contract properties.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Settings
{
    [DataContract]
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class InternalEmail
    {
        #region Member Variables
        /// <summary>
        /// No field initializers; every value comes from the constructor or, on deserialization,
        /// from the payload.
        /// </summary>
        private int _emailDomainId;
        private string _emailDomainString;
        private bool _entireDomain;
        private bool _active;
        #endregion

        #region Properties
        [DataMember(IsRequired = true)]
        public int EmailDomainId
        {
            get { return this._emailDomainId; }
            set { this._emailDomainId = value; }
        }
        [DataMember(IsRequired = true)]
        public string EmailDomainString
        {
            get { return this._emailDomainString; }
            set { this._emailDomainString = value; }
        }
        [DataMember(IsRequired = true)]
        public bool EntireDomain
        {
            // EntireDomain and Active are independent flags stored as given.
            get { return this._entireDomain; }
            set { this._entireDomain = value; }
        }
        [DataMember(IsRequired = true)]
        public bool Active
        {
            get { return this._active; }
            set { this._active = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor with values supplied
        /// </summary>
        ///
        public InternalEmail(int emailDomainId, string emailDomainString, bool entireDomain, bool active)
        {
            // This is the only constructor and it requires all four values, so code that builds an
            // instance with new must supply each one. DataContractSerializer does not call
            // constructors when reading, so this rule binds only code that uses new.
            this._emailDomainId = emailDomainId;
            this._emailDomainString = emailDomainString;
            this._entireDomain = entireDomain;
            this._active = active;
        }
        #endregion
    }
}
