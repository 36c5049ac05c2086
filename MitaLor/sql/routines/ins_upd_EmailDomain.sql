-- ins_upd_EmailDomain: adds an internal e-mail domain or address to the account when @EmailDomainId is NULL, else
-- updates that entry of the account. Policy.SetInternalEmail returns the rows-affected count (0: no such entry).
CREATE OR REPLACE PROCEDURE dbo.ins_upd_emaildomain(
    p_emaildomainid int DEFAULT NULL,
    p_accountid int DEFAULT NULL,
    p_emaildomainstring varchar(500) DEFAULT NULL,
    p_entiredomain boolean DEFAULT false,
    p_active boolean DEFAULT true,
    p_userid int DEFAULT NULL,
    INOUT rows_affected int DEFAULT 0,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  IF p_emaildomainid IS NULL THEN
    INSERT INTO dbo.emaildomain (accountid, emaildomainstring, entiredomain, active, modifyuserid)
    VALUES (p_accountid, p_emaildomainstring, coalesce(p_entiredomain, false), coalesce(p_active, true), coalesce(p_userid, 0));
  ELSE
    UPDATE dbo.emaildomain e
       SET emaildomainstring = coalesce(p_emaildomainstring, e.emaildomainstring),
           entiredomain = coalesce(p_entiredomain, e.entiredomain),
           active = coalesce(p_active, e.active),
           modifyuserid = coalesce(p_userid, e.modifyuserid)
     WHERE e.emaildomainid = p_emaildomainid AND e.accountid = p_accountid;
  END IF;
  GET DIAGNOSTICS rows_affected = ROW_COUNT;
END $$;
