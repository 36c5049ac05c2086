-- activity_section: the figures of one activity-report section (its StoredProc name, see data/reporting.sql) from the
-- captured items (ActivityEvent) of an account in [@start, @end), per logon (or per computer when p_bylogon is false):
--   top items: one row per name (or sender, Detail) with the summed Count, the p_limit largest per logon;
--   recent items: one row per name with its latest capture time, the p_limit newest per logon;
--   totals: one row per logon with the summed Count.
-- Data types are Priretia.Entities DataType numbers; searches are data view 1001 (SearchesPerformed). E-mails are split
-- by the computer type of the capturing device (2 = mobile device). Social networking visits are websites whose
-- category starts with "Social". p_groupids / p_logonids / p_sectionguids narrow the items when given; with
-- p_sectionguids the section must be one of them.
CREATE OR REPLACE FUNCTION dbo.activity_section(
    p_section varchar, p_accountid int, p_start timestamp, p_end timestamp, p_groupids int[], p_logonids int[],
    p_limit int, p_bylogon boolean, p_sectionguids uuid[] DEFAULT NULL)
RETURNS TABLE ("LogonName" varchar, "ComputerTypeId" int, "Item" varchar, "Count" int, "CaptureTimestamp" timestamp)
LANGUAGE sql STABLE AS $$
  WITH spec (section, datatypeid, itemfrom, mobile, social, kind) AS (VALUES
      ('MostUsedApplications', 6, 'name', NULL::boolean, false, 'top'),
      ('KeyphraseScreenshots', 5, 'name', NULL, false, 'top'),
      ('SocialNetworkingVisits', 4, 'name', NULL, true, 'top'),
      ('TotalEmails', 1, NULL, false, false, 'total'),
      ('EmailSenders', 1, 'detail', false, false, 'top'),
      ('MostSearchedTerms', 1001, 'name', NULL, false, 'top'),
      ('RecentSearches', 1001, 'name', NULL, false, 'recent'),
      ('MostVisitedWebsites', 4, 'name', NULL, false, 'top'),
      ('RecentPrintedDocuments', 12, 'name', NULL, false, 'recent'),
      ('TotalInstantMessages', 2, NULL, NULL, false, 'total'),
      ('InstantMessagesByType', 2, 'name', NULL, false, 'top'),
      ('TotalMobileEmails', 1, NULL, true, false, 'total'),
      ('MobileEmailSenders', 1, 'detail', true, false, 'top'),
      ('TotalMobileMessages', 9, NULL, NULL, false, 'total'),
      ('MobileMessageSenders', 9, 'detail', NULL, false, 'top'),
      ('TotalPhotos', 11, NULL, NULL, false, 'total'),
      ('TotalCalls', 10, NULL, NULL, false, 'total'),
      ('CallParticipants', 10, 'detail', NULL, false, 'top')),
  s AS (
    SELECT * FROM spec
    WHERE lower(section) = lower(p_section)
      AND (p_sectionguids IS NULL OR EXISTS (SELECT 1 FROM dbo.activityreportsection a
                                              WHERE lower(a.storedproc) = lower(p_section)
                                                AND a.activityreportsectionguid = ANY (p_sectionguids)))),
  ev AS (
    SELECT CASE WHEN p_bylogon THEN coalesce(l.logonalias, l.logonname) ELSE coalesce(c.computeralias, c.computername) END AS who,
           c.computertypeid AS ctype, s.kind,
           CASE s.itemfrom WHEN 'name' THEN e.name WHEN 'detail' THEN left(e.detail, 1024) END AS item,
           e.count AS n, e.capturetimestamp AS captured
    FROM s
    JOIN dbo.activityevent e ON e.datatypeid = s.datatypeid
    JOIN dbo.computer c ON c.computerid = e.computerid
    LEFT JOIN dbo.logon l ON l.logonid = e.logonid
    WHERE e.accountid = p_accountid AND e.capturetimestamp >= p_start AND e.capturetimestamp < p_end
      AND (s.mobile IS NULL OR (c.computertypeid = 2) = s.mobile)
      AND (NOT s.social OR e.category ILIKE 'social%')
      AND (p_groupids IS NULL OR l.groupid = ANY (p_groupids) OR c.groupid = ANY (p_groupids))
      AND (p_logonids IS NULL OR e.logonid = ANY (p_logonids))),
  grouped AS (
    SELECT who, max(ctype) AS ctype, kind, item, sum(n)::int AS n, max(captured) AS captured
    FROM ev WHERE kind = 'total' OR item IS NOT NULL
    GROUP BY who, kind, item),
  ranked AS (
    SELECT g.*, row_number() OVER (PARTITION BY who ORDER BY CASE WHEN kind = 'recent' THEN NULL ELSE n END DESC NULLS LAST,
                                                     captured DESC, item) AS rank
    FROM grouped g)
  SELECT who::varchar, ctype, item::varchar, n, captured
  FROM ranked
  WHERE kind = 'total' OR coalesce(p_limit, 0) <= 0 OR rank <= p_limit
  ORDER BY who, rank;
$$;

-- id_list: the ids of the comma list @list (e.g. "3, 5,9") as an array; NULL for NULL or an empty list. Shared by
-- the report routines that take @GroupIds and @LogonIds.
CREATE OR REPLACE FUNCTION dbo.id_list(p_list varchar) RETURNS int[]
LANGUAGE sql IMMUTABLE AS $$
  SELECT nullif(string_to_array(replace(coalesce(p_list, ''), ' ', ''), ',')::int[], '{}');
$$;

-- sel_ActivityReportSectionData: one section of an activity report for an account and period: its description and
-- icon, then its rows (activity_section with the section's StoredProc and RecordLimit) per logon, for one logon
-- (@LogonId) or for the logons and computers of @GroupId (0 = all) and the comma lists @GroupIds and @LogonIds.
CREATE OR REPLACE PROCEDURE dbo.sel_activityreportsectiondata(
    p_accountid int DEFAULT NULL,
    p_activityreportsectionguid uuid DEFAULT NULL,
    p_startdate timestamp DEFAULT NULL,
    p_enddate timestamp DEFAULT NULL,
    p_groupid int DEFAULT NULL,
    p_groupids varchar DEFAULT NULL,
    p_logonids varchar DEFAULT NULL,
    p_logonid int DEFAULT NULL,
    INOUT rs_section refcursor DEFAULT NULL,
    INOUT rs_data refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  v_section dbo.activityreportsection;
  v_groups int[] := dbo.id_list(p_groupids);
  v_logons int[] := dbo.id_list(p_logonids);
BEGIN
  SELECT * INTO v_section FROM dbo.activityreportsection a WHERE a.activityreportsectionguid = p_activityreportsectionguid;
  IF p_groupid > 0 THEN
    v_groups := coalesce(v_groups, '{}') || p_groupid;
  END IF;
  IF p_logonid IS NOT NULL THEN
    v_logons := ARRAY[p_logonid];
  END IF;
  OPEN rs_section FOR
    SELECT a.datadescription AS "DataDescription", a.iconurl AS "IconURL"
    FROM dbo.activityreportsection a WHERE a.activityreportsectionguid = p_activityreportsectionguid;
  OPEN rs_data FOR
    SELECT d."LogonName", d."Item", d."Count", d."CaptureTimestamp"
    FROM dbo.activity_section(v_section.storedproc, p_accountid, p_startdate, p_enddate, v_groups, v_logons,
                              v_section.recordlimit, true) d;
END $$;
