-- [Internal].[sel_AccountNotifications]: the account-level notifications of an account, one per account
-- notification type; a type the account has no row for yet gets one (active, daily) first.
CREATE SCHEMA IF NOT EXISTS internal;
CREATE OR REPLACE PROCEDURE internal.sel_accountnotifications(
    p_accountid int DEFAULT NULL,
    INOUT rs_notifications refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.accountnotification (accountnotificationguid, accountid, accountnotificationtypeid, active, notificationfrequencyid, createtimestamp)
    SELECT gen_random_uuid(), p_accountid, t.id, true, 2, timezone('UTC', now())
    FROM dbo.lookupvalue t
    WHERE t.listname = 'AccountNotificationType' AND EXISTS (SELECT 1 FROM dbo.account a WHERE a.accountid = p_accountid)
      AND NOT EXISTS (SELECT 1 FROM dbo.accountnotification n WHERE n.accountid = p_accountid AND n.accountnotificationtypeid = t.id);
  OPEN rs_notifications FOR
    SELECT n.accountnotificationguid AS "AccountNotificationGuid", t.name AS "AccountNotificationName",
           n.accountnotificationtypeid AS "AccountNotificationTypeId", t.name AS "AccountNotificationTypeName", n.active AS "Active",
           n.notificationfrequencyid AS "NotificationFrequencyId", f.name AS "NotificationFrequencyName",
           n.createtimestamp AS "CreateTimestamp", n.lastnotifiedtimestamp AS "LastNotifiedTimestamp"
    FROM dbo.accountnotification n
    LEFT JOIN dbo.lookupvalue t ON t.listname = 'AccountNotificationType' AND t.id = n.accountnotificationtypeid
    LEFT JOIN dbo.lookupvalue f ON f.listname = 'NotificationFrequency' AND f.id = n.notificationfrequencyid
    WHERE n.accountid = p_accountid
    ORDER BY n.accountnotificationtypeid;
END $$;
