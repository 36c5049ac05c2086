-- upd_Policy: updates policy @PolicyId of account @AccountID (not deleted), raises its version number and replaces
-- its groups and conditions from @GroupIds and @PolicyRules (layout as in ins_Policy). Policy.Update returns the
-- rows-affected count: every row written, 0 when no such policy.
CREATE OR REPLACE PROCEDURE dbo.upd_policy(
    p_policytypeid int DEFAULT NULL,
    p_accountid int DEFAULT NULL,
    p_policyname varchar(255) DEFAULT NULL,
    p_userid int DEFAULT NULL,
    p_enabled boolean DEFAULT NULL,
    p_policymessage varchar(255) DEFAULT NULL,
    p_policyseverityid int DEFAULT NULL,
    p_policyrules xml DEFAULT NULL,
    p_isoverriteable boolean DEFAULT NULL,
    p_triggerflags int DEFAULT NULL,
    p_responseflags int DEFAULT NULL,
    p_groupids xml DEFAULT NULL,
    p_policyid int DEFAULT NULL,
    p_typeflags int DEFAULT NULL,
    p_notificationfrequencyid int DEFAULT NULL,
    p_notificationrecipients text DEFAULT NULL,
    INOUT rows_affected int DEFAULT 0,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.policy p
     SET policytypeid = coalesce(p_policytypeid, p.policytypeid),
         policyname = coalesce(p_policyname, p.policyname),
         enabled = coalesce(p_enabled, p.enabled),
         policymessage = p_policymessage,
         policyseverityid = coalesce(p_policyseverityid, p.policyseverityid),
         isoverriteable = coalesce(p_isoverriteable, p.isoverriteable),
         triggerflags = coalesce(p_triggerflags, p.triggerflags),
         responseflags = coalesce(p_responseflags, p.responseflags),
         typeflags = coalesce(p_typeflags, p.typeflags),
         notificationfrequencyid = p_notificationfrequencyid,
         notificationrecipients = p_notificationrecipients,
         policyversionnumber = p.policyversionnumber + 1,
         modifyuserid = coalesce(p_userid, p.modifyuserid),
         modifytimestamp = now()
   WHERE p.policyid = p_policyid AND p.accountid = p_accountid AND NOT p.deleted;
  GET DIAGNOSTICS rows_affected = ROW_COUNT;
  IF rows_affected > 0 THEN
    rows_affected := rows_affected + dbo.policy_writechildren(p_policyid, p_policyrules, p_groupids);
  END IF;
END $$;
