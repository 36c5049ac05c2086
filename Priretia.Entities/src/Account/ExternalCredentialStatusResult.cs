/*
 * Reports the state of one external credential for an account: its ids, type, user name, stored
 * password cipher text, status, last sync time and two notification flags. Properties are direct
 * accessors, and all are optional data members.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Account {
    [Serializable, DataContract, XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ExternalCredentialStatusResult {
        protected int _accountId;
        protected int _externalCredentialId;
        protected ExternalCredentialStatus _externalCredentialStatus;
		protected bool _sendAuthenticationNotifications;
		protected bool _sendiOSDataReadyNotification;
        /// <summary>
        /// Field initializers give AppleID, empty strings and DateTime.MinValue only when the
        /// object is built with new. DataContractSerializer creates instances without running
        /// initializers, so members absent from a payload come back as the enum's default value,
        /// which need not be AppleID, and as null strings.
        /// </summary>
        protected ExternalCredentialType _externalCredentialType = ExternalCredentialType.AppleID;
        protected string _userName = string.Empty;
        /// <summary>
        /// The cipher text is stored and returned exactly as given; nothing in this type encrypts
        /// or decrypts it.
        /// </summary>
        protected string _passwordCipher = string.Empty;
        /// <summary>
        /// MinValue here equals default(DateTime), so an unset timestamp reads the same whether or
        /// not the initializer ran.
        /// </summary>
        protected System.DateTime _lastSyncTimestamp = System.DateTime.MinValue;

        [DataMember]
        public int AccountId {
            get { return _accountId; }
            set { _accountId = value; }
        }

        [DataMember]
        public int ExternalCredentialId {
            get { return _externalCredentialId; }
            set { _externalCredentialId = value; }
        }

        [DataMember]
        public ExternalCredentialType ExternalCredentialType {
            get { return _externalCredentialType; }
            set { _externalCredentialType = value; }
        }

        [DataMember]
        public string UserName {
            get { return _userName; }
            set { _userName = value; }
        }

        [DataMember]
        public string PasswordCipher {
            get { return _passwordCipher; }
            set { _passwordCipher = value; }
        }

        [DataMember]
        public ExternalCredentialStatus ExternalCredentialStatus {
            get { return _externalCredentialStatus; }
            set { _externalCredentialStatus = value; }
        }

        [DataMember]
        public System.DateTime LastSyncTimestamp {
            get { return _lastSyncTimestamp; }
            set { _lastSyncTimestamp = value; }
        }

		[DataMember]
		public bool SendAuthenticationNotifications {
			get { return _sendAuthenticationNotifications; }
			set { _sendAuthenticationNotifications = value; }
		}

		[DataMember]
		public bool SendiOSDataReadyNotification {
			get { return _sendiOSDataReadyNotification; }
			set { _sendiOSDataReadyNotification = value; }
        }
    }
}
