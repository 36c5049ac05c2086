using System;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// Represents an Sonar data item.
    /// </summary>
    [Serializable]
    public struct DataItem
    {
        /// <summary>
        /// A value type, so assigning a DataItem always copies both fields.
        /// </summary>
        public DataType Type;
        public Guid Guid;

        /// <summary>
        /// Initializes a new instance of the DataItem class.
        /// </summary>
        /// <param name="type">The data item type.</param>
        /// <param name="guid">Unique identifier of the data item.</param>
        public DataItem(DataType type, Guid guid)
        {
            Type = type;
            Guid = guid;
        }

        /// <summary>
        /// Initializes a new instance of the DataItem class.
        /// </summary>
        public DataItem(DataItem item)
        {
            // This copy constructor gives the same result as plain assignment of the struct.
            Type = item.Type;
            Guid = item.Guid;
        }
    }
}
