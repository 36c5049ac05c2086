-- upd_AccountCustomerId: sets the account's shopping-cart customer id.
CREATE OR REPLACE PROCEDURE dbo.upd_accountcustomerid(
    p_accountid int,
    p_customerid int)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET customerid = p_customerid WHERE accountid = p_accountid;
END $$;
