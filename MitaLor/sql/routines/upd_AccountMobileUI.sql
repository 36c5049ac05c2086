-- upd_AccountMobileUI: sets the account's mobile-UI flag.
CREATE OR REPLACE PROCEDURE dbo.upd_accountmobileui(
    p_accountid int,
    p_mobileui boolean)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET mobileui = p_mobileui WHERE accountid = p_accountid;
END $$;
