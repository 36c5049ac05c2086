-- sel_AccountGuid: the account's AccountGuid (no row for an unknown account).
CREATE OR REPLACE PROCEDURE dbo.sel_accountguid(
    p_accountid int,
    INOUT rs_account refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_account FOR
    SELECT a.accountguid AS "AccountGuid" FROM dbo.account a WHERE a.accountid = p_accountid;
END $$;
