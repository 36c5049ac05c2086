-- ins_NotificationNotice: records a notice sent for a setting, its window and the data items it covered
-- (@DataItems: <root><website><item guid="..."/></website>...</root>, element names being DataType names).
CREATE OR REPLACE PROCEDURE dbo.ins_notificationnotice(
    p_notificationguid uuid DEFAULT NULL,
    p_notificationnoticeguid uuid DEFAULT NULL,
    p_dataitems xml DEFAULT NULL,
    p_startutctimestamp timestamp DEFAULT NULL,
    p_endutctimestamp timestamp DEFAULT NULL,
    p_startlocaltimestamp timestamp DEFAULT NULL,
    p_endlocaltimestamp timestamp DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
DECLARE
  -- Priretia.Entities.Monitors.DataType names, lower case, in value order from 0
  v_types text[] := ARRAY['unknown', 'email', 'instantmessage', 'keystroke', 'website', 'screenshot', 'application',
      'recovereddata', 'incident', 'sms', 'call', 'photo', 'printing', 'networkbandwidth', 'fileaction', 'logonevent',
      'geolocate', 'userbehavior'];
  v_now timestamp := timezone('UTC', now());
BEGIN
  INSERT INTO dbo.notificationnotice (notificationnoticeguid, notificationguid, startutctimestamp, endutctimestamp,
      startlocaltimestamp, endlocaltimestamp, createtimestamp)
  VALUES (p_notificationnoticeguid, p_notificationguid, p_startutctimestamp, p_endutctimestamp,
      p_startlocaltimestamp, p_endlocaltimestamp, v_now);
  IF p_dataitems IS NOT NULL AND xml_is_well_formed_document(p_dataitems::text) THEN
    INSERT INTO dbo.notificationnoticeitem (notificationnoticeguid, datatypeid, dataguid)
      SELECT p_notificationnoticeguid, coalesce(array_position(v_types, lower((xpath('local-name(/*)', t))[1]::text)) - 1, 0), g::text::uuid
      FROM unnest(xpath('/root/*', p_dataitems)) t, unnest(xpath('/*/item/@guid', t)) g;
  END IF;
  UPDATE dbo.notificationsetting SET lastsenttimestamp = v_now WHERE notificationguid = p_notificationguid;
END $$;
