-- upd_AccountFreeTrial3: sets the account's free-trial-3 flag.
CREATE OR REPLACE PROCEDURE dbo.upd_accountfreetrial3(
    p_accountid int,
    p_freetrial3 boolean)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET freetrial3 = p_freetrial3 WHERE accountid = p_accountid;
END $$;
