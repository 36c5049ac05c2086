-- upd_AccountKimKomando: sets the account's Kim-Komando flag.
CREATE OR REPLACE PROCEDURE dbo.upd_accountkimkomando(
    p_accountid int,
    p_kimkomando boolean)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET kimkomando = p_kimkomando WHERE accountid = p_accountid;
END $$;
