-- sel_NotificationActivityReportSettings: the activity-report sections chosen in a report setting.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationactivityreportsettings(
    p_notificationguid uuid DEFAULT NULL,
    INOUT rs_sections refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_sections FOR
    SELECT a.activityreportsectionguid AS "ActivityReportSectionGuid", a.title AS "Title", a.description AS "Description",
           a.storedproc AS "StoredProc", a.reporttypeid AS "ReportTypeId", a.recordlimit AS "RecordLimit"
    FROM dbo.notificationreportsection s
    JOIN dbo.activityreportsection a ON a.activityreportsectionguid = s.activityreportsectionguid
    WHERE s.notificationguid = p_notificationguid
    ORDER BY a.title;
END $$;
