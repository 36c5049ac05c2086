-- sel_License_RenewalInformation: renewal data of the account's license @LicenseId (of all its licenses
-- when 0), one row per computer holding it; a license on no computer gives one row with ComputerId 0.
CREATE OR REPLACE PROCEDURE dbo.sel_license_renewalinformation(
    p_accountid int,
    p_licenseid int DEFAULT 0,
    INOUT rs_licenses refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_licenses FOR
    SELECT l.licenseid AS "LicenseId", l.productid AS "ProductId", p.productname AS "ProductName",
           p.upgradeproductid AS "UpgradeProductId", (l.licensecount - l.cancelledcount) AS "LicenseCount",
           l.renewaldate AS "RenewalDate", l.expirationdate AS "ExpirationDate", coalesce(l.orderid, 0) AS "OrderId",
           l.createtimestamp AS "CreateTimestamp", coalesce(c.computerid, 0) AS "ComputerId",
           coalesce(c.computeralias, c.computername) AS "ComputerName", l.registrationkey AS "RegistrationKey"
    FROM dbo.license l
    JOIN dbo.product p ON p.productid = l.productid
    LEFT JOIN dbo.computer c ON c.licenseid = l.licenseid
    WHERE l.accountid = p_accountid
      AND (coalesce(p_licenseid, 0) = 0 OR l.licenseid = p_licenseid)
    ORDER BY l.licenseid, c.computername, c.computerid;
END $$;
