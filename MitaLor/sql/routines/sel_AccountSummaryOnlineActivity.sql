-- sel_AccountSummaryOnlineActivity: an account's online activity captured in a UTC window: text messages received
-- and sent (direction 1 = incoming, 2 = outgoing), photos, calls (all, incoming, outgoing), distinct websites,
-- searches (data view 1001) and alert-word hits (items whose category is one of the account's keyphrase groups),
-- with the account holder's name and e-mail.
CREATE OR REPLACE PROCEDURE dbo.sel_accountsummaryonlineactivity(
    p_accountid int DEFAULT NULL,
    p_startlocaltime timestamp DEFAULT NULL,
    p_endlocaltime timestamp DEFAULT NULL,
    p_startutctime timestamp DEFAULT NULL,
    p_endutctime timestamp DEFAULT NULL,
    INOUT rs_summary refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_summary FOR
    SELECT a.accountid AS "AccountId",
           coalesce(sum(e.count) FILTER (WHERE e.category IN (SELECT k.keyphrasegroupname FROM dbo.keyphrasegroup k WHERE k.accountid = a.accountid)), 0)::int AS "AlertWordTotal",
           coalesce(sum(e.count) FILTER (WHERE e.datatypeid = 10), 0)::int AS "CallTotal",
           coalesce(sum(e.count) FILTER (WHERE e.datatypeid = 10 AND e.direction = 1), 0)::int AS "Incoming",
           coalesce(sum(e.count) FILTER (WHERE e.datatypeid = 10 AND e.direction = 2), 0)::int AS "Outgoing",
           coalesce(sum(e.count) FILTER (WHERE e.datatypeid = 11), 0)::int AS "PhotoTotal",
           coalesce(sum(e.count) FILTER (WHERE e.datatypeid = 9 AND e.direction = 1), 0)::int AS "Received",
           coalesce(sum(e.count) FILTER (WHERE e.datatypeid = 1001), 0)::int AS "Searches",
           coalesce(sum(e.count) FILTER (WHERE e.datatypeid = 9 AND e.direction = 2), 0)::int AS "Sent",
           (count(DISTINCT e.name) FILTER (WHERE e.datatypeid = 4))::int AS "SitesVisited",
           a.email AS "Email", a.firstname AS "FirstName", a.lastname AS "LastName"
    FROM dbo.account a
    LEFT JOIN dbo.activityevent e ON e.accountid = a.accountid
         AND e.capturetimestamp >= p_startutctime AND e.capturetimestamp < p_endutctime
    WHERE a.accountid = p_accountid
    GROUP BY a.accountid, a.email, a.firstname, a.lastname;
END $$;
