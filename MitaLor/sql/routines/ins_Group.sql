-- ins_Group: creates a group of the account and sets @GroupId.
CREATE OR REPLACE PROCEDURE dbo.ins_group(
    p_accountid int,
    p_groupname varchar(50) DEFAULT NULL,
    INOUT p_groupid int DEFAULT NULL,
    p_guid uuid DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.groups (accountid, groupname, guid) VALUES (p_accountid, p_groupname, coalesce(p_guid, gen_random_uuid()))
  RETURNING groupid INTO p_groupid;
END $$;
