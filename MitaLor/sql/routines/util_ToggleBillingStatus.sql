-- util_ToggleBillingStatus: sets the account's billing flag to @BillingFlag, or flips it when the
-- caller leaves @BillingFlag off.
CREATE OR REPLACE PROCEDURE dbo.util_togglebillingstatus(
    p_accountid int,
    p_billingflag boolean DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET billingflag = coalesce(p_billingflag, NOT billingflag) WHERE accountid = p_accountid;
END $$;
