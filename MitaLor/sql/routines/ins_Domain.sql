-- ins_Domain: finds the account's directory domain by name (case-insensitive) or adds it; @DomainId output.
CREATE OR REPLACE PROCEDURE dbo.ins_domain(
    p_accountid int,
    p_domainname varchar(512) DEFAULT NULL,
    INOUT p_domainid int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  p_domainid := NULL;
  SELECT d.domainid INTO p_domainid FROM dbo.domain d
   WHERE d.accountid = p_accountid AND lower(d.domainname) = lower(p_domainname)
   ORDER BY d.domainid LIMIT 1;
  IF p_domainid IS NULL THEN
    INSERT INTO dbo.domain (accountid, domainname) VALUES (p_accountid, p_domainname)
    RETURNING domainid INTO p_domainid;
  END IF;
END $$;
