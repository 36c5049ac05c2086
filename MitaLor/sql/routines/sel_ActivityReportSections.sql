-- sel_ActivityReportSections: the activity-report sections of a report type that the account's computers have: those
-- of a computer type among its computers' types, and those for all devices (0) once it has a computer. An account
-- without computers has none.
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
      AND EXISTS (SELECT 1 FROM dbo.computer c
                  WHERE c.accountid = p_accountid AND (a.computertypeid = 0 OR c.computertypeid = a.computertypeid))
    ORDER BY a.computertypeid, a.title;
END $$;
