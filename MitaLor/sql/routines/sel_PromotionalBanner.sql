-- sel_PromotionalBanner: the promotional banner HTML for an account type (no row when it has none).
CREATE OR REPLACE PROCEDURE dbo.sel_promotionalbanner(
    p_accounttype int,
    INOUT rs_banner refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_banner FOR
    SELECT b.accounttype AS "AccountType", b.html AS "Html"
    FROM dbo.promotionalbanner b
    WHERE b.accounttype = p_accounttype;
END $$;
