-- sel_GroupId: sets @GroupId to the group of logon @LogonId, or, when the logon is in none, to the group of computer
-- @ComputerId; NULL when neither is in a group.
CREATE OR REPLACE PROCEDURE dbo.sel_groupid(
    p_computerid int DEFAULT NULL,
    p_logonid int DEFAULT NULL,
    INOUT p_groupid int DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  p_groupid := coalesce((SELECT nullif(l.groupid, 0) FROM dbo.logon l WHERE l.logonid = p_logonid),
                        (SELECT nullif(c.groupid, 0) FROM dbo.computer c WHERE c.computerid = p_computerid));
END $$;
