-- upd_AccountIsFreemium: sets the account's freemium flag.
CREATE OR REPLACE PROCEDURE dbo.upd_accountisfreemium(
    p_accountid int,
    p_isfreemium boolean)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET isfreemium = p_isfreemium WHERE accountid = p_accountid;
END $$;
