-- [Internal].[upd_AccountNotification]: switches one account-level notification of the account on or off.
CREATE SCHEMA IF NOT EXISTS internal;
CREATE OR REPLACE PROCEDURE internal.upd_accountnotification(
    p_accountid int DEFAULT NULL,
    p_accountnotificationguid uuid DEFAULT NULL,
    p_active boolean DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.accountnotification SET active = coalesce(p_active, active)
  WHERE accountnotificationguid = p_accountnotificationguid AND accountid = p_accountid;
END $$;
