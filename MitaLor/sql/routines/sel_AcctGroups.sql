-- sel_AcctGroups: the account's groups with the number of computers and logons in each.
CREATE OR REPLACE PROCEDURE dbo.sel_acctgroups(
    p_accountid int,
    INOUT rs_groups refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_groups FOR
  SELECT g.groupid AS "ItemID", g.groupname AS "ItemName",
         (SELECT count(*)::int FROM dbo.computer c WHERE c.groupid = g.groupid AND c.accountid = g.accountid) AS "Computers",
         (SELECT count(*)::int FROM dbo.logon l WHERE l.groupid = g.groupid AND l.accountid = g.accountid) AS "Logons"
    FROM dbo.groups g
   WHERE g.accountid = p_accountid
   ORDER BY lower(g.groupname), g.groupid;
END $$;
