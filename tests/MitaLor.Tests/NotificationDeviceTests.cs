using System;
using System.Linq;
using Priretia.Entities.GeoLocation;
using Priretia.Entities.Monitors;
using Priretia.Entities.Notifications;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// Account notifications, parent and kid devices and the push-notification queue of MitaLor.Notifications against
    /// the SQL Server stand-in. Each test makes its own account, user and device ids.
    /// </summary>
    public class NotificationDeviceTests
    {
        [Fact]
        public void AccountNotificationsAreListedPerTypeAndSwitchedOnOrOff()
        {
            int accountId = TestDb.NewAccount("Pat", "UTC");
            var notifications = Notifications.GetAccountNotifications(accountId);
            Assert.Equal(new[] { "Low Screenshot", "Extended Viewing" }, notifications.Select(n => n.AccountNotificationTypeName));
            Assert.True(notifications.All(n => n.Active && n.NotificationFrequencyName == "Daily"));

            Guid guid = notifications[1].AccountNotificationGuid;
            Notifications.UpdateAccountNotificationEnable(accountId, guid, false);
            Notifications.UpdateAccountNotificationEnable(TestDb.NewAccount("Pat", "UTC"), notifications[0].AccountNotificationGuid, false);
            Assert.Equal(new[] { true, false }, Notifications.GetAccountNotifications(accountId).Select(n => n.Active));
            Assert.Equal(guid, Notifications.GetAccountNotifications(accountId)[1].AccountNotificationGuid);
        }

        [Fact]
        public void ParentDeviceIsSavedForAKnownUserAndGetsItsPendingNotifications()
        {
            int accountId = TestDb.NewAccount("Pat", "UTC");
            string userName = Guid.NewGuid() + "@example.com";
            TestDb.NewUser(accountId, userName);
            string udid = Guid.NewGuid().ToString("N"), loggedOut = Guid.NewGuid().ToString("N");

            Assert.True(Notifications.InsertUpdateParentDevice(userName.ToUpperInvariant(), udid, "token-1", "17.2", true, true));
            Assert.True(Notifications.InsertUpdateParentDevice(null, udid, "token-2", null, true, true));
            Assert.True(Notifications.InsertUpdateParentDevice(userName, loggedOut, "token-3", "9", false, false));
            Assert.False(Notifications.InsertUpdateParentDevice("nobody-" + userName, Guid.NewGuid().ToString("N"), "t", "1", true, true));

            int id = (int)TestDb.Sql("INSERT INTO dbo.parentdevicenotification (parentdevicenotificationcaseid, deviceudid, pushmessage) VALUES (3, @D, 'Battery low') RETURNING id", "@D", udid);
            TestDb.Sql("INSERT INTO dbo.parentdevicenotification (parentdevicenotificationcaseid, deviceudid, pushmessage) VALUES (3, @D, 'Not sent')", "@D", loggedOut);
            ParentDeviceNotification notification = Notifications.SelectParentDeviceNotifications().Single(n => n.DeviceUDID == udid);
            Assert.Equal(new object[] { id, 3, "token-2", "Battery low", true }, new object[] { notification.Id, notification.ParentDeviceNotificationCaseId,
                notification.Token, notification.PushMessage, notification.OsType });
            Assert.NotEqual(0, notification.UserId);
            Assert.DoesNotContain(Notifications.SelectParentDeviceNotifications(), n => n.DeviceUDID == loggedOut);

            Notifications.InsertParentDeviceNotificationHistory(Guid.NewGuid(), ParentDeviceNotificationStatus.Notified, 3, notification.UserId, udid, "sent");
            Notifications.DeleteParentDevice(id);
            Assert.DoesNotContain(Notifications.SelectParentDeviceNotifications(), n => n.DeviceUDID == udid);
            Assert.Equal("2:sent", TestDb.Sql("SELECT parentdevicenotificationstatusid || ':' || message FROM dbo.parentdevicenotificationhistory WHERE deviceudid = @D", "@D", udid));
        }

        [Fact]
        public void KidDeviceKeepsWhatIsLeftOutAndCommandStatusIsUpdatedByMessageId()
        {
            string udid = Guid.NewGuid().ToString("N");
            Notifications.InsertUpdateKidDevice(udid, "token", "14.1", true);
            Notifications.InsertUpdateKidDevice(udid, "", "", null, "2.0", true, null, null, false, 55);
            Assert.Equal("token|14.1|1|2.0|t||f|55", TestDb.Sql("SELECT concat_ws('|', token, osversion, ostype, softwareversion, pausestate, coalesce(deviceadministrator::text, ''), "
                + "usageaccess, batterylevel) FROM dbo.kiddevice WHERE deviceudid = @D", "@D", udid));

            Notifications.InsertUpdateKidDeviceCommandHistory(42, udid, "token", "msg-1", Command.PlayLoudSound, -1, null);
            Notifications.InsertUpdateKidDeviceCommandHistory(42, udid, null, "msg-1", Command.PlayLoudSound, 2, "done");
            Notifications.InsertUpdateKidDeviceCommandHistory(42, udid, null, null, Command.OnDemandPause, -1, null);
            Assert.Equal("3:2:done,2::", TestDb.Sql("SELECT string_agg(commandid || ':' || coalesce(commandstatus::text, '') || ':' || coalesce(message, ''), ',' ORDER BY id) "
                + "FROM dbo.kiddevicecommandhistory WHERE deviceudid = @D", "@D", udid));
        }

        [Fact]
        public void PushNotificationIsQueuedForTheUsersLoggedInDevicesUntilProcessed()
        {
            int accountId = TestDb.NewAccount("Pat", "UTC");
            string userName = Guid.NewGuid() + "@example.com";
            TestDb.NewUser(accountId, userName);
            string udid = Guid.NewGuid().ToString("N");
            Notifications.InsertUpdateParentDevice(userName, udid, "push-token", "17", true, true);
            int computerId = TestDb.NewComputer(accountId, 0, "Tablet");
            DateTime captured = new DateTime(2024, 8, 1, 12, 0, 0);

            Notifications.InsertPushNotificationQueue(accountId, 0, computerId, 0, PushNotificationType.BatteryLow);
            Notifications.InsertPushNotificationQueue(accountId, 0, computerId, 0, PushNotificationType.AlertWord, captured, DataType.Sms);
            var queue = Notifications.SelectPushNotificationQueue().Where(q => q.AccountId == accountId).ToList();
            Assert.Equal(2, queue.Count);
            Assert.True(queue.All(q => q.Token == "push-token" && q.OSType == 1 && q.ComputerName == "Tablet" && q.UserId != 0 && q.LogonId == 0));
            Assert.Equal(new object[] { captured, DataType.Sms }, new object[] { queue[1].CaptureTimestamp, queue[1].DataType });

            Notifications.UpdatePushNotificationQueue(queue[0].PushNotificationQueueId, true, false, "Battery low on Tablet", null);
            Notifications.UpdatePushNotificationQueue(queue[1].PushNotificationQueueId, false, true, null, "APNs refused");
            Assert.DoesNotContain(Notifications.SelectPushNotificationQueue(), q => q.AccountId == accountId);
            Assert.Equal("Battery low on Tablet|APNs refused", TestDb.Sql("SELECT string_agg(coalesce(content, systemmessage), '|' ORDER BY pushnotificationqueueid) "
                + "FROM dbo.pushnotificationqueue WHERE accountid = @A", "@A", accountId));
        }
    }
}
