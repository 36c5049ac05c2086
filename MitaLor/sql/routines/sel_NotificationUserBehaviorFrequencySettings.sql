-- sel_NotificationUserBehaviorFrequencySettings: the options chosen in a user-behaviour frequency setting, read from
-- its XmlSettings (<userbehaviorfrequency ...><option id="NotificationTypeOptionId" operator="&gt;" value="n"
-- selectvalue="n"/>...</userbehaviorfrequency>).
CREATE OR REPLACE PROCEDURE dbo.sel_notificationuserbehaviorfrequencysettings(
    p_notificationguid uuid DEFAULT NULL,
    INOUT rs_options refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_options FOR
    SELECT o.*
    FROM dbo.notificationsetting n
    CROSS JOIN LATERAL XMLTABLE('/userbehaviorfrequency/option[@id]'
        PASSING CASE WHEN xml_is_well_formed_document(n.xmlsettings::text) THEN n.xmlsettings END
        COLUMNS "NotificationTypeOptionId" uuid PATH '@id',
                "Operator" text PATH '@operator' DEFAULT '',
                "Value" int PATH '@value' DEFAULT 0,
                "SelectValue" int PATH '@selectvalue' DEFAULT 0) o
    WHERE n.notificationguid = p_notificationguid;
END $$;
