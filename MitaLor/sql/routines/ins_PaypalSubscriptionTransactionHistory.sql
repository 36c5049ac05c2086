-- [Admin].[ins_PaypalSubscriptionTransactionHistory]: logs a PayPal recurring-payment transaction,
-- linking the original PayPal order to the order it was applied to and the renewal order created.
CREATE OR REPLACE PROCEDURE admin.ins_paypalsubscriptiontransactionhistory(
    p_originalpaypalorderid int,
    p_transactionid varchar(50),
    p_subscriptionid varchar(50),
    p_transactiontimestamp timestamp,
    p_orderid int,
    p_neworderid int,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.paypalsubscriptiontransactionhistory (originalpaypalorderid, transactionid, subscriptionid,
                                                        transactiontimestamp, orderid, neworderid)
  VALUES (p_originalpaypalorderid, p_transactionid, p_subscriptionid, p_transactiontimestamp, p_orderid,
          p_neworderid);
END $$;
