-- ins_Policy: creates a policy of the account with its groups (@GroupIds <root><group groupid/></root>) and its
-- conditions (@PolicyRules <root><condition guid flags threshold><patternset id threshold limit><includetype id/>
-- </patternset><filetypegroup id/></condition></root>), and sets @PolicyId. Policy.Save returns the rows-affected
-- count: every row written, as SQL Server counts it with NOCOUNT off.
CREATE OR REPLACE PROCEDURE dbo.ins_policy(
    p_policytypeid int DEFAULT NULL,
    p_accountid int DEFAULT NULL,
    p_policyname varchar(255) DEFAULT NULL,
    p_userid int DEFAULT NULL,
    p_enabled boolean DEFAULT true,
    p_policymessage varchar(255) DEFAULT NULL,
    p_policyseverityid int DEFAULT NULL,
    p_policyrules xml DEFAULT NULL,
    p_isoverriteable boolean DEFAULT false,
    p_triggerflags int DEFAULT 0,
    p_responseflags int DEFAULT 0,
    p_groupids xml DEFAULT NULL,
    INOUT p_policyid int DEFAULT NULL,
    p_typeflags int DEFAULT 0,
    p_notificationfrequencyid int DEFAULT NULL,
    p_notificationrecipients text DEFAULT NULL,
    INOUT rows_affected int DEFAULT 0,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.policy (accountid, policytypeid, policyname, policymessage, policyseverityid, enabled, isoverriteable,
                          triggerflags, responseflags, typeflags, notificationfrequencyid, notificationrecipients,
                          createuserid, modifyuserid)
  VALUES (p_accountid, coalesce(p_policytypeid, 0), coalesce(p_policyname, ''), p_policymessage, coalesce(p_policyseverityid, 0),
          coalesce(p_enabled, true), coalesce(p_isoverriteable, false), coalesce(p_triggerflags, 0), coalesce(p_responseflags, 0),
          coalesce(p_typeflags, 0), p_notificationfrequencyid, p_notificationrecipients, coalesce(p_userid, 0), coalesce(p_userid, 0))
  RETURNING policyid INTO p_policyid;
  rows_affected := 1 + dbo.policy_writechildren(p_policyid, p_policyrules, p_groupids);
END $$;

-- Shreds the rules and group XML of policy @policyid into its child tables, replacing what was there, and returns
-- the number of rows written. Shared by ins_Policy and upd_Policy.
CREATE OR REPLACE FUNCTION dbo.policy_writechildren(p_policyid int, p_policyrules xml, p_groupids xml) RETURNS int
LANGUAGE plpgsql AS $$
DECLARE
  v_count int := 0;
  v_rows int;
  v_condition xml;
  v_conditionid int;
BEGIN
  DELETE FROM dbo.policyconditionkeyphrasegroup k USING dbo.policycondition c
   WHERE k.policyconditionid = c.policyconditionid AND c.policyid = p_policyid;
  DELETE FROM dbo.policyconditioncoverage k USING dbo.policycondition c
   WHERE k.policyconditionid = c.policyconditionid AND c.policyid = p_policyid;
  DELETE FROM dbo.policyconditionfiletypegroup k USING dbo.policycondition c
   WHERE k.policyconditionid = c.policyconditionid AND c.policyid = p_policyid;
  DELETE FROM dbo.policycondition c WHERE c.policyid = p_policyid;
  DELETE FROM dbo.policygroup g WHERE g.policyid = p_policyid;

  INSERT INTO dbo.policygroup (policyid, groupid)
  SELECT DISTINCT p_policyid, ((xpath('/*/@groupid', g))[1]::text)::int
    FROM unnest(xpath('/root/group', p_groupids)) g;
  GET DIAGNOSTICS v_rows = ROW_COUNT;
  v_count := v_count + v_rows;

  FOREACH v_condition IN ARRAY coalesce(xpath('/root/condition', p_policyrules), '{}'::xml[]) LOOP
    INSERT INTO dbo.policycondition (policyid, guid, flags, threshold)
    VALUES (p_policyid, coalesce(((xpath('/*/@guid', v_condition))[1]::text)::uuid, gen_random_uuid()),
            coalesce(((xpath('/*/@flags', v_condition))[1]::text)::int, 0),
            coalesce(((xpath('/*/@threshold', v_condition))[1]::text)::int, 0))
    RETURNING policyconditionid INTO v_conditionid;
    v_count := v_count + 1;

    INSERT INTO dbo.policyconditionkeyphrasegroup (policyconditionid, keyphrasegroupid, threshold, limitflag)
    SELECT v_conditionid, ((xpath('/*/@id', s))[1]::text)::int, coalesce(((xpath('/*/@threshold', s))[1]::text)::int, 0),
           coalesce((xpath('/*/@limit', s))[1]::text, '0') IN ('1', 'true')
      FROM unnest(xpath('condition/patternset', v_condition)) s;
    GET DIAGNOSTICS v_rows = ROW_COUNT;
    v_count := v_count + v_rows;

    INSERT INTO dbo.policyconditioncoverage (policyconditionid, keyphrasegroupid, dlptype)
    SELECT v_conditionid, ((xpath('/*/@id', s))[1]::text)::int, ((xpath('/*/@id', t))[1]::text)::int
      FROM unnest(xpath('condition/patternset', v_condition)) s
     CROSS JOIN LATERAL unnest(xpath('patternset/includetype', s)) t;
    GET DIAGNOSTICS v_rows = ROW_COUNT;
    v_count := v_count + v_rows;

    INSERT INTO dbo.policyconditionfiletypegroup (policyconditionid, policyfiletypegroupid)
    SELECT v_conditionid, ((xpath('/*/@id', f))[1]::text)::int
      FROM unnest(xpath('condition/filetypegroup', v_condition)) f;
    GET DIAGNOSTICS v_rows = ROW_COUNT;
    v_count := v_count + v_rows;
  END LOOP;
  RETURN v_count;
END $$;
