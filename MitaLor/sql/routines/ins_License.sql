-- ins_License: adds a license (count, status, expiry, order, product, category blocking and, from the
-- second Account.InsertLicense overload, the reseller) to an account; outputs the new @LicenseId.
CREATE OR REPLACE PROCEDURE dbo.ins_license(
    p_accountid int,
    p_licensecount int,
    p_licensestatusid int,
    p_expirationdate timestamp,
    p_orderid int,
    p_productid int,
    p_categoryblocking boolean,
    p_reselleruserid int DEFAULT NULL,
    INOUT p_licenseid int DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  IF NOT EXISTS (SELECT 1 FROM dbo.account a WHERE a.accountid = p_accountid) THEN
    RAISE EXCEPTION 'Account % does not exist', p_accountid USING ERRCODE = 'foreign_key_violation';
  END IF;

  INSERT INTO dbo.license (accountid, productid, orderid, licensecount, licensestatusid, expirationdate,
                           categoryblocking, reselleruserid)
  VALUES (p_accountid, p_productid, p_orderid, p_licensecount, p_licensestatusid, p_expirationdate,
          coalesce(p_categoryblocking, false), nullif(p_reselleruserid, 0))
  RETURNING licenseid INTO p_licenseid;
END $$;
