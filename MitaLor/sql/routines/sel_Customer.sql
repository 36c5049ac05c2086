-- sel_Customer: one shopping-cart customer (no row for an unknown id): contact, login, billing and
-- shipping address, type, creation time and the six Authorize.Net CIM customer profile ids.
CREATE OR REPLACE PROCEDURE dbo.sel_customer(
    p_customerid int,
    INOUT rs_customer refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_customer FOR
    SELECT c.idcustomer AS "idCustomer", c.name AS "name", c.lastname AS "lastName",
           c.customercompany AS "customerCompany", c.phone AS "phone", c.email AS "email", c.password AS "password",
           c.address AS "address", c.address2 AS "address2", c.zip AS "zip", c.city AS "city",
           c.statecode AS "stateCode", c.state AS "state", c.countrycode AS "countryCode",
           c.customertype AS "customerType",
           c.cimcustomerprofileid AS "CimCustomerProfileId", c.cimcustomerprofile2id AS "CimCustomerProfile2Id",
           c.cimcustomerprofile3id AS "CimCustomerProfile3Id", c.cimcustomerprofile4id AS "CimCustomerProfile4Id",
           c.cimcustomerprofile5id AS "CimCustomerProfile5Id", c.cimcustomerprofilevid AS "CimCustomerProfileVId",
           c.createtimestamp AS "CreateTimestamp", c.shippingname AS "shippingname",
           c.shippingaddress AS "shippingaddress", c.shippingcity AS "shippingcity",
           c.shippingstatecode AS "shippingStateCode", c.shippingzip AS "shippingZip",
           c.shippingcountrycode AS "shippingCountryCode"
    FROM dbo.customers c
    WHERE c.idcustomer = p_customerid;
END $$;
