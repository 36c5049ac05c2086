-- sel_AccountBlockingNavigation: the URL the account redirects blocked pages to (no row when none is set).
CREATE OR REPLACE PROCEDURE dbo.sel_accountblockingnavigation(
    p_accountid int,
    INOUT rs_urls refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_urls FOR
  SELECT a.blockingredirecturl AS "Url" FROM dbo.account a
   WHERE a.accountid = p_accountid AND a.blockingredirecturl IS NOT NULL;
END $$;
