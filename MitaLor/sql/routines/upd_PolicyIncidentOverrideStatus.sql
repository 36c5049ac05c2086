-- upd_PolicyIncidentOverrideStatus: records user @UserId's override decision and reason on a policy incident.
CREATE OR REPLACE PROCEDURE dbo.upd_policyincidentoverridestatus(
    p_userid int,
    p_policyincidentguid uuid,
    p_policyincidentoverridestatusid int,
    p_reason varchar(1000) DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.policyincident i
     SET policyincidentoverridestatusid = p_policyincidentoverridestatusid,
         overrideuserid = p_userid,
         overridereason = p_reason,
         overridetimestamp = now()
   WHERE i.policyincidentguid = p_policyincidentguid;
END $$;
