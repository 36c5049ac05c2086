-- upd_AccountAlertLog: sets the account's alert-log flag.
CREATE OR REPLACE PROCEDURE dbo.upd_accountalertlog(
    p_accountid int,
    p_alertlog boolean)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET alertlog = p_alertlog WHERE accountid = p_accountid;
END $$;
