-- sel_FindComputerOrUser: the account's computers (@SearchUser = 0) or users (1) whose name or alias contains
-- @SearchFor (case-insensitive; NULL or empty finds all), within group @GroupId when it is > 0.
CREATE OR REPLACE PROCEDURE dbo.sel_findcomputeroruser(
    p_accountid int,
    p_groupid int DEFAULT NULL,
    p_searchuser boolean DEFAULT false,
    p_searchfor varchar(256) DEFAULT NULL,
    INOUT rs_items refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  IF p_searchuser THEN
    OPEN rs_items FOR
    SELECT l.logonid AS "ItemId", l.logonname AS "ItemName", 'Users'::varchar(10) AS "Type",
           g.groupname AS "GroupName", d.domainname AS "DomainName"
      FROM dbo.logon l
      LEFT JOIN dbo.groups g ON g.groupid = l.groupid
      LEFT JOIN dbo.domain d ON d.domainid = l.domainid
     WHERE l.accountid = p_accountid
       AND (p_groupid IS NULL OR p_groupid <= 0 OR l.groupid = p_groupid)
       AND (coalesce(p_searchfor, '') = ''
            OR strpos(lower(l.logonname), lower(p_searchfor)) > 0
            OR strpos(lower(coalesce(l.logonalias, '')), lower(p_searchfor)) > 0)
     ORDER BY lower(l.logonname), l.logonid;
  ELSE
    OPEN rs_items FOR
    SELECT c.computerid AS "ItemId", c.computername AS "ItemName", 'Computers'::varchar(10) AS "Type",
           g.groupname AS "GroupName", d.domainname AS "DomainName"
      FROM dbo.computer c
      LEFT JOIN dbo.groups g ON g.groupid = c.groupid
      LEFT JOIN dbo.domain d ON d.domainid = c.domainid
     WHERE c.accountid = p_accountid
       AND (p_groupid IS NULL OR p_groupid <= 0 OR c.groupid = p_groupid)
       AND (coalesce(p_searchfor, '') = ''
            OR strpos(lower(c.computername), lower(p_searchfor)) > 0
            OR strpos(lower(coalesce(c.computeralias, '')), lower(p_searchfor)) > 0)
     ORDER BY lower(c.computername), c.computerid;
  END IF;
END $$;
