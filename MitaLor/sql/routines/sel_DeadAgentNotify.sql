-- sel_DeadAgentNotify: computers whose agent has not checked in within the account's dead-agent threshold (hours)
-- are reported once as lost (1), and lost ones that checked in again once as reconnected (2); the computers'
-- status is updated so that each change is reported once. Only accounts with alert recipients are included.
CREATE OR REPLACE PROCEDURE dbo.sel_deadagentnotify(INOUT rs_computers refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  v_changed int[];
BEGIN
  WITH changed AS (
    UPDATE dbo.computer c SET deadagentstatusid = CASE WHEN c.deadagentstatusid = 1 THEN 2 ELSE 1 END
    FROM dbo.account a
    WHERE a.accountid = c.accountid AND a.deadagentthreshold > 0 AND coalesce(a.deadagentrecipients, '') <> ''
      AND c.lastcheckintimestamp IS NOT NULL
      AND ((c.deadagentstatusid <> 1 AND c.lastcheckintimestamp < timezone('UTC', now()) - make_interval(hours => a.deadagentthreshold))
        OR (c.deadagentstatusid = 1 AND c.lastcheckintimestamp >= timezone('UTC', now()) - make_interval(hours => a.deadagentthreshold)))
    RETURNING c.computerid)
  SELECT coalesce(array_agg(computerid), '{}') INTO v_changed FROM changed;

  OPEN rs_computers FOR
    SELECT a.accountid AS "AccountId", a.deadagentrecipients AS "Recipients", a.connectwisecompanyid AS "ConnectWiseCompanyId",
           c.computerid AS "ComputerId", coalesce(c.computeralias, c.computername) AS "ComputerName",
           a.deadagentthreshold AS "DeadAgentThreshold", c.deadagentstatusid AS "DeadAgentStatusId",
           c.lastcheckintimestamp AS "LastCheckinTimestamp", c.utcoffset AS "UtcOffset"
    FROM dbo.computer c JOIN dbo.account a ON a.accountid = c.accountid
    WHERE c.computerid = ANY (v_changed)
    ORDER BY a.accountid, c.computername;
END $$;
