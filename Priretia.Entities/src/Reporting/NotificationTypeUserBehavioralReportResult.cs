using System;
using System.Collections.Generic;

namespace Priretia.Entities.Reporting
{
    /// <summary>
    /// Used for BehaviorReports
    /// Contains the Notification Option and the User data
    /// </summary>
    public class NotificationTypeUserBehavioralReportResult
    {
        #region Member Variables
        /// <summary>
        /// Guid.Empty and an empty description are the unset defaults. This class has no
        /// serialization attributes, so it is only built and read in memory.
        /// </summary>
        private Guid _notificationTypeOptionId = Guid.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// Defaults to Application, so an unset result still reports a concrete data type rather
        /// than none.
        /// </summary>
        private Entities.Monitors.DataType _dataType = Entities.Monitors.DataType.Application;
        /// <summary>
        /// Holds one IdNameObject per user for this option. The list starts empty, so a result with
        /// no matching users enumerates as zero items.
        /// </summary>
        private List<IdNameObject> _userCounts = new List<IdNameObject>();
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
        /// User counts for the notification option
        /// </summary>
        public List<IdNameObject> UserCounts
        {
            get { return _userCounts; }
            set { _userCounts = value; }
        }
        #endregion
    }
}
