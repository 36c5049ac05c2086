-- sel_LicenseProduct: the product id and name of license @LicenseId (NULL outputs when unknown).
CREATE OR REPLACE PROCEDURE dbo.sel_licenseproduct(
    p_licenseid int,
    INOUT p_productid int DEFAULT NULL,
    INOUT p_productname varchar(100) DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  SELECT p.productid, p.productname INTO p_productid, p_productname
  FROM dbo.license l JOIN dbo.product p ON p.productid = l.productid
  WHERE l.licenseid = p_licenseid;
END $$;
