-- upd_UserHasSeenScreenshotPopUp: sets whether the user has seen the screenshot pop-up.
CREATE OR REPLACE PROCEDURE dbo.upd_userhasseenscreenshotpopup(
    p_userid int,
    p_hasseenscreenshotpopup boolean)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.users SET hasseenscreenshotpopup = p_hasseenscreenshotpopup WHERE userid = p_userid;
END $$;
