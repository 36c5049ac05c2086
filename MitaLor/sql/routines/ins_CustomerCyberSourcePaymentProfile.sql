-- ins_CustomerCyberSourcePaymentProfile: stores a CyberSource payment profile id for a customer, with
-- the Authorize.Net CIM payment profile id that was charged when one is given.
CREATE OR REPLACE PROCEDURE dbo.ins_customercybersourcepaymentprofile(
    p_customerid int,
    p_paymentprofileid varchar(256) DEFAULT NULL,
    p_cimpaymentprofileid bigint DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.customercybersourcepaymentprofile (customerid, cybersourcepaymentprofileid, cimpaymentprofileid)
  VALUES (p_customerid, p_paymentprofileid, p_cimpaymentprofileid);
END $$;
