-- sel_AccountUsers: the account's users (logons) with domain name, optionally one group (@FilteredGroupId > 0).
CREATE OR REPLACE PROCEDURE dbo.sel_accountusers(
    p_accountid int,
    p_filteredgroupid int DEFAULT NULL,
    INOUT rs_users refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_users FOR
  SELECT l.logonid AS "ItemID", l.logonname AS "ItemName", l.logonalias AS "ItemAlias", l.groupid AS "GroupId",
         d.domainname AS "DomainName"
    FROM dbo.logon l
    LEFT JOIN dbo.domain d ON d.domainid = l.domainid
   WHERE l.accountid = p_accountid
     AND (p_filteredgroupid IS NULL OR p_filteredgroupid <= 0 OR l.groupid = p_filteredgroupid)
   ORDER BY lower(l.logonname), l.logonid;
END $$;
