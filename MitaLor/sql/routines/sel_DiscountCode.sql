-- sel_DiscountCode: the discount with code @DiscountCode, compared case-insensitively as under the
-- server's CI collation (no row for an unknown code). Expiry is returned, not applied: the caller
-- reads expDate. RETURNs 1 when no discount has the code.
CREATE OR REPLACE PROCEDURE dbo.sel_discountcode(
    p_discountcode varchar(50) DEFAULT NULL,
    INOUT rs_discount refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_discount FOR
    SELECT d.iddiscount AS "iddiscount", d.discountcode AS "discountcode", d.discountdesc AS "DiscountDesc",
           d.onetime AS "onetime", d.expdate AS "expDate", d.pricetodiscount AS "priceToDiscount",
           d.percentagetodiscount AS "percentageToDiscount", d.pcseparate AS "pcSeparate"
    FROM dbo.discounts d
    WHERE lower(d.discountcode) = lower(p_discountcode)
    ORDER BY d.iddiscount;
  IF NOT EXISTS (SELECT 1 FROM dbo.discounts d WHERE lower(d.discountcode) = lower(p_discountcode)) THEN
    return_value := 1;
  END IF;
END $$;
