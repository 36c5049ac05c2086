-- sel_Policy: one live policy as nine result sets, read by position (Policy.Get reads 0-3, 5 and 8): the header,
-- its conditions, their keyphrase groups, the policy's groups, the keyphrases of those keyphrase groups, the
-- conditions' file type groups, the policy type, the severity, and the e-mail coverage per condition and keyphrase
-- group. A deleted or unknown policy gives nine empty sets.
CREATE OR REPLACE PROCEDURE dbo.sel_policy(
    p_policyid int,
    INOUT rs_policy refcursor DEFAULT NULL,
    INOUT rs_conditions refcursor DEFAULT NULL,
    INOUT rs_keyphrasegroups refcursor DEFAULT NULL,
    INOUT rs_groups refcursor DEFAULT NULL,
    INOUT rs_keyphrases refcursor DEFAULT NULL,
    INOUT rs_filetypegroups refcursor DEFAULT NULL,
    INOUT rs_type refcursor DEFAULT NULL,
    INOUT rs_severity refcursor DEFAULT NULL,
    INOUT rs_coverage refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  v_policyid int;
BEGIN
  SELECT p.policyid INTO v_policyid FROM dbo.policy p WHERE p.policyid = p_policyid AND NOT p.deleted;
  OPEN rs_policy FOR
    SELECT p.policyid AS "PolicyId", p.policytypeid AS "PolicyTypeId", p.policyname AS "PolicyName", p.enabled AS "Enabled",
           p.policyseverityid AS "PolicySeverityId", p.policymessage AS "PolicyMessage", p.triggerflags AS "TriggerFlags",
           p.responseflags AS "ResponseFlags", p.typeflags AS "TypeFlags", p.isoverriteable AS "IsOverriteable",
           p.notificationfrequencyid AS "NotificationFrequencyId", p.notificationrecipients AS "NotificationRecipients",
           p.policyversionnumber AS "PolicyVersionNumber"
      FROM dbo.policy p WHERE p.policyid = v_policyid;
  OPEN rs_conditions FOR
    SELECT c.policyconditionid AS "PolicyConditionId", c.guid AS "Guid", c.flags AS "Flags", c.threshold AS "Threshold"
      FROM dbo.policycondition c WHERE c.policyid = v_policyid ORDER BY c.policyconditionid;
  OPEN rs_keyphrasegroups FOR
    SELECT k.policyconditionid AS "PolicyConditionId", k.keyphrasegroupid AS "KeyphraseGroupId",
           g.keyphrasegroupname AS "KeyphraseGroupName", k.limitflag AS "Limit", k.threshold AS "Threshold"
      FROM dbo.policycondition c
      JOIN dbo.policyconditionkeyphrasegroup k ON k.policyconditionid = c.policyconditionid
      LEFT JOIN dbo.keyphrasegroup g ON g.keyphrasegroupid = k.keyphrasegroupid
     WHERE c.policyid = v_policyid ORDER BY k.policyconditionid, k.keyphrasegroupid;
  OPEN rs_groups FOR
    SELECT pg.groupid AS "GroupId", g.groupname AS "GroupName"
      FROM dbo.policygroup pg LEFT JOIN dbo.groups g ON g.groupid = pg.groupid
     WHERE pg.policyid = v_policyid ORDER BY pg.groupid;
  OPEN rs_keyphrases FOR
    SELECT k.policyconditionid AS "PolicyConditionId", k.keyphrasegroupid AS "KeyphraseGroupId",
           kp.keyphraseid AS "KeyphraseId", kp.keyphrasetext AS "KeyphraseText", kp.isregex AS "IsRegEx"
      FROM dbo.policycondition c
      JOIN dbo.policyconditionkeyphrasegroup k ON k.policyconditionid = c.policyconditionid
      JOIN dbo.keyphrasegroupkeyphrase gk ON gk.keyphrasegroupid = k.keyphrasegroupid
      JOIN dbo.keyphrase kp ON kp.keyphraseid = gk.keyphraseid
     WHERE c.policyid = v_policyid ORDER BY k.policyconditionid, k.keyphrasegroupid, kp.keyphraseid;
  OPEN rs_filetypegroups FOR
    SELECT f.policyconditionid AS "PolicyConditionId", f.policyfiletypegroupid AS "PolicyFileTypeGroupId",
           t.policyfiletypegroupname AS "PolicyFileTypeGroupName"
      FROM dbo.policycondition c
      JOIN dbo.policyconditionfiletypegroup f ON f.policyconditionid = c.policyconditionid
      LEFT JOIN dbo.policyfiletypegroup t ON t.policyfiletypegroupid = f.policyfiletypegroupid
     WHERE c.policyid = v_policyid ORDER BY f.policyconditionid, f.policyfiletypegroupid;
  OPEN rs_type FOR
    SELECT t.policytypeid AS "PolicyTypeId", t.policytypename AS "PolicyTypeName"
      FROM dbo.policy p JOIN dbo.policytype t ON t.policytypeid = p.policytypeid WHERE p.policyid = v_policyid;
  OPEN rs_severity FOR
    SELECT s.policyseverityid AS "PolicySeverityId", s.policyseverityname AS "PolicySeverityName"
      FROM dbo.policy p JOIN dbo.policyseverity s ON s.policyseverityid = p.policyseverityid WHERE p.policyid = v_policyid;
  OPEN rs_coverage FOR
    SELECT v.policyconditionid AS "PolicyConditionId", v.keyphrasegroupid AS "KeyphraseGroupId", v.dlptype AS "DLPType"
      FROM dbo.policycondition c JOIN dbo.policyconditioncoverage v ON v.policyconditionid = c.policyconditionid
     WHERE c.policyid = v_policyid ORDER BY v.policyconditionid, v.keyphrasegroupid;
END $$;
