-- sel_ActivityReportSections: the activity-report sections of a report type.
CREATE OR REPLACE PROCEDURE dbo.sel_activityreportsections(
    p_accountid int DEFAULT NULL,
    p_reporttypeid int DEFAULT NULL,
    INOUT rs_sections refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_sections FOR
    SELECT a.activityreportsectionguid AS "ActivityReportSectionGuid", a.title AS "Title", a.description AS "Description",
           a.storedproc AS "StoredProc", a.reporttypeid AS "ReportTypeId", a.recordlimit AS "RecordLimit",
           a.computertypeid AS "ComputerTypeId"
    FROM dbo.activityreportsection a
    WHERE a.reporttypeid = p_reporttypeid
    ORDER BY a.computertypeid, a.title;
END $$;
