-- ins_Logon: finds the account's logon by domain and name (case-insensitive) or adds it in @GroupId;
-- @LogonId output. The caller then moves it into the group with upd_GroupComputersAndUsers.
CREATE OR REPLACE PROCEDURE dbo.ins_logon(
    p_accountid int,
    p_groupid int,
    p_domainid int,
    p_logonname varchar(512) DEFAULT NULL,
    p_securityidentifier varchar(100) DEFAULT NULL,
    p_guid varchar(50) DEFAULT NULL,
    INOUT p_logonid int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  p_logonid := NULL;
  SELECT l.logonid INTO p_logonid FROM dbo.logon l
   WHERE l.accountid = p_accountid AND l.domainid IS NOT DISTINCT FROM p_domainid
     AND lower(l.logonname) = lower(p_logonname)
   ORDER BY l.logonid LIMIT 1;
  IF p_logonid IS NULL THEN
    INSERT INTO dbo.logon (accountid, groupid, domainid, logonname, securityidentifier, guid)
    VALUES (p_accountid, p_groupid, p_domainid, p_logonname, p_securityidentifier, p_guid)
    RETURNING logonid INTO p_logonid;
  END IF;
END $$;
