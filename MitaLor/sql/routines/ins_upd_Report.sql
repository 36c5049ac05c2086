-- ins_upd_Report: with a @Guid that is not stored yet it creates the report request (account, user, notification,
-- name, type, format, criteria, status); with the @Guid of a stored report it updates what is given (storage
-- location, file name, size, status, system message) and the report's alter time.
CREATE OR REPLACE PROCEDURE dbo.ins_upd_report(
    p_accountid int DEFAULT NULL,
    p_userid int DEFAULT NULL,
    p_guid uuid DEFAULT NULL,
    p_notificationguid uuid DEFAULT NULL,
    p_reportname varchar DEFAULT NULL,
    p_reporttype int DEFAULT NULL,
    p_reportformat int DEFAULT NULL,
    p_criteria text DEFAULT NULL,
    p_reportstatusid int DEFAULT NULL,
    p_storagelocationid int DEFAULT NULL,
    p_filename varchar DEFAULT NULL,
    p_datasize bigint DEFAULT NULL,
    p_systemmessage text DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.report r SET
      accountid = coalesce(p_accountid, r.accountid), userid = coalesce(p_userid, r.userid),
      notificationguid = coalesce(p_notificationguid, r.notificationguid), reportname = coalesce(p_reportname, r.reportname),
      reporttype = coalesce(p_reporttype, r.reporttype), reportformat = coalesce(p_reportformat, r.reportformat),
      criteria = coalesce(p_criteria, r.criteria), reportstatusid = coalesce(p_reportstatusid, r.reportstatusid),
      storagelocationid = coalesce(p_storagelocationid, r.storagelocationid), filename = coalesce(p_filename, r.filename),
      datasize = coalesce(p_datasize, r.datasize), systemmessage = coalesce(p_systemmessage, r.systemmessage),
      altertimestamp = timezone('UTC', now())
  WHERE r.guid = p_guid;
  IF NOT FOUND THEN
    INSERT INTO dbo.report (guid, accountid, userid, notificationguid, reportname, reporttype, reportformat, criteria,
        reportstatusid, storagelocationid, filename, datasize, systemmessage, createtimestamp, altertimestamp)
    VALUES (p_guid, p_accountid, coalesce(p_userid, 0), p_notificationguid, coalesce(p_reportname, ''), coalesce(p_reporttype, 0),
        coalesce(p_reportformat, 0), p_criteria, coalesce(p_reportstatusid, 0), p_storagelocationid, p_filename, p_datasize,
        p_systemmessage, timezone('UTC', now()), timezone('UTC', now()));
  END IF;
END $$;
