/*
 * Records one queued instance of a web message: the message's id, an item id, and start and end
 * timestamps, under its own queue id. WebMessageStateEntity carries a field of the same name,
 * QueuedWebMessageId.
 */
using System;

namespace Priretia.Entities
{
    /// <summary>
    /// Provides the Queued Message Entity.
    /// </summary>
    public class QueuedWebMessageEntity
    {
        #region Constructors

        public QueuedWebMessageEntity()
        {
        }

        #endregion

        private int _queuedWebMessageId;
        private int _webMessageId;
        private int _itemId;
        /// <summary>
        /// Both timestamps default to DateTime.MinValue, and nothing here requires the start to
        /// come before the end.
        /// </summary>
        private DateTime _startTimestamp;
        private DateTime _endTimestamp;

        public DateTime EndTimestamp
        {
            get { return _endTimestamp; }
            set { _endTimestamp = value; }
        }
        
        public DateTime StartTimestamp
        {
            get { return _startTimestamp; }
            set { _startTimestamp = value; }
        }
        
        public int ItemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }
        
        public int WebMessageId
        {
            get { return _webMessageId; }
            set { _webMessageId = value; }
        }


        public int QueuedWebMessageId
        {
            get { return _queuedWebMessageId; }
            set { _queuedWebMessageId = value; }
        }
    }
}
