-- upd_NotificationQueue: for the windows a processing server has claimed, records @Exception and either
-- releases them for another try (@ResetProcessingServer) or leaves them marked with that server.
CREATE OR REPLACE PROCEDURE dbo.upd_notificationqueue(
    p_processingserver varchar DEFAULT NULL,
    p_resetprocessingserver boolean DEFAULT false,
    p_exception text DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.notificationqueue SET
      exception = coalesce(p_exception, exception),
      processingserver = CASE WHEN p_resetprocessingserver THEN NULL ELSE p_processingserver END,
      processingtimestamp = CASE WHEN p_resetprocessingserver THEN NULL ELSE processingtimestamp END
  WHERE processingtimestamp IS NOT NULL
    AND (processingserver IS NULL OR processingserver = p_processingserver);
END $$;
