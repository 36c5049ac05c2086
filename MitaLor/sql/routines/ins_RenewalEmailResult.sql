-- [Internal].[ins_RenewalEmailResult]: logs the send result of renewal e-mail @EmailGuid, or a later
-- click on it: a known e-mail keeps what it has and takes the values sent; a click is timed once.
CREATE OR REPLACE PROCEDURE internal.ins_renewalemailresult(
    p_emailguid uuid,
    p_accountid int DEFAULT NULL,
    p_emailaddress varchar(640) DEFAULT NULL,
    p_issent boolean DEFAULT NULL,
    p_isclicked boolean DEFAULT NULL,
    p_senderrormessage text DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.renewalemailresult AS r (emailguid, accountid, emailaddress, issent, isclicked, senderrormessage,
                                           clicktimestamp)
  VALUES (p_emailguid, p_accountid, p_emailaddress, p_issent, p_isclicked, p_senderrormessage,
          CASE WHEN p_isclicked THEN now()::timestamp END)
  ON CONFLICT (emailguid) DO UPDATE
  SET accountid = coalesce(EXCLUDED.accountid, r.accountid),
      emailaddress = coalesce(EXCLUDED.emailaddress, r.emailaddress),
      issent = coalesce(EXCLUDED.issent, r.issent),
      isclicked = coalesce(EXCLUDED.isclicked, r.isclicked),
      senderrormessage = coalesce(EXCLUDED.senderrormessage, r.senderrormessage),
      clicktimestamp = coalesce(r.clicktimestamp, EXCLUDED.clicktimestamp);
END $$;
