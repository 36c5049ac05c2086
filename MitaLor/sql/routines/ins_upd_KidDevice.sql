-- ins_upd_KidDevice: saves a monitored (kid) device by UDID; parameters left out keep their stored values.
CREATE OR REPLACE PROCEDURE dbo.ins_upd_kiddevice(
    p_deviceudid varchar DEFAULT NULL,
    p_token varchar DEFAULT NULL,
    p_osversion varchar DEFAULT NULL,
    p_ostype int DEFAULT NULL,
    p_softwareversion varchar DEFAULT NULL,
    p_pausestate boolean DEFAULT NULL,
    p_deviceadministrator boolean DEFAULT NULL,
    p_accessibility boolean DEFAULT NULL,
    p_usageaccess boolean DEFAULT NULL,
    p_batterylevel int DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.kiddevice AS d (deviceudid, token, osversion, ostype, softwareversion, pausestate, deviceadministrator,
      accessibility, usageaccess, batterylevel, altertimestamp)
  VALUES (p_deviceudid, p_token, p_osversion, p_ostype, p_softwareversion, p_pausestate, p_deviceadministrator,
      p_accessibility, p_usageaccess, p_batterylevel, timezone('UTC', now()))
  ON CONFLICT (deviceudid) DO UPDATE SET
      token = coalesce(EXCLUDED.token, d.token), osversion = coalesce(EXCLUDED.osversion, d.osversion),
      ostype = coalesce(EXCLUDED.ostype, d.ostype), softwareversion = coalesce(EXCLUDED.softwareversion, d.softwareversion),
      pausestate = coalesce(EXCLUDED.pausestate, d.pausestate),
      deviceadministrator = coalesce(EXCLUDED.deviceadministrator, d.deviceadministrator),
      accessibility = coalesce(EXCLUDED.accessibility, d.accessibility), usageaccess = coalesce(EXCLUDED.usageaccess, d.usageaccess),
      batterylevel = coalesce(EXCLUDED.batterylevel, d.batterylevel), altertimestamp = EXCLUDED.altertimestamp;
  return_value := 1;
END $$;
