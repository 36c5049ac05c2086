using System;
using System.Collections.Generic;
using System.Linq;
using MitaLor.Reporting;
using Priretia.Entities.Notifications;
using Priretia.Entities.Reporting;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// Stored reports (ins_upd_Report, sel_Report, del_Report), a setting's report type and advanced conditions.
    /// </summary>
    public class ReportTests
    {
        private static ReportRawEntity Single(int accountId, Guid guid)
        {
            return Report.SelectReport(accountId, 0, guid, null, null, null, null, null, null).Single();
        }

        [Fact]
        public void InsertedReportIsUpdatedWithItsFileAndReadBack()
        {
            int accountId = TestDb.NewAccount();
            int userId = TestDb.NewUser(accountId);
            Guid guid = Guid.NewGuid(), notificationGuid = Guid.NewGuid();
            Report.InsertReport(accountId, userId, guid, notificationGuid, "Weekly", ReportType.Activity, ReportRenderingFormat.Excel, "<criteria/>", ReportStatus.Pending);

            ReportRawEntity pending = Single(accountId, guid);
            Assert.Equal("Weekly", pending.ReportName);
            Assert.Equal(ReportStatus.Pending, pending.ReportStatus);
            Assert.Null(pending.FileName);
            Assert.Equal(int.MinValue, pending.StorageLocationId);

            Report.UpdateReport(guid, 1, "weekly.xlsx", 2048, ReportStatus.Completed, "done");
            ReportRawEntity done = Single(accountId, guid);
            Assert.Equal(new object[] { userId, ReportType.Activity, ReportRenderingFormat.Excel, "<criteria/>", 1, "weekly.xlsx", 2048L, ReportStatus.Completed, "done", "/var/lib/mitalor/reports" },
                new object[] { done.UserId, done.ReportType, done.ReportRenderingFormat, done.Criteria, done.StorageLocationId, done.FileName, done.DataSize, done.ReportStatus, done.SystemMessage, done.StorageLocationBasePath });
            Assert.StartsWith("user-", done.UserName);

            // An update without file details changes the status only.
            Report.UpdateReport(guid, 0, null, 0, ReportStatus.Exception, null);
            ReportRawEntity failed = Single(accountId, guid);
            Assert.Equal(ReportStatus.Exception, failed.ReportStatus);
            Assert.Equal("weekly.xlsx", failed.FileName);
        }

        [Fact]
        public void SelectReportAppliesEachFilterGiven()
        {
            int accountId = TestDb.NewAccount();
            int userId = TestDb.NewUser(accountId), otherUserId = TestDb.NewUser(accountId);
            Guid a = Guid.NewGuid(), b = Guid.NewGuid(), c = Guid.NewGuid();
            Report.InsertReport(accountId, userId, a, Guid.Empty, "a", ReportType.Activity, ReportRenderingFormat.Pdf, null, ReportStatus.Pending);
            Report.InsertReport(accountId, userId, b, Guid.Empty, "b", ReportType.Summary, ReportRenderingFormat.Excel, null, ReportStatus.Completed);
            Report.InsertReport(accountId, otherUserId, c, Guid.Empty, "c", ReportType.IdleTime, ReportRenderingFormat.Pdf, null, ReportStatus.Pending);

            Func<List<ReportRawEntity>, string> names = list => string.Join(",", list.Select(r => r.ReportName).OrderBy(n => n));
            Assert.Equal("a,b,c", names(Report.SelectReport(accountId, 0, null, null, null, null, null, null, null)));
            Assert.Equal("a,b", names(Report.SelectReport(accountId, userId, null, null, null, null, null, null, null)));
            Assert.Equal("b", names(Report.SelectReport(accountId, 0, null, null, null, ReportType.Summary, null, null, null)));
            Assert.Equal("b", names(Report.SelectReport(accountId, 0, null, null, null, null, ReportRenderingFormat.Excel, null, null)));
            Assert.Equal("a,c", names(Report.SelectReport(accountId, 0, null, null, null, null, null, ReportStatus.Pending, null)));
            Assert.Equal("a,c", names(Report.SelectReport(accountId, 0, null, null, null, null, null, null, (int)ReportType.Activity + "," + (int)ReportType.IdleTime)));
            Assert.Equal("a,b,c", names(Report.SelectReport(accountId, 0, null, DateTime.UtcNow.AddHours(-1), DateTime.UtcNow.AddHours(1), null, null, null, null)));
            Assert.Empty(Report.SelectReport(accountId, 0, null, DateTime.UtcNow.AddHours(1), null, null, null, null, null));
            Assert.Empty(Report.SelectReport(accountId, 0, null, null, DateTime.UtcNow.AddHours(-1), null, null, null, null));
        }

        [Fact]
        public void DeleteReportRemovesOnlyTheAccountsOwnReport()
        {
            int accountId = TestDb.NewAccount(), otherAccountId = TestDb.NewAccount();
            Guid guid = Guid.NewGuid();
            Report.InsertReport(accountId, 0, guid, Guid.Empty, "mine", ReportType.Activity, ReportRenderingFormat.Pdf, null, ReportStatus.Pending);

            Report.DeleteReport(otherAccountId, guid);
            Assert.Single(Report.SelectReport(accountId, 0, guid, null, null, null, null, null, null));
            Report.DeleteReport(accountId, guid);
            Assert.Empty(Report.SelectReport(accountId, 0, guid, null, null, null, null, null, null));
        }

        [Fact]
        public void SelectReportTypeReadsTheSettingsReportTypeOrFallsBack()
        {
            int accountId = TestDb.NewAccount();
            Guid export = TestDb.NewReportSetting(accountId, NotificationSettingType.Export, "<export reporttype=\"5\" from=\"2026-01-01\"/>");
            Guid plain = TestDb.NewReportSetting(accountId, NotificationSettingType.Export, "<export/>");

            Assert.Equal(ReportType.User, Report.SelectReportType(export));
            Assert.Equal(ReportType.WebsiteEventActivity, Report.SelectReportType(plain));
            Assert.Equal(ReportType.WebsiteEventActivity, Report.SelectReportType(Guid.NewGuid()));
        }

        [Fact]
        public void AdvancedConditionsAreTheStoredJson()
        {
            int accountId = TestDb.NewAccount();
            string json = "{\"conditions\":[{\"field\":\"DomainName\",\"value\":\"example.com\"}]}";
            Guid guid = TestDb.NewReportSetting(accountId, NotificationSettingType.Advanced, null, json);

            Assert.Equal(json, Advanced.SelectNotificationConditions(guid.ToString()));
            Assert.Equal(string.Empty, Advanced.SelectNotificationConditions(Guid.NewGuid().ToString()));
        }
    }
}
