-- sel_DashProcedureExecution: the data of dashboard widget @DashboardWidgetGuid, computed from the account's captured
-- activity of the widget's data type within the filters (computer, logon alias, group or groups, logons, time range
-- in UTC or in the computers' local time). The widget's DataProcedure picks the grouping: TopNames ("Name"),
-- ByDay ("Date", a day as yyyy-mm-dd, shifted by @OutputUtcOffset minutes), ByComputer ("Computer") or ByUser
-- ("User"). Columns, read by position: the label, "Count" (bigint) and "Computers"; days in date order, the others
-- biggest first; at most @RecordLimit rows.
CREATE OR REPLACE PROCEDURE dbo.sel_dashprocedureexecution(
    p_accountid int,
    p_computerid int DEFAULT NULL,
    p_logonalias varchar(128) DEFAULT NULL,
    p_groupid int DEFAULT NULL,
    p_groupids text DEFAULT NULL,
    p_logonids text DEFAULT NULL,
    p_starttimestamp timestamp DEFAULT NULL,
    p_endtimestamp timestamp DEFAULT NULL,
    p_aretimestampsutc boolean DEFAULT true,
    p_outpututcoffset int DEFAULT NULL,
    p_recordlimit int DEFAULT NULL,
    p_dashboardwidgetguid uuid DEFAULT NULL,
    INOUT rs_data refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  v_datatypeid int;
  v_kind text;
  v_label text;
  v_expr text;
  v_order text := '2 DESC, 1';
BEGIN
  SELECT w.datatypeid, w.dataprocedure INTO v_datatypeid, v_kind
    FROM dbo.dashboardwidget w WHERE w.dashboardwidgetguid = p_dashboardwidgetguid AND w.active;
  CASE v_kind
    WHEN 'ByDay' THEN
      v_label := 'Date';
      v_order := '1';
      v_expr := 'to_char(e.capturetimestamp + make_interval(mins => CASE WHEN $9 THEN coalesce($10, 0) ELSE c.utcoffset END), ''YYYY-MM-DD'')';
    WHEN 'ByComputer' THEN v_label := 'Computer'; v_expr := 'coalesce(c.computeralias, c.computername)';
    WHEN 'ByUser' THEN v_label := 'User'; v_expr := 'coalesce(l.logonalias, l.logonname, '''')';
    ELSE v_label := 'Name'; v_expr := 'coalesce(e.name, '''')';
  END CASE;
  OPEN rs_data FOR EXECUTE format(
    'SELECT %s AS %I, sum(e.count) AS "Count", count(DISTINCT e.computerid)::int AS "Computers"
       FROM dbo.activityevent e
       JOIN dbo.computer c ON c.computerid = e.computerid
       LEFT JOIN dbo.logon l ON l.logonid = e.logonid
      WHERE e.accountid = $1 AND e.datatypeid = $12
        AND ($2 IS NULL OR e.computerid = $2)
        AND ($3 IS NULL OR l.logonalias = $3 OR l.logonname = $3)
        AND ($4 IS NULL OR $5 IS NOT NULL OR $4 IN (c.groupid, l.groupid))
        AND ($5 IS NULL OR c.groupid = ANY (string_to_array($5, '','')::int[]) OR l.groupid = ANY (string_to_array($5, '','')::int[]))
        AND ($6 IS NULL OR e.logonid = ANY (string_to_array($6, '','')::int[]))
        AND ($7 IS NULL OR CASE WHEN $9 THEN e.capturetimestamp ELSE e.capturetimestamp + make_interval(mins => c.utcoffset) END >= $7)
        AND ($8 IS NULL OR CASE WHEN $9 THEN e.capturetimestamp ELSE e.capturetimestamp + make_interval(mins => c.utcoffset) END <= $8)
      GROUP BY 1 ORDER BY %s LIMIT $11', v_expr, v_label, v_order)
    USING p_accountid, p_computerid, p_logonalias, p_groupid, p_groupids, p_logonids, p_starttimestamp, p_endtimestamp,
          coalesce(p_aretimestampsutc, true), p_outpututcoffset, p_recordlimit, v_datatypeid;
END $$;
