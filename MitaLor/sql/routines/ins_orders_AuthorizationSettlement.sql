-- ins_orders_AuthorizationSettlement: records the payment authorization a gateway answered for an
-- order: processor, transaction id, time (now when not sent) and the gateway's result details.
-- It stores the answer only; the order's status is not changed here.
CREATE OR REPLACE PROCEDURE dbo.ins_orders_authorizationsettlement(
    p_idorder int,
    p_processorid int,
    p_transactionid varchar(256) DEFAULT NULL,
    p_authorizationtimestamp timestamp DEFAULT NULL,
    p_authorizationresultdetails varchar(4000) DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.orders_authorizationsettlement (idorder, processorid, transactionid, authorizationtimestamp,
                                                  authorizationresultdetails)
  VALUES (p_idorder, p_processorid, p_transactionid, coalesce(p_authorizationtimestamp, now()::timestamp),
          p_authorizationresultdetails);
END $$;
