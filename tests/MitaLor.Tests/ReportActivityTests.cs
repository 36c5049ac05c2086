using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using MitaLor.Reporting;
using Priretia.Entities.Account;
using Priretia.Entities.Notifications;
using Priretia.Entities.Reporting;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// Activity reports computed from captured activity (sel_ActivitySummary, sel_ActivityReportSectionData, sel_IdleTime),
    /// the report sections, and the sections and user-behaviour options stored in report settings.
    /// </summary>
    public class ReportActivityTests
    {
        private static readonly DateTime Start = new DateTime(2026, 3, 2), End = new DateTime(2026, 3, 9);
        private static readonly Guid WebsitesSection = new Guid("a1c7e000-0000-4000-8000-000000000008");
        private static readonly Guid ApplicationsSection = new Guid("a1c7e000-0000-4000-8000-000000000001");

        private int _accountId, _groupId, _alice, _bob;

        /// <summary>
        /// Alice (group 7) on a computer: applications, websites, an e-mail sender, two searches, one item after the
        /// period. Bob on a phone: a mobile e-mail and two calls.
        /// </summary>
        private void Capture()
        {
            _accountId = TestDb.NewAccount();
            _groupId = 7;
            int pc = TestDb.NewComputer(_accountId, _groupId, "PC", 1), phone = TestDb.NewComputer(_accountId, 0, "Phone", 2);
            _alice = TestDb.NewLogon(_accountId, _groupId, "alice");
            _bob = TestDb.NewLogon(_accountId, 0, "bob");
            DateTime day = Start.AddHours(10);
            TestDb.Capture(_accountId, pc, _alice, 6, day, "Word", count: 3);
            TestDb.Capture(_accountId, pc, _alice, 6, day.AddDays(1), "Word", count: 4);
            TestDb.Capture(_accountId, pc, _alice, 6, day, "Excel", count: 5);
            TestDb.Capture(_accountId, pc, _alice, 6, day, "Paint");
            TestDb.Capture(_accountId, pc, _alice, 6, End, "Paint", count: 100);
            TestDb.Capture(_accountId, pc, _alice, 4, day, "facebook.com", "Social Networking", count: 2);
            TestDb.Capture(_accountId, pc, _alice, 4, day, "news.com", "News", count: 6);
            TestDb.Capture(_accountId, pc, _alice, 1, day, null, detail: "boss@example.com", count: 2);
            TestDb.Capture(_accountId, pc, _alice, 1001, day, "cats");
            TestDb.Capture(_accountId, pc, _alice, 1001, day.AddHours(2), "dogs");
            TestDb.Capture(_accountId, phone, _bob, 1, day, null, detail: "mom@example.com");
            TestDb.Capture(_accountId, phone, _bob, 10, day, null, detail: "555-0100");
            TestDb.Capture(_accountId, phone, _bob, 10, day.AddHours(1), null, detail: "555-0100");
        }

        private List<ActivitySummary> Summaries(int? groupId = null, List<int> logonIds = null, IEnumerable<Guid> sections = null, bool byLogon = true)
        {
            return UserActivity.SelectActivitySummary(_accountId, groupId, Start, End, 2, null, byLogon, sections, logonIds);
        }

        [Fact]
        public void ActivitySummaryComputesEachUsersTopItemsAndTotals()
        {
            Capture();
            List<ActivitySummary> summaries = Summaries();

            Assert.Equal(new[] { "alice", "bob" }, summaries.Select(s => s.LogonName));
            ActivitySummary alice = summaries[0], bob = summaries[1];
            Assert.Equal(ComputerType.Computer, alice.ComputerType);
            Assert.Equal(new[] { "Word:7", "Excel:5" }, alice.MostUsedApplications.Select(p => p.Key + ":" + p.Value));
            Assert.Equal(new[] { "news.com:6", "facebook.com:2" }, alice.MostVisitedWebsites.Select(p => p.Key + ":" + p.Value));
            Assert.Equal(new[] { "facebook.com:2" }, alice.SocialNetworkingVisits.Select(p => p.Key + ":" + p.Value));
            Assert.Equal(new[] { "boss@example.com:2" }, alice.MostFrequentEmailSenders.Select(p => p.Key + ":" + p.Value));
            Assert.Equal(new[] { "dogs", "cats" }, alice.MostRecentlySearchedTerms.Select(p => p.Key));
            Assert.Equal(new[] { 2, 0, 0 }, new[] { alice.TotalEmails, alice.TotalMobileEmails, alice.TotalCalls });
            ActivitySummary sent;
            using (MemoryStream stream = new MemoryStream())
            {
                DataContractSerializer serializer = new DataContractSerializer(typeof(ActivitySummary));
                serializer.WriteObject(stream, alice);
                stream.Position = 0;
                sent = (ActivitySummary)serializer.ReadObject(stream);
            }
            Assert.Equal(new object[] { "alice", ComputerType.Computer, 2 }, new object[] { sent.LogonName, sent.ComputerType, sent.TotalEmails });
            Assert.Equal(alice.MostUsedApplications, sent.MostUsedApplications);

            Assert.Equal(ComputerType.MobileDevice, bob.ComputerType);
            Assert.Equal(new[] { 0, 1, 2 }, new[] { bob.TotalEmails, bob.TotalMobileEmails, bob.TotalCalls });
            Assert.Equal(new[] { "555-0100:2" }, bob.MostFrequentCallParticipants.Select(p => p.Key + ":" + p.Value));
            Assert.Empty(bob.MostUsedApplications);
        }

        [Fact]
        public void ActivitySummaryNarrowsByGroupLogonsAndSectionsAndGroupsByComputer()
        {
            Capture();

            Assert.Equal(new[] { "alice" }, Summaries(groupId: _groupId).Select(s => s.LogonName));
            Assert.Equal(new[] { "bob" }, Summaries(logonIds: new List<int> { _bob }).Select(s => s.LogonName));

            ActivitySummary onlyApplications = Summaries(sections: new[] { ApplicationsSection }).Single();
            Assert.Equal(2, onlyApplications.MostUsedApplications.Count);
            Assert.Empty(onlyApplications.MostVisitedWebsites);
            Assert.Empty(Summaries(sections: new Guid[0]));

            Assert.Equal(new[] { "PC", "Phone" }, Summaries(byLogon: false).Select(s => s.LogonName));
        }

        [Fact]
        public void ReportSectionDataIsTheSectionsRowsForTheUserOrGroup()
        {
            Capture();

            ActivityReportSectionData byUser = UserActivity.SelectReportSectionDataByUser(_accountId, WebsitesSection, Start, End, _alice);
            Assert.Equal("/images/reports/websites.png", byUser.IconURL);
            Assert.NotEmpty(byUser.ReportDescription);
            Assert.Equal(new[] { "news.com:6", "facebook.com:2" }, byUser.ReportData.Rows.Cast<DataRow>().Select(r => r["Item"] + ":" + r["Count"]));

            Assert.Equal(2, UserActivity.SelectReportSectionDataByActivity(_accountId, WebsitesSection, Start, End, _groupId, null, null).ReportData.Rows.Count);
            Assert.Equal(0, UserActivity.SelectReportSectionDataByActivity(_accountId, WebsitesSection, Start, End, 0, null, _bob.ToString()).ReportData.Rows.Count);
            Assert.Equal(0, UserActivity.SelectReportSectionDataByUser(_accountId, Guid.NewGuid(), Start, End, _alice).ReportData.Rows.Count);
        }

        [Fact]
        public void ReportSectionsAndTheSectionsChosenInReportSettings()
        {
            int accountId = TestDb.NewAccount();
            Assert.Empty(UserActivity.SelectReportSections(accountId, ReportType.Activity));
            TestDb.NewComputer(accountId, 0, "pc", (int)ComputerType.Computer);
            List<ActivityReportSection> sections = UserActivity.SelectReportSections(accountId, ReportType.Activity);
            ActivityReportSection websites = sections.Single(s => s.Guid == WebsitesSection);
            Assert.Equal(new object[] { "MostVisitedWebsites", 10, ComputerType.Computer }, new object[] { websites.StoredProc, websites.RecordLimit, websites.ComputerType });
            // The sections for all devices come with the computer's own; the mobile devices' do not.
            Assert.Contains(sections, s => s.ComputerType == ComputerType.All);
            Assert.DoesNotContain(sections, s => s.ComputerType == ComputerType.MobileDevice);
            Assert.Empty(UserActivity.SelectReportSections(accountId, ReportType.Summary));

            Guid activity = TestDb.NewReportSetting(accountId, NotificationSettingType.UserActivity, "<report><activityreportsection id=\"" + WebsitesSection + "\"/></report>");
            Assert.Equal(new[] { "Most Visited Websites" }, UserActivity.SelectNotificationReportSections(activity.ToString()).Select(s => s.Title));
            Guid summary = TestDb.NewReportSetting(accountId, NotificationSettingType.SummaryUser, "<report><recordeddatasection id=\"Website\" computertype=\"Computer\"/></report>");
            Priretia.Entities.Monitors.DataViewEntity view = Summary.SelectNotificationReportSections(summary.ToString()).Single();
            Assert.Equal(new object[] { Priretia.Entities.Monitors.DataView.Website, ComputerType.Computer }, new object[] { view.DataView, view.ComputerType });
        }

        [Fact]
        public void IdleMinutesCountOnlyTheWorkingHoursOfTheChosenDays()
        {
            int accountId = TestDb.NewAccount();
            int pc = TestDb.NewComputer(accountId, 0, "PC", 1);
            int alice = TestDb.NewLogon(accountId, 0, "alice"), bob = TestDb.NewLogon(accountId, 0, "bob");
            TestDb.Capture(accountId, pc, alice, 18, Start.AddHours(8.5), null, durationSeconds: 3600);      // Monday, 30 minutes after 9:00
            TestDb.Capture(accountId, pc, alice, 18, Start.AddDays(5).AddHours(10), null, durationSeconds: 600); // Saturday
            TestDb.Capture(accountId, pc, bob, 18, Start.AddDays(1).AddHours(12), null, durationSeconds: 90);
            TestDb.Capture(accountId, pc, bob, 18, Start.AddHours(18), null, durationSeconds: 600);          // after hours
            DateTime nine = new DateTime(1900, 1, 1, 9, 0, 0), five = new DateTime(1900, 1, 1, 17, 0, 0);
            Func<List<IdleTimeReportResult>, string> text = list => string.Join(",", list.Select(r => r.LogonName + ":" + r.IdleMinutes));

            Assert.Equal("alice:30,bob:1", text(Reporting.IdleTime.GetIdleTimeResults(accountId, null, null, Start, End, nine, five, true, true, true, true, true, false, false)));
            Assert.Equal("alice:40,bob:1", text(Reporting.IdleTime.GetIdleTimeResults(accountId, null, null, Start, End, nine, five, true, true, true, true, true, true, false)));
            Assert.Equal("bob:1", text(Reporting.IdleTime.GetIdleTimeResults(accountId, null, bob.ToString(), Start, End, nine, five, true, true, true, true, true, true, true)));
            Assert.Empty(Reporting.IdleTime.GetIdleTimeResults(accountId, null, null, Start, End, nine, five, false, false, false, false, false, false, false));
        }

        [Fact]
        public void UserBehaviorOptionsAreReadBackWithTheirSetting()
        {
            int accountId = TestDb.NewAccount();
            Guid option = Guid.NewGuid();
            Guid report = TestDb.NewReportSetting(accountId, NotificationSettingType.UserBehaviorReport, "<userbehavior><option id=\"" + option + "\" selectvalue=\"3\"/></userbehavior>");
            Guid frequency = TestDb.NewReportSetting(accountId, NotificationSettingType.UserBehaviorFrequency, "<userbehaviorfrequency><option id=\"" + option + "\" operator=\"&gt;=\" value=\"5\" selectvalue=\"2\"/></userbehaviorfrequency>");

            NotificationUserBehaviorReportOption chosen = ((UserBehaviorReportNotificationSetting)Notifications.SelectNotificationSetting(report)).UserBehaviorReports.Single();
            Assert.Equal(new object[] { option, 3 }, new object[] { chosen.NotificationTypeOptionId, chosen.SelectValue });
            NotificationUserBehaviorFrequencyOption rule = ((UserBehaviorFrequencyNotificationSetting)Notifications.SelectNotificationSetting(frequency)).UserBehaviorFrequencies.Single();
            Assert.Equal(new object[] { option, ">=", 5, 2 }, new object[] { rule.NotificationTypeOptionId, rule.Operator, rule.Value, rule.SelectValue });
            Assert.Empty(UserBehavior.SelectNotificationUserBehaviorFrequencies(report.ToString()));
        }
    }
}
