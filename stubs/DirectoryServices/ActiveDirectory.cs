// Stand-in for System.DirectoryServices.ActiveDirectory's DirectoryContext, Domain, Forest and DomainCollection
// (framework assembly System.DirectoryServices), with only the members that Priretia.DirectoryServices calls; Mono
// throws NotImplementedException for all of them. Where Windows locates a domain controller, this asks the one
// named by the DirectoryServices.Server setting (see LdapClient.cs): the domains are the domain crossRef entries of
// its configuration partition, the forest is named after its root domain. As the framework's, the public constructors
// of DirectoryContext refuse a null or empty name; GetCurrentDomain and GetCurrentForest use a context without one,
// which means the current domain or forest. A context without credentials binds as the configured account.
using System.Collections;
using System.Collections.Generic;

namespace System.DirectoryServices.ActiveDirectory
{
    public enum DirectoryContextType
    {
        Domain,
        Forest
    }

    public class DirectoryContext
    {
        public DirectoryContext(DirectoryContextType contextType, string name)
            : this(contextType, name, null, null) { }

        public DirectoryContext(DirectoryContextType contextType, string name, string username, string password)
            : this(contextType)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            if (name.Length == 0)
            {
                throw new ArgumentException("The name can't be empty.", "name");
            }
            Name = name;
            Username = username;
            Password = password;
        }

        /// <summary>
        /// The current domain or forest, as the configured account.
        /// </summary>
        internal DirectoryContext(DirectoryContextType contextType)
        {
            ContextType = contextType;
        }

        internal DirectoryContextType ContextType { get; private set; }
        internal string Name { get; private set; }
        internal string Username { get; private set; }
        internal string Password { get; private set; }

        internal DirectoryEntry RootDse()
        {
            return new DirectoryEntry("LDAP://" + LdapClient.Setting("Server") + "/RootDSE", Username, Password);
        }

        /// <summary>
        /// The domains of the forest, or the one whose DNS or NetBIOS name is given.
        /// </summary>
        internal List<Domain> FindDomains(string name)
        {
            DirectoryEntry partitions = new DirectoryEntry(
                string.Format("LDAP://{0}/CN=Partitions,{1}", LdapClient.Setting("Server"), RootDse().Properties["configurationNamingContext"].Value),
                Username,
                Password
            );
            DirectorySearcher searcher = new DirectorySearcher(partitions)
            {
                Filter = "(&(objectCategory=crossRef)(systemFlags:1.2.840.113556.1.4.803:=2))",
                SearchScope = SearchScope.OneLevel,
                PropertiesToLoad = { "dnsRoot", "nCName", "nETBIOSName" }
            };

            List<Domain> domains = new List<Domain>();
            foreach (SearchResult result in searcher.FindAll())
            {
                string dnsRoot = (string)result.Properties["dnsRoot"][0];
                if (name == null
                    || string.Equals(name, dnsRoot, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(name, (string)result.Properties["nETBIOSName"][0], StringComparison.OrdinalIgnoreCase))
                {
                    domains.Add(new Domain(this, dnsRoot, (string)result.Properties["nCName"][0]));
                }
            }

            return domains;
        }
    }

    public class Domain
    {
        private readonly DirectoryContext _context;
        private readonly string _distinguishedName;

        internal Domain(DirectoryContext context, string name, string distinguishedName)
        {
            _context = context;
            _distinguishedName = distinguishedName;
            Name = name;
        }

        public string Name { get; private set; }

        public static Domain GetDomain(DirectoryContext context)
        {
            string name = context.Name;
            if (string.IsNullOrEmpty(name))
            {
                name = LdapClient.DnsName((string)context.RootDse().Properties["defaultNamingContext"].Value);
            }

            List<Domain> domains = context.FindDomains(name);
            if (domains.Count == 0)
            {
                throw new InvalidOperationException(string.Format("The domain {0} does not exist or could not be contacted.", name));
            }

            return domains[0];
        }

        public static Domain GetCurrentDomain()
        {
            return GetDomain(new DirectoryContext(DirectoryContextType.Domain));
        }

        /// <summary>
        /// The domain's root object, as LDAP://dns.name/DC=...
        /// </summary>
        public DirectoryEntry GetDirectoryEntry()
        {
            return new DirectoryEntry(string.Format("LDAP://{0}/{1}", Name, _distinguishedName), _context.Username, _context.Password);
        }
    }

    public class DomainCollection : ReadOnlyCollectionBase
    {
        internal DomainCollection(List<Domain> domains)
        {
            InnerList.AddRange(domains);
        }

        public Domain this[int index]
        {
            get { return (Domain)InnerList[index]; }
        }
    }

    public class Forest
    {
        private readonly DirectoryContext _context;

        private Forest(DirectoryContext context, string name)
        {
            _context = context;
            Name = name;
        }

        public string Name { get; private set; }

        public DomainCollection Domains
        {
            get { return new DomainCollection(_context.FindDomains(null)); }
        }

        public static Forest GetForest(DirectoryContext context)
        {
            string name = LdapClient.DnsName((string)context.RootDse().Properties["rootDomainNamingContext"].Value);
            if (!string.IsNullOrEmpty(context.Name) && !string.Equals(context.Name, name, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(string.Format("The forest {0} does not exist or could not be contacted.", context.Name));
            }

            return new Forest(context, name);
        }

        public static Forest GetCurrentForest()
        {
            return GetForest(new DirectoryContext(DirectoryContextType.Forest));
        }
    }
}
