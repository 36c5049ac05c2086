-- sel_NotificationNotice: one sent notice and its UTC window.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationnotice(
    p_notificationnoticeguid uuid DEFAULT NULL,
    INOUT rs_notice refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_notice FOR
    SELECT nn.notificationnoticeguid AS "NotificationNoticeGuid", nn.startutctimestamp AS "StartUtcTimestamp",
           nn.endutctimestamp AS "EndUtcTimestamp"
    FROM dbo.notificationnotice nn WHERE nn.notificationnoticeguid = p_notificationnoticeguid;
END $$;
