-- util_ImportLicenseInfo: creates a complete account from an imported shopping-cart order: the
-- account (full contact, linked to the cart customer), its first web user in the Administrator role,
-- and the license bought in @OrderId for @ProductId. Outputs @AccountId and @ActivationCode.
CREATE OR REPLACE PROCEDURE dbo.util_importlicenseinfo(
    p_customerid int,
    p_orderid int,
    p_productid int,
    p_firstname varchar(50),
    p_lastname varchar(50),
    p_company varchar(50),
    p_address1 varchar(50),
    p_address2 varchar(50),
    p_address3 varchar(50),
    p_city varchar(50),
    p_state varchar(50),
    p_postalcode varchar(50),
    p_country varchar(50),
    p_email varchar(320),
    p_phone1 varchar(50),
    p_phone2 varchar(50),
    p_fax varchar(50),
    p_username varchar(320),
    p_passwordhash varchar(40),
    p_passwordcipher varchar(256),
    p_licensecount int,
    p_expirationdate timestamp,
    p_accounttype int,
    p_isinternalaccount boolean DEFAULT false,
    p_reselleruserid int DEFAULT NULL,
    INOUT p_accountid int DEFAULT NULL,
    INOUT p_activationcode uuid DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.account (accounttypeid, customerid, reselleruserid, isinternalaccount, firstname, lastname, company,
                           address1, address2, address3, city, state, postalcode, country, email, phone1, phone2, fax)
  VALUES (p_accounttype, nullif(p_customerid, 0), nullif(p_reselleruserid, 0), coalesce(p_isinternalaccount, false),
          coalesce(p_firstname, ''), coalesce(p_lastname, ''), coalesce(p_company, ''), coalesce(p_address1, ''),
          coalesce(p_address2, ''), coalesce(p_address3, ''), coalesce(p_city, ''), coalesce(p_state, ''),
          coalesce(p_postalcode, ''), coalesce(p_country, ''), coalesce(p_email, ''), coalesce(p_phone1, ''),
          coalesce(p_phone2, ''), coalesce(p_fax, ''))
  RETURNING accountid, activationcode INTO p_accountid, p_activationcode;

  CALL dbo.account_addowner(p_accountid, p_username, p_passwordhash, p_passwordcipher);

  INSERT INTO dbo.license (accountid, productid, orderid, licensecount, licensestatusid, expirationdate, reselleruserid)
  VALUES (p_accountid, p_productid, p_orderid, coalesce(p_licensecount, 0), 1, p_expirationdate,
          nullif(p_reselleruserid, 0));
END $$;

-- Adds the first web user @username of new account @accountid, in the account's new Administrator role (a user name
-- already taken raises an error, which undoes the whole registration). Shared by util_ImportLicenseInfo and
-- util_RegisterAccount.
CREATE OR REPLACE PROCEDURE dbo.account_addowner(
    p_accountid int,
    p_username varchar(320),
    p_passwordhash varchar(40),
    p_passwordcipher varchar(256))
LANGUAGE plpgsql AS $$
DECLARE
  v_roleid int;
BEGIN
  IF EXISTS (SELECT 1 FROM dbo.users u WHERE lower(u.username) = lower(p_username)) THEN
    RAISE EXCEPTION 'User name % is already registered', p_username USING ERRCODE = 'unique_violation';
  END IF;

  INSERT INTO dbo.role (accountid, rolename) VALUES (p_accountid, 'Administrator') RETURNING roleid INTO v_roleid;

  INSERT INTO dbo.users (accountid, username, passwordhash, passwordcipher, roleid, hassetpassword)
  VALUES (p_accountid, p_username, rtrim(p_passwordhash), p_passwordcipher, v_roleid, p_passwordhash IS NOT NULL);
END $$;
