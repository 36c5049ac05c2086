-- sel_ClientSilentDownloadLink: the silent installer download link of each client type the account
-- holds a license for.
CREATE OR REPLACE PROCEDURE dbo.sel_clientsilentdownloadlink(
    p_accountid int,
    INOUT rs_links refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_links FOR
    SELECT ct.silentdownloadlink AS "DownloadLink", ct.clienttypeid AS "ClientTypeId"
    FROM dbo.clienttype ct
    WHERE EXISTS (SELECT 1 FROM dbo.license l JOIN dbo.product p ON p.productid = l.productid
                  WHERE l.accountid = p_accountid AND p.clienttypeid = ct.clienttypeid)
    ORDER BY ct.clienttypeid;
END $$;
