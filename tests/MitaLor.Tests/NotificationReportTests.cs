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
        private static string Items(params Guid[] guids)
        {
            return "<root>" + string.Concat(guids.Select(g => "<item guid=\"" + g + "\" />")) + "</root>";
        }

        [Fact]
        public void AlertWordsAndWebsitesAreReportedForTheListedItems()
        {
            int accountId = TestDb.NewAccount("Pat", "UTC");
            int computerId = TestDb.NewComputer(accountId, 0, "PC1", utcOffset: -300);
            int logonId = TestDb.NewLogon(accountId, 0, "kid");
            DateTime at = new DateTime(2024, 6, 1, 10, 0, 0);
            Guid first = TestDb.Capture(accountId, computerId, logonId, 4, at, "example.com", "News", "Front page", 1, 30);
            Guid second = TestDb.Capture(accountId, computerId, logonId, 4, at.AddMinutes(5), "example.com", "News", "Sports", 1, 12);
            Guid word = TestDb.Capture(accountId, computerId, logonId, 3, at, "fight", "Bullying", null, 2, 0);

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
            int accountId = TestDb.NewAccount("Pat", "UTC");
            TestDb.Sql("UPDATE dbo.account SET deadagentthreshold = 48, deadagentrecipients = 'it@example.com', connectwisecompanyid = 'CW1' WHERE accountid = @A", "@A", accountId);
            int lost = TestDb.NewComputer(accountId, 0, "Old PC", lastCheckIn: DateTime.UtcNow.AddDays(-5), utcOffset: -300);
            TestDb.NewComputer(accountId, 0, "New PC", lastCheckIn: DateTime.UtcNow, utcOffset: -300);
            int quietAccount = TestDb.NewAccount("Pat", "UTC");
            TestDb.Sql("UPDATE dbo.account SET deadagentthreshold = 48 WHERE accountid = @A", "@A", quietAccount);
            TestDb.NewComputer(quietAccount, 0, "Unwatched", lastCheckIn: DateTime.UtcNow.AddDays(-5), utcOffset: -300);

            var notifications = Notifications.SelectDeadAgentNotifications();
            DeadAgentNotification notification = notifications.Single(n => n.AccountId == accountId);
            Assert.Equal(new object[] { "it@example.com", "CW1" }, new object[] { notification.Recipients, notification.ConnectWiseCompanyId });
            DeadAgent agent = notification.DeadAgents.Single();
            Assert.Equal(new object[] { lost, "Old PC", 2, DeadAgentStatus.Lost, -300 }, new object[] { agent.Id, agent.Name, agent.Threshold, agent.Status, agent.UtcOffset });
            Assert.DoesNotContain(notifications, n => n.AccountId == quietAccount);
            Assert.DoesNotContain(Notifications.SelectDeadAgentNotifications(), n => n.AccountId == accountId);

            TestDb.Sql("UPDATE dbo.computer SET lastcheckintimestamp = @T WHERE computerid = @C", "@T", DateTime.UtcNow, "@C", lost);
            Assert.Equal(DeadAgentStatus.Reconnected, Notifications.SelectDeadAgentNotifications().Single(n => n.AccountId == accountId).DeadAgents.Single().Status);
        }

        [Fact]
        public void OnlineActivitySummaryCountsTheWindowAndIsLogged()
        {
            int accountId = TestDb.NewAccount("Pat", "UTC");
            TestDb.Sql("UPDATE dbo.account SET summaryonlineactivityenabled = true, timezoneid = 'Tokyo Standard Time' WHERE accountid = @A", "@A", accountId);
            TestDb.Sql("INSERT INTO dbo.keyphrasegroup (accountid, keyphrasegroupname) VALUES (@A, 'Drugs')", "@A", accountId);
            int computerId = TestDb.NewComputer(accountId, 0, "Phone", utcOffset: -300);
            DateTime start = new DateTime(2024, 7, 1), at = start.AddHours(3);
            TestDb.Capture(accountId, computerId, 0, 9, at, "Mom", null, "hi", 2, 0, 1);
            TestDb.Capture(accountId, computerId, 0, 9, at, "Mom", null, "ok", 1, 0, 2);
            TestDb.Capture(accountId, computerId, 0, 10, at, "Dad", null, null, 1, 60, 1);
            TestDb.Capture(accountId, computerId, 0, 10, at, "Bob", null, null, 1, 60, 2);
            TestDb.Capture(accountId, computerId, 0, 11, at, "camera", null, null, 3, 0);
            TestDb.Capture(accountId, computerId, 0, 4, at, "a.com", "News", null, 1, 5);
            TestDb.Capture(accountId, computerId, 0, 4, at, "a.com", "News", null, 1, 5);
            TestDb.Capture(accountId, computerId, 0, 4, at, "b.com", "Drugs", null, 1, 5);
            TestDb.Capture(accountId, computerId, 0, 1001, at, "homework", null, null, 1, 0);
            TestDb.Capture(accountId, computerId, 0, 4, start.AddDays(1), "late.com", null, null, 1, 5);

            Assert.Equal("Tokyo Standard Time", Notifications.SelectSummaryOnlineActivityAccountTimeZones().Single(a => a.AccountId == accountId).TimeZone);
            SummaryOnlineActivity activity = Notifications.SelectAccountSummaryOnlineActivityNotification(accountId, start.AddHours(9), start.AddHours(33), start, start.AddDays(1)).Single();
            Assert.Equal(new[] { 2, 1, 2, 1, 1, 3, 2, 1, 1 }, new[] { activity.Received, activity.Sent, activity.CallTotal, activity.Incoming, activity.Outgoing,
                activity.PhotoTotal, activity.SitesVisited, activity.Searches, activity.AlertWordTotal });
            Assert.Equal("Pat", activity.FirstName);

            Guid run = Guid.NewGuid();
            Notifications.InsertSummaryOnlineActivityNotificationHistory(Guid.NewGuid(), SummaryOnlineActivityNotificationStatus.Notified, accountId, activity.Email,
                activity.FirstName, activity.LastName, 2, 1, 3, 1, 1, 2, 2, 1, 1, null, run);
            Assert.Equal("2:Pat:", TestDb.Sql("SELECT summaryonlineactivitynotificationstatusid || ':' || firstname || ':' || coalesce(message, '') "
                + "FROM dbo.summaryonlineactivitynotificationhistory WHERE runguid = @R AND photototal = 3", "@R", run));
        }
    }
}
