using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using Xunit;
using F = Priretia.DirectoryServices.Tests.DirectoryFixture;

namespace Priretia.DirectoryServices.Tests
{
    /// <summary>
    /// Runs against the Samba domain controller that stubs/DirectoryServices/samba.sh starts, on the data that
    /// DirectoryFixture fills; "as the current user" means the account the App.config names.
    /// </summary>
    public class ActiveDirectoryTests : IClassFixture<DirectoryFixture>
    {
        private static readonly string Sales = F.PathOf("OU=Sales");

        private static string[] Names(IEnumerable<ActiveDirectoryObjectEntity> entities)
        {
            return entities.Select(e => e.CommonName).ToArray();
        }

        [Fact]
        public void FormatUsernameAndDomain()
        {
            Assert.Equal("CN=alice," + F.DomainDn, ActiveDirectory.FormatUsername("alice", F.Domain, UsernameFormat.DN));
            Assert.Equal("alice@" + F.Domain, ActiveDirectory.FormatUsername("alice", F.NetBios, UsernameFormat.UPN));
            Assert.Equal(F.NetBios + "\\alice", ActiveDirectory.FormatUsername("alice", F.Domain, UsernameFormat.SAM, false, F.NetBios + "\\alice", F.Password));
            Assert.Equal(F.DomainDn, ActiveDirectory.FormatDomain(F.NetBios, DomainFormat.DN));
            Assert.Equal(F.Domain, ActiveDirectory.FormatDomain(F.NetBios, DomainFormat.FQDN, false, "alice@" + F.Domain, F.Password));
            Assert.Equal(F.NetBios, ActiveDirectory.FormatDomain(F.Domain, DomainFormat.NetBIOS));
            Assert.ThrowsAny<Exception>(() => ActiveDirectory.FormatDomain("nowhere.test", DomainFormat.FQDN));
        }

        [Fact]
        public void GetDomainLdapPath()
        {
            Assert.Equal("LDAP://" + F.Domain + "/" + F.DomainDn, ActiveDirectory.GetDomainLdapPath(F.Domain));
        }

        [Fact]
        public void Authenticate()
        {
            Assert.True(ActiveDirectory.Authenticate());
            Assert.True(ActiveDirectory.Authenticate("alice", F.Password, F.NetBios));
            Assert.True(ActiveDirectory.Authenticate("alice", F.Password, F.Domain));
            Assert.False(ActiveDirectory.Authenticate("alice", F.Password + "x", F.NetBios));
            Assert.False(ActiveDirectory.Authenticate("carol", F.Password, F.NetBios));
            Assert.ThrowsAny<Exception>(() => ActiveDirectory.Authenticate("alice", F.Password, "NOWHERE"));
        }

        [Fact]
        public void Forest()
        {
            Assert.Equal(F.Domain, ActiveDirectory.GetCurrentForestName());
            Assert.Equal(new[] { F.Domain }, ActiveDirectory.GetForestDomainNames(null));
            Assert.Equal(new[] { F.Domain }, ActiveDirectory.GetForestDomainNames(F.Domain));
        }

        [Fact]
        public void HierarchyWithUnits()
        {
            ActiveDirectoryObjectEntity forest = ActiveDirectory.GetForestHierarchy(F.Domain, false);
            Assert.Equal(ActiveDirectoryObjectType.Forest, forest.ObjectType);
            ActiveDirectoryObjectEntity domain = Assert.Single(forest.Domains);
            Assert.Equal(ActiveDirectoryObjectType.Domain, domain.ObjectType);
            Assert.Equal(F.Domain, domain.CommonName);
            Assert.Equal(F.Sid(""), domain.Sid);
            Assert.Equal(new[] { "Computers", "Domain Controllers", "Engineering", "Sales", "Users" }, Names(domain.OrganizationalUnits));
            Assert.Empty(domain.Groups);

            ActiveDirectoryObjectEntity sales = domain.OrganizationalUnits[3];
            Assert.Equal(new[] { "alice", "WS01" }, Names(sales.Members));
            Assert.Equal("bob", Assert.Single(Assert.Single(sales.OrganizationalUnits).Members).CommonName);
            Assert.Equal(new[] { "carol", "WS02" }, Names(domain.OrganizationalUnits[2].Members));
            Assert.Contains("Administrator", Names(domain.OrganizationalUnits[4].Members));
        }

        [Fact]
        public void HierarchyWithGroups()
        {
            ActiveDirectoryObjectEntity domain = ActiveDirectory.GetDomainHierarchy("alice", F.Password, F.NetBios, true);
            Assert.Equal(ActiveDirectoryObjectType.Domain, domain.ObjectType);
            Assert.Empty(domain.OrganizationalUnits);
            ActiveDirectoryObjectEntity team = domain.Groups.Single(g => g.CommonName == "SalesTeam");
            Assert.Equal(ActiveDirectoryObjectType.Group, team.ObjectType);
            Assert.Equal("bob", Assert.Single(team.Members).CommonName);
            Assert.Equal(new[] { "WS01", "WS02" }, Names(domain.Groups.Single(g => g.CommonName == "Domain Computers").Members));
        }

