-- sel_NotificationGroupLogon: the groups a setting watches, then the logons in those groups.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationgrouplogon(
    p_notificationid uuid DEFAULT NULL,
    INOUT rs_groups refcursor DEFAULT NULL,
    INOUT rs_logons refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_groups FOR
    SELECT g.groupid AS "GroupId", g.groupname AS "GroupName"
    FROM dbo.notificationgroup ng JOIN dbo.groups g ON g.groupid = ng.groupid
    WHERE ng.notificationguid = p_notificationid ORDER BY g.groupname;
  OPEN rs_logons FOR
    SELECT l.logonid AS "LogonId", l.logonname AS "LogonName", g.groupid AS "GroupId", g.groupname AS "GroupName"
    FROM dbo.notificationgroup ng JOIN dbo.groups g ON g.groupid = ng.groupid
    JOIN dbo.logon l ON l.groupid = g.groupid
    WHERE ng.notificationguid = p_notificationid AND NOT l.ishidden ORDER BY g.groupname, l.logonname;
END $$;
