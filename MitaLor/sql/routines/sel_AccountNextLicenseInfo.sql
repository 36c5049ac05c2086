-- sel_AccountNextLicenseInfo: for each license of the account that is not deactivated and whose product
-- has a version for @OperatingSystemId (or for all systems, id 0), that current version with the
-- product's prefix, name and id and the license's registration key. The caller builds installer names.
CREATE OR REPLACE PROCEDURE dbo.sel_accountnextlicenseinfo(
    p_accountid int,
    p_operatingsystemid int,
    INOUT rs_versions refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_versions FOR
    SELECT l.licenseid AS "LicenseId", v.majorversion AS "MajorVersion", v.minor AS "Minor", v.release AS "Release",
           v.build AS "Build", p.productprefix AS "ProductPrefix", p.productname AS "ProductName",
           p.productid AS "ProductId", l.registrationkey AS "RegistrationKey"
    FROM dbo.license l
    JOIN dbo.product p ON p.productid = l.productid
    JOIN LATERAL (
      SELECT pv.* FROM dbo.productversion pv
      WHERE pv.productid = l.productid AND pv.operatingsystemid IN (p_operatingsystemid, 0)
      ORDER BY pv.operatingsystemid = p_operatingsystemid DESC
      LIMIT 1) v ON true
    WHERE l.accountid = p_accountid AND l.licensestatusid <> 3
    ORDER BY l.licenseid;
END $$;
