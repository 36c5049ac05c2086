-- upd_Group: renames a group.
CREATE OR REPLACE PROCEDURE dbo.upd_group(
    p_groupid int,
    p_groupname varchar(50) DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.groups g SET groupname = p_groupname WHERE g.groupid = p_groupid;
END $$;
