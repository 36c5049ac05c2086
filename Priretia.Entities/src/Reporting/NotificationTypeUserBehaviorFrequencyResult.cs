using System;

namespace Priretia.Entities.Reporting
{
    /// <summary>
    /// Used for BehaviorFrequencyReport
    /// Contains the Notification Option
    /// </summary>
    public class NotificationTypeUserBehaviorFrequencyResult
    {
        #region Member Variables
        /// <summary>
        /// One row per user for each option. User and Count describe that single pairing.
        /// </summary>
        private Guid _notificationTypeOptionId = Guid.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// Defaults to Application, as in NotificationTypeUserBehavioralReportResult.
        /// </summary>
        private Entities.Monitors.DataType _dataType = Entities.Monitors.DataType.Application;
        private string _user = string.Empty;
        /// <summary>
        /// Zero is both the default and a valid count, so an unset row reads as a user with no
        /// occurrences.
        /// </summary>
        private int _count;
        #endregion

        #region Properties
        /// <summary>
        /// Id of the Notification Type Option
        /// </summary>
        public Guid NotificationTypeOptionId
        {
            get { return _notificationTypeOptionId; }
            set { _notificationTypeOptionId = value; }
        }

        /// <summary>
        /// Description of the Notification Type Option
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Data type of Notification Type Option
        /// </summary>
        public Entities.Monitors.DataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// User assoiciate with count
        /// </summary>
        public string User
        {
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// Count of data
        /// </summary>
        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }
        #endregion
    }
}
