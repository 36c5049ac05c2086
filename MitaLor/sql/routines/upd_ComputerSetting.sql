-- upd_ComputerSetting: stores the computer's value (NULL included) of setting @SettingName (a new name joins the
-- setting catalogue; dbo.setting_id is in upd_AccountSetting.sql).
CREATE OR REPLACE PROCEDURE dbo.upd_computersetting(
    p_computerid int,
    p_settingname varchar(50) DEFAULT NULL,
    p_value text DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  v_settingid int := dbo.setting_id(p_settingname);
BEGIN
  IF v_settingid IS NOT NULL THEN
    INSERT INTO dbo.computersetting (computerid, settingid, value) VALUES (p_computerid, v_settingid, p_value)
    ON CONFLICT (computerid, settingid) DO UPDATE SET value = excluded.value;
  END IF;
END $$;
