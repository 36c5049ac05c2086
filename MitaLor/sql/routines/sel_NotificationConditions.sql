-- sel_NotificationConditions: the JSON conditions of an advanced-report setting.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationconditions(
    p_notificationguid uuid DEFAULT NULL,
    INOUT rs_conditions refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_conditions FOR
    SELECT n.jsonsettings AS "JsonSettings" FROM dbo.notificationsetting n WHERE n.notificationguid = p_notificationguid;
END $$;
