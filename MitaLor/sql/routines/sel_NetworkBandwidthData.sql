-- sel_NetworkBandwidthData: the network bandwidth samples of an account's computers (or one computer, or one group's)
-- in [@StartTime, @EndTime). With @Interval (seconds) the samples are merged into buckets of that length, each with the
-- time-weighted mean rate. Rate is scaled by 10^@Factor (a BandwidthUnit: 0 bytes, -3 kilobytes, ...) and Factor is
-- returned as its number's text.
CREATE OR REPLACE PROCEDURE dbo.sel_networkbandwidthdata(
    p_accountid int DEFAULT NULL,
    p_computerid int DEFAULT NULL,
    p_groupid int DEFAULT NULL,
    p_starttime timestamp DEFAULT NULL,
    p_endtime timestamp DEFAULT NULL,
    p_interval int DEFAULT NULL,
    p_factor int DEFAULT 0,
    INOUT rs_bandwidth refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  v_factor int := coalesce(p_factor, 0);
BEGIN
  OPEN rs_bandwidth FOR
    SELECT b.computerid AS "ComputerId",
           CASE WHEN sum(b.interval) > 0 THEN sum(b.rate * b.interval) / sum(b.interval) ELSE avg(b.rate) END
            * power(10::float8, v_factor) AS "Rate",
           CASE WHEN p_interval > 0 THEN p_interval ELSE max(b.interval) END AS "Interval",
           t.bucket AS "Timestamp", v_factor::text AS "Factor",
           coalesce(c.computeralias, c.computername) AS "ComputerName"
    FROM dbo.bandwidthsample b
    JOIN dbo.computer c ON c.computerid = b.computerid
    CROSS JOIN LATERAL (SELECT CASE WHEN p_interval > 0
                                    THEN date_bin(make_interval(secs => p_interval), b.timestamp, timestamp '2000-01-01')
                                    ELSE b.timestamp END AS bucket) t
    WHERE c.accountid = p_accountid
      AND (p_computerid IS NULL OR b.computerid = p_computerid)
      AND (p_groupid IS NULL OR c.groupid = p_groupid)
      AND b.timestamp >= p_starttime AND b.timestamp < p_endtime
    GROUP BY b.computerid, c.computeralias, c.computername, t.bucket
    ORDER BY 6, 1, 4;
END $$;
