-- sel_NotificationTypeOption: the user-behaviour criteria of a notification type, then the lists they pick from:
-- website categories, e-mail types, IM types, the account's keyphrase groups, screenshot and file action types.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationtypeoption(
    p_notificationtypeid int DEFAULT NULL,
    p_accountid int DEFAULT NULL,
    INOUT rs_options refcursor DEFAULT NULL,
    INOUT rs_websitecategories refcursor DEFAULT NULL,
    INOUT rs_emailtypes refcursor DEFAULT NULL,
    INOUT rs_imtypes refcursor DEFAULT NULL,
    INOUT rs_keyphrasegroups refcursor DEFAULT NULL,
    INOUT rs_screenshottypes refcursor DEFAULT NULL,
    INOUT rs_fileactiontypes refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_options FOR
    SELECT o.notificationtypeoptionid AS "NotificationTypeOptionId", o.notificationtypeid AS "NotificationTypeId",
           o.description AS "Description", o.query AS "Query", o.datatype AS "DataType"
    FROM dbo.notificationtypeoption o WHERE o.notificationtypeid = p_notificationtypeid
    ORDER BY o.datatype, o.description;
  OPEN rs_websitecategories FOR
    SELECT id AS "Id", name AS "Name" FROM dbo.lookupvalue WHERE listname = 'WebsiteBlockCategory' ORDER BY name;
  OPEN rs_emailtypes FOR
    SELECT id AS "Id", name AS "Name" FROM dbo.lookupvalue WHERE listname = 'EmailType' ORDER BY name;
  OPEN rs_imtypes FOR
    SELECT id AS "Id", name AS "Name" FROM dbo.lookupvalue WHERE listname = 'InstantMessageType' ORDER BY name;
  OPEN rs_keyphrasegroups FOR
    SELECT k.keyphrasegroupid AS "Id", k.keyphrasegroupname AS "Name" FROM dbo.keyphrasegroup k
    WHERE k.accountid = p_accountid ORDER BY 2;
  OPEN rs_screenshottypes FOR
    SELECT id AS "Id", name AS "Name" FROM dbo.lookupvalue WHERE listname = 'ScreenshotType' ORDER BY id;
  OPEN rs_fileactiontypes FOR
    SELECT id AS "Id", name AS "Name" FROM dbo.lookupvalue WHERE listname = 'FileActionType' ORDER BY id;
END $$;
