-- del_Notification: marks a setting deleted; its sent notices keep their history.
CREATE OR REPLACE PROCEDURE dbo.del_notification(p_notificationguid uuid DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.notificationsetting SET deleted = true, active = false, modifytimestamp = timezone('UTC', now())
  WHERE notificationguid = p_notificationguid;
  DELETE FROM dbo.notificationqueue WHERE notificationguid = p_notificationguid;
END $$;
