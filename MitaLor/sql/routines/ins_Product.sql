-- ins_Product: adds a product line to an order. With @IncrementProductQuantity set and a line for the
-- same product already on the order, that line's quantity grows by @quantity instead.
CREATE OR REPLACE PROCEDURE dbo.ins_product(
    p_idorder int,
    p_idproduct int,
    p_quantity int,
    p_idoptiona int DEFAULT 0,
    p_idoptionb int DEFAULT 0,
    p_unitprice double precision DEFAULT 0,
    p_unitcost double precision DEFAULT 0,
    p_idconfigsession int DEFAULT 0,
    p_xfdetails text DEFAULT NULL,
    p_qdiscounts double precision DEFAULT 0,
    p_itemsdiscounts double precision DEFAULT 0,
    p_renewalmonth int DEFAULT NULL,
    p_nextrenewaldate timestamp DEFAULT NULL,
    p_incrementproductquantity boolean DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  IF coalesce(p_incrementproductquantity, false) THEN
    UPDATE dbo.productsordered
    SET quantity = quantity + coalesce(p_quantity, 0)
    WHERE idorder = p_idorder AND idproduct = p_idproduct;
    IF FOUND THEN
      RETURN;
    END IF;
  END IF;

  INSERT INTO dbo.productsordered (idorder, idproduct, quantity, idoptiona, idoptionb, unitprice, unitcost,
                                   idconfigsession, xfdetails, qdiscounts, itemsdiscounts, renewalmonth,
                                   nextrenewaldate)
  VALUES (p_idorder, p_idproduct, coalesce(p_quantity, 1), coalesce(p_idoptiona, 0), coalesce(p_idoptionb, 0),
          coalesce(p_unitprice, 0), coalesce(p_unitcost, 0), coalesce(p_idconfigsession, 0), p_xfdetails,
          coalesce(p_qdiscounts, 0), coalesce(p_itemsdiscounts, 0), p_renewalmonth, p_nextrenewaldate);
END $$;
