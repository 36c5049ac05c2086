-- sel_order_PaypalSubscriptionProfileId: the PayPal subscription (profile) id stored for an order.
CREATE OR REPLACE PROCEDURE dbo.sel_order_paypalsubscriptionprofileid(
    p_idorder int,
    INOUT rs_subscription refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_subscription FOR
    SELECT s.idorder AS "idOrder", s.idsubscription AS "idSubscription"
    FROM dbo.orders_paypalsubscription s
    WHERE s.idorder = p_idorder
    LIMIT 1;
END $$;
