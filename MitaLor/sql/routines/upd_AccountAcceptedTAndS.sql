-- upd_AccountAcceptedTAndS: sets the account's accepted-terms-and-conditions flag.
CREATE OR REPLACE PROCEDURE dbo.upd_accountacceptedtands(
    p_accountid int,
    p_acceptedtands boolean)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET acceptedtands = p_acceptedtands WHERE accountid = p_accountid;
END $$;
