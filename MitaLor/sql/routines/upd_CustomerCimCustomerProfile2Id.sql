-- upd_CustomerCimCustomerProfile2Id: stores the customer's Authorize.Net CIM customer profile 2 id
-- as the gateway returned it, or clears it (NULL).
CREATE OR REPLACE PROCEDURE dbo.upd_customercimcustomerprofile2id(
    p_idcustomer int,
    p_cimcustomerprofile2id bigint DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.customers
  SET cimcustomerprofile2id = p_cimcustomerprofile2id
  WHERE idcustomer = p_idcustomer;
END $$;
