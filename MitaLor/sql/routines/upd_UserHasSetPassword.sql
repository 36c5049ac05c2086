-- upd_UserHasSetPassword: stores the user's new password hash and cipher and marks the password as set by the user.
CREATE OR REPLACE PROCEDURE dbo.upd_userhassetpassword(
    p_userid int,
    p_passwordhash varchar(40) DEFAULT NULL,
    p_passwordcipher varchar(256) DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.users SET passwordhash = p_passwordhash, passwordcipher = p_passwordcipher, hassetpassword = true
   WHERE userid = p_userid;
END $$;
