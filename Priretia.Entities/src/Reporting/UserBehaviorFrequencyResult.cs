using System;

namespace Priretia.Entities.Reporting
{
    /// <summary>
    /// Result container for user frequency reports. 
    /// </summary>
    public class UserBehaviorFrequencyResult
    {
        #region Member Variables
        /// <summary>
        /// The id is a long while the other ids are int, so it can hold values above int.MaxValue.
        /// </summary>
        private long _id;
        private int _accountId;
        private int _logonId;
        /// <summary>
        /// Logon name and details stay null until they are assigned.
        /// </summary>
        private string _logonName;
        private string _details;
        private DateTime _captureTimestamp;
        /// <summary>
        /// Zero is both the default and the unset marker, since this is a plain int.
        /// </summary>
        private int _bookmarkId;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the account ID.
        /// </summary>
        public int AccountId
        {
            get { return _accountId; }
            set { _accountId = value; }
        }

        /// <summary>
        /// Gets or sets the logon ID.
        /// </summary>
        public int LogonId
        {
            get { return _logonId; }
            set { _logonId = value; }
        }

        /// <summary>
        /// Gets or sets the logon name.
        /// </summary>
        public string LogonName
        {
            get { return _logonName; }
            set { _logonName = value; }
        }

        /// <summary>
        /// Gets or sets the details.
        /// </summary>
        public string Details
        {
            get { return _details; }
            set { _details = value; }
        }

        /// <summary>
        /// Gets or sets the capture timestamp to be used with on/off duty times
        /// </summary>
        public DateTime CaptureTimestamp
        {
            get { return _captureTimestamp; }
            set { _captureTimestamp = value; }
        }

        /// <summary>
        /// Gets or sets the bookmark ID.
        /// </summary>
        public int BookmarkId
        {
            get { return _bookmarkId; }
            set { _bookmarkId = value; }
        }
        #endregion
    }
}
