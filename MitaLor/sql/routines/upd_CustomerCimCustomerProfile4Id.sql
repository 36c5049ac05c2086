-- upd_CustomerCimCustomerProfile4Id: stores the customer's Authorize.Net CIM customer profile 4 id
-- as the gateway returned it, or clears it (NULL).
CREATE OR REPLACE PROCEDURE dbo.upd_customercimcustomerprofile4id(
    p_idcustomer int,
    p_cimcustomerprofile4id bigint DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.customers
  SET cimcustomerprofile4id = p_cimcustomerprofile4id
  WHERE idcustomer = p_idcustomer;
END $$;
