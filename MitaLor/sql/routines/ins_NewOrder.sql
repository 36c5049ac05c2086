-- ins_NewOrder: creates an unpaid shopping-cart order (status 0) for a customer with its total, parent
-- order, discount text and UI-purchase flag; RETURNs the new order id.
CREATE OR REPLACE PROCEDURE dbo.ins_neworder(
    p_customerid int,
    p_total double precision,
    p_parentorderid int DEFAULT NULL,
    p_discountdetails varchar(250) DEFAULT NULL,
    p_uipurchase boolean DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.orders (idcustomer, total, orderstatus, idparentorder, discountdetails, uipurchase)
  VALUES (p_customerid, coalesce(p_total, 0), 0, p_parentorderid, p_discountdetails, p_uipurchase)
  RETURNING idorder INTO return_value;
END $$;
