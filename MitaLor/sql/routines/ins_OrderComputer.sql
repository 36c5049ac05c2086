-- ins_OrderComputer: links the computers renewed by order @OrderId to it, one row per element
-- <ComputerProduct ComputerId="..." ProductId="..." [LicenseId="..."]/> of @ComputerProduct (under any
-- root). The license is the one named, else the license the computer holds now.
CREATE OR REPLACE PROCEDURE dbo.ins_ordercomputer(
    p_orderid int,
    p_computerproduct xml DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.orderlicense (orderid, licenseid, productid, computerid)
  SELECT p_orderid, coalesce(x.licenseid, c.licenseid), x.productid, x.computerid
  FROM (SELECT (xpath('/*/@ComputerId', e))[1]::text::int AS computerid,
               (xpath('/*/@ProductId', e))[1]::text::int AS productid,
               (xpath('/*/@LicenseId', e))[1]::text::int AS licenseid
        FROM unnest(xpath('//ComputerProduct', p_computerproduct)) AS e) x
  LEFT JOIN dbo.computer c ON c.computerid = x.computerid;
END $$;
