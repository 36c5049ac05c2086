-- upd_orders_AuthorizationSettlement_Abandoned: records that the authorization @TransactionId of an
-- order was abandoned (voided at the gateway or not), when, and the gateway's details when sent.
-- RETURNs 1 when the order has no such authorization.
CREATE OR REPLACE PROCEDURE dbo.upd_orders_authorizationsettlement_abandoned(
    p_idorder int,
    p_transactionid varchar(256) DEFAULT NULL,
    p_voided boolean DEFAULT NULL,
    p_abandonedresultdetails varchar(4000) DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.orders_authorizationsettlement
  SET voided = p_voided,
      abandonedresultdetails = coalesce(p_abandonedresultdetails, abandonedresultdetails),
      abandonedtimestamp = now()::timestamp
  WHERE idorder = p_idorder AND transactionid IS NOT DISTINCT FROM p_transactionid;
  IF NOT FOUND THEN
    return_value := 1;
  END IF;
END $$;
