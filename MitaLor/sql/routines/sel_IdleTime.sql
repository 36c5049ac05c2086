-- sel_IdleTime: idle minutes per logon of an account. Idle periods are captured items with DataTypeId 18 (no DataType
-- member names idle; 18 follows the last one) starting at CaptureTimestamp and lasting DurationSeconds. A period counts
-- when it starts in [@StartTime, @EndTime] on a weekday whose flag is set, and only for its part inside that day's
-- working hours (the time of day of @StartHour to that of @EndHour; an end at or before the start means midnight).
-- The comma lists @GroupIds and @LogonIds narrow the logons.
CREATE OR REPLACE PROCEDURE dbo.sel_idletime(
    p_accountid int DEFAULT NULL,
    p_groupids varchar DEFAULT NULL,
    p_logonids varchar DEFAULT NULL,
    p_starttime timestamp DEFAULT NULL,
    p_endtime timestamp DEFAULT NULL,
    p_starthour timestamp DEFAULT NULL,
    p_endhour timestamp DEFAULT NULL,
    p_mon boolean DEFAULT true,
    p_tue boolean DEFAULT true,
    p_wed boolean DEFAULT true,
    p_thu boolean DEFAULT true,
    p_fri boolean DEFAULT true,
    p_sat boolean DEFAULT true,
    p_sun boolean DEFAULT true,
    INOUT rs_idle refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  v_groups int[] := dbo.id_list(p_groupids);
  v_logons int[] := dbo.id_list(p_logonids);
  v_days boolean[] := ARRAY[p_mon, p_tue, p_wed, p_thu, p_fri, p_sat, p_sun];
  v_from interval := coalesce(p_starthour::time, '00:00')::interval;
  v_to interval := coalesce(p_endhour::time, '00:00')::interval;
BEGIN
  IF v_to <= v_from THEN
    v_to := interval '24 hours';
  END IF;
  OPEN rs_idle FOR
    SELECT coalesce(l.logonalias, l.logonname) AS "LogonName", floor(sum(o.seconds) / 60)::int AS "IdleMinutes"
    FROM dbo.activityevent e
    JOIN dbo.logon l ON l.logonid = e.logonid
    LEFT JOIN dbo.computer c ON c.computerid = e.computerid
    CROSS JOIN LATERAL (SELECT date_trunc('day', e.capturetimestamp) AS day) d
    CROSS JOIN LATERAL (SELECT extract(epoch FROM
                          least(e.capturetimestamp + make_interval(secs => coalesce(e.durationseconds, 0)), d.day + v_to)
                          - greatest(e.capturetimestamp, d.day + v_from)) AS seconds) o
    WHERE e.accountid = p_accountid AND e.datatypeid = 18
      AND e.capturetimestamp >= p_starttime AND e.capturetimestamp <= p_endtime
      AND coalesce(v_days[extract(isodow FROM e.capturetimestamp)::int], false)
      AND o.seconds > 0
      AND (v_groups IS NULL OR l.groupid = ANY (v_groups) OR c.groupid = ANY (v_groups))
      AND (v_logons IS NULL OR e.logonid = ANY (v_logons))
    GROUP BY 1
    ORDER BY 2 DESC, 1;
END $$;
