-- sel_SummaryOnlineActivityAccountTimeZone: the accounts that get the online-activity summary, with their time zone.
CREATE OR REPLACE PROCEDURE dbo.sel_summaryonlineactivityaccounttimezone(INOUT rs_accounts refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_accounts FOR
    SELECT a.accountid AS "AccountId", a.timezoneid AS "TimeZoneId"
    FROM dbo.account a WHERE a.summaryonlineactivityenabled ORDER BY a.accountid;
END $$;
