-- del_ParentDevice: removes a pending parent-device push notification (the Id of sel_ParentDeviceNotifications).
CREATE OR REPLACE PROCEDURE dbo.del_parentdevice(p_id int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  DELETE FROM dbo.parentdevicenotification WHERE id = p_id;
END $$;
