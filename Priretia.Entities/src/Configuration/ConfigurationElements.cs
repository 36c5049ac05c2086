using System.Configuration;

namespace Priretia.Entities.Configuration
{
    /// <summary>
    /// One queue server entry of a QueueServersCollection, keyed by its name.
    /// </summary>
    public class QueueServersElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsKey = true, IsRequired = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }
    }

    /// <summary>
    /// One queue entry of a QueuesCollection, keyed by its name.
    /// </summary>
    public class QueuesElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsKey = true, IsRequired = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }
    }

    /// <summary>
    /// One mail address entry of a MailAddressConfigurationElementCollection, keyed by the address.
    /// </summary>
    public class MailAddressConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("address", IsKey = true, IsRequired = true)]
        public string Address
        {
            get { return (string)this["address"]; }
            set { this["address"] = value; }
        }
    }

    /// <summary>
    /// One name/value entry of a NameValuePairConfigurationElementCollection, keyed by the name.
    /// </summary>
    public class NameValuePairConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsKey = true, IsRequired = true)]
        public string Name
        {
            get { return (string)this["name"]; }
            set { this["name"] = value; }
        }

        [ConfigurationProperty("value")]
        public string Value
        {
            get { return (string)this["value"]; }
            set { this["value"] = value; }
        }
    }

    /// <summary>
    /// One string entry of a StringConfigurationElementCollection; the string itself is the key.
    /// </summary>
    public class StringConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("value", IsKey = true, IsRequired = true)]
        public string Value
        {
            get { return (string)this["value"]; }
            set { this["value"] = value; }
        }
    }
}
