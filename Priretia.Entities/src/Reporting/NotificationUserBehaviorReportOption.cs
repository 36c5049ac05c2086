/*
 * Carries one report filter as a required option id and an integer select value, with no logic
 * beyond storage.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities.Reporting
{
    /// <summary>
    /// Combination of options that filter a UserBehaviorReport count
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public class NotificationUserBehaviorReportOption
    {
        #region Member Variables
        /// <summary>
        /// Guid.Empty means no option has been chosen yet, and the setter accepts it without
        /// complaint.
        /// </summary>
        private Guid _notificationTypeOptionId = Guid.Empty;
        private int _selectValue;
        #endregion

        #region Properties
        [DataMember(IsRequired = true)]
        public Guid NotificationTypeOptionId
        {
            get { return _notificationTypeOptionId; }
            set { _notificationTypeOptionId = value; }
        }

        [DataMember(IsRequired = true)]
        public int SelectValue
        {
            get { return _selectValue; }
            set { _selectValue = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves the id at Guid.Empty and the select value at zero, which stand until assigned.
        /// </summary>
        public NotificationUserBehaviorReportOption() { }
        
        #endregion
    }
}
