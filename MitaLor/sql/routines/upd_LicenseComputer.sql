-- upd_LicenseComputer: assigns the license with @RegistrationKey to computer @ComputerId of the same
-- account, when the license is activated, not expired and has a free seat (purchased minus cancelled,
-- less the other computers on it). Account.UpdateComputerLicense returns the rows-affected count:
-- 1 when assigned, 0 when not.
CREATE OR REPLACE PROCEDURE dbo.upd_licensecomputer(
    p_registrationkey uuid,
    p_computerid int,
    INOUT rows_affected int DEFAULT 0,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.computer c
  SET licenseid = l.licenseid,
      status = 1,
      licensetypes = p.licensetypes,
      clienttypeid = CASE WHEN c.clienttypeid = 0 THEN p.clienttypeid ELSE c.clienttypeid END,
      altertimestamp = now()
  FROM dbo.license l
  JOIN dbo.product p ON p.productid = l.productid
  WHERE c.computerid = p_computerid
    AND l.registrationkey = p_registrationkey
    AND l.accountid = c.accountid
    AND l.licensestatusid = 1
    AND (l.expirationdate IS NULL OR l.expirationdate > now())
    AND (SELECT count(*) FROM dbo.computer o
         WHERE o.licenseid = l.licenseid AND o.computerid <> c.computerid) < l.licensecount - l.cancelledcount;
  GET DIAGNOSTICS rows_affected = ROW_COUNT;
END $$;
