-- sel_UUPUpgradeEligibility: whether the account may buy a UUP upgrade (no row for an unknown account).
CREATE OR REPLACE PROCEDURE dbo.sel_uupupgradeeligibility(
    p_accountid int,
    INOUT rs_eligibility refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_eligibility FOR
    SELECT a.accountid AS "AccountId", a.uupupgradeeligible AS "Eligible"
    FROM dbo.account a
    WHERE a.accountid = p_accountid;
END $$;
