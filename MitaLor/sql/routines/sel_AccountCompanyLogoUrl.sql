-- sel_AccountCompanyLogoUrl: the account's CompanyLogoUrl setting (its id and value).
CREATE OR REPLACE PROCEDURE dbo.sel_accountcompanylogourl(
    p_accountid int,
    INOUT rs_logo refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_logo FOR
  SELECT s.settingid AS "SettingId", a.value AS "Value"
    FROM dbo.accountsetting a
    JOIN dbo.setting s ON s.settingid = a.settingid
   WHERE a.accountid = p_accountid AND lower(s.settingname) = 'companylogourl';
END $$;
