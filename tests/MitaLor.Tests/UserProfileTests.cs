using System;
using AwarenessTechnologies.WebWatcher;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// User profiles (ins_upd_UserProfile and sel_UserProfile) through UserProfile, RecordedDataProfile and
    /// UserSettingProfile, against the SQL Server stand-in.
    /// </summary>
    public class UserProfileTests
    {
        [Fact]
        public void RecordedDataProfileIsSavedAndReadBackUnderItsOwnName()
        {
            int userId = TestDb.NewUser(TestDb.NewAccount(), "grid-" + Guid.NewGuid());
            RecordedDataProfile profile = new UserProfile(ProfileType.RecordedData).RecordedData(userId);
            DataTypeProfile emails = profile[RecordedDataView.Emails];
            emails.Sort.Column = "Subject";
            emails.Sort.Ascending = false;
            emails.VisibleColumns.Remove("BookmarkId");
            emails.GroupingInformation.CurrentGrouping = Grouping.CaptureDate;
            profile.saveProfile();
            Assert.False(profile.Changed);

            DataTypeProfile loaded = new UserProfile(ProfileType.RecordedData).RecordedData(userId)[RecordedDataView.Emails];
            Assert.Equal(new object[] { "Subject", false, Grouping.CaptureDate }, new object[] { loaded.Sort.Column, loaded.Sort.Ascending, loaded.GroupingInformation.CurrentGrouping });
            Assert.DoesNotContain("BookmarkId", loaded.VisibleColumns);
            // The notification grids are a profile of their own.
            Assert.NotEqual("Subject", new UserProfile(ProfileType.Notification).RecordedData(userId)[RecordedDataView.Emails].Sort.Column);
        }

        [Fact]
        public void UserSettingIsSavedOnlyWhenSetAndReadBack()
        {
            int userId = TestDb.NewUser(TestDb.NewAccount(), "rows-" + Guid.NewGuid());
            UserSettingProfile setting = new UserProfile(ProfileType.UserSetting).UserSetting(userId);
            Assert.Equal(0, setting.getNumRecords());
            setting.saveUserSetting();
            Assert.Equal(0L, TestDb.Sql("SELECT count(*) FROM dbo.userprofile WHERE userid = @Id", "@Id", userId));

            setting.setNumRecords(25);
            setting.saveUserSetting();
            Assert.Equal(25, new UserProfile(ProfileType.UserSetting).UserSetting(userId).getNumRecords());
        }
    }
}
