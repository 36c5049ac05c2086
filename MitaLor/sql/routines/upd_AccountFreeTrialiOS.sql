-- upd_AccountFreeTrialiOS: sets the account's iOS free-trial flag.
CREATE OR REPLACE PROCEDURE dbo.upd_accountfreetrialios(
    p_accountid int,
    p_freetrialios boolean)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET freetrialios = p_freetrialios WHERE accountid = p_accountid;
END $$;
