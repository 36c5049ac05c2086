-- upd_CustomerAddress: replaces a customer's billing address, city, state, zip and country code.
-- @state may be a code or a name: it is stored as the state name, and as the state code (which
-- sel_Customer prefers) when it fits the 4-character code column; otherwise the old code is cleared.
CREATE OR REPLACE PROCEDURE dbo.upd_customeraddress(
    p_idcustomer int,
    p_address varchar(255) DEFAULT NULL,
    p_state varchar(50) DEFAULT NULL,
    p_city varchar(50) DEFAULT NULL,
    p_zip varchar(20) DEFAULT NULL,
    p_country varchar(50) DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.customers
  SET address = p_address,
      city = p_city,
      state = p_state,
      statecode = CASE WHEN char_length(p_state) <= 4 THEN p_state END,
      zip = p_zip,
      countrycode = p_country
  WHERE idcustomer = p_idcustomer;
END $$;
