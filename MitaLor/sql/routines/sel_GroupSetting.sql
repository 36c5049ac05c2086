-- sel_GroupSetting: the group's value of the setting found by @SettingId or else by @SettingName.
CREATE OR REPLACE PROCEDURE dbo.sel_groupsetting(
    p_groupid int,
    p_settingid int DEFAULT NULL,
    p_settingname varchar(50) DEFAULT NULL,
    INOUT rs_setting refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_setting FOR
    SELECT g.value AS "Value"
      FROM dbo.groupsetting g JOIN dbo.setting s ON s.settingid = g.settingid
     WHERE g.groupid = p_groupid
       AND (s.settingid = p_settingid OR (p_settingid IS NULL AND lower(s.settingname) = lower(p_settingname)));
END $$;
