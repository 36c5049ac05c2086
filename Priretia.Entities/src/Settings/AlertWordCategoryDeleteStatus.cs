/*
 * Holds five name strings for an alert word category delete status: a keyphrase group, a policy, a
 * notification, a screenshot group and a block website group. Each is a required data contract
 * member and is also serializable as XML under the schema namespace.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Settings
{
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    [Serializable]
    public class AlertWordCategoryDeleteStatus
    {
        /// <summary>
        /// An explicit public parameterless constructor, which XmlSerializer needs; it does no work
        /// because the fields initialize themselves.
        /// </summary>
        public AlertWordCategoryDeleteStatus()
        {
        }
        [DataMember(IsRequired = true)]
        public string KeyphraseGroupName
        {
            get { return _keyphraseGroupName; }
            set { _keyphraseGroupName = value; }
        }
        [DataMember(IsRequired = true)]
        public string PolicyName
        {
            get { return _policyName;  }
            set { _policyName = value; }
        }
        [DataMember(IsRequired = true)]
        public string NotificationName
        {
            get { return _notificationName;  }
            set { _notificationName = value; }
        }
        [DataMember(IsRequired = true)]
        public string ScreenshotGroup
        {
            get { return _screenshotGroup;  }
            set { _screenshotGroup = value; }
        }
        [DataMember(IsRequired = true)]
        public string BlockWebsiteGroup
        {
            get { return _blockWebsiteGroup;  }
            set { _blockWebsiteGroup = value; }
        }
        /// <summary>
        /// Fields start as empty strings, so a constructed instance returns no null before a setter
        /// runs. DataContractSerializer skips initializers, so deserialized instances hold whatever
        /// the payload provides.
        /// </summary>
        private string _keyphraseGroupName = string.Empty;
        private string _policyName = string.Empty;
        private string _notificationName = string.Empty;
        private string _screenshotGroup = string.Empty;
        private string _blockWebsiteGroup = string.Empty;

	}
}
