-- ins_WebMessagePending: queues the web message named @WebMessageName of type @WebMessageTypeId for @TypeItemId (the
-- user, account, license or order id its type names), from now on, unless it is queued for that item already.
CREATE OR REPLACE PROCEDURE dbo.ins_webmessagepending(
    p_webmessagetypeid int DEFAULT NULL,
    p_webmessagename varchar DEFAULT NULL,
    p_typeitemid int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.webmessagequeue (webmessageid, typeitemid, starttimestamp)
    SELECT m.webmessageid, p_typeitemid, timezone('UTC', now())
    FROM dbo.webmessage m
    WHERE m.webmessagename = p_webmessagename AND m.webmessagetypeid = p_webmessagetypeid
      AND NOT EXISTS (SELECT 1 FROM dbo.webmessagequeue q WHERE q.webmessageid = m.webmessageid AND q.typeitemid = p_typeitemid);
END $$;
