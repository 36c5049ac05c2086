-- sel_ProductInfo: a product's SKU, description, price and list price (no row for an unknown id).
CREATE OR REPLACE PROCEDURE dbo.sel_productinfo(
    p_idproduct int,
    INOUT rs_product refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_product FOR
    SELECT p.productid AS "idProduct", p.sku AS "sku", p.productname AS "description", p.price AS "price",
           p.listprice AS "listPrice"
    FROM dbo.product p
    WHERE p.productid = p_idproduct;
END $$;
