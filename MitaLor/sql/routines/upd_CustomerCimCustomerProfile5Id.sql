-- upd_CustomerCimCustomerProfile5Id: stores the customer's Authorize.Net CIM customer profile 5 id
-- as the gateway returned it, or clears it (NULL).
CREATE OR REPLACE PROCEDURE dbo.upd_customercimcustomerprofile5id(
    p_idcustomer int,
    p_cimcustomerprofile5id bigint DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.customers
  SET cimcustomerprofile5id = p_cimcustomerprofile5id
  WHERE idcustomer = p_idcustomer;
END $$;
