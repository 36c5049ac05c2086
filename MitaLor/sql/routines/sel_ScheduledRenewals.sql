-- [Admin].[sel_ScheduledRenewals]: the accounts due a renewal mailing: one row per account and
-- license whose product has a mailing-list demographic, when the license is activated, has seats
-- left and expires within the next 30 days. Rows come sorted by Email (the caller groups them by
-- consecutive e-mail), with the product's related demographic to subscribe as well.
CREATE OR REPLACE PROCEDURE admin.sel_scheduledrenewals(
    INOUT rs_renewals refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_renewals FOR
    SELECT a.email AS "Email", a.accountid AS "AccountId", a.firstname AS "FirstName",
           p.demographicid AS "DemographicId", l.productid AS "ProductId",
           p.relateddemographicid AS "RelatedDemoGraphicId", l.licenseid AS "LicenseId",
           l.expirationdate AS "ExpirationDate"
    FROM dbo.license l
    JOIN dbo.account a ON a.accountid = l.accountid
    JOIN dbo.product p ON p.productid = l.productid
    WHERE p.demographicid IS NOT NULL
      AND l.licensestatusid = 1
      AND l.licensecount > l.cancelledcount
      AND l.expirationdate >= now()::timestamp
      AND l.expirationdate < now()::timestamp + interval '30 days'
    ORDER BY lower(a.email), a.accountid, l.licenseid;
END $$;
