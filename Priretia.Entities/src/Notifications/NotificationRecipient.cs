using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// Contains recipient information for a notification message.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public struct NotificationRecipient
    {
        /// <summary>
        /// A struct, so copies are taken on assignment and when read from a List. Changing a field
        /// on an element fetched from Recipients does not change the stored entry.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Address;
        [DataMember(IsRequired = true)]
        public string Name;
        /// <summary>
        /// Kept as a running total. Nothing here changes Active when this count goes up.
        /// </summary>
        [DataMember(IsRequired = true)]
        public long BounceCount;
        [DataMember(IsRequired = true)]
        public bool Active;

        /// <summary>
        /// Initializes a new instance of the NotificationRecipient class.
        /// </summary>
        /// <param name="address">Email address of the recipient.</param>
        public NotificationRecipient(string address)
        {
            // Every field of a struct has to be assigned in its constructors, so the defaults are
            // spelled out here. A new recipient starts active with no bounces.
            Address = address;
            Name = string.Empty;
            BounceCount = 0;
            Active = true;
        }

        /// <summary>
        /// Initializes a new instance of the NotificationRecipient class.
        /// </summary>
        /// <param name="address">Email address of the recipient.</param>
        /// <param name="name">Name of the recipient.</param>
        public NotificationRecipient(string address, string name)
        {
            // Same defaults as the single-argument constructor, with the given name in place of an
            // empty one.
            Address = address;
            Name = name;
            BounceCount = 0;
            Active = true;
        }

        /// <summary>
        /// Initializes a new instance of the NotificationRecipient class.
        /// </summary>
        /// <param name="address">Email address of the recipient.</param>
        /// <param name="name">Name of the recipient.</param>
        public NotificationRecipient(string address, string name, long bounceCount, bool active)
        {
            // Takes the bounce count and active flag as given, for rebuilding a recipient from
            // stored values.
            Address = address;
            Name = name;
            BounceCount = bounceCount;
            Active = active;
        }
    }
}
