-- sel_License_RegistrationKeyVersion: the product prefix and current version (for @OperatingSystemId,
-- else the version for all systems, id 0) of the license with @RegistrationKey. NULL outputs when the
-- key is unknown.
CREATE OR REPLACE PROCEDURE dbo.sel_license_registrationkeyversion(
    p_registrationkey uuid,
    p_operatingsystemid int,
    INOUT p_productprefix varchar(30) DEFAULT NULL,
    INOUT p_major int DEFAULT NULL,
    INOUT p_minor int DEFAULT NULL,
    INOUT p_release int DEFAULT NULL,
    INOUT p_build int DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  SELECT p.productprefix, v.majorversion, v.minor, v.release, v.build
  INTO p_productprefix, p_major, p_minor, p_release, p_build
  FROM dbo.license l
  JOIN dbo.product p ON p.productid = l.productid
  LEFT JOIN LATERAL (
    SELECT pv.* FROM dbo.productversion pv
    WHERE pv.productid = l.productid AND pv.operatingsystemid IN (p_operatingsystemid, 0)
    ORDER BY pv.operatingsystemid = p_operatingsystemid DESC
    LIMIT 1) v ON true
  WHERE l.registrationkey = p_registrationkey;
END $$;
