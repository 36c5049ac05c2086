-- sel_ActivitySummary: the activity summary of an account's logons (@GroupByLogon = 1) or computers (0) in
-- [@StartUtcTimestamp, @EndUtcTimestamp), as 18 result sets (see activity_section in sel_ActivityReportSectionData.sql),
-- each with LogonName and ComputerTypeId. @GroupId and the comma lists @GroupIds and @LogonIds narrow the logons;
-- @ActivityReportSectionGuids (a comma list; NULL = all sections) leaves the sets of the sections not in it empty.
-- Lists have at most @RecordLimit rows per logon.
CREATE OR REPLACE PROCEDURE dbo.sel_activitysummary(
    p_accountid int DEFAULT NULL,
    p_groupid int DEFAULT NULL,
    p_startutctimestamp timestamp DEFAULT NULL,
    p_endutctimestamp timestamp DEFAULT NULL,
    p_recordlimit int DEFAULT NULL,
    p_groupids varchar DEFAULT NULL,
    p_logonids varchar DEFAULT NULL,
    p_groupbylogon boolean DEFAULT true,
    p_activityreportsectionguids varchar DEFAULT NULL,
    INOUT rs_applications refcursor DEFAULT NULL,
    INOUT rs_keyphrasescreenshots refcursor DEFAULT NULL,
    INOUT rs_socialnetworking refcursor DEFAULT NULL,
    INOUT rs_totalemails refcursor DEFAULT NULL,
    INOUT rs_emailsenders refcursor DEFAULT NULL,
    INOUT rs_searchterms refcursor DEFAULT NULL,
    INOUT rs_recentsearches refcursor DEFAULT NULL,
    INOUT rs_websites refcursor DEFAULT NULL,
    INOUT rs_printeddocuments refcursor DEFAULT NULL,
    INOUT rs_totalinstantmessages refcursor DEFAULT NULL,
    INOUT rs_instantmessagetypes refcursor DEFAULT NULL,
    INOUT rs_totalmobileemails refcursor DEFAULT NULL,
    INOUT rs_mobileemailsenders refcursor DEFAULT NULL,
    INOUT rs_totalmobilemessages refcursor DEFAULT NULL,
    INOUT rs_mobilemessagesenders refcursor DEFAULT NULL,
    INOUT rs_totalphotos refcursor DEFAULT NULL,
    INOUT rs_totalcalls refcursor DEFAULT NULL,
    INOUT rs_callparticipants refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  v_groups int[] := dbo.id_list(p_groupids);
  v_logons int[] := dbo.id_list(p_logonids);
  v_sections uuid[] := string_to_array(replace(p_activityreportsectionguids, ' ', ''), ',')::uuid[];
  v_bylogon boolean := coalesce(p_groupbylogon, true);
BEGIN
  IF p_groupid IS NOT NULL THEN
    v_groups := coalesce(v_groups, '{}') || p_groupid;
  END IF;
  OPEN rs_applications FOR SELECT "LogonName", "ComputerTypeId", "Item" AS "ExecutableDescription", "Count"
    FROM dbo.activity_section('MostUsedApplications', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_keyphrasescreenshots FOR SELECT "LogonName", "ComputerTypeId", "Item" AS "KeyphraseText", "Count"
    FROM dbo.activity_section('KeyphraseScreenshots', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_socialnetworking FOR SELECT "LogonName", "ComputerTypeId", "Item" AS "DomainName", "Count"
    FROM dbo.activity_section('SocialNetworkingVisits', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_totalemails FOR SELECT "LogonName", "ComputerTypeId", "Count"
    FROM dbo.activity_section('TotalEmails', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_emailsenders FOR SELECT "LogonName", "ComputerTypeId", "Item" AS "From", "Count"
    FROM dbo.activity_section('EmailSenders', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_searchterms FOR SELECT "LogonName", "ComputerTypeId", "Item" AS "SearchTerm", "Count"
    FROM dbo.activity_section('MostSearchedTerms', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_recentsearches FOR SELECT "LogonName", "ComputerTypeId", "Item" AS "SearchTerm", "CaptureTimestamp" AS "CaptureDate"
    FROM dbo.activity_section('RecentSearches', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_websites FOR SELECT "LogonName", "ComputerTypeId", "Item" AS "DomainName", "Count"
    FROM dbo.activity_section('MostVisitedWebsites', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_printeddocuments FOR SELECT "LogonName", "ComputerTypeId", "Item" AS "DocumentName", "CaptureTimestamp"
    FROM dbo.activity_section('RecentPrintedDocuments', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_totalinstantmessages FOR SELECT "LogonName", "ComputerTypeId", "Count"
    FROM dbo.activity_section('TotalInstantMessages', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_instantmessagetypes FOR SELECT "LogonName", "ComputerTypeId", "Item" AS "Name", "Count"
    FROM dbo.activity_section('InstantMessagesByType', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_totalmobileemails FOR SELECT "LogonName", "ComputerTypeId", "Count"
    FROM dbo.activity_section('TotalMobileEmails', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_mobileemailsenders FOR SELECT "LogonName", "ComputerTypeId", "Item" AS "From", "Count"
    FROM dbo.activity_section('MobileEmailSenders', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_totalmobilemessages FOR SELECT "LogonName", "ComputerTypeId", "Count"
    FROM dbo.activity_section('TotalMobileMessages', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_mobilemessagesenders FOR SELECT "LogonName", "ComputerTypeId", "Item" AS "From", "Count"
    FROM dbo.activity_section('MobileMessageSenders', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_totalphotos FOR SELECT "LogonName", "ComputerTypeId", "Count"
    FROM dbo.activity_section('TotalPhotos', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_totalcalls FOR SELECT "LogonName", "ComputerTypeId", "Count"
    FROM dbo.activity_section('TotalCalls', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
  OPEN rs_callparticipants FOR SELECT "LogonName", "ComputerTypeId", "Item" AS "From", "Count"
    FROM dbo.activity_section('CallParticipants', p_accountid, p_startutctimestamp, p_endutctimestamp, v_groups, v_logons, p_recordlimit, v_bylogon, v_sections);
END $$;
