-- sel_AccountSetting: the account's value of the setting found by @SettingId or else by @SettingName.
CREATE OR REPLACE PROCEDURE dbo.sel_accountsetting(
    p_accountid int,
    p_settingid int DEFAULT NULL,
    p_settingname varchar(50) DEFAULT NULL,
    INOUT rs_setting refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_setting FOR
  SELECT a.value AS "Value"
    FROM dbo.accountsetting a
    JOIN dbo.setting s ON s.settingid = a.settingid
   WHERE a.accountid = p_accountid
     AND (s.settingid = p_settingid OR (p_settingid IS NULL AND lower(s.settingname) = lower(p_settingname)));
END $$;
