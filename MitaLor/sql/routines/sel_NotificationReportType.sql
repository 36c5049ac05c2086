-- sel_NotificationReportType: the report type of a report setting: its ReportTypeId, else the reporttype attribute
-- of its XmlSettings (<export reporttype="..."/>, a ReportType name or number).
CREATE OR REPLACE PROCEDURE dbo.sel_notificationreporttype(
    p_notificationguid uuid DEFAULT NULL,
    INOUT rs_reporttype refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_reporttype FOR
    SELECT coalesce(n.reporttypeid::text,
                    CASE WHEN xml_is_well_formed_document(n.xmlsettings::text)
                         THEN (xpath('/*/@reporttype', n.xmlsettings))[1]::text END) AS "ReportTypeId"
    FROM dbo.notificationsetting n
    WHERE n.notificationguid = p_notificationguid;
END $$;
