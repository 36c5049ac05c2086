-- ins_NotificationInstance: records that a data item triggered a notice for a setting.
CREATE OR REPLACE PROCEDURE dbo.ins_notificationinstance(
    p_notificationguid uuid DEFAULT NULL,
    p_dataguid uuid DEFAULT NULL,
    p_datatypeid int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.notificationinstance (notificationguid, dataguid, datatypeid, createtimestamp)
  VALUES (p_notificationguid, p_dataguid, p_datatypeid, timezone('UTC', now()));
END $$;
