-- ins_upd_UserProfile: stores the user's profile setting @SettingName (Dashboard, RecordedDataProfile,
-- NotificationProfile, UserSetting) as the XML @SettingValue, replacing the stored one.
CREATE OR REPLACE PROCEDURE dbo.ins_upd_userprofile(
    p_userid int,
    p_settingname varchar(30),
    p_settingvalue xml DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.userprofile (userid, settingname, settingvalue) VALUES (p_userid, p_settingname, p_settingvalue)
  ON CONFLICT (userid, settingname) DO UPDATE SET settingvalue = excluded.settingvalue;
END $$;
