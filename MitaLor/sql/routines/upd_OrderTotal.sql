-- upd_OrderTotal: replaces an order's total.
CREATE OR REPLACE PROCEDURE dbo.upd_ordertotal(
    p_orderid int,
    p_total double precision,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.orders SET total = coalesce(p_total, 0) WHERE idorder = p_orderid;
END $$;
