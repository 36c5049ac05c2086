-- ins_PushNotificationQueue: queues a push notification of a type for an account; user, computer, logon, capture
-- time and data type are optional.
CREATE OR REPLACE PROCEDURE dbo.ins_pushnotificationqueue(
    p_accountid int DEFAULT NULL,
    p_userid int DEFAULT NULL,
    p_computerid int DEFAULT NULL,
    p_logonid int DEFAULT NULL,
    p_capturetimestamp timestamp DEFAULT NULL,
    p_datatypeid int DEFAULT NULL,
    p_pushnotificationtypeid int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.pushnotificationqueue (accountid, userid, computerid, logonid, pushnotificationtypeid, capturetimestamp,
      datatypeid, createtimestamp)
  VALUES (p_accountid, p_userid, p_computerid, p_logonid, p_pushnotificationtypeid, p_capturetimestamp, p_datatypeid,
      timezone('UTC', now()));
END $$;
