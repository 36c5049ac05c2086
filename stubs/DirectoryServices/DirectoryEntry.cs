// Stand-in for System.DirectoryServices.DirectoryEntry and its property collections (framework assembly
// System.DirectoryServices), with only the members that Priretia.DirectoryServices calls. Mono's own assembly throws
// NotImplementedException for Guid and NativeObject, loses binary values and reports every class as "top"; this one
// binds and reads through LdapClient against the domain controller. Paths are LDAP://[server/]DN; LDAP://RootDSE
// and paths without a server go to the configured domain controller, and an entry opened without credentials binds
// as the configured account (the logged-on user on Windows); see LdapClient.cs for the settings.
using System.Collections.Generic;

namespace System.DirectoryServices
{
    public class DirectoryEntry
    {
        private readonly string _path, _username, _password;
        private PropertyCollection _properties;

        public DirectoryEntry(string path)
            : this(path, null, null) { }

        public DirectoryEntry(string path, string username, string password)
        {
            _path = path;
            _username = username;
            _password = password;

            // LDAP://server/DN, LDAP://DN or LDAP://RootDSE; a server part holds no '='.
            string rest = path.Substring(path.IndexOf("://", StringComparison.Ordinal) + 3);
            int slash = rest.IndexOf('/');
            if (slash >= 0 && rest.Substring(0, slash).IndexOf('=') < 0)
            {
                Server = rest.Substring(0, slash);
                rest = rest.Substring(slash + 1);
            }
            DistinguishedName = string.Equals(rest, "RootDSE", StringComparison.OrdinalIgnoreCase) ? string.Empty : rest;
        }

        internal string Server { get; private set; }
        internal string DistinguishedName { get; private set; }
        internal string Username { get { return _username; } }
        internal string Password { get { return _password; } }

        public string Path
        {
            get { return _path; }
        }

        /// <summary>
        /// The relative name, such as CN=jdoe or OU=Sales, as it stands in the distinguished name.
        /// </summary>
        public string Name
        {
            get
            {
                string dn = DistinguishedName;
                for (int i = 0; i < dn.Length; i++)
                {
                    if (dn[i] == '\\')
                    {
                        i++;
                    }
                    else if (dn[i] == ',')
                    {
                        return dn.Substring(0, i);
                    }
                }

                return dn;
            }
        }

        public Guid Guid
        {
            get
            {
                object guid = Properties["objectGUID"].Value;
                return guid == null ? Guid.Empty : new Guid((byte[])guid);
            }
        }

        /// <summary>
        /// The most specific structural class, the last value of objectClass (for example user, computer,
        /// organizationalUnit, domainDNS).
        /// </summary>
        public string SchemaClassName
        {
            get
            {
                List<object> classes;
                Load();
                return _properties.Values.TryGetValue("objectClass", out classes) && classes.Count > 0 ? (string)classes[classes.Count - 1] : string.Empty;
            }
        }

        /// <summary>
        /// Binds and reads the object, so a wrong password or a missing object throws here.
        /// </summary>
        public object NativeObject
        {
            get
            {
                Load();
                return this;
            }
        }

        public PropertyCollection Properties
        {
            get
            {
                Load();
                return _properties;
            }
        }

        private void Load()
        {
            if (_properties == null)
            {
                List<LdapEntry> entries = LdapClient.Search(Server, _username, _password, DistinguishedName, SearchScope.Base, "(objectClass=*)", null, false, new[] { "*" });
                _properties = new PropertyCollection(entries[0].Attributes);
            }
        }
    }

    public class PropertyCollection
    {
        internal readonly Dictionary<string, List<object>> Values;

        internal PropertyCollection(Dictionary<string, List<object>> values)
        {
            Values = values;
        }

        public PropertyValueCollection this[string propertyName]
        {
            get
            {
                List<object> values;
                return new PropertyValueCollection(Values.TryGetValue(propertyName, out values) ? values : new List<object>());
            }
        }
    }

    public class PropertyValueCollection
    {
        private readonly List<object> _values;

        internal PropertyValueCollection(List<object> values)
        {
            _values = values;
        }

        /// <summary>
        /// Null without values, the value itself for one, an object[] for several.
        /// </summary>
        public object Value
        {
            get { return _values.Count == 0 ? null : _values.Count == 1 ? _values[0] : _values.ToArray(); }
        }
    }
}
