-- upd_License: applies a subscription change to the account's license of @ProductId (the one of
-- @OrderId if there is one, else the newest): adds @NewCount seats, cancels @CancledCount seats
-- (parameter spelled as the callers send it), sets the expiry date and moves it to @OrderId.
CREATE OR REPLACE PROCEDURE dbo.upd_license(
    p_accountid int,
    p_orderid int,
    p_productid int,
    p_newcount int,
    p_cancledcount int,
    p_expirationdate timestamp,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
DECLARE
  v_licenseid int;
BEGIN
  SELECT l.licenseid INTO v_licenseid
  FROM dbo.license l
  WHERE l.accountid = p_accountid AND l.productid = p_productid
  ORDER BY (l.orderid IS NOT DISTINCT FROM p_orderid) DESC, l.licenseid DESC
  LIMIT 1;

  IF v_licenseid IS NULL THEN
    return_value := 1;
    RETURN;
  END IF;

  UPDATE dbo.license l
  SET licensecount = l.licensecount + coalesce(p_newcount, 0),
      cancelledcount = l.cancelledcount + coalesce(p_cancledcount, 0),
      expirationdate = coalesce(p_expirationdate, l.expirationdate),
      orderid = coalesce(nullif(p_orderid, 0), l.orderid)
  WHERE l.licenseid = v_licenseid;
END $$;
