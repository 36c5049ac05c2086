/*
 * Describes a web message: its id and name, title, description and body text, a priority, and
 * type, trigger, style and schedule values. It is a plain property bag with no serialization
 * attributes or checks, and QueuedWebMessageEntity carries a matching WebMessageId field.
 */
using System;

namespace Priretia.Entities
{
    /// <summary>
    /// Provides the Message Entity.
    /// </summary>
    public class WebMessageEntity
    {
        #region Constructors

        public WebMessageEntity()
        {
        }

        #endregion

        private int _webMessageId;
        /// <summary>
        /// The strings start null, not empty, unlike several other entities here.
        /// </summary>
        private string _webMessageName;
        private string _title;
        private string _description;
        private string _body;
        /// <summary>
        /// A signed byte, so the priority ranges from -128 to 127 and starts at 0.
        /// </summary>
        private sbyte _priority;
        /// <summary>
        /// Type, trigger, style and schedule start at their defaults, which are zero or null
        /// depending on each type.
        /// </summary>
        private WebMessageType _type;
        private WebMessageTrigger _trigger;
        private WebMessageStyle _style;
        private WebMessageSchedule _schedule;

        public WebMessageSchedule Schedule
        {
            get { return _schedule; }
            set { _schedule = value; }
        }

        public WebMessageStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        public WebMessageTrigger Trigger
        {
            get { return _trigger; }
            set { _trigger = value; }
        }

        public WebMessageType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public sbyte Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string WebMessageName
        {
            get { return _webMessageName; }
            set { _webMessageName = value; }
        }

        public int WebMessageId
        {
            get { return _webMessageId; }
            set { _webMessageId = value; }
        }
    }
}
