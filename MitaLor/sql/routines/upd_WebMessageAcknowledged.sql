-- upd_WebMessageAcknowledged: records now as the agreement time of a user's web-message state. RETURN 0, or 1 when
-- there is no such state.
CREATE OR REPLACE PROCEDURE dbo.upd_webmessageacknowledged(
    p_webmessagestateid int DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.webmessagestate SET agreementtimestamp = timezone('UTC', now())
  WHERE webmessagestateid = p_webmessagestateid;
  return_value := CASE WHEN FOUND THEN 0 ELSE 1 END;
END $$;
