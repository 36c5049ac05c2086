-- sel_NotificationByAccountFullList: all settings of an account (optionally those in a type mask), with type and
-- frequency names, times and the last time a notice was sent.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationbyaccountfulllist(
    p_accountid int DEFAULT NULL,
    p_notificationtypes int DEFAULT NULL,
    INOUT rs_settings refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_settings FOR
    SELECT n.notificationguid AS "NotificationGuid", n.notificationname AS "NotificationName",
           n.notificationtypeid AS "NotificationTypeId", t.name AS "NotificationTypeName",
           n.createtimestamp AS "CreateTimestamp", n.modifytimestamp AS "ModifyTimestamp", n.active AS "Active",
           n.notificationfrequencyid AS "NotificationFrequencyId", f.name AS "NotificationFrequencyName",
           n.notificationmethodid AS "NotificationMethodId", n.lastsenttimestamp AS "LastSentTimestamp",
           n.notificationfiletypeid AS "NotificationFileTypeId"
    FROM dbo.notificationsetting n
    LEFT JOIN dbo.lookupvalue t ON t.listname = 'NotificationType' AND t.id = n.notificationtypeid
    LEFT JOIN dbo.lookupvalue f ON f.listname = 'NotificationFrequency' AND f.id = n.notificationfrequencyid
    WHERE n.accountid = p_accountid AND NOT n.deleted
      AND (coalesce(p_notificationtypes, 0) = 0 OR (n.notificationtypeid & p_notificationtypes) <> 0)
    ORDER BY n.notificationname, n.createtimestamp;
END $$;
