-- sel_UserProfile: the user's stored profile settings named in @SettingNames (<root><Setting SettingName="x" />
-- </root>), each SettingValue being what the stored <root> holds (e.g. <UserSetting>25</UserSetting>).
CREATE OR REPLACE PROCEDURE dbo.sel_userprofile(
    p_userid int,
    p_settingnames xml DEFAULT NULL,
    INOUT rs_settings refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_settings FOR
    SELECT u.settingname AS "SettingName",
           array_to_string(xpath('/root/node()', u.settingvalue)::text[], '') AS "SettingValue"
      FROM dbo.userprofile u
     WHERE u.userid = p_userid
       AND u.settingname IN (SELECT x::text FROM unnest(xpath('/root/Setting/@SettingName', p_settingnames)) x)
     ORDER BY u.settingname;
END $$;
