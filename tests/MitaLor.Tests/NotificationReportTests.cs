using System;
using System.Linq;
using Priretia.Entities.Notifications;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// What the notifications report (alert words, website summaries, dead agents, the online-activity summary), read
    /// through MitaLor.Notifications from captured activity made with plain SQL against the SQL Server stand-in.
    /// </summary>
    public class NotificationReportTests
    {
        private static Guid Capture(int accountId, int computerId, int logonId, int dataTypeId, string name, string category, string detail,
            int? direction, int duration, DateTime captured, int count)
        {
            return (Guid)NotificationSettingTests.Sql("INSERT INTO dbo.activityevent (accountid, computerid, logonid, datatypeid, name, category, detail, direction, "
                + "durationseconds, capturetimestamp, count) VALUES (@A, @C, @L, @T, @N, @G, @D, @Dir, @S, @At, @Count) RETURNING dataguid",
                "@A", accountId, "@C", computerId, "@L", logonId, "@T", dataTypeId, "@N", name, "@G", (object)category ?? DBNull.Value,
                "@D", (object)detail ?? DBNull.Value, "@Dir", (object)direction ?? DBNull.Value, "@S", duration, "@At", captured, "@Count", count);
        }

        private static int NewComputer(int accountId, string name, DateTime? lastCheckIn)
        {
            return (int)NotificationSettingTests.Sql("INSERT INTO dbo.computer (accountid, computername, lastcheckintimestamp, utcoffset) VALUES (@A, @N, @T, -300) RETURNING computerid",
                "@A", accountId, "@N", name, "@T", (object)lastCheckIn ?? DBNull.Value);
        }

        private static string Items(params Guid[] guids)
        {
            return "<root>" + string.Concat(guids.Select(g => "<item guid=\"" + g + "\" />")) + "</root>";
        }

        [Fact]
        public void AlertWordsAndWebsitesAreReportedForTheListedItems()
        {
            int accountId = NotificationSettingTests.NewAccount();
            int computerId = NewComputer(accountId, "PC1", null);
            int logonId = (int)NotificationSettingTests.Sql("INSERT INTO dbo.logon (accountid, logonname) VALUES (@A, 'kid') RETURNING logonid", "@A", accountId);
            DateTime at = new DateTime(2024, 6, 1, 10, 0, 0);
            Guid first = Capture(accountId, computerId, logonId, 4, "example.com", "News", "Front page", null, 30, at, 1);
            Guid second = Capture(accountId, computerId, logonId, 4, "example.com", "News", "Sports", null, 12, at.AddMinutes(5), 1);
            Guid word = Capture(accountId, computerId, logonId, 3, "fight", "Bullying", null, null, 0, at, 2);

            WebsiteSummary summary = Notifications.SelectWebsiteSummaryNotification(Items(first, second)).Single();
            Assert.Equal(new object[] { "example.com", "News", 2, 42, "PC1", "kid" },
                new object[] { summary.WebsiteDomainName, summary.WebsiteCategoryName, summary.Visits, summary.Duration, summary.ComputerName, summary.LogonName });
            Assert.Equal(new[] { "Front page@" + at, "Sports@" + at.AddMinutes(5) },
                Notifications.SelectWebsiteSummaryRecordedData(Items(second, first)).Select(r => r.WindowTitle + "@" + r.CaptureTimestamp));
            AlertWord alertWord = Notifications.SelectAlertWordNotification(Items(word)).Single();
            Assert.Equal(new object[] { "fight", "Bullying", "Keystrokes", 2, "PC1" },
                new object[] { alertWord.KeyphraseText, alertWord.KeyphraseGroupName, alertWord.DataType, alertWord.Occurrences, alertWord.ComputerName });

            Assert.Empty(Notifications.SelectAlertWordNotification(Items(Guid.NewGuid())));
            Assert.Empty(Notifications.SelectWebsiteSummaryNotification(null));
        }

        [Fact]
        public void DeadAgentIsReportedOnceWhenLostAndOnceWhenBack()
        {
            int accountId = NotificationSettingTests.NewAccount();
            NotificationSettingTests.Sql("UPDATE dbo.account SET deadagentthreshold = 48, deadagentrecipients = 'it@example.com', connectwisecompanyid = 'CW1' WHERE accountid = @A", "@A", accountId);
            int lost = NewComputer(accountId, "Old PC", DateTime.UtcNow.AddDays(-5));
            NewComputer(accountId, "New PC", DateTime.UtcNow);
            int quietAccount = NotificationSettingTests.NewAccount();
            NotificationSettingTests.Sql("UPDATE dbo.account SET deadagentthreshold = 48 WHERE accountid = @A", "@A", quietAccount);
            NewComputer(quietAccount, "Unwatched", DateTime.UtcNow.AddDays(-5));

            var notifications = Notifications.SelectDeadAgentNotifications();
            DeadAgentNotification notification = notifications.Single(n => n.AccountId == accountId);
            Assert.Equal(new object[] { "it@example.com", "CW1" }, new object[] { notification.Recipients, notification.ConnectWiseCompanyId });
            DeadAgent agent = notification.DeadAgents.Single();
            Assert.Equal(new object[] { lost, "Old PC", 2, DeadAgentStatus.Lost, -300 }, new object[] { agent.Id, agent.Name, agent.Threshold, agent.Status, agent.UtcOffset });
            Assert.DoesNotContain(notifications, n => n.AccountId == quietAccount);
            Assert.DoesNotContain(Notifications.SelectDeadAgentNotifications(), n => n.AccountId == accountId);

            NotificationSettingTests.Sql("UPDATE dbo.computer SET lastcheckintimestamp = @T WHERE computerid = @C", "@T", DateTime.UtcNow, "@C", lost);
            Assert.Equal(DeadAgentStatus.Reconnected, Notifications.SelectDeadAgentNotifications().Single(n => n.AccountId == accountId).DeadAgents.Single().Status);
        }

        [Fact]
        public void OnlineActivitySummaryCountsTheWindowAndIsLogged()
        {
            int accountId = NotificationSettingTests.NewAccount();
            NotificationSettingTests.Sql("UPDATE dbo.account SET summaryonlineactivityenabled = true, timezoneid = 'Tokyo Standard Time' WHERE accountid = @A", "@A", accountId);
            NotificationSettingTests.Sql("INSERT INTO dbo.keyphrasegroup (accountid, keyphrasegroupname) VALUES (@A, 'Drugs')", "@A", accountId);
            int computerId = NewComputer(accountId, "Phone", null);
            DateTime start = new DateTime(2024, 7, 1), at = start.AddHours(3);
            Capture(accountId, computerId, 0, 9, "Mom", null, "hi", 1, 0, at, 2);
            Capture(accountId, computerId, 0, 9, "Mom", null, "ok", 2, 0, at, 1);
            Capture(accountId, computerId, 0, 10, "Dad", null, null, 1, 60, at, 1);
            Capture(accountId, computerId, 0, 10, "Bob", null, null, 2, 60, at, 1);
            Capture(accountId, computerId, 0, 11, "camera", null, null, null, 0, at, 3);
            Capture(accountId, computerId, 0, 4, "a.com", "News", null, null, 5, at, 1);
            Capture(accountId, computerId, 0, 4, "a.com", "News", null, null, 5, at, 1);
            Capture(accountId, computerId, 0, 4, "b.com", "Drugs", null, null, 5, at, 1);
            Capture(accountId, computerId, 0, 1001, "homework", null, null, null, 0, at, 1);
            Capture(accountId, computerId, 0, 4, "late.com", null, null, null, 5, start.AddDays(1), 1);

            Assert.Equal("Tokyo Standard Time", Notifications.SelectSummaryOnlineActivityAccountTimeZones().Single(a => a.AccountId == accountId).TimeZone);
            SummaryOnlineActivity activity = Notifications.SelectAccountSummaryOnlineActivityNotification(accountId, start.AddHours(9), start.AddHours(33), start, start.AddDays(1)).Single();
            Assert.Equal(new[] { 2, 1, 2, 1, 1, 3, 2, 1, 1 }, new[] { activity.Received, activity.Sent, activity.CallTotal, activity.Incoming, activity.Outgoing,
                activity.PhotoTotal, activity.SitesVisited, activity.Searches, activity.AlertWordTotal });
            Assert.Equal("Pat", activity.FirstName);

            Guid run = Guid.NewGuid();
            Notifications.InsertSummaryOnlineActivityNotificationHistory(Guid.NewGuid(), SummaryOnlineActivityNotificationStatus.Notified, accountId, activity.Email,
                activity.FirstName, activity.LastName, 2, 1, 3, 1, 1, 2, 2, 1, 1, null, run);
            Assert.Equal("2:Pat:", NotificationSettingTests.Sql("SELECT summaryonlineactivitynotificationstatusid || ':' || firstname || ':' || coalesce(message, '') "
                + "FROM dbo.summaryonlineactivitynotificationhistory WHERE runguid = @R AND photototal = 3", "@R", run));
        }
    }
}
