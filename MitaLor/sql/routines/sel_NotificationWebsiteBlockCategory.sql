-- sel_NotificationWebsiteBlockCategory: the website block categories a setting watches.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationwebsiteblockcategory(
    p_notificationguid uuid DEFAULT NULL,
    INOUT rs_categories refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_categories FOR
    SELECT c.id AS "WebsiteBlockCategoryId", c.name AS "CategoryName"
    FROM dbo.notificationwebsiteblockcategory nw
    JOIN dbo.lookupvalue c ON c.listname = 'WebsiteBlockCategory' AND c.id = nw.websiteblockcategoryid
    WHERE nw.notificationguid = p_notificationguid ORDER BY c.name;
END $$;
