/*
 * Wraps five kinds of configuration element in typed collections, so that a configuration section
 * can read repeated child entries from the application's config file. Each collection follows the
 * same pattern. The configuration system calls CreateNewElement to build an empty element for each
 * entry it reads. It then calls GetElementKey to file that element under a key taken from one of
 * its properties. The public Add, Remove, Clear and indexers forward to the protected Base methods
 * of ConfigurationElementCollection and cast results back to the concrete element type.
 */
using System.Net.Mail;
using System.Configuration;
        
namespace Priretia.Entities.Configuration
{
    /// <summary>
    /// The collection class to support a list of QueueServersElements.
    /// </summary>
    public class QueueServersCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// The configuration system calls this for each child entry it parses, and the returned
        /// element is then filled from that entry.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new QueueServersElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Name is the lookup key, so queue servers are addressed by name through the string
            // indexer and Remove, and two entries with the same name map to one key.
            return ((QueueServersElement)element).Name;
        }

        public void Add(QueueServersElement element)
        {
            // BaseAdd files the element under the key from GetElementKey, so Name should be set
            // before adding.
            this.BaseAdd(element);
        }

        public void Remove(string key)
        {
            // Takes the key rather than the element, so pass the Name of the server to drop.
            this.BaseRemove(key);
        }

        public new void Clear()
        {
            this.BaseClear();
        }

        /// <summary>
        /// Positions follow the order in which entries were read or added.
        /// </summary>
        public new QueueServersElement this[int index]
        {
           get
           {
               return (QueueServersElement)this.BaseGet(index);
           }
        }

        public new QueueServersElement this[string index]
        {
           get
           {
               // BaseGet returns null for an unknown key, and the cast keeps that null, so callers
               // should check the result before using it.
               return (QueueServersElement)this.BaseGet(index);
           }
        }
    }

    /// <summary>
    /// The collection class to support a list of QueuesElements.
    /// </summary>
    public class QueuesCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new QueuesElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Queues are keyed by Name, the same way as queue servers.
            return ((QueuesElement)element).Name;
        }

        public void Add(QueuesElement element)
        {
            this.BaseAdd(element);
        }

        public void Remove(string key)
        {
            this.BaseRemove(key);
        }

        public new void Clear()
        {
            this.BaseClear();
        }
        
        public new QueuesElement this[int index]
        {
           get
           {
               return (QueuesElement)this.BaseGet(index);
           }
        }

        public new QueuesElement this[string index]
        {
           get
           {
               return (QueuesElement)this.BaseGet(index);
           }
        }
    }

    /// <summary>
    /// The collection class to support a list of MailAddressConfigurationElements.
    /// </summary>
    public class MailAddressConfigurationElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new MailAddressConfigurationElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Keyed by the address text rather than by a name, so the string indexer and Remove
            // expect the full mail address itself.
            return ((MailAddressConfigurationElement)element).Address;
        }

        public void Add(MailAddressConfigurationElement element)
        {
            this.BaseAdd(element);
        }

        public void Remove(string key)
        {
            this.BaseRemove(key);
        }

        public new void Clear()
        {
            this.BaseClear();
        }
        
        public new MailAddressConfigurationElement this[int index]
        {
           get
           {
               return (MailAddressConfigurationElement)this.BaseGet(index);
           }
        }

        public new MailAddressConfigurationElement this[string index]
        {
           get
           {
               return (MailAddressConfigurationElement)this.BaseGet(index);
           }
        }
    }

    /// <summary>
    /// The collection class to support a list of NameValuePairConfigurationElements.
    /// </summary>
    public class NameValuePairConfigurationElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new NameValuePairConfigurationElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Keyed by Name, so a string lookup returns the pair whose Name matches exactly that
            // key.
            return ((NameValuePairConfigurationElement)element).Name;
        }

        public void Add(NameValuePairConfigurationElement element)
        {
            this.BaseAdd(element);
        }

        public void Remove(string key)
        {
            this.BaseRemove(key);
        }

        public new void Clear()
        {
            this.BaseClear();
        }
        
        public new NameValuePairConfigurationElement this[int index]
        {
           get
           {
               return (NameValuePairConfigurationElement)this.BaseGet(index);
           }
        }

        public new NameValuePairConfigurationElement this[string index]
        {
           get
           {
               return (NameValuePairConfigurationElement)this.BaseGet(index);
           }
        }
    }

    /// <summary>
    /// The collection class to support a list of StringConfigurationElements.
    /// </summary>
    public class StringConfigurationElementCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new StringConfigurationElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // The element's own Value doubles as its key. A string lookup therefore only confirms
            // that the text is present and returns the element holding it, and two entries with
            // identical text share one key.
            return ((StringConfigurationElement)element).Value;
        }

        public void Add(StringConfigurationElement element)
        {
            this.BaseAdd(element);
        }

        public void Remove(string key)
        {
            this.BaseRemove(key);
        }

        public new void Clear()
        {
            this.BaseClear();
        }
        
        public new StringConfigurationElement this[int index]
        {
           get
           {
               return (StringConfigurationElement)this.BaseGet(index);
           }
        }

        public new StringConfigurationElement this[string index]
        {
           get
           {
               // As in the other collections, a string that matches no entry yields null rather
               // than an exception.
               return (StringConfigurationElement)this.BaseGet(index);
           }
        }
    }
}
