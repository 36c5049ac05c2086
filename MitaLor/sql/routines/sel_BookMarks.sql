-- sel_BookMarks: the account's bookmarks.
CREATE OR REPLACE PROCEDURE dbo.sel_bookmarks(
    p_accountid int,
    INOUT rs_bookmarks refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_bookmarks FOR
  SELECT b.bookmarkid AS "BookmarkId", b.bookmarkname AS "BookmarkName"
    FROM dbo.bookmark b
   WHERE b.accountid = p_accountid
   ORDER BY lower(b.bookmarkname), b.bookmarkid;
END $$;
