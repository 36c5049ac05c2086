-- sel_LicenseStats: the account's add-on counts, seats purchased (activated, unexpired licenses of
-- upgrade-plan or e-notify products, less cancelled seats) and computers assigned, and its total
-- device-license seats (the same for the other products). One row.
CREATE OR REPLACE PROCEDURE dbo.sel_licensestats(
    p_accountid int,
    INOUT rs_stats refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_stats FOR
    WITH seats AS (
      SELECT p.isuup, p.isenotify, (l.licensecount - l.cancelledcount) AS n
      FROM dbo.license l JOIN dbo.product p ON p.productid = l.productid
      WHERE l.accountid = p_accountid AND l.licensestatusid = 1
        AND (l.expirationdate IS NULL OR l.expirationdate > now()))
    SELECT coalesce((SELECT sum(n) FROM seats WHERE isuup), 0)::int AS "UUPPurchased",
           (SELECT count(*) FROM dbo.computer c WHERE c.accountid = p_accountid AND c.isuupassigned)::int AS "UUPAssigned",
           coalesce((SELECT sum(n) FROM seats WHERE isenotify), 0)::int AS "ENotifyPurchased",
           (SELECT count(*) FROM dbo.computer c WHERE c.accountid = p_accountid AND c.isenotifyassigned)::int AS "ENotifyAssigned",
           coalesce((SELECT sum(n) FROM seats WHERE NOT isuup AND NOT isenotify), 0)::int AS "TotalDeviceLicenses";
END $$;
