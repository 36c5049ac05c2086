-- sel_NotificationByAccount: the notices sent for an account's settings in a UTC window, filtered by frequency,
-- notice guid and setting-type mask (0, NULL or the empty guid: no filter); then the data items of those notices.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationbyaccount(
    p_accountid int DEFAULT NULL,
    p_notificationfrequencyid int DEFAULT NULL,
    p_startutctimestamp timestamp DEFAULT NULL,
    p_endutctimestamp timestamp DEFAULT NULL,
    p_notificationnoticeguid uuid DEFAULT NULL,
    p_notificationtypes int DEFAULT NULL,
    INOUT rs_notices refcursor DEFAULT NULL,
    INOUT rs_items refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
DECLARE
  v_notices uuid[];
BEGIN
  SELECT coalesce(array_agg(nn.notificationnoticeguid), '{}') INTO v_notices
  FROM dbo.notificationnotice nn JOIN dbo.notificationsetting n ON n.notificationguid = nn.notificationguid
  WHERE n.accountid = p_accountid
    AND (coalesce(p_notificationfrequencyid, 0) = 0 OR n.notificationfrequencyid = p_notificationfrequencyid)
    AND (p_startutctimestamp IS NULL OR nn.createtimestamp >= p_startutctimestamp)
    AND (p_endutctimestamp IS NULL OR nn.createtimestamp <= p_endutctimestamp)
    AND (p_notificationnoticeguid IS NULL OR p_notificationnoticeguid = '00000000-0000-0000-0000-000000000000'
         OR nn.notificationnoticeguid = p_notificationnoticeguid)
    AND (coalesce(p_notificationtypes, 0) = 0 OR (n.notificationtypeid & p_notificationtypes) <> 0);

  OPEN rs_notices FOR
    SELECT nn.notificationnoticeguid AS "NotificationNoticeGuid", nn.notificationguid AS "NotificationGuid",
           n.notificationname AS "NotificationName", nn.createtimestamp AS "CreateTimestamp",
           nn.startutctimestamp AS "StartUtcTimestamp", nn.endutctimestamp AS "EndUtcTimestamp",
           nn.startlocaltimestamp AS "StartLocalTimestamp", nn.endlocaltimestamp AS "EndLocalTimestamp",
           n.notificationfrequencyid AS "NotificationFrequencyId", n.notificationmethodid AS "NotificationMethodId"
    FROM dbo.notificationnotice nn JOIN dbo.notificationsetting n ON n.notificationguid = nn.notificationguid
    WHERE nn.notificationnoticeguid = ANY (v_notices)
    ORDER BY nn.createtimestamp DESC;

  OPEN rs_items FOR
    SELECT i.notificationnoticeguid AS "NotificationNoticeGuid", i.datatypeid AS "DataTypeId", i.dataguid AS "DataGuid"
    FROM dbo.notificationnoticeitem i
    WHERE i.notificationnoticeguid = ANY (v_notices)
    ORDER BY i.notificationnoticeguid, i.datatypeid;
END $$;
