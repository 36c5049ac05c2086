-- ins_upd_SubscriptionOrder: the shopping-cart order of an Authorize.Net ARB subscription. The
-- customer's order carrying @SubscriptionId gets the new total and, for @ProductId, the new quantity
-- (a smaller one when licenses are decreased); without such an order a new one (status 0, unpaid) is
-- created with that product line. Outputs the order's id in @OrderId.
CREATE OR REPLACE PROCEDURE dbo.ins_upd_subscriptionorder(
    p_customerid int,
    p_total double precision,
    p_productid int,
    p_quantity int,
    p_subscriptionid varchar(30),
    p_decreaselicense boolean DEFAULT false,
    INOUT p_orderid int DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  SELECT o.idorder INTO p_orderid
  FROM dbo.orders o
  WHERE o.idcustomer = p_customerid AND o.subscriptionid = p_subscriptionid
  ORDER BY o.idorder DESC
  LIMIT 1;

  IF p_orderid IS NULL THEN
    INSERT INTO dbo.orders (idcustomer, total, orderstatus, subscriptionid)
    VALUES (p_customerid, coalesce(p_total, 0), 0, p_subscriptionid)
    RETURNING idorder INTO p_orderid;
  ELSE
    UPDATE dbo.orders SET total = coalesce(p_total, 0) WHERE idorder = p_orderid;
  END IF;

  UPDATE dbo.productsordered
  SET quantity = p_quantity,
      unitprice = coalesce(coalesce(p_total, 0) / nullif(p_quantity, 0), 0)
  WHERE idorder = p_orderid AND idproduct = p_productid;
  IF NOT FOUND THEN
    INSERT INTO dbo.productsordered (idorder, idproduct, quantity, unitprice)
    VALUES (p_orderid, p_productid, p_quantity, coalesce(coalesce(p_total, 0) / nullif(p_quantity, 0), 0));
  END IF;
END $$;
