-- sel_AccountFreeTrialWelcomeShown: whether the account has been shown the free-trial welcome screen.
CREATE OR REPLACE PROCEDURE dbo.sel_accountfreetrialwelcomeshown(
    p_accountid int,
    INOUT rs_shown refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_shown FOR
  SELECT a.freetrialwelcomeshown AS "FreeTrialWelcomeShown" FROM dbo.account a WHERE a.accountid = p_accountid;
END $$;
