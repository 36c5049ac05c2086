-- upd_AccountSetting: stores the account's value of a setting found by @SettingId or else by @SettingName
-- (a new name joins the setting catalogue); a NULL @Value clears it.
CREATE OR REPLACE PROCEDURE dbo.upd_accountsetting(
    p_accountid int,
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
    DELETE FROM dbo.accountsetting a WHERE a.accountid = p_accountid AND a.settingid = v_settingid;
  ELSE
    INSERT INTO dbo.accountsetting (accountid, settingid, value) VALUES (p_accountid, v_settingid, p_value)
    ON CONFLICT (accountid, settingid) DO UPDATE SET value = excluded.value;
  END IF;
END $$;

-- The id of setting name @settingname in the setting catalogue, added when new; NULL for no name. Shared by the
-- account, computer and group setting routines.
CREATE OR REPLACE FUNCTION dbo.setting_id(p_settingname varchar(50)) RETURNS int
LANGUAGE plpgsql AS $$
DECLARE
  v_settingid int;
BEGIN
  IF coalesce(p_settingname, '') = '' THEN
    RETURN NULL;
  END IF;
  SELECT s.settingid INTO v_settingid FROM dbo.setting s WHERE lower(s.settingname) = lower(p_settingname);
  IF v_settingid IS NULL THEN
    LOCK TABLE dbo.setting IN EXCLUSIVE MODE;  -- one new name at a time gets the next id
    SELECT s.settingid INTO v_settingid FROM dbo.setting s WHERE lower(s.settingname) = lower(p_settingname);
  END IF;
  IF v_settingid IS NULL THEN
    INSERT INTO dbo.setting (settingid, settingname)
    SELECT coalesce(max(s.settingid), 0) + 1, p_settingname FROM dbo.setting s
    RETURNING settingid INTO v_settingid;
  END IF;
  RETURN v_settingid;
END $$;
