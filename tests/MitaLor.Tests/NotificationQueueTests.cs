using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Priretia.Entities.Monitors;
using Priretia.Entities.Notifications;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// The summary send queue, sent notices and scheduled settings of MitaLor.Notifications against the SQL Server
    /// stand-in. Each test makes its own account, setting and windows.
    /// </summary>
    public class NotificationQueueTests
    {
        private static Guid NewSetting(int accountId, NotificationFrequency frequency, bool enabled)
        {
            return Notifications.InsertNotificationSetting("Queue test", NotificationDeliveryMethod.Smtp, frequency, NotificationSettingType.Export,
                NotificationPriority.Normal, NotificationFileType.PDF, enabled, null, null, "<export />", null, null, null, null, null, null, null, 1, accountId, "W. Europe Standard Time");
        }

        // The queue hands out the oldest due window of any setting, so claim until this setting's window comes.
        private static SummaryNotification Claim(Guid settingGuid, int frequencyEndOffset)
        {
            for (int i = 0; i < 500; i++)
            {
                SummaryNotification notification = Notifications.SelectNotificationQueue(frequencyEndOffset);
                if (notification.NotificationSetting.SettingGuid == settingGuid || notification.NotificationSetting.SettingGuid == Guid.Empty)
                {
                    return notification;
                }
            }
            return null;
        }

        [Fact]
        public void QueuedWindowIsClaimedOnceWithItsSettingReleasedAndDeleted()
        {
            int accountId = TestDb.NewAccount("Pat", "UTC");
            Guid guid = NewSetting(accountId, NotificationFrequency.Daily, true);
            DateTime start = new DateTime(2001, 1, 1).AddSeconds(TestDb.NewId() % 100000000), end = start.AddDays(1);
            XmlDocument data = new XmlDocument();
            data.LoadXml("<website domain=\"example.com\" />");
            Notifications.InsertNotificationQueue(guid, data, start.AddHours(2), start, end, start.AddHours(-5), end.AddHours(-5));
            Notifications.InsertNotificationQueue(guid, null, start.AddHours(3), start, end, start.AddHours(-5), end.AddHours(-5));

            SummaryNotification notification = Claim(guid, 0);
            Assert.Equal("Queue test", notification.NotificationSetting.Name);
            Assert.Equal(new[] { start, end, start.AddHours(-5), end.AddHours(-5) }, new[] { notification.FrequencyStartUtcTimestamp,
                notification.FrequencyEndUtcTimestamp, notification.FrequencyStartLocalTimestamp, notification.FrequencyEndLocalTimestamp });
            Assert.Equal("<website domain=\"example.com\" />", notification.SerializedData.Single().OuterXml);
            Assert.Equal(Guid.Empty, Claim(guid, 0).NotificationSetting.SettingGuid);

            // a failed run releases its claim, so the window comes again until it is deleted
            Notifications.UpdateNotificationQueue(Environment.MachineName, true, "SMTP down");
            Assert.Equal(guid, Claim(guid, 0).NotificationSetting.SettingGuid);
            Notifications.DeleteNotificationQueue(notification);
            Notifications.UpdateNotificationQueue(Environment.MachineName, true, null);
            Assert.Equal(Guid.Empty, Claim(guid, 0).NotificationSetting.SettingGuid);
        }

        [Fact]
        public void OpenWindowWaitsForItsEndAndUnknownSettingIsReturnedInvalid()
        {
            Guid unknown = Guid.NewGuid();
            DateTime start = DateTime.UtcNow.AddMinutes(-30);
            Notifications.InsertNotificationQueue(unknown, null, start, start, start.AddHours(1), start, start.AddHours(1));

            Assert.Equal(Guid.Empty, Claim(unknown, 0).NotificationSetting.SettingGuid);
            SummaryNotification notification = Claim(unknown, -120);
            Assert.IsType<InvalidNotificationSetting>(notification.NotificationSetting);
            Assert.Equal(unknown, notification.NotificationSetting.SettingGuid);
            Notifications.DeleteNotificationQueue(notification);
        }

        [Fact]
        public void NoticeIsStoredWithItsDataItemsAndListedForTheAccount()
        {
            int accountId = TestDb.NewAccount("Pat", "UTC");
            Guid setting = NewSetting(accountId, NotificationFrequency.Daily, true);
            Guid notice = Guid.NewGuid(), website = Guid.NewGuid(), email = Guid.NewGuid();
            DateTime start = new DateTime(2024, 5, 1), end = new DateTime(2024, 5, 2);
            Notifications.InsertNotification(setting, notice, new List<DataItem> { new DataItem(DataType.Website, website), new DataItem(DataType.Email, email) },
                start, end, start.AddHours(2), end.AddHours(2));

            Assert.Equal(end, Notifications.SelectNotificationNotice(notice).EndUtcTimestamp);
            NotificationData data = Notifications.SelectNotifications(accountId, NotificationFrequency.Daily, DateTime.UtcNow.AddHours(-1), DateTime.UtcNow.AddHours(1)).Values.Single();
            Assert.Equal(new object[] { notice, setting, "Queue test", start.AddHours(2), NotificationDeliveryMethod.Smtp },
                new object[] { data.NotificationGuid, data.SettingGuid, data.SettingName, data.StartLocalTimestamp, data.DeliveryMethod });
            Assert.Equal(new[] { DataType.Email + ":" + email, DataType.Website + ":" + website }, data.DataItems.Select(i => i.Type + ":" + i.Guid).OrderBy(s => s));
            Assert.NotNull(Notifications.GetNotifications(accountId, null).Single().LastSentTimestamp);

            Guid second = Guid.NewGuid();
            Notifications.InsertNotification(setting, second, DataType.Call, Guid.NewGuid(), start, end, start, end);
            Assert.Equal(DataType.Call, Notifications.SelectFirstNotification(accountId, second).DataItems.Single().Type);
            Assert.Equal(2, Notifications.SelectNotificationsAsList(accountId, null, new DateTime(1753, 1, 1), DateTime.MaxValue, null, NotificationSettingType.Export).Count);
            Assert.Empty(Notifications.SelectNotificationsAsList(accountId, NotificationFrequency.Weekly, new DateTime(1753, 1, 1), DateTime.MaxValue, null, null));
            Assert.Empty(Notifications.SelectNotificationsAsList(accountId, null, new DateTime(1753, 1, 1), DateTime.MaxValue, null, NotificationSettingType.Website));
            Assert.Null(Notifications.SelectNotificationNotice(Guid.NewGuid()));
            Assert.Throws<ArgumentOutOfRangeException>(() => Notifications.SelectFirstNotification(accountId, Guid.NewGuid()));

            Guid item = Guid.NewGuid();
            Notifications.InsertNotificationInstance(item, DataType.Website, setting);
            Assert.Equal(1L, TestDb.Sql("SELECT count(*) FROM dbo.notificationinstance WHERE notificationguid = @S AND dataguid = @D AND datatypeid = 4", "@S", setting, "@D", item));
        }

        [Fact]
        public void ScheduledNotificationsAreTheEnabledSettingsSentOnASchedule()
        {
            int accountId = TestDb.NewAccount("Pat", "UTC");
            Guid weekly = NewSetting(accountId, NotificationFrequency.Weekly, true);
            Guid immediate = NewSetting(accountId, NotificationFrequency.RealTime, true);
            Guid disabled = NewSetting(accountId, NotificationFrequency.Daily, false);

            List<ScheduledNotification> scheduled = Notifications.SelectScheduledNotifications();
            ScheduledNotification notification = scheduled.Single(s => s.SettingGuid == weekly);
            Assert.Equal(new object[] { NotificationFrequency.Weekly, "W. Europe Standard Time", DayOfWeek.Monday },
                new object[] { notification.Frequency, notification.TimeZoneId, notification.FirstDayOfWeek });
            Assert.DoesNotContain(scheduled, s => s.SettingGuid == immediate || s.SettingGuid == disabled);
        }
    }
}
