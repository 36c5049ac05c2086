-- sel_AccountLogons3: the account's logons with their group, optionally one group (@LimitingGroupId);
-- hidden logons only with @ShowHidden = 1.
CREATE OR REPLACE PROCEDURE dbo.sel_accountlogons3(
    p_accountid int,
    p_limitinggroupid int DEFAULT NULL,
    p_showhidden boolean DEFAULT false,
    INOUT rs_logons refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_logons FOR
  SELECT l.logonid AS "LogonId", l.logonname AS "LogonName", l.groupid AS "GroupId", g.groupname AS "GroupName",
         l.lastcheckintimestamp AS "LastCheckInTimestamp"
    FROM dbo.logon l
    LEFT JOIN dbo.groups g ON g.groupid = l.groupid
   WHERE l.accountid = p_accountid
     AND (p_limitinggroupid IS NULL OR p_limitinggroupid <= 0 OR l.groupid = p_limitinggroupid)
     AND (p_showhidden IS TRUE OR NOT l.ishidden)
   ORDER BY lower(l.logonname), l.logonid;
END $$;
