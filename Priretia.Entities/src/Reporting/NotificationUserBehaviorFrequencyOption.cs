/*
 * Carries one filter for a behavior frequency count as an option id, an operator string, an
 * integer Value and an integer select value. All four are required data members, and the class has
 * no logic beyond storing them.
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
    public class NotificationUserBehaviorFrequencyOption
    {
        #region Member Variables
        private Guid _notificationTypeOptionId = Guid.Empty;
        /// <summary>
        /// Operator is free text that starts empty; nothing here restricts it to a set of
        /// comparison symbols or checks it against Value.
        /// </summary>
        private string _operator = string.Empty;
        private int _value;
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
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        [DataMember(IsRequired = true)]
        public int Value
        {
            get { return _value; }
            set { _value = value; }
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
        /// Sets nothing, so a new instance holds Guid.Empty, an empty operator and zeros until each
        /// property is assigned.
        /// </summary>
        public NotificationUserBehaviorFrequencyOption() { }
       
        #endregion
    }
}
