-- sel_UserGoogleAuthenticator: whether the user has Google Authenticator sign-in enabled.
CREATE OR REPLACE PROCEDURE dbo.sel_usergoogleauthenticator(
    p_userid int,
    INOUT rs_user refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_user FOR
  SELECT u.googleauthenticator AS "GoogleAuthenticator" FROM dbo.users u WHERE u.userid = p_userid;
END $$;
