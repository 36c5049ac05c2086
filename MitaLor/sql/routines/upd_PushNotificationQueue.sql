-- upd_PushNotificationQueue: marks a queued push notification processed or failed, with what was sent.
CREATE OR REPLACE PROCEDURE dbo.upd_pushnotificationqueue(
    p_pushnotificationqueueid int DEFAULT NULL,
    p_processed boolean DEFAULT NULL,
    p_error boolean DEFAULT NULL,
    p_content text DEFAULT NULL,
    p_systemmessage text DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.pushnotificationqueue q SET
      processed = coalesce(p_processed, q.processed), error = coalesce(p_error, q.error),
      content = coalesce(p_content, q.content), systemmessage = coalesce(p_systemmessage, q.systemmessage)
  WHERE q.pushnotificationqueueid = p_pushnotificationqueueid;
END $$;
