-- [Internal].[ins_AutoRenewalEmailResult]: logs an auto-renewal e-mail for an account and order: type,
-- days before renewal, the new order and any send error.
CREATE OR REPLACE PROCEDURE internal.ins_autorenewalemailresult(
    p_email varchar(320) DEFAULT NULL,
    p_autorenewalemailtype int DEFAULT NULL,
    p_accountid int DEFAULT NULL,
    p_orderid int DEFAULT NULL,
    p_neworderid int DEFAULT NULL,
    p_daysbefore int DEFAULT NULL,
    p_errormessage text DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.autorenewalemailresult (email, autorenewalemailtype, accountid, orderid, neworderid, daysbefore,
                                          errormessage)
  VALUES (p_email, p_autorenewalemailtype, p_accountid, p_orderid, p_neworderid, p_daysbefore, p_errormessage);
END $$;
