using System;
using MitaLor.Settings;
using Priretia.Entities.MetaData;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// Groups (ins_Group, upd_Group, sel_GroupId, upd_ and sel_GroupSetting) and computer settings (upd_ and
    /// sel_ComputerSetting, sel_iOSDataReadyNotificationStatus), against the SQL Server stand-in.
    /// </summary>
    public class GroupAndComputerSettingsTests
    {
        [Fact]
        public void GroupIsInsertedAndRenamed()
        {
            int accountId = TestDb.NewAccount();
            Guid guid = Guid.NewGuid();
            int groupId = Groups.InsertGroup(accountId, "Sales", guid);
            Assert.True(groupId > 0);

            Groups.Rename(groupId, "Field Sales");
            Assert.Equal("Field Sales|" + accountId + "|" + guid, TestDb.Sql(
                "SELECT groupname || '|' || accountid || '|' || guid FROM dbo.groups WHERE groupid = @Id", "@Id", groupId));
        }

        [Fact]
        public void GroupIdIsTheLogonsElseTheComputers()
        {
            int accountId = TestDb.NewAccount();
            int office = Groups.InsertGroup(accountId, "Office", Guid.NewGuid());
            int lab = Groups.InsertGroup(accountId, "Lab", Guid.NewGuid());
            int computerId = TestDb.NewComputer(accountId, office, "PC-1");
            int labUser = TestDb.NewLogon(accountId, lab, "bob");
            int ungroupedUser = TestDb.NewLogon(accountId, 0, "eve");

            Assert.Equal(lab, Groups.GetGroupId(computerId, labUser));
            Assert.Equal(office, Groups.GetGroupId(computerId, ungroupedUser));
            Assert.Equal(0, Groups.GetGroupId(TestDb.NewComputer(accountId, 0, "PC-2"), ungroupedUser));
        }

        [Fact]
        public void GroupSettingIsStoredByNameReadByNameOrIdAndCleared()
        {
            int groupId = Groups.InsertGroup(TestDb.NewAccount(), "Kids", Guid.NewGuid());
            string name = "GroupTest" + Guid.NewGuid().ToString("N").Substring(0, 20);
            Assert.Equal(string.Empty, Groups.GetStringSetting(groupId, null, name));

            Groups.UpdateSetting(groupId, null, name, 15);
            Groups.UpdateSetting(groupId, null, name.ToUpperInvariant(), "evening");
            Assert.Equal("evening", Groups.GetStringSetting(groupId, null, name));
            int settingId = Convert.ToInt32(TestDb.Sql("SELECT settingid FROM dbo.setting WHERE settingname = @Name", "@Name", name));
            Assert.Equal("evening", Groups.GetStringSetting(groupId, settingId, null));
            Assert.Equal(string.Empty, Groups.GetStringSetting(groupId + 1, settingId, null));

            Groups.UpdateSetting(groupId, settingId, null, null);
            Assert.Equal(string.Empty, Groups.GetStringSetting(groupId, null, name));
        }

        [Fact]
        public void ComputerSettingIsStoredAndReadBack()
        {
            int computerId = TestDb.NewComputer(TestDb.NewAccount(), 0, "PC-3");
            Assert.Null(Computer.GetComputerSetting(computerId, "ScreenshotInterval"));

            Computer.UpdateComputerSetting(computerId, "ScreenshotInterval", 30);
            Computer.UpdateComputerSetting(SqlConfiguration.DefaultConnectionString, computerId, "Label", "front desk");
            Assert.Equal("30", Computer.GetComputerSetting(computerId, "ScreenshotInterval"));
            Assert.Equal("front desk", Computer.GetComputerSetting(SqlConfiguration.DefaultConnectionString, computerId, "label"));

            Computer.UpdateComputerSetting(computerId, "Label", DBNull.Value);
            Assert.Equal(DBNull.Value, Computer.GetComputerSetting(computerId, "Label"));
        }

        [Fact]
        public void DataReadyNotificationsAreOnUnlessTurnedOff()
        {
            string conn = SqlConfiguration.DefaultConnectionString;
            int computerId = TestDb.NewComputer(TestDb.NewAccount(), 0, "iPhone");
            Assert.True(Computer.GetiOSDataReadyNotificationStatus(conn, computerId));

            Computer.UpdateComputerSetting(computerId, "iOSDataReadyNotificationEnabled", false);
            Assert.False(Computer.GetiOSDataReadyNotificationStatus(conn, computerId));
            Computer.UpdateComputerSetting(computerId, "iOSDataReadyNotificationEnabled", true);
            Assert.True(Computer.GetiOSDataReadyNotificationStatus(conn, computerId));
            Assert.False(Computer.GetiOSDataReadyNotificationStatus(conn, -computerId));
        }
    }
}
