-- sel_WebsiteSummaryNotification: the website visits listed in @WebsiteSummaryXml (captured items named by their
-- guid attributes) summed per domain, category, computer and logon: visits and seconds spent.
CREATE OR REPLACE PROCEDURE dbo.sel_websitesummarynotification(
    p_websitesummaryxml xml DEFAULT NULL,
    INOUT rs_websites refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  v_guids uuid[] := dbo.xml_guids(p_websitesummaryxml);
BEGIN
  OPEN rs_websites FOR
    SELECT e.name AS "WebsiteDomainName", e.category AS "WebsiteCategoryName", sum(e.count)::int AS "Visits",
           coalesce(sum(e.durationseconds), 0)::int AS "Duration", coalesce(c.computeralias, c.computername) AS "ComputerName",
           coalesce(l.logonalias, l.logonname) AS "LogonName"
    FROM dbo.activityevent e
    LEFT JOIN dbo.computer c ON c.computerid = e.computerid
    LEFT JOIN dbo.logon l ON l.logonid = e.logonid
    WHERE e.dataguid = ANY (v_guids)
    GROUP BY 1, 2, 5, 6
    ORDER BY 3 DESC, 1;
END $$;
