-- ins_ParentDeviceNotificationHistory: logs the outcome of one parent-device push notification.
CREATE OR REPLACE PROCEDURE dbo.ins_parentdevicenotificationhistory(
    p_parentdevicenotificationid uuid DEFAULT NULL,
    p_parentdevicenotificationstatusid int DEFAULT NULL,
    p_parentdevicenotificationcaseid int DEFAULT NULL,
    p_userid int DEFAULT NULL,
    p_deviceudid varchar DEFAULT NULL,
    p_message varchar DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.parentdevicenotificationhistory (parentdevicenotificationid, parentdevicenotificationstatusid,
      parentdevicenotificationcaseid, userid, deviceudid, message, createtimestamp)
  VALUES (p_parentdevicenotificationid, p_parentdevicenotificationstatusid, p_parentdevicenotificationcaseid, p_userid,
      p_deviceudid, p_message, timezone('UTC', now()));
END $$;
