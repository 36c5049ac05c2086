using System;
using System.Linq;
using Priretia.Entities.Settings;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// Account's computers, users and groups (ins_Domain, ins_Computer, ins_Logon, upd_GroupComputersAndUsers and the
    /// sel_ procedures that list and find them), run against the SQL Server stand-in. Each test makes its own account.
    /// </summary>
    public class AccountComputersUsersTests
    {
        [Fact]
        public void ComputersAndUsersAreAddedToAGroupAndMoved()
        {
            int accountId = TestDb.NewAccount();
            int office = TestDb.NewGroup(accountId, "Office");
            int lab = TestDb.NewGroup(accountId, "Lab");
            int domainId = Account.InsertDomain(accountId, "CORP");
            Guid guid = Guid.NewGuid();

            int computerId = Account.InsertComputer(accountId, office, domainId, "PC-1", "S-1-5-21-1", guid.ToString());
            int logonId = Account.InsertLogon(accountId, office, domainId, "alice", "S-1-5-21-2", Guid.NewGuid().ToString());

            var members = Account.GetMembers(accountId, office, EntityType.Group);
            Assert.Equal(EntityType.Computer, members[0].Type);
            Assert.Equal(EntityType.User, members[1].Type);
            Assert.Equal(new[] { computerId, logonId }, members.Select(m => m.Id));
            Assert.Equal("CORP", members[1].DomainName);
            var computer = Account.GetAccountComputers(accountId).Single();
            Assert.Equal(guid, computer.ComputerGuid);
            Assert.Equal("S-1-5-21-1", computer.DirectorySid);
            Assert.Null(computer.SecurityIdentifier);
            Assert.Equal("Office", computer.GroupName);

            Account.UpdateGroupMembership(lab, string.Format("<R><A ID=\"{0}\" T=\"0\"/><A ID=\"{1}\" T=\"1\"/></R>", computerId, logonId));

            Assert.Empty(Account.GetMembers(accountId, office, EntityType.Group));
            Assert.Equal(new[] { computerId }, Account.GetMembers(accountId, lab, EntityType.Computer).Select(m => m.Id));
            Assert.Equal(new[] { logonId }, Account.GetMembers(accountId, lab, EntityType.User).Select(m => m.Id));
            var groups = Account.GetGroups(accountId);
            Assert.Equal(new[] { "Lab", "Office" }, groups.Select(g => g.Name));
            Assert.Equal(new[] { 1, 0 }, groups.Select(g => g.NumOfComputers));
            Assert.Equal(new[] { 1, 0 }, groups.Select(g => g.NumOfLogons));
        }

        [Fact]
        public void InsertingAgainFindsTheSameDomainComputerAndLogon()
        {
            int accountId = TestDb.NewAccount();
            int other = TestDb.NewAccount();
            int groupId = TestDb.NewGroup(accountId, "All");
            int domainId = Account.InsertDomain(accountId, "Corp");

            Assert.Equal(domainId, Account.InsertDomain(accountId, "CORP"));
            Assert.NotEqual(domainId, Account.InsertDomain(other, "Corp"));
            int computerId = Account.InsertComputer(accountId, groupId, domainId, "pc-2", null, null);
            Assert.Equal(computerId, Account.InsertComputer(accountId, groupId, domainId, "PC-2", null, null));
            int logonId = Account.InsertLogon(accountId, groupId, domainId, "bob", null, null);
            Assert.Equal(logonId, Account.InsertLogon(accountId, groupId, domainId, "BOB", null, null));
            Assert.Single(Account.GetAccountComputers(accountId));
            Assert.Single(Account.GetGroupLogons(accountId, 0));
        }

        [Fact]
        public void MembersOfAnotherAccountAreNotMoved()
        {
            int accountId = TestDb.NewAccount();
            int groupId = TestDb.NewGroup(accountId, "Mine");
            int other = TestDb.NewAccount();
            int otherGroup = TestDb.NewGroup(other, "Theirs");
            int computerId = Account.InsertComputer(other, otherGroup, Account.InsertDomain(other, "X"), "PC-3", null, null);

            Account.UpdateGroupMembership(groupId, string.Format("<R><A ID=\"{0}\" T=\"0\"/></R>", computerId));

            Assert.Equal(otherGroup, Account.GetAccountComputers(other).Single().GroupId);
            Assert.Empty(Account.GetAccountComputers(accountId));
        }

        [Fact]
        public void ComputerListsFilterSortAndDefault()
        {
            int accountId = TestDb.NewAccount();
            int g1 = TestDb.NewGroup(accountId, "G1");
            int g2 = TestDb.NewGroup(accountId, "G2");
            int domainId = Account.InsertDomain(accountId, "D");
            int a = Account.InsertComputer(accountId, g1, domainId, "A", null, null);
            int b = Account.InsertComputer(accountId, g2, domainId, "B", null, null);
            TestDb.Sql("UPDATE dbo.computer SET islaptopcop = true, isenotifyassigned = true, clienttypeid = 2, lastcheckintimestamp = now(), "
                + "laptopcopschedule = 60, laptopcopfiles = 5000000000, licensetypes = 3, osversion = '10.0', utcoffset = -300 WHERE computerid = @Id", "@Id", b);

            Assert.Equal(new[] { a, b }, Account.GetAccountComputers(accountId).Select(c => c.ComputerId));
            Assert.Equal(new[] { b, a }, Account.GetAccountComputers(accountId, null, null, true).Select(c => c.ComputerId));
            Assert.Equal(new[] { b }, Account.GetAccountComputers(accountId, g2).Select(c => c.ComputerId));
            Assert.Equal(new[] { b }, Account.GetAccountComputersAsEntityList(accountId, null, true).Select(c => c.Id));
            Assert.Equal(new[] { a }, Account.GetAccountComputersAsEntityList(accountId, g1).Select(c => c.Id));
            Assert.Equal(2, Account.GetAccountComputersAsEntityList(accountId).Count);

            var list = Account.GetAccountComputers(accountId);
            Assert.Equal(30, list[0].LaptopCopSchedule);
            Assert.Equal(-1, list[0].UpgradeLicenseId);
            Assert.Equal(DateTime.MinValue, list[0].LastCheckInTimestamp);
            Assert.Empty(list[0].LicenseTypes);
            Assert.Equal(60, list[1].LaptopCopSchedule);
            Assert.Equal(5000000000L, list[1].LaptopCopFiles);
            Assert.Equal(2, list[1].LicenseTypes.Count);
            Assert.Equal("10.0", list[1].OsVersion);
            Assert.Equal("0", list[0].OsVersion);
            Assert.Equal(-300, Account.GetComputerUtcOffset(b));

            var eNotify = Account.GetAccountENotifyComputers(accountId).Single();
            Assert.Equal(b, eNotify.ComputerId);
            Assert.Equal(2, (int)eNotify.ClientType);
        }

        [Fact]
        public void UnknownComputerHasNoUtcOffset()
        {
            int accountId = TestDb.NewAccount();
            int computerId = Account.InsertComputer(accountId, TestDb.NewGroup(accountId, "G"), Account.InsertDomain(accountId, "D"), "PC", null, null);

            Assert.Equal(0, Account.GetComputerUtcOffset(computerId));
            Assert.Throws<InvalidCastException>(() => Account.GetComputerUtcOffset(-computerId));
        }

        [Fact]
        public void LogonListsHideHiddenLogonsAndFilterByGroup()
        {
            int accountId = TestDb.NewAccount();
            int g1 = TestDb.NewGroup(accountId, "G1");
            int g2 = TestDb.NewGroup(accountId, "G2");
            int domainId = Account.InsertDomain(accountId, "D");
            int ann = Account.InsertLogon(accountId, g1, domainId, "ann", null, null);
            int ben = Account.InsertLogon(accountId, g2, domainId, "ben", null, null);
            TestDb.Sql("UPDATE dbo.logon SET ishidden = true, lastcheckintimestamp = '2024-05-06 07:08:09' WHERE logonid = @Id", "@Id", ben);

            Assert.Equal(new[] { ann }, Account.GetAccountLogonsGroup(accountId, 0).Select(l => l.LogonId));
            var all = Account.GetAccountLogonsGroup(accountId, 0, true);
            Assert.Equal(new[] { "ann", "ben" }, all.Select(l => l.LogonName));
            Assert.Equal(new[] { "G1", "G2" }, all.Select(l => l.GroupName));
            Assert.Equal(new[] { DateTime.MinValue, new DateTime(2024, 5, 6, 7, 8, 9) }, all.Select(l => l.LastCheckInTimestamp));
            Assert.Equal(new[] { ben }, Account.GetAccountLogonsGroup(accountId, g2, true).Select(l => l.LogonId));
            Assert.Empty(Account.GetAccountLogonsGroup(accountId, g2, false));
            Assert.Equal(new[] { ann, ben }, Account.GetGroupLogons(accountId, 0).Select(l => l.Id));
        }

        [Fact]
        public void SearchFindsComputersOrUsersByPartOfTheName()
        {
            int accountId = TestDb.NewAccount();
            int g1 = TestDb.NewGroup(accountId, "G1");
            int g2 = TestDb.NewGroup(accountId, "G2");
            int domainId = Account.InsertDomain(accountId, "Home");
            int desk = Account.InsertComputer(accountId, g1, domainId, "Desk-Top", null, null);
            Account.InsertComputer(accountId, g2, domainId, "Laptop", null, null);
            int tom = Account.InsertLogon(accountId, g1, domainId, "Tommy", null, null);

            var found = Account.SearchesComputersUsersInGroup(accountId, 0, EntityType.Computer, "TOP");
            Assert.Equal(new[] { "Desk-Top", "Laptop" }, found.Select(e => e.Name));
            Assert.All(found, e => Assert.Equal(EntityType.Computer, e.Type));
            Assert.Equal(new[] { desk }, Account.SearchesComputersUsersInGroup(accountId, g1, EntityType.Group, "top").Select(e => e.Id));
            var user = Account.SearchesComputersUsersInGroup(accountId, 0, EntityType.User, "tom").Single();
            Assert.Equal(tom, user.Id);
            Assert.Equal(EntityType.User, user.Type);
            Assert.Equal("G1", user.GroupName);
            Assert.Equal("Home", user.DomainName);
            Assert.Empty(Account.SearchesComputersUsersInGroup(accountId, 0, EntityType.User, "top"));
        }

        [Fact]
        public void BookmarksAreListedPerAccount()
        {
            int accountId = TestDb.NewAccount();
            Assert.Empty(Account.GetBookmarks(accountId));
            int id = (int)TestDb.Sql("INSERT INTO dbo.bookmark (accountid, bookmarkname) VALUES (@AccountId, @Name) RETURNING bookmarkid", "@AccountId", accountId, "@Name", "News");

            var bookmark = Account.GetBookmarks(accountId).Single();
            Assert.Equal(id, bookmark.Id);
            Assert.Equal("News", bookmark.Name);
            Assert.Empty(Account.GetBookmarks(TestDb.NewAccount()));
        }
    }
}
