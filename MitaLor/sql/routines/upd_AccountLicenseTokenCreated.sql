-- upd_AccountLicenseTokenCreated: sets the account's license-token-created flag.
CREATE OR REPLACE PROCEDURE dbo.upd_accountlicensetokencreated(
    p_accountid int,
    p_licensetokencreated boolean)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET licensetokencreated = p_licensetokencreated WHERE accountid = p_accountid;
END $$;
