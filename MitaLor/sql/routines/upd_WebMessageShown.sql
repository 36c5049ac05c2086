-- upd_WebMessageShown: counts one more display of a user's web-message state, now. RETURN 0, or 1 when there is no
-- such state.
CREATE OR REPLACE PROCEDURE dbo.upd_webmessageshown(
    p_webmessagestateid int DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.webmessagestate SET displaycount = displaycount + 1, lastdisplaytimestamp = timezone('UTC', now())
  WHERE webmessagestateid = p_webmessagestateid;
  return_value := CASE WHEN FOUND THEN 0 ELSE 1 END;
END $$;
