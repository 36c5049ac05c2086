-- ins_RenewalOrder: creates the renewal order of order @OrderId for the same customer, child of it,
-- with the amount paid as its total, the payment details, processed flag and renewal product as given,
-- and status 0 like every new order. Returns the new order id in column 0 of the only row; no row when
-- @OrderId does not exist.
CREATE OR REPLACE PROCEDURE dbo.ins_renewalorder(
    p_orderid int,
    p_amountpaid numeric(19,4),
    p_paymentdetails varchar(50) DEFAULT NULL,
    p_processed boolean DEFAULT false,
    p_renewalproductid int DEFAULT NULL,
    INOUT rs_order refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
DECLARE
  v_orderid int;
BEGIN
  INSERT INTO dbo.orders (idcustomer, total, orderstatus, idparentorder, amountpaid, paymentdetails, processed,
                          renewalproductid)
  SELECT o.idcustomer, coalesce(p_amountpaid, 0), 0, o.idorder, p_amountpaid, p_paymentdetails, p_processed,
         p_renewalproductid
  FROM dbo.orders o
  WHERE o.idorder = p_orderid
  RETURNING idorder INTO v_orderid;

  OPEN rs_order FOR SELECT o.idorder AS "OrderId" FROM dbo.orders o WHERE o.idorder = v_orderid;
END $$;
