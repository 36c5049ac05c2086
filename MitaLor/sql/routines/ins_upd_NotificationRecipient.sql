-- ins_upd_NotificationRecipient: adds a recipient to a setting, or updates the one with the same address.
CREATE OR REPLACE PROCEDURE dbo.ins_upd_notificationrecipient(
    p_notificationguid uuid DEFAULT NULL,
    p_address varchar DEFAULT NULL,
    p_name varchar DEFAULT NULL,
    p_active boolean DEFAULT NULL,
    p_userid int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.notificationrecipient r SET name = p_name, active = coalesce(p_active, r.active), userid = coalesce(p_userid, r.userid)
  WHERE r.notificationguid = p_notificationguid AND lower(r.address) = lower(p_address);
  IF NOT FOUND THEN
    INSERT INTO dbo.notificationrecipient (notificationguid, address, name, active, userid)
    VALUES (p_notificationguid, p_address, p_name, coalesce(p_active, true), coalesce(p_userid, 0));
  END IF;
END $$;
