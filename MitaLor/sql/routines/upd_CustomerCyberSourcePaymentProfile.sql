-- upd_CustomerCyberSourcePaymentProfile: replaces the customer's CyberSource payment profile id
-- @PaymentProfileId with @NewPaymentProfileId.
CREATE OR REPLACE PROCEDURE dbo.upd_customercybersourcepaymentprofile(
    p_customerid int,
    p_paymentprofileid varchar(256) DEFAULT NULL,
    p_newpaymentprofileid varchar(256) DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.customercybersourcepaymentprofile
  SET cybersourcepaymentprofileid = p_newpaymentprofileid
  WHERE customerid = p_customerid AND cybersourcepaymentprofileid = p_paymentprofileid;
END $$;
