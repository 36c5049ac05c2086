-- upd_GroupComputersAndUsers: moves the members listed in @XML (<R><A ID="n" T="0|1"/></R>, T=0 a computer,
-- T=1 a logon) into group @GroupId. Only members of the group's own account are moved.
CREATE OR REPLACE PROCEDURE dbo.upd_groupcomputersandusers(
    p_groupid int,
    p_xml varchar(1024) DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  v_accountid int;
BEGIN
  SELECT g.accountid INTO v_accountid FROM dbo.groups g WHERE g.groupid = p_groupid;
  IF v_accountid IS NULL OR p_xml IS NULL THEN
    RETURN;
  END IF;
  UPDATE dbo.computer c SET groupid = p_groupid, altertimestamp = now()
    FROM xmltable('/R/A' PASSING xmlparse(document p_xml) COLUMNS id int PATH '@ID', t int PATH '@T') m
   WHERE m.t = 0 AND c.computerid = m.id AND c.accountid = v_accountid;
  UPDATE dbo.logon l SET groupid = p_groupid
    FROM xmltable('/R/A' PASSING xmlparse(document p_xml) COLUMNS id int PATH '@ID', t int PATH '@T') m
   WHERE m.t = 1 AND l.logonid = m.id AND l.accountid = v_accountid;
END $$;
