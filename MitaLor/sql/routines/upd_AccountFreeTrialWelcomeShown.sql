-- upd_AccountFreeTrialWelcomeShown: sets whether the account has been shown the free-trial welcome screen.
CREATE OR REPLACE PROCEDURE dbo.upd_accountfreetrialwelcomeshown(
    p_accountid int,
    p_freetrialwelcomeshown boolean)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET freetrialwelcomeshown = p_freetrialwelcomeshown WHERE accountid = p_accountid;
END $$;
