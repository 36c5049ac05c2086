-- [Admin].[ins_LicenseAutoRenewalHistory]: one auto-renewal history row for each license of @Licenses,
-- given as elements <License LicenseId="..."/> under any root. A row records either the processor that
-- charged the renewal or the customer's decision (reason, feedback, account-manager contact).
CREATE OR REPLACE PROCEDURE admin.ins_licenseautorenewalhistory(
    p_licenses xml,
    p_processorid int DEFAULT NULL,
    p_autorenewaldecisionreasonid int DEFAULT NULL,
    p_autorenewaldecisionfeedback varchar(4000) DEFAULT NULL,
    p_accountmanagercontact boolean DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.licenseautorenewalhistory (licenseid, processorid, autorenewaldecisionreasonid,
                                             autorenewaldecisionfeedback, accountmanagercontact)
  SELECT (xpath('/*/@LicenseId', e))[1]::text::int, p_processorid, p_autorenewaldecisionreasonid,
         p_autorenewaldecisionfeedback, p_accountmanagercontact
  FROM unnest(xpath('//License', p_licenses)) AS e;
END $$;
