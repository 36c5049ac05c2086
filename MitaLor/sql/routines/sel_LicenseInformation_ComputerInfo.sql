-- sel_LicenseInformation_ComputerInfo: the account's computers (limited to @GroupId unless 0) with
-- their license and last check-in shifted by @UtcOffset minutes. Account.IsInstalled only asks
-- whether a row exists, that is whether any agent has been installed.
CREATE OR REPLACE PROCEDURE dbo.sel_licenseinformation_computerinfo(
    p_accountid int,
    p_groupid int DEFAULT 0,
    p_utcoffset int DEFAULT 0,
    INOUT rs_computers refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_computers FOR
    SELECT c.computerid AS "ComputerId", coalesce(c.computeralias, c.computername) AS "ComputerName",
           c.softwareversion AS "SoftwareVersion", c.licenseid AS "LicenseId", l.registrationkey AS "RegistrationKey",
           p.productname AS "ProductName", c.status AS "Status",
           c.lastcheckintimestamp + make_interval(mins => coalesce(p_utcoffset, 0)) AS "LastCheckIn"
    FROM dbo.computer c
    LEFT JOIN dbo.license l ON l.licenseid = c.licenseid
    LEFT JOIN dbo.product p ON p.productid = l.productid
    WHERE c.accountid = p_accountid
      AND (coalesce(p_groupid, 0) = 0 OR c.groupid = p_groupid)
    ORDER BY c.computername, c.computerid;
END $$;
