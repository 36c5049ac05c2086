-- ins_upd_ParentDevice: saves a parent's mobile device by UDID (token, OS, login state), linked to the web user
-- @UserName when given. RETURN 1 when saved, 0 when the user name is unknown.
CREATE OR REPLACE PROCEDURE dbo.ins_upd_parentdevice(
    p_username varchar DEFAULT NULL,
    p_deviceudid varchar DEFAULT NULL,
    p_token varchar DEFAULT NULL,
    p_osversion varchar DEFAULT NULL,
    p_ostype int DEFAULT 0,
    p_loginstate int DEFAULT 0,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
DECLARE
  v_userid int;
BEGIN
  IF p_username IS NOT NULL THEN
    SELECT u.userid INTO v_userid FROM dbo.users u WHERE lower(u.username) = lower(p_username);
    IF v_userid IS NULL THEN
      return_value := 0;
      RETURN;
    END IF;
  END IF;
  INSERT INTO dbo.parentdevice AS d (deviceudid, userid, token, osversion, ostype, loginstate, altertimestamp)
  VALUES (p_deviceudid, v_userid, p_token, p_osversion, coalesce(p_ostype, 0), coalesce(p_loginstate, 0), timezone('UTC', now()))
  ON CONFLICT (deviceudid) DO UPDATE SET
      userid = coalesce(EXCLUDED.userid, d.userid), token = coalesce(EXCLUDED.token, d.token),
      osversion = coalesce(EXCLUDED.osversion, d.osversion), ostype = EXCLUDED.ostype, loginstate = EXCLUDED.loginstate,
      altertimestamp = EXCLUDED.altertimestamp;
  return_value := 1;
END $$;
