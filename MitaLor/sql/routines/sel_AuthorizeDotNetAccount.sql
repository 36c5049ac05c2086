-- sel_AuthorizeDotNetAccount: the Authorize.Net gateway settings in use: the active account, the most
-- recently added one first.
CREATE OR REPLACE PROCEDURE dbo.sel_authorizedotnetaccount(
    INOUT rs_account refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_account FOR
    SELECT a.id AS "id", a.x_type AS "x_Type", a.x_login AS "x_Login", a.x_password AS "x_Password",
           a.x_version AS "x_version", a.x_curcode AS "x_Curcode", a.x_method AS "x_Method",
           a.x_aimtype AS "x_AIMType", a.x_cvv AS "x_CVV", a.x_testmode AS "x_testmode", a.x_echeck AS "x_eCheck",
           a.x_securesource AS "x_secureSource", a.x_echeckspending AS "x_eChecksPending", a.x_cards AS "x_cards"
    FROM dbo.authorizedotnetaccount a
    WHERE a.active
    ORDER BY a.id DESC;
END $$;
