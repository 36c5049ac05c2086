-- util_RemoveOrderLicenses: removes the licenses that order @OrderId created (refund or cancellation):
-- the computers holding them lose the license, the order's license links go, and the licenses are
-- deleted. RETURNs the number of licenses removed.
CREATE OR REPLACE PROCEDURE dbo.util_removeorderlicenses(
    p_orderid int,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.computer c
  SET licenseid = NULL, status = 0, altertimestamp = now()
  FROM dbo.license l
  WHERE l.orderid = p_orderid AND c.licenseid = l.licenseid;

  DELETE FROM dbo.orderlicense ol
  USING dbo.license l
  WHERE l.orderid = p_orderid AND ol.licenseid = l.licenseid;

  DELETE FROM dbo.license WHERE orderid = p_orderid;
  GET DIAGNOSTICS return_value = ROW_COUNT;
END $$;
