-- sel_Report: an account's reports, narrowed by whichever of user, guid, creation dates, type, format, status and
-- comma list of types (@ReportTypes) are given, newest first, with the user's name and the storage base path.
CREATE OR REPLACE PROCEDURE dbo.sel_report(
    p_accountid int DEFAULT NULL,
    p_userid int DEFAULT NULL,
    p_guid uuid DEFAULT NULL,
    p_startdate timestamp DEFAULT NULL,
    p_enddate timestamp DEFAULT NULL,
    p_reporttype int DEFAULT NULL,
    p_reportformat int DEFAULT NULL,
    p_reportstatusid int DEFAULT NULL,
    p_reporttypes varchar DEFAULT NULL,
    INOUT rs_reports refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_reports FOR
    SELECT r.reportid AS "ReportId", r.accountid AS "AccountId", r.userid AS "UserId", r.guid AS "Guid",
           r.reportname AS "ReportName", r.reporttype AS "ReportType", r.reportformat AS "ReportFormat", r.criteria AS "Criteria",
           r.storagelocationid AS "StorageLocationId", r.filename AS "FileName", r.datasize AS "DataSize",
           r.reportstatusid AS "ReportStatusId", r.systemmessage AS "SystemMessage", r.altertimestamp AS "AlterTimestamp",
           r.createtimestamp AS "CreateTimestamp", u.username AS "UserName", s.storagelocationbasepath AS "StorageLocationBasePath",
           r.expiretimestamp AS "ExpireTimestamp"
    FROM dbo.report r
    LEFT JOIN dbo.users u ON u.userid = r.userid
    LEFT JOIN dbo.storagelocation s ON s.storagelocationid = r.storagelocationid
    WHERE r.accountid = p_accountid
      AND (p_userid IS NULL OR r.userid = p_userid)
      AND (p_guid IS NULL OR r.guid = p_guid)
      AND (p_startdate IS NULL OR r.createtimestamp >= p_startdate)
      AND (p_enddate IS NULL OR r.createtimestamp <= p_enddate)
      AND (p_reporttype IS NULL OR r.reporttype = p_reporttype)
      AND (p_reportformat IS NULL OR r.reportformat = p_reportformat)
      AND (p_reportstatusid IS NULL OR r.reportstatusid = p_reportstatusid)
      AND (coalesce(p_reporttypes, '') = '' OR r.reporttype::text = ANY (string_to_array(replace(p_reporttypes, ' ', ''), ',')))
    ORDER BY r.createtimestamp DESC, r.reportid DESC;
END $$;
