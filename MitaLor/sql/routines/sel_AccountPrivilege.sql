-- sel_AccountPrivilege: sets @Contains when the account holds the privilege @PrivilegeGuid.
CREATE OR REPLACE PROCEDURE dbo.sel_accountprivilege(
    p_accountid int,
    p_privilegeguid uuid,
    INOUT p_contains boolean DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  p_contains := EXISTS (SELECT 1 FROM dbo.accountprivilege ap
                        WHERE ap.accountid = p_accountid AND ap.privilegeguid = p_privilegeguid);
END $$;
