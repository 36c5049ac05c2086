-- sel_CustomerCyberSourcePaymentProfile: the customer's CyberSource payment profile ids, newest first.
CREATE OR REPLACE PROCEDURE dbo.sel_customercybersourcepaymentprofile(
    p_customerid int,
    INOUT rs_profiles refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_profiles FOR
    SELECT p.customerid AS "CustomerId", p.cybersourcepaymentprofileid AS "CyberSourcePaymentProfileId",
           p.cimpaymentprofileid AS "CimPaymentProfileId", p.createtimestamp AS "CreateTimestamp"
    FROM dbo.customercybersourcepaymentprofile p
    WHERE p.customerid = p_customerid
    ORDER BY p.createtimestamp DESC, p.cybersourcepaymentprofileid;
END $$;
