-- upd_AccountWasFreemium: sets the account's was-freemium flag.
CREATE OR REPLACE PROCEDURE dbo.upd_accountwasfreemium(
    p_accountid int,
    p_wasfreemium boolean)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET wasfreemium = p_wasfreemium WHERE accountid = p_accountid;
END $$;
