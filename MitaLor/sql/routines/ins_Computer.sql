-- ins_Computer: finds the account's computer by domain and name (case-insensitive) or registers it in
-- @GroupId; @ComputerId output. The caller then moves it into the group with upd_GroupComputersAndUsers.
-- @Guid comes as text; @OsVersion and @SoftwareVersion come as numbers and are stored as text.
CREATE OR REPLACE PROCEDURE dbo.ins_computer(
    p_accountid int,
    p_groupid int,
    p_domainid int,
    p_computername varchar(512) DEFAULT NULL,
    p_securityidentifier varchar(50) DEFAULT NULL,
    p_directorysid varchar(50) DEFAULT NULL,
    p_guid varchar(50) DEFAULT NULL,
    INOUT p_computerid int DEFAULT NULL,
    p_macaddress varchar(23) DEFAULT NULL,
    p_utcoffset int DEFAULT 0,
    p_osversion int DEFAULT NULL,
    p_servicepackversion int DEFAULT NULL,
    p_softwareversion int DEFAULT NULL,
    p_systemvolumeguid uuid DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  p_computerid := NULL;
  SELECT c.computerid INTO p_computerid FROM dbo.computer c
   WHERE c.accountid = p_accountid AND c.domainid IS NOT DISTINCT FROM p_domainid
     AND lower(c.computername) = lower(p_computername)
   ORDER BY c.computerid LIMIT 1;
  IF p_computerid IS NULL THEN
    INSERT INTO dbo.computer (accountid, groupid, domainid, computername, securityidentifier, directorysid,
                              guid, macaddress, utcoffset, osversion, servicepackversion, softwareversion,
                              systemvolumeguid)
    VALUES (p_accountid, p_groupid, p_domainid, p_computername, p_securityidentifier, p_directorysid,
            nullif(p_guid, '')::uuid, p_macaddress, coalesce(p_utcoffset, 0), p_osversion::text,
            p_servicepackversion, p_softwareversion::text, p_systemvolumeguid)
    RETURNING computerid INTO p_computerid;
  END IF;
END $$;
