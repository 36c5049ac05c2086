-- upd_AccountIsDemoAccount: sets the account's demo-account flag.
CREATE OR REPLACE PROCEDURE dbo.upd_accountisdemoaccount(
    p_accountid int,
    p_isdemoaccount boolean)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET isdemoaccount = p_isdemoaccount WHERE accountid = p_accountid;
END $$;
