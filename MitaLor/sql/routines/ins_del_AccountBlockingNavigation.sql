-- ins_del_AccountBlockingNavigation: sets the account's blocked-page redirect URL; NULL removes it.
CREATE OR REPLACE PROCEDURE dbo.ins_del_accountblockingnavigation(
    p_accountid int,
    p_url varchar(1024) DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET blockingredirecturl = p_url WHERE accountid = p_accountid;
END $$;
