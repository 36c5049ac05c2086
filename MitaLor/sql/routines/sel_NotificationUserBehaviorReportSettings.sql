-- sel_NotificationUserBehaviorReportSettings: the options chosen in a user-behaviour report setting, read from its
-- XmlSettings (<userbehavior ...><option id="NotificationTypeOptionId" selectvalue="n"/>...</userbehavior>).
CREATE OR REPLACE PROCEDURE dbo.sel_notificationuserbehaviorreportsettings(
    p_notificationguid uuid DEFAULT NULL,
    INOUT rs_options refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_options FOR
    SELECT o.*
    FROM dbo.notificationsetting n
    CROSS JOIN LATERAL XMLTABLE('/userbehavior/option[@id]'
        PASSING CASE WHEN xml_is_well_formed_document(n.xmlsettings::text) THEN n.xmlsettings END
        COLUMNS "NotificationTypeOptionId" uuid PATH '@id',
                "SelectValue" int PATH '@selectvalue' DEFAULT 0) o
    WHERE n.notificationguid = p_notificationguid;
END $$;
