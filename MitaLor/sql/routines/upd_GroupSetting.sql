-- upd_GroupSetting: stores the group's value of a setting found by @SettingId or else by @SettingName (a new name
-- joins the setting catalogue); a NULL @Value clears it.
CREATE OR REPLACE PROCEDURE dbo.upd_groupsetting(
    p_groupid int,
    p_settingid int DEFAULT NULL,
    p_settingname varchar(50) DEFAULT NULL,
    p_value text DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  v_settingid int := coalesce(p_settingid, dbo.setting_id(p_settingname));
BEGIN
  IF v_settingid IS NULL THEN
    RETURN;
  END IF;
  IF p_value IS NULL THEN
    DELETE FROM dbo.groupsetting g WHERE g.groupid = p_groupid AND g.settingid = v_settingid;
  ELSE
    INSERT INTO dbo.groupsetting (groupid, settingid, value) VALUES (p_groupid, v_settingid, p_value)
    ON CONFLICT (groupid, settingid) DO UPDATE SET value = excluded.value;
  END IF;
END $$;
