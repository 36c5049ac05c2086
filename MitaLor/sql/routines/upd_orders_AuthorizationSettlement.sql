-- upd_orders_AuthorizationSettlement: records that the authorization @TransactionId of an order was
-- settled: time (now when not sent), the gateway's details when sent, and the order created from it.
-- RETURNs 1 when the order has no such authorization.
CREATE OR REPLACE PROCEDURE dbo.upd_orders_authorizationsettlement(
    p_idorder int,
    p_transactionid varchar(256) DEFAULT NULL,
    p_settlementtimestamp timestamp DEFAULT NULL,
    p_settlementresultdetails varchar(4000) DEFAULT NULL,
    p_idneworder int DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.orders_authorizationsettlement
  SET settlementtimestamp = coalesce(p_settlementtimestamp, now()::timestamp),
      settlementresultdetails = coalesce(p_settlementresultdetails, settlementresultdetails),
      idneworder = p_idneworder
  WHERE idorder = p_idorder AND transactionid IS NOT DISTINCT FROM p_transactionid;
  IF NOT FOUND THEN
    return_value := 1;
  END IF;
END $$;
