/*
 * Reads Active Directory through System.DirectoryServices: it formats user and domain names,
 * checks credentials, and builds trees of forest, domains, organizational units, groups and
 * members as ActiveDirectoryObjectEntity objects. Most public operations come as a pair of
 * overloads, one binding as the current user and one taking a username, password and domain, and
 * both funnel into a bool-taking overload. The queries end in the scope-taking Search, which fills
 * in a default root, binds through OpenDirectoryEntry and wraps each hit in an entity. The
 * hierarchy builders call the Get* queries repeatedly and nest the results through the entities'
 * list properties.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices;
using System.Security.Principal;

namespace Priretia.DirectoryServices
{
    public static class ActiveDirectory
    {
        #region Cache Fields

        private static readonly Dictionary<string, int> _domains = new Dictionary<string, int>();

        #endregion

        #region Format Methods

        public static string FormatUsername(
            string username,
            string domainName,
            UsernameFormat format
        )
        {
            // Passes impersonation on with null credentials, so the domain lookup runs as the
            // current user.
            return FormatUsername(username, domainName, format, true, null, null);
        }

        public static string FormatUsername(
            string username,
            string domainName,
            UsernameFormat format,
            bool impersonateCurrentUser,
            string authenticatedUsername,
            string authenticatedPassword
        )
        {
            string formattedUsername = string.Empty;

            switch (format)
            {
                case UsernameFormat.DN:
                    formattedUsername = string.Format(
                        "CN={0},{1}",
                        username,
                        FormatDomain(
                            domainName,
                            DomainFormat.DN,
                            impersonateCurrentUser,
                            authenticatedUsername,
                            authenticatedPassword
                        )
                    );
                    break;
                case UsernameFormat.UPN:
                    formattedUsername = string.Format(
                        "{0}@{1}",
                        username,
                        FormatDomain(
                            domainName,
                            DomainFormat.FQDN,
                            impersonateCurrentUser,
                            authenticatedUsername,
                            authenticatedPassword
                        )
                    );
                    break;
                case UsernameFormat.SAM:
                    // FormatDomain returns an empty string when no NetBIOS name is found, and the
                    // result is then just a backslash followed by the username.
                    formattedUsername = string.Format(
                        "{0}\\{1}",
                        FormatDomain(
                            domainName,
                            DomainFormat.NetBIOS,
                            impersonateCurrentUser,
                            authenticatedUsername,
                            authenticatedPassword
                        ),
                        username
                    );
                    break;
            }

            return formattedUsername;
        }

        public static string FormatDomain(
            string domainName,
            DomainFormat format
        )
        {
            // Resolves the domain as the current user.
            return FormatDomain(domainName, format, true, null, null);
        }

        /// <summary>
        /// Resolves the domain through a Domain-type DirectoryContext and renders it in the
        /// requested format. The credentials are used only when impersonateCurrentUser is false.
        /// Domain.GetDomain throws when the domain can't be found or reached, so an empty result
        /// never stands for that case.
        /// </summary>
        public static string FormatDomain(
            string domainName,
            DomainFormat format,
            bool impersonateCurrentUser,
            string username,
            string password
        )
        {
            string formattedDomain = string.Empty;
            
            DirectoryContext context = null;
            if (impersonateCurrentUser)
            {
                context = new DirectoryContext(DirectoryContextType.Domain, domainName);
            }
            else
            {
                context = new DirectoryContext(DirectoryContextType.Domain, domainName, username, password);
            }
            
            Domain domain = Domain.GetDomain(context);

            switch (format)
            {
                case DomainFormat.DN:
                    // The DN is the distinguishedName attribute of the domain's root entry, for
                    // example DC=a,DC=b.
                    formattedDomain = (string)domain.GetDirectoryEntry().Properties["distinguishedName"].Value;
                    break;
                case DomainFormat.FQDN:
                    // The FQDN is the DNS name the Domain object reports, for example a.b.
                    formattedDomain = domain.Name;
                    break;
                case DomainFormat.NetBIOS:
                    // The NetBIOS name is stored on a crossRef object in the Partitions container
                    // of the configuration partition. RootDSE is read first to get the
                    // configuration naming context, which builds that container's path.
                    DirectoryEntry rootDSE = new DirectoryEntry("LDAP://RootDSE");

                    DirectoryEntry partitionsDE = new DirectoryEntry(string.Format("LDAP://cn=Partitions,{0}", rootDSE.Properties["configurationNamingContext"].Value));
                    DirectoryEntry domainDE = domain.GetDirectoryEntry();

                    SearchResultCollection results = new DirectorySearcher(partitionsDE)
                    {
                        Filter = string.Format("(&(objectCategory=crossRef)(ncName={0}))", domainDE.Path.Replace("LDAP://", string.Empty).Replace(domain.Name + "/", string.Empty)),
                        SearchScope = SearchScope.Subtree,
                        PropertiesToLoad = { "nETBIOSName" }
                    }.FindAll();

                    // When nothing matches, the result stays empty; when several match, only the
                    // first is used.
                    if (results.Count > 0)
                    {
                        formattedDomain = results[0].Properties["nETBIOSName"][0].ToString();
                    }
                    break;
            }
            
            return formattedDomain;
        }

        #endregion Format Methods

        #region Methods

        /// <summary>
        /// The domain is always resolved as the current user, even when a caller passes other
        /// credentials. A null or empty domain name means the current domain.
        /// </summary>
        public static string GetDomainLdapPath(string domainName)
        {
            Domain domain = string.IsNullOrEmpty(domainName) ? Domain.GetCurrentDomain() : Domain.GetDomain(new DirectoryContext(DirectoryContextType.Domain, domainName));
            return domain.GetDirectoryEntry().Path;
        }

        public static DirectoryEntry OpenDirectoryEntry(string path, bool impersonateCurrentUser, string username, string password, string domainName)
        {
            System.DirectoryServices.DirectoryEntry de = null;

            if (impersonateCurrentUser)
            {
                de = new DirectoryEntry(path);
            }
            else
            {
                de = new DirectoryEntry(path, string.Format("{0}\\{1}", domainName, username), password);
            }

            return de;
        }

        /// <summary>
        /// Checks whether the current user can bind to the current domain's root.
        /// </summary>
        public static bool Authenticate()
        {
            return Authenticate(true, null, null, null);
        }

        public static bool Authenticate(
            string username,
            string password,
            string domainName
        )
        {
            return Authenticate(false, username, password, domainName);
        }
        
        /// <summary>
        /// Returns false only when the bind fails. An error while resolving the domain path happens
        /// before the try block and propagates as an exception.
        /// </summary>
        private static bool Authenticate(
            bool impersonateCurrentUser,
            string username,
            string password,
            string domainName
        )
        {
            bool result = true;

            DirectoryEntry de = OpenDirectoryEntry(GetDomainLdapPath(domainName), impersonateCurrentUser, username, password, domainName);

            try
            {
                // DirectoryEntry binds lazily, so reading NativeObject forces the bind. Bad
                // credentials or an unreachable server then throw here and are caught below.
                object tempObj = de.NativeObject;
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns the DNS name of the current user's forest.
        /// </summary>
        public static string GetCurrentForestName()
        {
            return Forest.GetCurrentForest().Name;
        }

        /// <summary>
        /// A null or empty forestName means the current forest. Names come back in the order
        /// Forest.Domains yields them.
        /// </summary>
        public static List<string> GetForestDomainNames(string forestName)
        {
            List<string> domainNames = new List<string>();

            Forest forest = null;
            if (!string.IsNullOrEmpty(forestName))
            {
                forest = Forest.GetForest(new DirectoryContext(DirectoryContextType.Forest, forestName));
            }
            else
            {
                forest = Forest.GetCurrentForest();
            }

            foreach (Domain domain in forest.Domains)
            {
                domainNames.Add(domain.Name);
            }

            return domainNames;
        }

        #endregion Methods

        #region Directory Hierarchy Methods

        /// <summary>
        /// Builds the current forest's tree as the current user.
        /// </summary>
        public static ActiveDirectoryObjectEntity GetForestHierarchy(
            bool useGroups
        )
        {
            return GetForestHierarchy(
                null,
                true, null, null, null,
                useGroups
            );
        }

        public static ActiveDirectoryObjectEntity GetForestHierarchy(
            string forestName,
            bool useGroups
        )
        {
            return GetForestHierarchy(
                forestName,
                true, null, null, null,
                useGroups
            );
        }

        /// <summary>
        /// A null forest name selects the current forest, and the credentials are passed on to the
        /// searches.
        /// </summary>
        public static ActiveDirectoryObjectEntity GetForestHierarchy(
            string username,
            string password,
            string domainName,
            bool useGroups
        )
        {
            return GetForestHierarchy(
                null,
                false,
                username,
                password,
                domainName,
                useGroups
            );
        }

        public static ActiveDirectoryObjectEntity GetForestHierarchy(
            string forestName,
            string username,
            string password,
            string domainName,
            bool useGroups
        )
        {
            return GetForestHierarchy(
                forestName,
                false, username, password, domainName,
                useGroups
            );
        }

        /// <summary>
        /// Creates a root entity for the forest, with its name as both CommonName and Name, an
        /// empty Guid, an empty path and the type "forest". It then adds one domain subtree for
        /// each domain in the forest. Every domain is built with the same credentials and the same
        /// useGroups flag, so the number of searches grows with each domain.
        /// </summary>
        public static ActiveDirectoryObjectEntity GetForestHierarchy(
            string forestName,
            bool impersonateCurrentUser,
            string username,
            string password,
            string domainName,
            bool useGroups
        )
        {
            Forest forest = null;
            if (!string.IsNullOrEmpty(forestName))
            {
                forest = Forest.GetForest(new DirectoryContext(DirectoryContextType.Forest, forestName));
            }
            else
            {
                forest = Forest.GetCurrentForest();
            }

            ActiveDirectoryObjectEntity forestEntity = new ActiveDirectoryObjectEntity(
                forest.Name,
                forest.Name,
                Guid.Empty,
                "forest",
                string.Empty
            );
            forestEntity.ObjectType = ActiveDirectoryObjectType.Forest;

            foreach (Domain domain in forest.Domains)
            {
                forestEntity.Domains.Add(
                  GetDomainHierarchy(
                      domain.Name, impersonateCurrentUser, username, password, domainName, useGroups
                  )
                );
            }

            return forestEntity;
        }

        public static ActiveDirectoryObjectEntity GetDomainHierarchy(
            bool useGroups
        )
        {
            return GetDomainHierarchy(
                 null,
                 true, null, null, null,
                 useGroups
             );
        }

        public static ActiveDirectoryObjectEntity GetDomainHierarchy(
            string domainName,
            bool useGroups
        )
        {
            return GetDomainHierarchy(
                domainName,
                true, null, null, null,
                useGroups
            );
        }

        /// <summary>
        /// A null domainName selects the current domain, while userDomainName qualifies the
        /// account.
        /// </summary>
        public static ActiveDirectoryObjectEntity GetDomainHierarchy(
            string username,
            string password,
            string userDomainName,
            bool useGroups
        )
        {
            return GetDomainHierarchy(
                null,
                false,
                username,
                password,
                userDomainName,
                useGroups
            );
        }

        public static ActiveDirectoryObjectEntity GetDomainHierarchy(
            string domainName,
            string username,
            string password,
            string userDomainName,
            bool useGroups
        )
        {
            return GetDomainHierarchy(
                domainName,
                false, username, password, userDomainName,
                useGroups
            );
        }

        /// <summary>
        /// Loads the domain's root entry and wraps it with the DNS name as CommonName. It then
        /// fills either Groups or OrganizationalUnits, never both, depending on useGroups. A null
        /// or empty domainName selects the current domain.
        /// </summary>
        private static ActiveDirectoryObjectEntity GetDomainHierarchy(
            string domainName,
            bool impersonateCurrentUser,
            string username,
            string password,
            string userDomainName,
            bool useGroups
        )
        {
            Domain domain = null;
            if (!string.IsNullOrEmpty(domainName))
            {
                domain = Domain.GetDomain(new DirectoryContext(DirectoryContextType.Domain, domainName));
            }
            else
            {
                domain = Domain.GetCurrentDomain();
            }

            DirectoryEntry domainDE = domain.GetDirectoryEntry();

            // ConvertDirectoryEntry leaves ObjectType at its default, which is why it is assigned
            // on the next line.
            ActiveDirectoryObjectEntity domainEntity = ConvertDirectoryEntry(domainDE, domain.Name);
            domainEntity.ObjectType = ActiveDirectoryObjectType.Domain;

            if (useGroups)
            {
                // Groups are searched across the whole subtree of the domain root, and each group
                // carries its primary-group members.
                domainEntity.Groups = GetGroups(
                    impersonateCurrentUser,
                    username,
                    password,
                    userDomainName,
                    domainDE.Path,
                    "*"
                );
            }
            else
            {
                // The OU tree starts one level below the domain root and descends recursively from
                // there.
                domainEntity.OrganizationalUnits = GetOrganizationalUnitHierarchy(
                    impersonateCurrentUser,
                    username,
                    password,
                    userDomainName,
                    domainDE.Path,
                    "*"
                );
            }

            return domainEntity;
        }

        public static List<ActiveDirectoryObjectEntity> GetOrganizationalUnitHierarchy(
            string path,
            string nameFilter
        )
        {
            return GetOrganizationalUnitHierarchy(
                true,
                null, null, null,
                path,
                nameFilter
            );
        }

        public static List<ActiveDirectoryObjectEntity> GetOrganizationalUnitHierarchy(
            string username,
            string password,
            string domainName,
            string path,
            string nameFilter
        )
        {
            return GetOrganizationalUnitHierarchy(
                false,
                username,
                password,
                domainName,
                path,
                nameFilter
            );
        }

        /// <summary>
        /// Works recursively. It lists the OUs and the computers and users containers directly
        /// under path. For each one it fills Members with the users and computers directly inside
        /// it, then recurses into it with the same nameFilter. A child that doesn't match
        /// nameFilter is neither returned nor visited, so its whole subtree is skipped. Recursion
        /// ends at a level with no matching children, and each node costs two more one-level
        /// searches.
        /// </summary>
        private static List<ActiveDirectoryObjectEntity> GetOrganizationalUnitHierarchy(
            bool impersonateCurrentUser,
            string username,
            string password,
            string domainName,
            string path,
            string nameFilter
        )
        {
            List<ActiveDirectoryObjectEntity> tempEntities = GetOrganizationalUnits(
                impersonateCurrentUser,
                username,
                password,
                domainName,
                path,
                nameFilter
            );

            foreach (ActiveDirectoryObjectEntity entity in tempEntities)
            {
                // Members uses its own "*" filter, so nameFilter decides only which OUs are
                // visited, not which accounts are listed.
                entity.Members = GetMembers(
                    impersonateCurrentUser,
                    username,
                    password,
                    domainName,
                    entity.Path,
                    "*"
                );

                entity.OrganizationalUnits = GetOrganizationalUnitHierarchy(
                    impersonateCurrentUser,
                    username,
                    password,
                    domainName,
                    entity.Path,
                    nameFilter
                );
            }

            return tempEntities;
        }

        public static List<ActiveDirectoryObjectEntity> GetOrganizationalUnits(
            string path,
            string namefilter
        )
        {
            return GetOrganizationalUnits(true, null, null, null, path, namefilter);
        }

        public static List<ActiveDirectoryObjectEntity> GetOrganizationalUnits(
            string username,
            string password,
            string domainName,
            string path,
            string namefilter
        )
        {
            return GetOrganizationalUnits(false, username, password, domainName, path, namefilter);
        }

        /// <summary>
        /// Searches one level below path and sorts by name. The filter matches organizational units
        /// whose name fits namefilter. It also matches any container named computers or users,
        /// whatever namefilter is.
        /// </summary>
        public static List<ActiveDirectoryObjectEntity> GetOrganizationalUnits(
            bool impersonateCurrentUser,
            string username,
            string password,
            string domainName,
            string path,
            string namefilter
        )
        {
            // A null or empty filter becomes the "*" wildcard, so the name clause matches any
            // name.
            if (string.IsNullOrEmpty(namefilter))
            {
                namefilter = "*";
            }

            return Search(
                impersonateCurrentUser,
                username,
                password,
                domainName,
                path,
                string.Format(
                    "(|(&(objectClass=organizationalUnit)(name={0}))(&(objectClass=container)(|(cn=computers)(cn=users))))",
                    EscapeNameFilter(namefilter)
                ),
                new SortOption("name", SortDirection.Ascending)
            );
        }

        public static List<ActiveDirectoryObjectEntity> GetGroups(
            string path,
            string namefilter
        )
        {
            return GetGroups(true, null, null, null, path, namefilter);
        }

        public static List<ActiveDirectoryObjectEntity> GetGroups(
            string username,
            string password,
            string domainName,
            string path,
            string namefilter
        )
        {
            return GetGroups(false, username, password, domainName, path, namefilter);
        }

        /// <summary>
        /// Searches the whole subtree below path for groups whose name matches. For each group it
        /// then looks up the users and computers, again across the whole subtree, whose
        /// primaryGroupID equals the group's relative ID. Members found this way are tagged with
        /// the group's Name and Guid.
        /// </summary>
        public static List<ActiveDirectoryObjectEntity> GetGroups(
            bool impersonateCurrentUser,
            string username,
            string password,
            string domainName,
            string path,
            string namefilter
        )
        {
            if (string.IsNullOrEmpty(namefilter))
            {
                namefilter = "*";
            }

            List<ActiveDirectoryObjectEntity> tempGroups = Search(
                impersonateCurrentUser,
                username,
                password,
                domainName,
                path,
                string.Format(
                    "(|(&(objectClass=group)(name={0})))",
                    EscapeNameFilter(namefilter)
                ),
                new SortOption("name", SortDirection.Ascending),
                SearchScope.Subtree
            );

            for (int i = 0; i < tempGroups.Count; i++)
            {
                // The relative ID is the last dash-separated part of the SID, so
                // S-1-5-21-1-2-3-1105 gives 1105. A group without objectSid keeps an empty Sid and
                // gets an empty RID. Its member search is then skipped and its Members list stays
                // empty.
                string rid = GetRidString(tempGroups[i].Sid);

                if (!string.IsNullOrEmpty(rid))
                {
                    tempGroups[i].Members = Search(
                        impersonateCurrentUser,
                        username,
                        password,
                        domainName,
                        path,
                        string.Format(
                            "(&(|(objectClass=computer)(objectClass=user))(primaryGroupID={0}))",
                            rid
                        ),
                        new SortOption("name", SortDirection.Ascending),
                        SearchScope.Subtree
                    );

                    // Each member records its group's Name and Guid, so it can still be traced to
                    // that group once it leaves this list.
                    for (int j = 0; j < tempGroups[i].Members.Count; j++)
                    {
                        tempGroups[i].Members[j].GroupName = tempGroups[i].Name;
                        tempGroups[i].Members[j].GroupGuid = tempGroups[i].Guid;
                    }
                }
            }

            return tempGroups;
        }


        /// <summary>
        /// The backslash has to be replaced first. Replacing it later would turn the backslashes
        /// added by the other escapes into \5c, so ( would end up as \5c28 instead of \28. For
        /// example, a(b* becomes a\28b*.
        /// </summary>
        private static string EscapeNameFilter(string nameFilter)
        {
            // Escapes LDAP filter special characters while keeping '*' as a wildcard.
            return nameFilter
                .Replace("\\", "\\5c")
                .Replace("(", "\\28")
                .Replace(")", "\\29")
                .Replace("\0", "\\00");
        }

        /// <summary>
        /// Split always returns at least one element, so a string without a dash comes back whole
        /// and an empty sid gives an empty string.
        /// </summary>
        private static string GetRidString(string sid)
        {
            string id = null;
            string[] idParts = sid.Split(new char[] { '-' });
            if (idParts != null && idParts.Length > 0)
            {
                id = idParts[idParts.Length - 1];
            }

            return id;
        }

        public static List<ActiveDirectoryObjectEntity> GetUsers(
            string path,
            string namefilter
        )
        {
            return GetUsers(true, null, null, null, path, namefilter);
        }

        public static List<ActiveDirectoryObjectEntity> GetUsers(
            string username,
            string password,
            string domainName,
            string path,
            string namefilter
        )
        {
            return GetUsers(false, username, password, domainName, path, namefilter);
        }

        /// <summary>
        /// Matches objects in the person category that are also of class user, one level below path
        /// and sorted by name. Requiring objectCategory=person keeps out computer accounts, whose
        /// class chain also includes user.
        /// </summary>
        public static List<ActiveDirectoryObjectEntity> GetUsers(
            bool impersonateCurrentUser,
            string username,
            string password,
            string domainName,
            string path,
            string namefilter
        )
        {
            if (string.IsNullOrEmpty(namefilter))
            {
                namefilter = "*";
            }

            return Search(
                impersonateCurrentUser,
                username,
                password,
                domainName,
                path,
                string.Format(
                    "(|(&(objectCategory=person)(objectClass=user)(name={0})))",
                    EscapeNameFilter(namefilter)
                ),
                new SortOption("name", SortDirection.Ascending)
            );
        }

        public static List<ActiveDirectoryObjectEntity> GetComputers(
            string path,
            string namefilter
        )
        {
            return GetComputers(true, null, null, null, path, namefilter);
        }

        public static List<ActiveDirectoryObjectEntity> GetComputers(
            string username,
            string password,
            string domainName,
            string path,
            string namefilter
        )
        {
            return GetComputers(false, username, password, domainName, path, namefilter);
        }

        /// <summary>
        /// Matches computer objects by category, one level below path and sorted by name.
        /// </summary>
        public static List<ActiveDirectoryObjectEntity> GetComputers(
            bool impersonateCurrentUser,
            string username,
            string password,
            string domainName,
            string path,
            string namefilter
        )
        {
            if (string.IsNullOrEmpty(namefilter))
            {
                namefilter = "*";
            }

            return Search(
                impersonateCurrentUser,
                username,
                password,
                domainName,
                path,
                string.Format(
                    "(|(&(objectCategory=computer)(name={0})))",
                    EscapeNameFilter(namefilter)
                ),
                new SortOption("name", SortDirection.Ascending)
            );
        }

        public static List<ActiveDirectoryObjectEntity> GetMembers(
            string path,
            string namefilter
        )
        {
            return GetMembers(true, null, null, null, path, namefilter);
        }

        public static List<ActiveDirectoryObjectEntity> GetMembers(
            string username,
            string password,
            string domainName,
            string path,
            string namefilter
        )
        {
            return GetMembers(false, username, password, domainName, path, namefilter);
        }

        /// <summary>
        /// Joins the computer and user conditions, so the users and computers directly inside a
        /// container come back in one name-sorted list. The same escaped filter fills both name
        /// clauses.
        /// </summary>
        public static List<ActiveDirectoryObjectEntity> GetMembers(
            bool impersonateCurrentUser,
            string username,
            string password,
            string domainName,
            string path,
            string namefilter
        )
        {
            if (string.IsNullOrEmpty(namefilter))
            {
                namefilter = "*";
            }

            return Search(
                impersonateCurrentUser,
                username,
                password,
                domainName,
                path,
                string.Format(
                    "(|(&(objectCategory=computer)(name={0}))(&(objectCategory=person)(objectClass=user)(name={0})))",
                    EscapeNameFilter(namefilter)
                ),
                new SortOption("name", SortDirection.Ascending)
            );
        }

        #endregion Directory Hierarchy Methods

        #region Search Methods

        /// <summary>
        /// Runs a caller-supplied LDAP filter one level below path as the current user. Any extra
        /// attribute names are requested along with name, userPrincipalName and userAccountControl.
        /// </summary>
        public static List<ActiveDirectoryObjectEntity> Search(
            string path,
            string filter,
            SortOption sortOption,
            params string[] propertiesToLoad
        )
        {
            return Search(
                true,
                null, null, null,
                path,
                filter,
                sortOption,
                propertiesToLoad
            );
        }

        public static List<ActiveDirectoryObjectEntity> Search(
            string username,
            string password,
            string domainName,
            string path,
            string filter,
            SortOption sortOption,
            params string[] propertiesToLoad
        )
        {
            return Search(
                false,
                username,
                password,
                domainName,
                path,
                filter,
                sortOption,
                propertiesToLoad
            );
        }

        /// <summary>
        /// Sets the scope to one level, so only the direct children of path are returned.
        /// </summary>
        private static List<ActiveDirectoryObjectEntity> Search(
            bool impersonateCurrentUser,
            string username,
            string password,
            string domainName,
            string path,
            string filter,
            SortOption sortOption,
            params string[] propertiesToLoad
        )
        {
            return Search(
                impersonateCurrentUser,
                username,
                password,
                domainName,
                path,
                filter,
                sortOption,
                SearchScope.OneLevel,
                propertiesToLoad
            );
        }

        /// <summary>
        /// Builds a DirectorySearcher from the arguments and returns one entity per hit, ordered by
        /// sortOption. Each hit is converted through its own DirectoryEntry, so the entity
        /// constructor reads attributes from the directory object rather than from the search
        /// result.
        /// </summary>
        private static List<ActiveDirectoryObjectEntity> Search(
            bool impersonateCurrentUser,
            string username,
            string password,
            string domainName,
            string path,
            string filter,
            SortOption sortOption,
            SearchScope scope,
            params string[] propertiesToLoad
        )
        {
            List<ActiveDirectoryObjectEntity> entities = new List<ActiveDirectoryObjectEntity>();

            // An empty path roots the search at domainName's domain, or at the current domain when
            // domainName is also empty.
            if (string.IsNullOrEmpty(path))
            {
                path = GetDomainLdapPath(domainName);
            }

            using (DirectorySearcher searcher = new DirectorySearcher())
            {
                searcher.SearchRoot = OpenDirectoryEntry(
                    path,
                    impersonateCurrentUser,
                    username,
                    password,
                    domainName
                );
                // Only attribute names are returned. The entity gets its values later from each
                // hit's DirectoryEntry, so this list doesn't limit which attributes the entity can
                // read.
                searcher.PropertyNamesOnly = true;
                searcher.PropertiesToLoad.Add("name");
                searcher.PropertiesToLoad.Add("userPrincipalName");
                searcher.PropertiesToLoad.Add("userAccountControl");
                // Caller attributes are appended here; when there are none, the params array is
                // empty and nothing is added.
                searcher.PropertiesToLoad.AddRange(propertiesToLoad);
                // Results aren't cached for another pass, and referrals aren't followed, so only
                // objects held by the server bound at path come back.
                searcher.CacheResults = false;
                searcher.ReferralChasing = ReferralChasingOption.None;
                searcher.Sort = sortOption;
                searcher.Filter = filter;
                searcher.SearchScope = scope;

                // Errors raised while enumerating or converting hits are wrapped in a generic
                // Exception with the original as InnerException. An error thrown by FindAll itself
                // is not wrapped.
                using (SearchResultCollection results = searcher.FindAll())
                {
                    try
                    {
                        foreach (SearchResult result in results)
                        {
                            ActiveDirectoryObjectEntity entity = new ActiveDirectoryObjectEntity(
                                result.GetDirectoryEntry()
                            );

                            entities.Add(entity);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("An error occurred while searching Active Directory", ex);
                    }
                }
            }

            return entities;
        }
        #endregion Search Methods

        #region Conversion Methods

        private static ActiveDirectoryObjectEntity ConvertDirectoryEntry(
            DirectoryEntry directoryEntry
        )
        {
            return ConvertDirectoryEntry(directoryEntry, null);
        }

        /// <summary>
        /// Builds an entity from an entry the same way the entity's DirectoryEntry constructor
        /// does, except that ObjectType stays at its default. Without commonName it uses the
        /// entry's relative name minus its three-character prefix, so CN=Users gives Users. Name
        /// prefers userPrincipalName and otherwise falls back to that same trimmed name.
        /// </summary>
        private static ActiveDirectoryObjectEntity ConvertDirectoryEntry(
            DirectoryEntry directoryEntry,
            string commonName
        )
        {
            ActiveDirectoryObjectEntity entity = new ActiveDirectoryObjectEntity(
                string.IsNullOrEmpty(commonName) ? directoryEntry.Name.Substring(3) : commonName,
                directoryEntry.Properties["userPrincipalName"].Value != null ? directoryEntry.Properties["userPrincipalName"].Value.ToString() : directoryEntry.Name.Substring(3),
                directoryEntry.Guid,
                directoryEntry.SchemaClassName,
                directoryEntry.Path
            );

            if (directoryEntry.Properties["objectSid"].Value != null)
            {
                // objectSid holds the binary SID, and SecurityIdentifier renders it in the S-1-...
                // string form that GetRidString later splits.
                byte[] objectSid = (byte[])directoryEntry.Properties["objectSid"].Value;
                SecurityIdentifier sid = new SecurityIdentifier(objectSid, 0);

                entity.Sid = sid.ToString();
            }

            if (directoryEntry.Properties["userAccountControl"].Value != null)
            {
                // Enabled is false when bit 0x0002 of userAccountControl is set, so 0x0202 gives
                // false and 0x0200 gives true. Without that attribute, Enabled keeps its default
                // of true.
                entity.Enabled = ((((int)directoryEntry.Properties["userAccountControl"].Value) & 0x0002) != 0x0002);
            }

            return entity;
        }

        #endregion Conversion Methods

    }
}