        [Fact]
        public void OrganizationalUnits()
        {
            Assert.Equal(new[] { "Computers", "Sales", "Users" }, Names(ActiveDirectory.GetOrganizationalUnits(F.PathOf(""), "Sal*")));
            Assert.Equal(new[] { "Computers", "Domain Controllers", "Engineering", "Sales", "Users" }, Names(ActiveDirectory.GetOrganizationalUnits("alice", F.Password, F.NetBios, null, null)));

            ActiveDirectoryObjectEntity europe = Assert.Single(ActiveDirectory.GetOrganizationalUnitHierarchy(Sales, "*"));
            Assert.Equal(ActiveDirectoryObjectType.OrganizationalUnit, europe.ObjectType);
            Assert.Equal("bob", Assert.Single(europe.Members).CommonName);
            Assert.Empty(europe.OrganizationalUnits);
        }

        [Fact]
        public void GetGroupsListsPrimaryGroupMembersOnly()
        {
            ActiveDirectoryObjectEntity team = Assert.Single(ActiveDirectory.GetGroups(Sales, null));
            ActiveDirectoryObjectEntity bob = Assert.Single(team.Members);
            Assert.Equal("bob", bob.CommonName);
            Assert.Equal("SalesTeam", bob.GroupName);
            Assert.Equal(F.Guid("CN=SalesTeam,OU=Sales"), bob.GroupGuid);
            Assert.Empty(ActiveDirectory.GetGroups("alice", F.Password, F.NetBios, Sales, "Eng*"));
        }

        [Fact]
        public void UsersComputersAndMembers()
        {
            Assert.Equal(new[] { "alice" }, Names(ActiveDirectory.GetUsers(Sales, "")));
            Assert.Equal(new[] { "WS01" }, Names(ActiveDirectory.GetComputers(Sales, "WS*")));
            Assert.Equal(new[] { "alice", "WS01" }, Names(ActiveDirectory.GetMembers("alice", F.Password, F.NetBios, Sales, null)));
            Assert.Empty(ActiveDirectory.GetMembers(Sales, "(*)"));
            Assert.ThrowsAny<Exception>(() => ActiveDirectory.GetUsers("alice", F.Password + "x", F.NetBios, Sales, null));
        }

        [Fact]
        public void SearchSorts()
        {
            Assert.Equal(new[] { "WS01", "SalesTeam", "Europe", "alice" }, Names(ActiveDirectory.Search(Sales, "(objectClass=*)", new SortOption("name", SortDirection.Descending))));
            Assert.Equal(new[] { "alice", "Europe", "SalesTeam", "WS01" }, Names(ActiveDirectory.Search(Sales, "(objectClass=*)", new SortOption("name", SortDirection.Ascending), "cn")));
            // Without a path or a domain name, the search starts at the current domain's root.
            Assert.Equal(new[] { "Sales" }, Names(ActiveDirectory.Search(null, "(name=Sales)", new SortOption("name", SortDirection.Ascending))));
        }

        [Fact]
        public void EntityValuesMatchTheDirectory()
        {
            ActiveDirectoryObjectEntity alice = Assert.Single(ActiveDirectory.GetUsers(Sales, "alice"));
            Assert.Equal("alice@" + F.Domain, alice.Name);
            Assert.Equal(F.Guid("CN=alice,OU=Sales"), alice.Guid);
            Assert.Equal(F.Sid("CN=alice,OU=Sales"), alice.Sid);
            Assert.True(alice.Enabled);
            Assert.Equal("user", alice.Type);
            Assert.Equal(ActiveDirectoryObjectType.User, alice.ObjectType);
            Assert.Equal(F.PathOf("CN=alice,OU=Sales"), alice.Path);

            Assert.False(Assert.Single(ActiveDirectory.GetUsers(F.PathOf("OU=Engineering"), "*")).Enabled);
            ActiveDirectoryObjectEntity ws01 = Assert.Single(ActiveDirectory.GetComputers(Sales, "*"));
            Assert.Equal("WS01", ws01.Name);
            Assert.Equal(ActiveDirectoryObjectType.Computer, ws01.ObjectType);
            Assert.Equal(F.Sid("CN=WS01,OU=Sales"), ws01.Sid);
            Assert.Equal(ActiveDirectoryObjectType.Container, ActiveDirectory.GetOrganizationalUnits(F.PathOf(""), "x")[0].ObjectType);
        }
    }
}
