-- upd_OrderRenewalDate: moves an order's next renewal date forward by one renewal period (the longest
-- renewal month count of its product lines, else 12 months), counted from its current renewal date,
-- else from its lines' next renewal date, else from now.
CREATE OR REPLACE PROCEDURE dbo.upd_orderrenewaldate(
    p_orderid int,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.orders o
  SET renewaldate = coalesce(o.renewaldate, l.nextrenewaldate, now()::timestamp) + make_interval(months => l.months)
  FROM (SELECT max(po.nextrenewaldate) AS nextrenewaldate, coalesce(max(po.renewalmonth), 12) AS months
        FROM dbo.productsordered po WHERE po.idorder = p_orderid) l
  WHERE o.idorder = p_orderid;
END $$;
