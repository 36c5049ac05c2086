-- [dbo].[sel_PushNotificationQueue]: the unprocessed push notifications, one row per logged-in parent device of the
-- queued user (or of every user of the account when none is named), with the account type, the device's token and
-- OS type, the type's template and the computer and logon names.
CREATE OR REPLACE PROCEDURE dbo.sel_pushnotificationqueue(INOUT rs_queue refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_queue FOR
    SELECT q.pushnotificationqueueid AS "PushNotificationQueueId", q.accountid AS "AccountId", a.accounttypeid AS "AccountType",
           d.userid AS "UserId", d.token AS "Token", d.ostype AS "OSType", q.mergetags AS "MergeTags", t.template AS "Template",
           q.computerid AS "ComputerId", coalesce(c.computeralias, c.computername) AS "ComputerName",
           q.logonid AS "LogonId", coalesce(l.logonalias, l.logonname) AS "LogonName", q.createtimestamp AS "CreateTimestamp",
           q.capturetimestamp AS "CaptureTimestamp", q.datatypeid AS "DataTypeId"
    FROM dbo.pushnotificationqueue q
    JOIN dbo.account a ON a.accountid = q.accountid
    JOIN dbo.users u ON u.accountid = q.accountid AND (q.userid IS NULL OR u.userid = q.userid)
    JOIN dbo.parentdevice d ON d.userid = u.userid AND d.loginstate <> 0 AND d.token IS NOT NULL
    LEFT JOIN dbo.pushnotificationtype t ON t.pushnotificationtypeid = q.pushnotificationtypeid
    LEFT JOIN dbo.computer c ON c.computerid = q.computerid
    LEFT JOIN dbo.logon l ON l.logonid = q.logonid
    WHERE NOT q.processed AND NOT q.error
    ORDER BY q.createtimestamp, q.pushnotificationqueueid, d.deviceudid;
END $$;
