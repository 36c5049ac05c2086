-- webmessage_targets: the queued web messages that reach a user, by the message's WebMessageType: 1 Account and
-- 3 Any User (the item is the user's account; 3 only until a user of it has acknowledged it), 2 User (the user),
-- 4 License (a license of the account), 5 Order (an order of the account's customer).
CREATE OR REPLACE FUNCTION dbo.webmessage_targets(p_userid int)
RETURNS TABLE (webmessageid int, typeitemid int)
LANGUAGE sql STABLE AS $$
  SELECT q.webmessageid, q.typeitemid
  FROM dbo.users u
  JOIN dbo.webmessagequeue q ON true
  JOIN dbo.webmessage m ON m.webmessageid = q.webmessageid
  WHERE u.userid = p_userid
    AND CASE m.webmessagetypeid
          WHEN 1 THEN q.typeitemid = u.accountid
          WHEN 2 THEN q.typeitemid = u.userid
          WHEN 3 THEN q.typeitemid = u.accountid
                      AND NOT EXISTS (SELECT 1 FROM dbo.webmessagestate s WHERE s.webmessageid = q.webmessageid
                                        AND s.typeitemid = q.typeitemid AND s.agreementtimestamp IS NOT NULL)
          WHEN 4 THEN EXISTS (SELECT 1 FROM dbo.license l WHERE l.licenseid = q.typeitemid AND l.accountid = u.accountid)
          WHEN 5 THEN EXISTS (SELECT 1 FROM dbo.orders o JOIN dbo.account a ON a.customerid = o.idcustomer
                              WHERE o.idorder = q.typeitemid AND a.accountid = u.accountid)
          ELSE false END;
$$;

-- sel_WebMessagesUser: the web messages queued for a user (webmessage_targets), each with its definition, schedule
-- window and the user's display and agreement state; a message the user has no state for yet gets a new state row.
CREATE OR REPLACE PROCEDURE dbo.sel_webmessagesuser(
    p_userid int DEFAULT NULL,
    INOUT rs_messages refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.webmessagestate (webmessageid, typeitemid, userid)
    SELECT t.webmessageid, t.typeitemid, p_userid FROM dbo.webmessage_targets(p_userid) t
    WHERE NOT EXISTS (SELECT 1 FROM dbo.webmessagestate s WHERE s.webmessageid = t.webmessageid
                        AND s.typeitemid = t.typeitemid AND s.userid = p_userid);
  OPEN rs_messages FOR
    SELECT m.title AS "Title", m.description AS "Description", m.message AS "Message", m.priority AS "Priority",
           m.webmessagetypeid AS "WebMessageTypeId", m.webmessagetriggerid AS "WebMessageTriggerId",
           m.webmessagestyleid AS "WebMessageStyleId", m.webmessagescheduleid AS "WebMessageScheduleId",
           q.starttimestamp AS "StartTimestamp", q.endtimestamp AS "EndTimestamp", q.typeitemid AS "TypeItemId",
           s.webmessagestateid AS "WebMessageStateId", s.displaycount AS "DisplayCount",
           s.lastdisplaytimestamp AS "LastDisplayTimestamp", s.agreementtimestamp AS "AgreementTimestamp"
    FROM dbo.webmessage_targets(p_userid) t
    JOIN dbo.webmessage m ON m.webmessageid = t.webmessageid
    JOIN dbo.webmessagequeue q ON q.webmessageid = t.webmessageid AND q.typeitemid = t.typeitemid
    JOIN dbo.webmessagestate s ON s.webmessageid = t.webmessageid AND s.typeitemid = t.typeitemid AND s.userid = p_userid
    ORDER BY m.priority DESC, m.webmessageid;
END $$;
