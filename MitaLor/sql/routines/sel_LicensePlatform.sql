-- sel_LicensePlatform: the device platform of license @LicenseId's product (NULL when unknown).
CREATE OR REPLACE PROCEDURE dbo.sel_licenseplatform(
    p_licenseid int,
    INOUT p_deviceplatformid int DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  SELECT p.deviceplatformid INTO p_deviceplatformid
  FROM dbo.license l JOIN dbo.product p ON p.productid = l.productid
  WHERE l.licenseid = p_licenseid;
END $$;
