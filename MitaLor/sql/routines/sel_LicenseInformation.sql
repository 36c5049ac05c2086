-- sel_LicenseInformation: the account's license inventory, called in three forms:
--   Account.GetProductsInfo (@GroupId 0, @Upsell, optional @DeviceLicenseOnly) reads set 1,
--   Account.GetComputerLicenses (@AccountId, @GroupId) reads set 2,
--   Account.GetLicenseInventoryList (@GroupId, optional @IsEval) reads set 1 as a DataTable.
-- Set 1: one row per license (Purchased = count - cancelled, Used = computers on it, only those of @GroupId
--   unless it is 0, Remaining);
--   with @Upsell, also one row per product the account has no license for (counts 0, no key).
--   @DeviceLicenseOnly = 1 leaves out the add-on products (upgrade plan, e-notify).
-- Set 2: one row per computer holding a license, limited to @GroupId unless it is 0.
-- @IsEval, when sent, keeps only evaluation (1) or only paid (0) licenses in both sets.
CREATE OR REPLACE PROCEDURE dbo.sel_licenseinformation(
    p_accountid int,
    p_groupid int DEFAULT 0,
    p_upsell boolean DEFAULT false,
    p_devicelicenseonly boolean DEFAULT NULL,
    p_iseval boolean DEFAULT NULL,
    INOUT rs_licenses refcursor DEFAULT NULL,
    INOUT rs_computers refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_licenses FOR
    SELECT x."ProductId", x."ProductName", x."Purchased", x."Used", x."Remaining", x."CartURL", x."InfoURL",
           x."DownloadURL", x."IconFile", x."RegistrationKey", x."ClientTypeId", x."LicenseId", x."CreateTimestamp",
           x."IsFree", x."IsAssignOnly", x."IsEval"
    FROM (
      SELECT p.productid AS "ProductId", p.productname AS "ProductName",
             (l.licensecount - l.cancelledcount) AS "Purchased",
             u.used AS "Used",
             (l.licensecount - l.cancelledcount - u.used) AS "Remaining",
             p.carturl AS "CartURL", p.infourl AS "InfoURL", p.downloadurl AS "DownloadURL", p.iconfile AS "IconFile",
             l.registrationkey AS "RegistrationKey", p.clienttypeid AS "ClientTypeId", l.licenseid AS "LicenseId",
             l.createtimestamp AS "CreateTimestamp", p.isfree AS "IsFree", p.isassignonly AS "IsAssignOnly",
             l.iseval AS "IsEval"
      FROM dbo.license l
      JOIN dbo.product p ON p.productid = l.productid
      CROSS JOIN LATERAL (SELECT count(*)::int AS used FROM dbo.computer c WHERE c.licenseid = l.licenseid
                                                 AND (coalesce(p_groupid, 0) = 0 OR c.groupid = p_groupid)) u
      WHERE l.accountid = p_accountid
        AND (p_iseval IS NULL OR l.iseval = p_iseval)
        AND (p_devicelicenseonly IS NOT TRUE OR NOT (p.isuup OR p.isenotify))
      UNION ALL
      SELECT p.productid, p.productname, 0, 0, 0, p.carturl, p.infourl, p.downloadurl, p.iconfile,
             NULL::uuid, p.clienttypeid, NULL::int, NULL::timestamp, p.isfree, p.isassignonly, NULL::boolean
      FROM dbo.product p
      WHERE p_upsell IS TRUE
        AND (p_devicelicenseonly IS NOT TRUE OR NOT (p.isuup OR p.isenotify))
        AND NOT EXISTS (SELECT 1 FROM dbo.license l WHERE l.accountid = p_accountid AND l.productid = p.productid)
    ) x
    ORDER BY x."ProductId", x."LicenseId";

  OPEN rs_computers FOR
    SELECT c.computerid AS "ComputerId", coalesce(c.computeralias, c.computername) AS "ComputerName",
           c.softwareversion AS "SoftwareVersion", hashtext(l.registrationkey::text) AS "RegistrationKeyHash",
           p.productname AS "ProductName", l.createtimestamp AS "PurchaseDate", c.lastcheckintimestamp AS "LastCheckIn",
           l.licenseid AS "LicenseId", l.licensestatusid AS "LicenseStatusId", l.registrationkey AS "RegistrationKey",
           CASE WHEN c.clienttypeid <> 0 THEN c.clienttypeid ELSE p.clienttypeid END AS "ClientTypeId",
           c.isuupassigned AS "IsUUPAssigned", l.allowreset AS "AllowReset", l.iseval AS "IsEval"
    FROM dbo.computer c
    JOIN dbo.license l ON l.licenseid = c.licenseid
    JOIN dbo.product p ON p.productid = l.productid
    WHERE l.accountid = p_accountid
      AND (coalesce(p_groupid, 0) = 0 OR c.groupid = p_groupid)
      AND (p_iseval IS NULL OR l.iseval = p_iseval)
    ORDER BY c.computername, c.computerid;
END $$;
