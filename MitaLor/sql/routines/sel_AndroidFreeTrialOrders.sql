-- sel_AndroidFreeTrialOrders: the customer's orders that hold a free product of the Android platform
-- (Platform.Android = 202).
CREATE OR REPLACE PROCEDURE dbo.sel_androidfreetrialorders(
    p_customerid int,
    INOUT rs_orders refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_orders FOR
    SELECT o.idorder AS "idOrder", o.createtimestamp AS "CreateTimestamp"
    FROM dbo.orders o
    WHERE o.idcustomer = p_customerid
      AND EXISTS (SELECT 1 FROM dbo.productsordered po JOIN dbo.product p ON p.productid = po.idproduct
                  WHERE po.idorder = o.idorder AND p.isfree AND p.deviceplatformid = 202)
    ORDER BY o.idorder;
END $$;
