-- upd_AccountPumpic: sets the account's Pumpic flag.
CREATE OR REPLACE PROCEDURE dbo.upd_accountpumpic(
    p_accountid int,
    p_ispumpic boolean)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET ispumpic = p_ispumpic WHERE accountid = p_accountid;
END $$;
