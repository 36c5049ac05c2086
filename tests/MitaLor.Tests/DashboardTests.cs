using System;
using System.Collections.Generic;
using System.Linq;
using Priretia.Entities;
using Priretia.Entities.Monitors;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// The dashboard (sel_DashAvailableModules, sel_DashboardWidgets, ins_upd_UserProfile with sel_UserProfileDashBoardSettings,
    /// sel_DashProcedureExecution) against the SQL Server stand-in and the widgets of MitaLor/sql/data/dashboard.sql.
    /// </summary>
    public class DashboardTests
    {
        private static readonly Guid TopWebsites = new Guid("5d0c8f0e-2b1a-4f3e-9a51-0c3e7b1d4a02");
        private static readonly Guid WebsitesByDay = new Guid("5d0c8f0e-2b1a-4f3e-9a51-0c3e7b1d4a03");
        private static readonly Guid EmailsByUser = new Guid("5d0c8f0e-2b1a-4f3e-9a51-0c3e7b1d4a04");
        private static readonly Guid Retired = new Guid("5d0c8f0e-2b1a-4f3e-9a51-0c3e7b1d4a07");

        [Fact]
        public void WidgetsOnOfferAreTheActiveOnes()
        {
            int accountId = TestDb.NewAccount();
            var available = Dashboard.SelectAvailableWidgets(accountId);
            DashboardWidgetEntity byDay = available.Single(w => w.WidgetGuid == WebsitesByDay);
            Assert.Equal(new object[] { "Websites by Day", DashboardWidgetType.Line, DashboardWidgetCategory.Websites, DataType.Website },
                new object[] { byDay.Title, byDay.WidgetType, byDay.WidgetCategory, byDay.DataType });
            Assert.DoesNotContain(available, w => w.WidgetGuid == Retired);
            Assert.Empty(Dashboard.SelectAvailableWidgets(-accountId));

            Assert.Equal("Top Websites", Dashboard.GetGuidTitle(accountId)[TopWebsites.ToString()]);
            Assert.Equal(available.Select(w => w.WidgetGuid).OrderBy(g => g), Dashboard.SelectActiveWidgets().Select(w => w.WidgetGuid).OrderBy(g => g));
        }

        [Fact]
        public void LayoutIsSavedAndReadBackInPositionOrder()
        {
            int userId = TestDb.NewUser(TestDb.NewAccount(), "dash-" + Guid.NewGuid());
            Assert.Empty(Dashboard.GetSettings(userId));

            Dashboard.UpdateProfile(userId, string.Format("<root><widget id=\"{0}\" position=\"2\" type=\"pie\" /><widget id=\"{1}\" position=\"1\" type=\"table\" /></root>", TopWebsites, EmailsByUser));
            var settings = Dashboard.GetSettings(userId);
            Assert.Equal(new[] { EmailsByUser, TopWebsites }, settings.Select(s => s.WidgetGuid));
            Assert.Equal(new[] { 1, 2 }, settings.Select(s => s.Position));
            Assert.Equal(new[] { "Table", "Pie" }, settings.Select(s => s.WidgetType.ToString()));
            Assert.Equal(DataType.Email, settings[0].DataType);

            Dashboard.UpdateProfile(userId, string.Format("<root><widget id=\"{0}\" position=\"1\" type=\"bar\" /></root>", WebsitesByDay));
            Assert.Equal("Websites by Day", Dashboard.GetSettings(userId).Single().Title);
        }

        [Fact]
        public void WidgetDataIsComputedFromTheActivityWithinTheFilter()
        {
            int accountId = TestDb.NewAccount();
            int groupId = Groups.InsertGroup(accountId, "Office", Guid.NewGuid());
            int office = TestDb.NewComputer(accountId, groupId, "PC-Office");
            int home = TestDb.NewComputer(accountId, 0, "PC-Home");
            int alice = TestDb.NewLogon(accountId, 0, "alice");
            Action<int, int, string, string, int> visit = (computerId, dataTypeId, when, name, count) =>
                TestDb.Capture(accountId, computerId, alice, dataTypeId, DateTime.Parse(when), name, count: count);
            visit(office, 4, "2026-03-01 10:00", "example.com", 3);
            visit(office, 4, "2026-03-02 09:00", "news.org", 1);
            visit(home, 4, "2026-03-01 23:30", "example.com", 2);
            visit(home, 4, "2026-04-01 10:00", "later.net", 9);
            visit(home, 1, "2026-03-01 10:00", "boss@example.com", 4);
            var filter = new DataFilter { ComputerIds = new List<int> { -1 }, StartUtcTimestamp = new DateTime(2026, 3, 1), StartLocalTimestamp = new DateTime(2026, 3, 1), EndUtcTimestamp = new DateTime(2026, 3, 31) };

            var top = Dashboard.SelectWidgetData(accountId, filter, 10, TopWebsites, true);
            Assert.Equal(new[] { "example.com:5", "news.org:1" }, top.Select(d => d.Name + ":" + d.Value));
            Assert.Equal(new[] { "Name", "Count" }, new[] { top[0].NameLabel, top[0].ValueLabel });
            Assert.Equal(new KeyValuePair<string, string>("Computers", "2"), top[0].AdditionalData.Single());
            Assert.Single(Dashboard.SelectWidgetData(accountId, filter, 1, TopWebsites, true));

            filter.ComputerIds = new List<int> { home };
            Assert.Equal("example.com:2", Dashboard.SelectWidgetData(accountId, filter, 10, TopWebsites, true).Select(d => d.Name + ":" + d.Value).Single());
            filter.ComputerIds = new List<int> { -1 };
            filter.GroupIds = new List<int> { groupId };
            Assert.Equal(new long[] { 3, 1 }, Dashboard.SelectWidgetData(accountId, filter, 10, TopWebsites, true).Select(d => d.Value));

            // Days are counted in the output offset's time (+60 minutes moves 23:30 into the next day); the label is a date.
            filter.GroupIds = new List<int>();
            filter.TimeZoneId = "Europe/Paris";
            var days = Dashboard.SelectWidgetData(accountId, filter, 10, WebsitesByDay, true);
            Assert.Equal(new[] { new DateTime(2026, 3, 1).ToString("d") + ":3", new DateTime(2026, 3, 2).ToString("d") + ":3" }, days.Select(d => d.Name + ":" + d.Value));
            Assert.Equal("Date", days[0].NameLabel);
            Assert.Equal("alice:4", Dashboard.SelectWidgetData(accountId, filter, 10, EmailsByUser, true).Select(d => d.Name + ":" + d.Value).Single());
            Assert.Empty(Dashboard.SelectWidgetData(TestDb.NewAccount(), filter, 10, TopWebsites, true));
        }
    }
}
