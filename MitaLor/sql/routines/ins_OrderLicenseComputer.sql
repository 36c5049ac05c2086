-- ins_OrderLicenseComputer: links order @OrderId to the license and product it renews, one row per
-- computer holding the license (a single row with no computer when none does).
CREATE OR REPLACE PROCEDURE dbo.ins_orderlicensecomputer(
    p_orderid int,
    p_licenseid int,
    p_productid int,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.orderlicense (orderid, licenseid, productid, computerid)
  SELECT p_orderid, p_licenseid, p_productid, c.computerid
  FROM (SELECT 1) one
  LEFT JOIN dbo.computer c ON c.licenseid = p_licenseid;
END $$;
