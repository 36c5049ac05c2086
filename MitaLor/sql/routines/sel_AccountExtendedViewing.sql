-- sel_AccountExtendedViewing: how many days of data the account keeps.
CREATE OR REPLACE PROCEDURE dbo.sel_accountextendedviewing(
    p_accountid int,
    INOUT rs_retention refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_retention FOR
  SELECT a.accountrecordretention AS "AccountRecordRetention" FROM dbo.account a WHERE a.accountid = p_accountid;
END $$;
