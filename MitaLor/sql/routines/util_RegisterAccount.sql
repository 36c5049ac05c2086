-- util_RegisterAccount: registers a new account with its first web user (owner, in the account's
-- Administrator role) and its first license (none when neither a product nor a count is given);
-- outputs @AccountId and @ActivationCode.
-- Account.CreateAccount sends the order, product, expiry, internal flag and reseller;
-- Account.InsertAccount leaves them off, so they default. A taken user name raises an error.
CREATE OR REPLACE PROCEDURE dbo.util_registeraccount(
    p_firstname varchar(50),
    p_lastname varchar(50),
    p_address1 varchar(50),
    p_email varchar(320),
    p_username varchar(320),
    p_passwordhash varchar(40),
    p_passwordcipher varchar(256),
    p_licensecount int,
    p_accounttype int,
    p_city varchar(50) DEFAULT '',
    p_state varchar(50) DEFAULT '',
    p_postalcode varchar(50) DEFAULT '',
    p_country varchar(50) DEFAULT '',
    p_phone1 varchar(50) DEFAULT '',
    p_orderid int DEFAULT NULL,
    p_productid int DEFAULT 0,
    p_expirationdate timestamp DEFAULT NULL,
    p_isinternalaccount boolean DEFAULT false,
    p_reselleruserid int DEFAULT NULL,
    INOUT p_accountid int DEFAULT NULL,
    INOUT p_activationcode uuid DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.account (accounttypeid, reselleruserid, isinternalaccount, firstname, lastname, address1,
                           city, state, postalcode, country, email, phone1)
  VALUES (p_accounttype, nullif(p_reselleruserid, 0), coalesce(p_isinternalaccount, false),
          coalesce(p_firstname, ''), coalesce(p_lastname, ''), coalesce(p_address1, ''), coalesce(p_city, ''),
          coalesce(p_state, ''), coalesce(p_postalcode, ''), coalesce(p_country, ''), coalesce(p_email, ''),
          coalesce(p_phone1, ''))
  RETURNING accountid, activationcode INTO p_accountid, p_activationcode;

  CALL dbo.account_addowner(p_accountid, p_username, p_passwordhash, p_passwordcipher);

  IF coalesce(p_productid, 0) <> 0 OR coalesce(p_licensecount, 0) <> 0 THEN
    INSERT INTO dbo.license (accountid, productid, orderid, licensecount, licensestatusid, expirationdate, reselleruserid)
    VALUES (p_accountid, coalesce(p_productid, 0), p_orderid, coalesce(p_licensecount, 0), 1, p_expirationdate,
            nullif(p_reselleruserid, 0));
  END IF;
END $$;
