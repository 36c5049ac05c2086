-- sel_ScheduledNotifications: the active settings sent on a schedule (daily, weekly, monthly, hourly).
CREATE OR REPLACE PROCEDURE dbo.sel_schedulednotifications(INOUT rs_settings refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_settings FOR
    SELECT n.notificationguid AS "NotificationGuid", n.notificationfrequencyid AS "NotificationFrequencyId",
           n.timezoneid AS "TimeZoneId", n.firstdayofweek AS "FirstDayOfWeek"
    FROM dbo.notificationsetting n
    WHERE n.active AND NOT n.deleted AND n.notificationfrequencyid IN (2, 3, 4, 5)
    ORDER BY n.createtimestamp;
END $$;
