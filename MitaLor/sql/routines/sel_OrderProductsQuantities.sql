-- sel_OrderProductsQuantities: the products of an order, one row per product and unit price with the
-- summed quantity; price is the unit price paid on the order, listPrice the catalogue list price.
CREATE OR REPLACE PROCEDURE dbo.sel_orderproductsquantities(
    p_orderid int,
    INOUT rs_products refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_products FOR
    SELECT po.idproduct AS "idProduct", p.productname AS "description", sum(po.quantity)::int AS "quantity",
           po.unitprice::numeric(19,4) AS "price", coalesce(p.listprice, 0) AS "listPrice"
    FROM dbo.productsordered po
    LEFT JOIN dbo.product p ON p.productid = po.idproduct
    WHERE po.idorder = p_orderid
    GROUP BY po.idproduct, p.productname, po.unitprice, p.listprice
    ORDER BY po.idproduct, po.unitprice;
END $$;
