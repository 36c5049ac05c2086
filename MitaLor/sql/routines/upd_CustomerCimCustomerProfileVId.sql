-- upd_CustomerCimCustomerProfileVId: stores the customer's Authorize.Net CIM customer profile V id
-- as the gateway returned it, or clears it (NULL).
CREATE OR REPLACE PROCEDURE dbo.upd_customercimcustomerprofilevid(
    p_idcustomer int,
    p_cimcustomerprofilevid bigint DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.customers
  SET cimcustomerprofilevid = p_cimcustomerprofilevid
  WHERE idcustomer = p_idcustomer;
END $$;
