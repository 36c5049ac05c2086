-- ins_Customer: creates a shopping-cart customer with login, billing and shipping details. RETURNs the
-- new customer id; the rows-affected count (1) is what Customer.AddCustomerDetails takes as success.
-- @ShppingAddress is spelled as the caller sends it.
CREATE OR REPLACE PROCEDURE dbo.ins_customer(
    p_pwc varchar(100) DEFAULT NULL,
    p_shippingname varchar(255) DEFAULT NULL,
    p_shippingcountrycode varchar(4) DEFAULT NULL,
    p_shippingcity varchar(255) DEFAULT NULL,
    p_shippingstatecode varchar(4) DEFAULT NULL,
    p_shippingstate varchar(255) DEFAULT NULL,
    p_shippingzip varchar(10) DEFAULT NULL,
    p_shppingaddress varchar(255) DEFAULT NULL,
    p_shippingcompany varchar(255) DEFAULT NULL,
    p_recvnews int DEFAULT NULL,
    p_address2 varchar(255) DEFAULT NULL,
    p_ci2 varchar(255) DEFAULT NULL,
    p_ci1 varchar(255) DEFAULT NULL,
    p_idrefer int DEFAULT NULL,
    p_customertype int DEFAULT NULL,
    p_password varchar(100) DEFAULT NULL,
    p_firstname varchar(50) DEFAULT NULL,
    p_lastname varchar(50) DEFAULT NULL,
    p_customercompany varchar(255) DEFAULT NULL,
    p_phone varchar(50) DEFAULT NULL,
    p_email varchar(320) DEFAULT NULL,
    p_address varchar(255) DEFAULT NULL,
    p_zip varchar(20) DEFAULT NULL,
    p_state varchar(50) DEFAULT NULL,
    p_statecode varchar(4) DEFAULT NULL,
    p_city varchar(50) DEFAULT NULL,
    p_countrycode varchar(4) DEFAULT NULL,
    INOUT rows_affected int DEFAULT 0,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.customers (name, lastname, customercompany, phone, email, password, pwc, address, address2, zip,
                             city, state, statecode, countrycode, customertype, recvnews, idrefer, ci1, ci2,
                             shippingname, shippingcompany, shippingaddress, shippingcity, shippingstate,
                             shippingstatecode, shippingzip, shippingcountrycode)
  VALUES (p_firstname, p_lastname, p_customercompany, p_phone, p_email, p_password, p_pwc, p_address, p_address2,
          p_zip, p_city, p_state, p_statecode, p_countrycode, coalesce(p_customertype, 0), coalesce(p_recvnews, 0),
          coalesce(p_idrefer, 0), p_ci1, p_ci2, p_shippingname, p_shippingcompany, p_shppingaddress, p_shippingcity,
          p_shippingstate, p_shippingstatecode, p_shippingzip, p_shippingcountrycode)
  RETURNING idcustomer INTO return_value;
  GET DIAGNOSTICS rows_affected = ROW_COUNT;
END $$;
