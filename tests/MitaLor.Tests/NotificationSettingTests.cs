using System;
using System.Collections.Generic;
using System.Linq;
using Priretia.Entities;
using Priretia.Entities.Account;
using Priretia.Entities.Monitors;
using Priretia.Entities.Notifications;
using Priretia.Entities.Reporting;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// Notification settings stored through MitaLor.Notifications and read back whole, and the option lists of the
    /// setting editor, run against the SQL Server stand-in. Each test makes its own account and rows.
    /// </summary>
    public class NotificationSettingTests
    {
        private static Guid Insert(int accountId, NotificationSettingType type, string settingsXml, string xml, params NotificationRecipient[] recipients)
        {
            return Notifications.InsertNotificationSetting("Setting " + type, NotificationDeliveryMethod.Smtp, NotificationFrequency.Daily, type,
                NotificationPriority.Normal, NotificationFileType.PDF, true, settingsXml, xml, xml, xml, xml, null, xml, xml, xml,
                recipients.ToList(), 7, accountId, null);
        }

        [Fact]
        public void SettingIsStoredWithRecipientsGroupsAndLogonsAndReadBackWhole()
        {
            int accountId = TestDb.NewAccount("Pat", "UTC");
            int groupId = TestDb.NewGroup(accountId, "Sales");
            int logonId = TestDb.NewLogon(accountId, groupId, "bob");
            string settings = string.Format("<root><group id=\"{0}\" /><logon id=\"{1}\" /></root>", groupId, logonId);
            string export = "<export reporttype=\"Summary\" seperate=\"1\" from=\"2024-01-02\" to=\"2024-02-03\"><recordeddatasection id=\"Website\" computertype=\"Computer\" /></export>";

            Guid guid = Notifications.InsertNotificationSetting("Weekly export", NotificationDeliveryMethod.Smtp, NotificationFrequency.Weekly,
                NotificationSettingType.Export, NotificationPriority.High, NotificationFileType.Excel, true, settings, null, export, null, null, null,
                null, null, null, new List<NotificationRecipient> { new NotificationRecipient("boss@example.com", "Boss") }, 7, accountId, "Pacific Standard Time");

            ExportNotificationSetting setting = (ExportNotificationSetting)Notifications.SelectNotificationSetting(guid);
            Assert.Equal(new object[] { "Weekly export", accountId, NotificationFrequency.Weekly, NotificationPriority.High, NotificationFileType.Excel, "Pacific Standard Time", 7 },
                new object[] { setting.Name, setting.AccountId, setting.Frequency, setting.Priority, setting.FileType, setting.TimeZoneId, setting.CreateByUserId });
            Assert.Equal("Boss", setting.Recipients.Single().Name);
            Assert.Equal(new[] { groupId }, setting.GroupIds);
            Assert.Equal("Sales", setting.Groups.Single().Value);
            Assert.Equal("bob", setting.Logons.Single().Value);
            Assert.Equal(DataView.Website, setting.DataViewEntities.Single().DataView);
            Assert.True(setting.Seperate);
            Assert.Equal(new DateTime(2024, 2, 3), setting.ToDate);
            Assert.Equal(guid, Notifications.SelectNotificationSettings(accountId, NotificationSettingType.Export).Keys.Single());
            Assert.Equal(new DateTime(2024, 1, 2), Notifications.SelectNotificationImmediateDates(guid).FromDate);

            // the time zone left out is the account's own
            Guid other = Insert(accountId, NotificationSettingType.Export, null, null);
            Assert.Equal("UTC", Notifications.SelectNotificationSetting(other).TimeZoneId);
        }

        [Fact]
        public void UpdateKeepsWhatIsNotGivenAndUpsertsRecipientsByAddress()
        {
            int accountId = TestDb.NewAccount("Pat", "UTC");
            Guid guid = Insert(accountId, NotificationSettingType.Export, null, "<export><recordeddatasection id=\"Email\" computertype=\"All\" /></export>",
                new NotificationRecipient("ann@example.com", "Ann"));

            Notifications.UpdateNotificationSetting(guid, "Renamed", null, NotificationFrequency.Monthly, null, null, null, false, null, null, null, null, null, null,
                null, null, null, new List<NotificationRecipient> { new NotificationRecipient("ANN@example.com", "Annie", 0, false), new NotificationRecipient("cy@example.com", "Cy") },
                8, accountId, null);

            NotificationMetaData meta = Notifications.GetNotifications(accountId, null).Single();
            Assert.Equal(new object[] { "Renamed", (int)NotificationFrequency.Monthly, "Monthly", false, "Export Report", (int)NotificationDeliveryMethod.Smtp, null },
                new object[] { meta.SettingName, meta.FrequencyId, meta.FrequencyName, meta.Enabled, meta.SettingTypeName, meta.DeliveryMethodId, meta.LastSentTimestamp });
            Assert.Equal(new[] { "ann@example.com:Annie:False", "cy@example.com:Cy:True" }, meta.Recipients.Select(r => r.Address + ":" + r.Name + ":" + r.Active));

            // disabled: still read by its guid, with active recipients only and its XML kept, but no longer by account
            ExportNotificationSetting setting = (ExportNotificationSetting)Notifications.SelectNotificationSetting(guid);
            Assert.Equal("cy@example.com", setting.Recipients.Single().Address);
            Assert.Equal(DataView.Email, setting.DataViewEntities.Single().DataView);
            Assert.Empty(Notifications.SelectNotificationSettings(accountId, NotificationSettingType.Export));

            // another account's update does not touch it
            Notifications.UpdateNotificationSetting(guid, "Hijacked", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, 8, TestDb.NewAccount("Pat", "UTC"), null);
            Assert.Equal("Renamed", Notifications.SelectNotificationSetting(guid).Name);

            // an advanced report's new report XML is stored, as on insert
            Guid advanced = Insert(accountId, NotificationSettingType.Advanced, null, "<report from=\"2024-01-01\" />");
            Notifications.UpdateNotificationSetting(advanced, null, null, null, NotificationSettingType.Advanced, null, null, null, null, null, null, null, "<report from=\"2024-05-01\" />",
                null, null, null, null, null, 8, accountId, null);
            Assert.Equal(new DateTime(2024, 5, 1), ((AdvancedReportNotificationSetting)Notifications.SelectNotificationSetting(advanced)).FromDate);
        }

        [Fact]
        public void DeletedSettingIsNoLongerFound()
        {
            int accountId = TestDb.NewAccount("Pat", "UTC");
            Guid guid = Insert(accountId, NotificationSettingType.Export, null, null);
            Notifications.DeleteNotificationSetting(guid);

            Assert.Null(Notifications.SelectNotificationSetting(guid));
            Assert.Empty(Notifications.GetNotifications(accountId, null));
        }

        [Fact]
        public void SettingsAreFilteredByTypeMaskAndIdleTimeIsReadFromItsXml()
        {
            int accountId = TestDb.NewAccount("Pat", "UTC");
            Guid export = Insert(accountId, NotificationSettingType.Export, null, null);
            Guid idle = Insert(accountId, NotificationSettingType.IdleTimeReport, null, "<idletime startminutes=\"480\" endminutes=\"1080\" mon=\"1\" fri=\"true\" />");
            Guid idleDefault = Insert(accountId, NotificationSettingType.IdleTimeReport, null, "<idletime sun=\"1\" />");

            Assert.Equal(new[] { idle, idleDefault }.OrderBy(g => g), Notifications.GetNotifications(accountId, NotificationSettingType.IdleTimeReport).Select(n => n.SettingGuid).OrderBy(g => g));
            Dictionary<Guid, NotificationSetting> both = Notifications.SelectNotificationSettings(accountId, NotificationSettingType.Export | NotificationSettingType.IdleTimeReport);
            Assert.Equal(3, both.Count);
            Assert.IsType<ExportNotificationSetting>(both[export]);

            IdleTime idleTime = ((IdleTimeReportNotificationSetting)both[idle]).IdleTime;
            Assert.Equal(new object[] { 480, 1080, true, false, true }, new object[] { idleTime.StartMinutes, idleTime.EndMinutes, idleTime.Mon, idleTime.Tue, idleTime.Fri });
            IdleTime defaults = Notifications.SelectNotificationIdleTime(idleDefault);
            Assert.Equal(new object[] { 540, 1020, false, true }, new object[] { defaults.StartMinutes, defaults.EndMinutes, defaults.Mon, defaults.Sun });
            Assert.Equal(DateTime.MinValue, Notifications.SelectNotificationImmediateDates(export).FromDate);
        }

        [Fact]
        public void WebsitePolicyDashboardAndReportSettingsCarryTheirOwnLists()
        {
            int accountId = TestDb.NewAccount("Pat", "UTC");
            int parent = TestDb.NewId(), child = TestDb.NewId();
            TestDb.Sql("INSERT INTO dbo.lookupvalue (listname, id, name, parentid, extra) VALUES ('WebsiteBlockCategory', @P, 'Leisure', NULL, 5), ('WebsiteBlockCategory', @C, 'Games', @P, 3)", "@P", parent, "@C", child);
            int severity = (int)TestDb.Sql("SELECT min(policyseverityid) FROM dbo.policyseverity");
            int policyId = (int)TestDb.Sql("INSERT INTO dbo.policy (accountid, policyname, policytypeid, policyseverityid, triggerflags) VALUES (@A, 'No USB', 2, @S, 4) RETURNING policyid", "@A", accountId, "@S", severity);
            // rows of shared lists that other tests list are made where those lists do not show them
            Guid widget = Guid.NewGuid(), section = Guid.NewGuid();
            TestDb.Sql("INSERT INTO dbo.dashboardwidget (dashboardwidgetguid, title, description, dashboardwidgettypename, active) VALUES (@W, 'Top sites', 'Most visited', 'Bar', false)", "@W", widget);
            TestDb.Sql("INSERT INTO dbo.activityreportsection (activityreportsectionguid, reporttypeid, title, storedproc, recordlimit) VALUES (@S, 0, 'Top logons', 'rpt_TopLogons', 25)", "@S", section);

            Guid website = Insert(accountId, NotificationSettingType.Website, string.Format("<root><websiteblockcategory id=\"{0}\" /></root>", child), null);
            Guid dlp = Insert(accountId, NotificationSettingType.DlpPolicyViolations, string.Format("<root><policy id=\"{0}\" /></root>", policyId), null);
            Guid dashboard = Insert(accountId, NotificationSettingType.Dashboard, null, string.Format("<root><widget id=\"{0}\" position=\"2\" type=\"bar\" /></root>", widget));
            Guid summary = Insert(accountId, NotificationSettingType.SummaryUser, null, "<report from=\"2024-03-01\"><recordeddatasection id=\"Email\" computertype=\"MobileDevice\" /></report>");
            Guid activity = Insert(accountId, NotificationSettingType.UserActivity, null, string.Format("<report><activityreportsection id=\"{0}\" /></report>", section));
            Dictionary<Guid, NotificationSetting> settings = Notifications.SelectNotificationSettings(accountId, (NotificationSettingType)uint.MaxValue);

            Priretia.Entities.Settings.WebsiteBlockCategory category = ((WebsiteNotificationSetting)settings[website]).BlockCategories.Single();
            Assert.Equal(new object[] { "Games", 3L, "Leisure", 5L }, new object[] { category.Name, category.DomainCount, category.Parent.Name, category.Parent.DomainCount });
            Assert.Equal("Games", Notifications.GetWebsiteBlockCategories(website).Single().Name);

            Priretia.Entities.Settings.Policy policy = ((DlpNotificationSetting)settings[dlp]).Policies.Single();
            Assert.Equal(new object[] { "No USB", TestDb.Sql("SELECT policyseverityname FROM dbo.policyseverity WHERE policyseverityid = @S", "@S", severity) },
                new object[] { policy.Name, policy.severity.Name });
            Assert.Equal(policyId, Notifications.GetPolicies(dlp).Single().Id);

            Assert.Equal(DashboardWidgetType.Bar, ((DashboardNotificationSetting)settings[dashboard]).DashboardWidgetSettings.Single().WidgetType);
            DashboardWidgetSetting widgetSetting = Notifications.GetDashboardWidgets(dashboard).Single();
            Assert.Equal(new object[] { "Top sites", 2, DashboardWidgetType.Bar }, new object[] { widgetSetting.Title, widgetSetting.Position, widgetSetting.WidgetType });

            ReportNotificationSetting report = (ReportNotificationSetting)settings[summary];
            Assert.Equal(new object[] { DataView.Email, ComputerType.MobileDevice, new DateTime(2024, 3, 1) },
                new object[] { report.SummaryReportSections.Single().DataView, report.SummaryReportSections.Single().ComputerType, report.FromDate });
            ActivityReportSection activitySection = ((ReportNotificationSetting)settings[activity]).ActivityReportSections.Single();
            Assert.Equal(new object[] { "Top logons", "rpt_TopLogons", 25 }, new object[] { activitySection.Title, activitySection.StoredProc, activitySection.RecordLimit });
        }

        [Fact]
        public void PatternSetAndUserBehaviourSettingsLoadTheirPatternsAndOptions()
        {
            int accountId = TestDb.NewAccount("Pat", "UTC");
            int keyphraseGroupId = (int)TestDb.Sql("INSERT INTO dbo.keyphrasegroup (accountid, keyphrasegroupname) VALUES (@A, 'Threats') RETURNING keyphrasegroupid", "@A", accountId);
            int keyphraseId = (int)TestDb.Sql("INSERT INTO dbo.keyphrase (accountid, keyphrasetext) VALUES (@A, 'hurt you') RETURNING keyphraseid", "@A", accountId);
            TestDb.Sql("INSERT INTO dbo.keyphrasegroupkeyphrase (keyphrasegroupid, keyphraseid) VALUES (@G, @K)", "@G", keyphraseGroupId, "@K", keyphraseId);
            Guid option = Guid.NewGuid();
            Guid patternSet = Insert(accountId, NotificationSettingType.AlertWordCategory,
                string.Format("<root><keyphrasegroups><group id=\"{0}\" minkeyphrasematches=\"2\" /></keyphrasegroups></root>", keyphraseGroupId), null);
            Guid report = Insert(accountId, NotificationSettingType.UserBehaviorReport, null, string.Format("<userbehavior><option id=\"{0}\" selectvalue=\"3\" /></userbehavior>", option));
            Guid frequency = Insert(accountId, NotificationSettingType.UserBehaviorFrequency, null,
                string.Format("<userbehaviorfrequency><option id=\"{0}\" operator=\"&gt;\" value=\"5\" selectvalue=\"1\" /></userbehaviorfrequency>", option));
            Dictionary<Guid, NotificationSetting> settings = Notifications.SelectNotificationSettings(accountId,
                NotificationSettingType.AlertWordCategory | NotificationSettingType.UserBehaviorReport | NotificationSettingType.UserBehaviorFrequency);

            Priretia.Entities.Settings.PatternSet set = ((PatternSetNotificationSetting)settings[patternSet]).PatternSets.Single();
            Assert.Equal(new object[] { "Threats", 2, "hurt you" }, new object[] { set.Name, set.Occurrences, set.Patterns.Single().PatternText });
            Assert.Equal(3, ((UserBehaviorReportNotificationSetting)settings[report]).UserBehaviorReports.Single().SelectValue);
            NotificationUserBehaviorFrequencyOption chosen = ((UserBehaviorFrequencyNotificationSetting)settings[frequency]).UserBehaviorFrequencies.Single();
            Assert.Equal(new object[] { option, ">", 5 }, new object[] { chosen.NotificationTypeOptionId, chosen.Operator, chosen.Value });
        }

        [Fact]
        public void EditorOptionsListTheAccountsComputersGroupsLogonsAndKeyphraseGroups()
        {
            int accountId = TestDb.NewAccount("Pat", "UTC");
            int computerId = TestDb.NewComputer(accountId, 0, "PC \"1\"");
            int keyphraseGroupId = (int)TestDb.Sql("INSERT INTO dbo.keyphrasegroup (accountid, keyphrasegroupname) VALUES (@A, 'Bullying') RETURNING keyphrasegroupid", "@A", accountId);
            int groupId = TestDb.NewGroup(accountId, "Kids");
            int logonId = TestDb.NewLogon(accountId, groupId, "tim");

            NotificationConditionOptions options = Notifications.GetNotificationConditionOptions(accountId);
            Assert.Equal(computerId, options.Devices.Single().Id);
            Assert.Equal("Bullying", options.AlertwordGroups.Single().Name);
            Assert.Contains(options.EmailTypes, o => o.Name == "Gmail");
            Assert.Contains(options.FileTrackingCategories, o => o.Name == "USB");
            string script = Notifications.SelectNotificationConditionOptions(accountId);
            Assert.Contains(string.Format("var computerOptions = [ {{label: \"PC \\\"1\\\"\", name: \"{0}\"}} ];", computerId), script);
            Assert.Contains("var computerOptions = [];", Notifications.SelectNotificationConditionOptions(TestDb.NewAccount("Pat", "UTC")));

            Guid guid = Insert(accountId, NotificationSettingType.AlertWordCategory,
                string.Format("<root><group id=\"{0}\" /><keyphrasegroups><group id=\"{1}\" minkeyphrasematches=\"3\" /></keyphrasegroups></root>", groupId, keyphraseGroupId), null);
            Assert.Equal("Kids", Notifications.GetGroups(guid).Single().Name);
            Priretia.Entities.Settings.Logon logon = Notifications.GetLogons(guid).Single();
            Assert.Equal(new object[] { logonId, "tim", groupId, "Kids" }, new object[] { logon.LogonId, logon.LogonName, logon.GroupId, logon.GroupName });
            Priretia.Entities.Settings.PatternSet category = Notifications.GetAlertWordCategories(guid).Single();
            Assert.Equal(new object[] { keyphraseGroupId, 3 }, new object[] { category.Id, category.Occurrences });

            TestDb.Sql("INSERT INTO dbo.notificationtypeoption (notificationtypeoptionid, notificationtypeid, description, query, datatype) VALUES ('6f1c1d52-0c1b-4d0e-9d55-1a2b3c4d5e6f', 2048, 'Visits to a category', 'website_category', 'Website') ON CONFLICT DO NOTHING");
            NotificationUserBehaviourOption behaviour = Notifications.SelectUserBehaviourOption(accountId);
            Assert.Contains(behaviour.OptionsList.SelectMany(l => l), o => o.Description == "Visits to a category" && o.NotificationType == 2048);
            Assert.Equal("Bullying", behaviour.KeyphraseGroups.Single().Name);
            Assert.Contains(behaviour.ScreenshotTypes, o => o.Id == 5);
        }
    }
}
