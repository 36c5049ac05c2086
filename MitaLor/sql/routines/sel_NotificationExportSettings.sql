-- sel_NotificationExportSettings: the setting (type and XML), then its export window: the from/to dates and the
-- idle-time hours (minutes from midnight) and weekdays taken from its XML settings.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationexportsettings(
    p_notificationguid uuid DEFAULT NULL,
    INOUT rs_setting refcursor DEFAULT NULL,
    INOUT rs_export refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_setting FOR
    SELECT n.notificationguid AS "NotificationGuid", n.notificationtypeid AS "NotificationTypeId", n.xmlsettings::text AS "XmlSettings"
    FROM dbo.notificationsetting n WHERE n.notificationguid = p_notificationguid;
  OPEN rs_export FOR
    SELECT e.fromdate AS "From", e.todate AS "To", e.startminutes AS "StartMinutes", e.endminutes AS "EndMinutes",
           e.mon AS "Mon", e.tue AS "Tue", e.wed AS "Wed", e.thu AS "Thu", e.fri AS "Fri", e.sat AS "Sat", e.sun AS "Sun"
    FROM dbo.notificationexportsetting e WHERE e.notificationguid = p_notificationguid;
END $$;
