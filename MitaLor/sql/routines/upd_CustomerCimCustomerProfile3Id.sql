-- upd_CustomerCimCustomerProfile3Id: stores the customer's Authorize.Net CIM customer profile 3 id
-- as the gateway returned it, or clears it (NULL).
CREATE OR REPLACE PROCEDURE dbo.upd_customercimcustomerprofile3id(
    p_idcustomer int,
    p_cimcustomerprofile3id bigint DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.customers
  SET cimcustomerprofile3id = p_cimcustomerprofile3id
  WHERE idcustomer = p_idcustomer;
END $$;
