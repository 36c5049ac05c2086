// Stand-in for System.DirectoryServices.DirectorySearcher, SearchResult, their collections, SortOption and the
// search enums (framework assembly System.DirectoryServices), with only the members that Priretia.DirectoryServices
// calls. Mono's own DirectorySearcher throws NotImplementedException when Sort is set; this one hands the search,
// with its scope, filter, attributes and sort (server-side sort control), to the domain controller through
// LdapClient. Referrals are never chased.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace System.DirectoryServices
{
    public enum SearchScope
    {
        Base,
        OneLevel,
        Subtree
    }

    public enum SortDirection
    {
        Ascending,
        Descending
    }

    public enum ReferralChasingOption
    {
        None = 0,
        Subordinate = 0x20,
        External = 0x40,
        All = 0x60
    }

    public class SortOption
    {
        public SortOption(string propertyName, SortDirection direction)
        {
            PropertyName = propertyName;
            Direction = direction;
        }

        public string PropertyName { get; set; }
        public SortDirection Direction { get; set; }
    }

    public class DirectorySearcher : IDisposable
    {
        private SortOption _sort;

        public DirectorySearcher()
        {
            SearchScope = SearchScope.Subtree;
            Filter = "(objectClass=*)";
            PropertiesToLoad = new StringCollection();
            CacheResults = true;
            ReferralChasing = ReferralChasingOption.External;
        }

        public DirectorySearcher(DirectoryEntry searchRoot)
            : this()
        {
            SearchRoot = searchRoot;
        }

        public DirectoryEntry SearchRoot { get; set; }
        public string Filter { get; set; }
        public SearchScope SearchScope { get; set; }
        public StringCollection PropertiesToLoad { get; private set; }
        public bool PropertyNamesOnly { get; set; }
        public bool CacheResults { get; set; }
        public ReferralChasingOption ReferralChasing { get; set; }

        public SortOption Sort
        {
            get { return _sort; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _sort = value;
            }
        }

        /// <summary>
        /// No properties to load means all of them.
        /// </summary>
        public SearchResultCollection FindAll()
        {
            List<string> attributes = new List<string>();
            foreach (string attribute in PropertiesToLoad)
            {
                attributes.Add(attribute);
            }
            if (attributes.Count == 0)
            {
                attributes.Add("*");
            }

            SearchResultCollection results = new SearchResultCollection();
            foreach (LdapEntry entry in LdapClient.Search(SearchRoot.Server, SearchRoot.Username, SearchRoot.Password, SearchRoot.DistinguishedName, SearchScope, Filter, _sort, PropertyNamesOnly, attributes))
            {
                results.Add(new SearchResult(SearchRoot, entry));
            }

            return results;
        }

        public void Dispose() { }
    }

    public class SearchResultCollection : ReadOnlyCollectionBase, IDisposable
    {
        internal void Add(SearchResult result)
        {
            InnerList.Add(result);
        }

        public SearchResult this[int index]
        {
            get { return (SearchResult)InnerList[index]; }
        }

        public void Dispose() { }
    }

    public class SearchResult
    {
        private readonly DirectoryEntry _searchRoot;

        internal SearchResult(DirectoryEntry searchRoot, LdapEntry entry)
        {
            _searchRoot = searchRoot;
            Path = "LDAP://" + (string.IsNullOrEmpty(searchRoot.Server) ? string.Empty : searchRoot.Server + "/") + entry.Dn;
            Properties = new ResultPropertyCollection(entry.Attributes);
        }

        public string Path { get; private set; }
        public ResultPropertyCollection Properties { get; private set; }

        /// <summary>
        /// A new entry for the result, on the search root's server and with its credentials; it binds anew when read.
        /// </summary>
        public DirectoryEntry GetDirectoryEntry()
        {
            return new DirectoryEntry(Path, _searchRoot.Username, _searchRoot.Password);
        }
    }

    public class ResultPropertyCollection
    {
        private readonly Dictionary<string, List<object>> _values;

        internal ResultPropertyCollection(Dictionary<string, List<object>> values)
        {
            _values = values;
        }

        public ResultPropertyValueCollection this[string name]
        {
            get
            {
                List<object> values;
                return new ResultPropertyValueCollection(_values.TryGetValue(name, out values) ? values : new List<object>());
            }
        }
    }

    public class ResultPropertyValueCollection : ReadOnlyCollectionBase
    {
        internal ResultPropertyValueCollection(List<object> values)
        {
            InnerList.AddRange(values);
        }

        public object this[int index]
        {
            get { return InnerList[index]; }
        }
    }
}
