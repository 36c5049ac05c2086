-- sel_NotificationConditionOptions: the option lists of the notification condition editor for an account:
-- its computers, website block types and categories, e-mail, IM and file action types, executables, its keyphrase
-- groups, logon event types and file action categories.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationconditionoptions(
    p_accountid int DEFAULT NULL,
    INOUT rs_computers refcursor DEFAULT NULL,
    INOUT rs_websiteblocktypes refcursor DEFAULT NULL,
    INOUT rs_websiteblockcategories refcursor DEFAULT NULL,
    INOUT rs_emailtypes refcursor DEFAULT NULL,
    INOUT rs_imtypes refcursor DEFAULT NULL,
    INOUT rs_fileactiontypes refcursor DEFAULT NULL,
    INOUT rs_executables refcursor DEFAULT NULL,
    INOUT rs_keyphrasegroups refcursor DEFAULT NULL,
    INOUT rs_logoneventtypes refcursor DEFAULT NULL,
    INOUT rs_fileactioncategories refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_computers FOR
    SELECT c.computerid AS "ComputerId", coalesce(c.computeralias, c.computername) AS "ComputerName"
    FROM dbo.computer c WHERE c.accountid = p_accountid ORDER BY 2, 1;
  OPEN rs_websiteblocktypes FOR
    SELECT id AS "WebsiteBlockTypeId", name AS "WebsiteBlockTypeName" FROM dbo.lookupvalue WHERE listname = 'WebsiteBlockType' ORDER BY id;
  OPEN rs_websiteblockcategories FOR
    SELECT id AS "WebsiteBlockCategoryId", name AS "CategoryName" FROM dbo.lookupvalue WHERE listname = 'WebsiteBlockCategory' ORDER BY name;
  OPEN rs_emailtypes FOR
    SELECT id AS "EmailTypeId", name AS "Name" FROM dbo.lookupvalue WHERE listname = 'EmailType' ORDER BY name;
  OPEN rs_imtypes FOR
    SELECT id AS "InstantMessageTypeId", name AS "Name" FROM dbo.lookupvalue WHERE listname = 'InstantMessageType' ORDER BY name;
  OPEN rs_fileactiontypes FOR
    SELECT id AS "FileActionTypeId", name AS "Name" FROM dbo.lookupvalue WHERE listname = 'FileActionType' ORDER BY id;
  OPEN rs_executables FOR
    SELECT id AS "ExecutableId", name AS "ExecutableName" FROM dbo.lookupvalue WHERE listname = 'Executable' ORDER BY name;
  OPEN rs_keyphrasegroups FOR
    SELECT k.keyphrasegroupid AS "KeyphraseGroupId", k.keyphrasegroupname AS "KeyphraseGroupName"
    FROM dbo.keyphrasegroup k WHERE k.accountid = p_accountid ORDER BY 2;
  OPEN rs_logoneventtypes FOR
    SELECT id AS "LogonEventTypeId", name AS "LogonEventTypeName" FROM dbo.lookupvalue WHERE listname = 'LogonEventType' ORDER BY id;
  OPEN rs_fileactioncategories FOR
    SELECT id AS "FileActionCategoryId", name AS "FileActionCategoryName" FROM dbo.lookupvalue WHERE listname = 'FileActionCategory' ORDER BY id;
END $$;
