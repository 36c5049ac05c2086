-- sel_WebsiteSummaryRecordedData: the website visits listed in @WebsiteSummaryRecordedDataXml (captured items named
-- by their guid attributes), one row each with its window title and capture time.
CREATE OR REPLACE PROCEDURE dbo.sel_websitesummaryrecordeddata(
    p_websitesummaryrecordeddataxml xml DEFAULT NULL,
    INOUT rs_websites refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  v_guids uuid[] := dbo.xml_guids(p_websitesummaryrecordeddataxml);
BEGIN
  OPEN rs_websites FOR
    SELECT e.name AS "WebsiteDomainName", e.category AS "WebsiteCategoryName", coalesce(c.computeralias, c.computername) AS "ComputerName",
           coalesce(l.logonalias, l.logonname) AS "LogonName", coalesce(e.durationseconds, 0) AS "Duration",
           e.detail AS "WindowTitle", e.capturetimestamp AS "CaptureTimestamp"
    FROM dbo.activityevent e
    LEFT JOIN dbo.computer c ON c.computerid = e.computerid
    LEFT JOIN dbo.logon l ON l.logonid = e.logonid
    WHERE e.dataguid = ANY (v_guids)
    ORDER BY e.capturetimestamp;
END $$;
