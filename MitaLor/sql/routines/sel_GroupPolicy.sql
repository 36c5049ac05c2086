-- sel_GroupPolicy: the account's live policies assigned to group @GroupId, or all of them when @GroupId is left
-- off (or 0 / -1, the values GetGroupPolicies treats as "no group"), with type, severity, creator and modifier.
-- @ExcludeRemovableMedia leaves out the removable-media types (2 and 3).
CREATE OR REPLACE PROCEDURE dbo.sel_grouppolicy(
    p_accountid int,
    p_groupid int DEFAULT NULL,
    p_excluderemovablemedia boolean DEFAULT false,
    INOUT rs_policies refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_policies FOR
    SELECT p.policyid AS "PolicyId", p.policyname AS "PolicyName", p.policytypeid AS "PolicyTypeId",
           coalesce(t.policytypename, '') AS "PolicyTypeName", p.policyseverityid AS "PolicySeverityId",
           s.policyseverityname AS "PolicySeverityName", coalesce(p.policymessage, '') AS "PolicyMessage",
           p.enabled AS "Enabled", p.isoverriteable AS "IsOverriteable", p.triggerflags AS "TriggerFlags",
           p.responseflags AS "ResponseFlags", p.typeflags AS "TypeFlags", p.policyversionnumber AS "PolicyVersionNumber",
           p.createtimestamp AS "CreateTimestamp", coalesce(cu.username, '') AS "CreateUserName",
           p.modifytimestamp AS "ModifyTimestamp", coalesce(mu.username, '') AS "ModifyUserName"
      FROM dbo.policy p
      LEFT JOIN dbo.policytype t ON t.policytypeid = p.policytypeid
      LEFT JOIN dbo.policyseverity s ON s.policyseverityid = p.policyseverityid
      LEFT JOIN dbo.users cu ON cu.userid = p.createuserid
      LEFT JOIN dbo.users mu ON mu.userid = p.modifyuserid
     WHERE p.accountid = p_accountid AND NOT p.deleted
       AND (coalesce(p_groupid, 0) IN (0, -1)
            OR EXISTS (SELECT 1 FROM dbo.policygroup pg WHERE pg.policyid = p.policyid AND pg.groupid = p_groupid))
       AND NOT (coalesce(p_excluderemovablemedia, false) AND p.policytypeid IN (2, 3))
     ORDER BY p.policyname, p.policyid;
END $$;
