-- asp_Process_AddLicenseManually: applies a shopping-cart order by hand. For each product line of
-- @OrderId it adds a license of that quantity to the account of the order's customer, expiring at the
-- line's next renewal date (else after its renewal months, else after a year), unless the order's
-- license for that product exists already. The order is then marked processed.
CREATE OR REPLACE PROCEDURE dbo.asp_process_addlicensemanually(
    p_orderid int,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
DECLARE
  v_accountid int;
BEGIN
  SELECT a.accountid INTO v_accountid
  FROM dbo.orders o JOIN dbo.account a ON a.customerid = o.idcustomer
  WHERE o.idorder = p_orderid
  ORDER BY a.accountid
  LIMIT 1;

  IF v_accountid IS NULL THEN
    RAISE EXCEPTION 'Order % has no account', p_orderid;
  END IF;

  INSERT INTO dbo.license (accountid, productid, orderid, licensecount, licensestatusid, expirationdate, renewaldate)
  SELECT v_accountid, po.idproduct, p_orderid, sum(po.quantity)::int, 1,
         coalesce(max(po.nextrenewaldate),
                  now()::timestamp + make_interval(months => coalesce(max(po.renewalmonth), 12))),
         max(po.nextrenewaldate)
  FROM dbo.productsordered po
  WHERE po.idorder = p_orderid
    AND NOT EXISTS (SELECT 1 FROM dbo.license l WHERE l.orderid = p_orderid AND l.productid = po.idproduct)
  GROUP BY po.idproduct;

  UPDATE dbo.orders SET processed = true WHERE idorder = p_orderid;
END $$;
