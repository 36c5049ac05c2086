-- del_Policy: retires policy @PolicyId of account @AccountId (its incidents keep pointing at it). Policy.Delete
-- returns the rows-affected count: 1, or 0 when the account has no such live policy.
CREATE OR REPLACE PROCEDURE dbo.del_policy(
    p_policyid int,
    p_accountid int,
    INOUT rows_affected int DEFAULT 0,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.policy p SET deleted = true, modifytimestamp = now()
   WHERE p.policyid = p_policyid AND p.accountid = p_accountid AND NOT p.deleted;
  GET DIAGNOSTICS rows_affected = ROW_COUNT;
END $$;
