-- upd_AccountFreeTrialA: sets the account's free-trial-A flag.
CREATE OR REPLACE PROCEDURE dbo.upd_accountfreetriala(
    p_accountid int,
    p_freetriala boolean)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET freetriala = p_freetriala WHERE accountid = p_accountid;
END $$;
