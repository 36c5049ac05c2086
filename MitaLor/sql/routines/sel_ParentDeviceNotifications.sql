-- sel_ParentDeviceNotifications: the pending push notifications for parent devices that are logged in, with the
-- device's token and OS type (true = 1).
CREATE OR REPLACE PROCEDURE dbo.sel_parentdevicenotifications(INOUT rs_notifications refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_notifications FOR
    SELECT n.id AS "Id", n.parentdevicenotificationcaseid AS "ParentDeviceNotificationCaseId", d.token AS "Token",
           coalesce(n.userid, d.userid) AS "UserId", n.deviceudid AS "DeviceUDID", n.pushmessage AS "PushMessage",
           d.ostype <> 0 AS "OSType"
    FROM dbo.parentdevicenotification n JOIN dbo.parentdevice d ON d.deviceudid = n.deviceudid
    WHERE d.loginstate <> 0
    ORDER BY n.createtimestamp, n.id;
END $$;
