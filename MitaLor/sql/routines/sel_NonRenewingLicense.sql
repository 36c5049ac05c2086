-- sel_NonRenewingLicense: the account's licenses that do not renew automatically (only @LicenseId when
-- sent), one row per computer on them (ComputerName NULL for a license on no computer).
-- Set 2: HasOtherActiveLicenses, whether the account holds another activated, unexpired license.
CREATE OR REPLACE PROCEDURE dbo.sel_nonrenewinglicense(
    p_accountid int,
    p_licenseid int DEFAULT NULL,
    INOUT rs_licenses refcursor DEFAULT NULL,
    INOUT rs_other refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_licenses FOR
    SELECT l.licenseid AS "LicenseId", p.productname AS "ProductName",
           coalesce(c.computeralias, c.computername) AS "ComputerName", l.expirationdate AS "ExpirationDate"
    FROM dbo.license l
    JOIN dbo.product p ON p.productid = l.productid
    LEFT JOIN dbo.computer c ON c.licenseid = l.licenseid
    WHERE l.accountid = p_accountid AND NOT l.autorenew
      AND (p_licenseid IS NULL OR l.licenseid = p_licenseid)
    ORDER BY l.licenseid, c.computername;

  OPEN rs_other FOR
    SELECT EXISTS (
      SELECT 1 FROM dbo.license l
      WHERE l.accountid = p_accountid AND l.licensestatusid = 1
        AND (l.expirationdate IS NULL OR l.expirationdate > now())
        AND CASE WHEN p_licenseid IS NULL THEN l.autorenew ELSE l.licenseid <> p_licenseid END
    ) AS "HasOtherActiveLicenses";
END $$;
