/*
 * Tracks one user's state for a queued web message: how many times it was displayed, when it was
 * last displayed and an agreement timestamp, under its own state id. UserId and QueuedWebMessageId
 * hold the ids of the user and of the queued message the record refers to.
 */
using System;

namespace Priretia.Entities
{
    /// <summary>
    /// Provides the Message State Entity.
    /// </summary>
    public class WebMessageStateEntity
    {
        #region Constructors

        public WebMessageStateEntity()
        {
        }

        #endregion

        private int _webMessageStateId;
        /// <summary>
        /// The count starts at 0 and both timestamps at DateTime.MinValue; nothing here increments
        /// the count or sets the timestamps.
        /// </summary>
        private int _displayCount;
        private DateTime _lastDisplayTimestamp;
        private DateTime _agreementTimestamp;
        private int _userId;
        private int _queuedWebMessageId;

        public int QueuedWebMessageId
        {
            get { return _queuedWebMessageId; }
            set { _queuedWebMessageId = value; }
        }

        public int UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        public DateTime AgreementTimestamp
        {
            get { return _agreementTimestamp; }
            set { _agreementTimestamp = value; }
        }
        
        public DateTime LastDisplayTimestamp
        {
            get { return _lastDisplayTimestamp; }
            set { _lastDisplayTimestamp = value; }
        }

        public int DisplayCount
        {
            get { return _displayCount; }
            set { _displayCount = value; }
        }

        public int WebMessageStateId
        {
            get { return _webMessageStateId; }
            set { _webMessageStateId = value; }
        }
    }
}
