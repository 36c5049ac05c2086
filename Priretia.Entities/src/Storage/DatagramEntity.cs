/*
 * Holds one stored message as plain properties: its id, author, text and timestamp. The strings
 * start null, the id starts at 0 and the timestamp at DateTime.MinValue, and no value is
 * validated.
 */
using System;

namespace Priretia.Entities.Storage
{
    public class DatagramEntity
    {
        private DateTime _timestamp;
        private int _messageId;
        private string _author;
        private string _message;

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }

        public int MessageId
        {
            get { return _messageId; }
            set { _messageId = value; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
    }
}
