-- upd_AccountConsumersAdvocate: sets the account's Consumers-Advocate flag.
CREATE OR REPLACE PROCEDURE dbo.upd_accountconsumersadvocate(
    p_accountid int,
    p_consumersadvocate boolean)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET consumersadvocate = p_consumersadvocate WHERE accountid = p_accountid;
END $$;
