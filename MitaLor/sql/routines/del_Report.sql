-- del_Report: deletes the account's report with @Guid.
CREATE OR REPLACE PROCEDURE dbo.del_report(
    p_accountid int DEFAULT NULL,
    p_guid uuid DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  DELETE FROM dbo.report WHERE accountid = p_accountid AND guid = p_guid;
END $$;
