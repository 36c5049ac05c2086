-- upd_CustomerCimCustomerProfileId: stores the customer's Authorize.Net CIM customer profile id
-- as the gateway returned it, or clears it (NULL).
CREATE OR REPLACE PROCEDURE dbo.upd_customercimcustomerprofileid(
    p_idcustomer int,
    p_cimcustomerprofileid bigint DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.customers
  SET cimcustomerprofileid = p_cimcustomerprofileid
  WHERE idcustomer = p_idcustomer;
END $$;
