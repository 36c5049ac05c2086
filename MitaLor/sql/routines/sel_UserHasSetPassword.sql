-- sel_UserHasSetPassword: whether the user has set their own password.
CREATE OR REPLACE PROCEDURE dbo.sel_userhassetpassword(
    p_userid int,
    INOUT rs_user refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_user FOR
  SELECT u.hassetpassword AS "HasSetPassword" FROM dbo.users u WHERE u.userid = p_userid;
END $$;
