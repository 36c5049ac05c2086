-- sel_NotificationSummaryReportSettings: the recorded-data sections (data view, computer type) of a report setting.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationsummaryreportsettings(
    p_notificationguid uuid DEFAULT NULL,
    INOUT rs_sections refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_sections FOR
    SELECT s.dataview AS "DataView", coalesce(s.computertype, 'All') AS "ComputerType"
    FROM dbo.notificationreportsection s
    WHERE s.notificationguid = p_notificationguid AND s.dataview IS NOT NULL;
END $$;
