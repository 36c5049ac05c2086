-- sel_iOSDataReadyNotificationStatus: whether a computer's "iOS data ready" notifications are on, from its setting
-- iOSDataReadyNotificationEnabled: NULL when the computer has no such setting, no row for an unknown computer.
CREATE OR REPLACE PROCEDURE dbo.sel_iosdatareadynotificationstatus(
    p_computerid int,
    INOUT rs_status refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_status FOR
    SELECT lower(cs.value) IN ('1', 'true', 't', 'yes', 'on') AS "iOSDataReadyNotificationEnabled"
      FROM dbo.computer c
      LEFT JOIN (dbo.computersetting cs JOIN dbo.setting s ON s.settingid = cs.settingid
                 AND lower(s.settingname) = 'iosdatareadynotificationenabled') ON cs.computerid = c.computerid
     WHERE c.computerid = p_computerid;
END $$;
