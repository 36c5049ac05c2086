-- sel_NotificationGroup: the groups a setting watches.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationgroup(
    p_notificationid uuid DEFAULT NULL,
    INOUT rs_groups refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_groups FOR
    SELECT g.groupid AS "GroupId", g.groupname AS "GroupName"
    FROM dbo.notificationgroup ng JOIN dbo.groups g ON g.groupid = ng.groupid
    WHERE ng.notificationguid = p_notificationid ORDER BY g.groupname;
END $$;
