-- upd_UserGoogleAuthenticator: turns Google Authenticator sign-in on or off for the user.
CREATE OR REPLACE PROCEDURE dbo.upd_usergoogleauthenticator(
    p_userid int,
    p_googleauthenticator boolean)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.users SET googleauthenticator = p_googleauthenticator WHERE userid = p_userid;
END $$;
