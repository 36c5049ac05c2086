-- upd_OrderStatus: sets an order's status to the one the caller gives; the gateway's authorization
-- code and transaction id are stored when sent and kept otherwise. RETURNs 1 for an unknown order.
CREATE OR REPLACE PROCEDURE dbo.upd_orderstatus(
    p_orderid int,
    p_orderstatus int,
    p_authorizationcode varchar(255) DEFAULT NULL,
    p_transactionid varchar(255) DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.orders
  SET orderstatus = p_orderstatus,
      authorizationcode = coalesce(p_authorizationcode, authorizationcode),
      transactionid = coalesce(p_transactionid, transactionid)
  WHERE idorder = p_orderid;
  IF NOT FOUND THEN
    return_value := 1;
  END IF;
END $$;
