-- del_WebMessage: removes web message @WebMessageId queued for @TypeItemId, with the users' states of it. RETURN 0, or
-- 1 when it was not queued.
CREATE OR REPLACE PROCEDURE dbo.del_webmessage(
    p_webmessageid int DEFAULT NULL,
    p_typeitemid int DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  DELETE FROM dbo.webmessagequeue WHERE webmessageid = p_webmessageid AND typeitemid = p_typeitemid;
  return_value := CASE WHEN FOUND THEN 0 ELSE 1 END;
  DELETE FROM dbo.webmessagestate WHERE webmessageid = p_webmessageid AND typeitemid = p_typeitemid;
END $$;
