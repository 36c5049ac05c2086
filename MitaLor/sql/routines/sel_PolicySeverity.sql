-- sel_PolicySeverity: the policy severity levels.
CREATE OR REPLACE PROCEDURE dbo.sel_policyseverity(
    INOUT rs_severities refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_severities FOR
    SELECT s.policyseverityid AS "PolicySeverityId", s.policyseverityname AS "PolicySeverityName"
      FROM dbo.policyseverity s ORDER BY s.policyseverityid;
END $$;
