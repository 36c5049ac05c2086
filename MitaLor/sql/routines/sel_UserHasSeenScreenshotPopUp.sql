-- sel_UserHasSeenScreenshotPopUp: whether the user has seen the screenshot pop-up.
CREATE OR REPLACE PROCEDURE dbo.sel_userhasseenscreenshotpopup(
    p_userid int,
    INOUT rs_user refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_user FOR
  SELECT u.hasseenscreenshotpopup AS "HasSeenScreenshotPopUp" FROM dbo.users u WHERE u.userid = p_userid;
END $$;
