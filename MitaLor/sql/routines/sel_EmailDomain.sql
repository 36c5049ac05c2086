-- sel_EmailDomain: the account's internal e-mail domains and addresses; @ActiveOnly keeps the active ones and
-- @DomainsOnly the whole domains.
CREATE OR REPLACE PROCEDURE dbo.sel_emaildomain(
    p_accountid int,
    p_activeonly boolean DEFAULT false,
    p_domainsonly boolean DEFAULT false,
    INOUT rs_domains refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_domains FOR
    SELECT e.emaildomainid AS "EmailDomainId", e.emaildomainstring AS "EmailDomainString",
           e.entiredomain AS "EntireDomain", e.active AS "Active"
      FROM dbo.emaildomain e
     WHERE e.accountid = p_accountid
       AND (e.active OR NOT coalesce(p_activeonly, false))
       AND (e.entiredomain OR NOT coalesce(p_domainsonly, false))
     ORDER BY e.emaildomainstring, e.emaildomainid;
END $$;
