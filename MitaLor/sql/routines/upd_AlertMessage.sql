-- upd_AlertMessage: ends the active alert message @MessageId; the count of ended messages is the rows affected.
CREATE OR REPLACE PROCEDURE dbo.upd_alertmessage(
    p_messageid int,
    INOUT rows_affected int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.alertmessage SET active = false, endtimestamp = now() WHERE messageid = p_messageid AND active;
  GET DIAGNOSTICS rows_affected = ROW_COUNT;
END $$;
