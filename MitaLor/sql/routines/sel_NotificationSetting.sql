-- sel_NotificationSetting: one setting by guid, or the active settings of an account whose type is in the
-- @NotificationTypes mask, with the account's branding and the type's templates; then the recipients, groups,
-- keyphrase groups (pattern-set settings), policies (DLP and e-mail settings), website block categories
-- (website settings) and logons of those settings.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationsetting(
    p_notificationguid uuid DEFAULT NULL,
    p_accountid int DEFAULT NULL,
    p_notificationtypes int DEFAULT NULL,
    INOUT rs_settings refcursor DEFAULT NULL,
    INOUT rs_recipients refcursor DEFAULT NULL,
    INOUT rs_groups refcursor DEFAULT NULL,
    INOUT rs_keyphrasegroups refcursor DEFAULT NULL,
    INOUT rs_policies refcursor DEFAULT NULL,
    INOUT rs_websiteblockcategories refcursor DEFAULT NULL,
    INOUT rs_logons refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
DECLARE
  v_guids uuid[];
BEGIN
  SELECT coalesce(array_agg(n.notificationguid), '{}') INTO v_guids FROM dbo.notificationsetting n
    WHERE NOT n.deleted
      AND (p_notificationguid IS NULL OR n.notificationguid = p_notificationguid)
      AND (p_accountid IS NULL OR n.accountid = p_accountid)
      AND (p_notificationtypes IS NULL OR (n.notificationtypeid & p_notificationtypes) <> 0)
      AND (p_notificationguid IS NOT NULL OR n.active);

  OPEN rs_settings FOR
    SELECT n.notificationtypeid AS "NotificationTypeId", n.notificationguid AS "NotificationGuid", n.accountid AS "AccountId",
           coalesce(a.accounttypeid, 0) AS "AccountTypeId", n.notificationname AS "NotificationName",
           a.applicationroot AS "ApplicationRoot", n.includedetails AS "IncludeDetails", coalesce(a.requiressl, false) AS "RequireSSL",
           n.notificationmethodid AS "NotificationMethodId", n.notificationfrequencyid AS "NotificationFrequencyId",
           n.notificationfiletypeid AS "NotificationFileTypeId", n.notificationpriorityid AS "NotificationPriorityId",
           n.timezoneid AS "TimeZoneId", n.firstdayofweek AS "FirstDayOfWeek",
           sl.storagelocationbasepath AS "StorageLocationBasePath", n.storagelocationid AS "StorageLocationId",
           t.bodytemplate AS "BodyTemplate", t.summarybodytemplate AS "SummaryBodyTemplate", a.companyname AS "CompanyName",
           t.isbodyhtml AS "IsBodyHtml", t.issummarybodyhtml AS "IsSummaryBodyHtml", a.logourl AS "LogoUrl",
           a.companydescription AS "CompanyDescription",
           (SELECT s.value FROM dbo.accountsetting s JOIN dbo.setting st ON st.settingid = s.settingid
             WHERE s.accountid = n.accountid AND lower(st.settingname) = 'companylogourl') AS "CompanyLogoUrl",
           n.createbyuserid AS "CreateByUserId", n.viewencrypteddata AS "ViewEncryptedData",
           t.headertemplate AS "HeaderTemplate", t.footertemplate AS "FooterTemplate",
           t.widgetdescriptiontemplate AS "WidgetDescriptionTemplate",
           -- what the account monitors: UUP-assigned computers, computers, mobile devices
           EXISTS (SELECT 1 FROM dbo.computer c WHERE c.accountid = n.accountid AND c.isuupassigned) AS "IsFullMonitor",
           EXISTS (SELECT 1 FROM dbo.computer c WHERE c.accountid = n.accountid AND c.computertypeid = 1) AS "IsMonitor",
           EXISTS (SELECT 1 FROM dbo.computer c WHERE c.accountid = n.accountid AND c.computertypeid = 2) AS "IsMobile",
           n.jsonsettings AS "JsonSettings", n.xmlsettings::text AS "XmlSettings"
    FROM dbo.notificationsetting n
    LEFT JOIN dbo.account a ON a.accountid = n.accountid
    LEFT JOIN dbo.notificationtemplate t ON t.notificationtypeid = n.notificationtypeid
    LEFT JOIN dbo.storagelocation sl ON sl.storagelocationid = n.storagelocationid
    WHERE n.notificationguid = ANY (v_guids)
    ORDER BY n.notificationname, n.notificationguid;

  OPEN rs_recipients FOR
    SELECT r.notificationguid AS "NotificationGuid", r.address AS "Address", r.name AS "Name"
    FROM dbo.notificationsetting g JOIN dbo.notificationrecipient r ON r.notificationguid = g.notificationguid
    WHERE g.notificationguid = ANY (v_guids) AND r.active
    ORDER BY r.notificationguid, r.address;

  OPEN rs_groups FOR
    SELECT ng.notificationguid AS "NotificationGuid", ng.groupid AS "GroupId", gr.groupname AS "GroupName"
    FROM dbo.notificationsetting g JOIN dbo.notificationgroup ng ON ng.notificationguid = g.notificationguid
    LEFT JOIN dbo.groups gr ON gr.groupid = ng.groupid
    WHERE g.notificationguid = ANY (v_guids)
    ORDER BY ng.notificationguid, gr.groupname;

  OPEN rs_keyphrasegroups FOR
    SELECT nk.notificationguid AS "NotificationGuid", nk.keyphrasegroupid AS "KeyphraseGroupId",
           kg.keyphrasegroupname AS "KeyphraseGroupName", nk.minimumkeyphrasematches AS "MinimumKeyphraseMatches"
    FROM dbo.notificationsetting g JOIN dbo.notificationkeyphrasegroup nk ON nk.notificationguid = g.notificationguid
    LEFT JOIN dbo.keyphrasegroup kg ON kg.keyphrasegroupid = nk.keyphrasegroupid
    WHERE g.notificationguid = ANY (v_guids) AND g.notificationtypeid = 1
    ORDER BY nk.notificationguid, kg.keyphrasegroupname;

  OPEN rs_policies FOR
    SELECT np.notificationguid AS "NotificationGuid", p.policyid AS "PolicyId", p.policyname AS "PolicyName",
           p.policytypeid AS "PolicyTypeId", p.triggerflags AS "TriggerFlags", p.responseflags AS "ResponseFlags",
           p.policyseverityid AS "PolicySeverityId", ps.policyseverityname AS "PolicySeverityName"
    FROM dbo.notificationsetting g JOIN dbo.notificationpolicy np ON np.notificationguid = g.notificationguid
    JOIN dbo.policy p ON p.policyid = np.policyid AND NOT p.deleted
    LEFT JOIN dbo.policyseverity ps ON ps.policyseverityid = p.policyseverityid
    WHERE g.notificationguid = ANY (v_guids) AND g.notificationtypeid IN (2, 8)
    ORDER BY np.notificationguid, p.policyname;

  OPEN rs_websiteblockcategories FOR
    SELECT nw.notificationguid AS "NotificationGuid", c.id AS "WebsiteBlockCategoryId", c.name AS "CategoryName",
           coalesce(c.extra, 0) AS "DomainCount", coalesce(c.parentid, 0) AS "ParentWebsiteBlockCategoryId",
           pc.name AS "ParentCategoryName", coalesce(pc.extra, 0) AS "ParentDomainCount"
    FROM dbo.notificationsetting g JOIN dbo.notificationwebsiteblockcategory nw ON nw.notificationguid = g.notificationguid
    JOIN dbo.lookupvalue c ON c.listname = 'WebsiteBlockCategory' AND c.id = nw.websiteblockcategoryid
    LEFT JOIN dbo.lookupvalue pc ON pc.listname = 'WebsiteBlockCategory' AND pc.id = c.parentid
    WHERE g.notificationguid = ANY (v_guids) AND g.notificationtypeid = 4
    ORDER BY nw.notificationguid, c.name;

  OPEN rs_logons FOR
    SELECT nl.notificationguid AS "NotificationGuid", nl.logonid AS "LogonId", l.logonname AS "LogonName"
    FROM dbo.notificationsetting g JOIN dbo.notificationlogon nl ON nl.notificationguid = g.notificationguid
    LEFT JOIN dbo.logon l ON l.logonid = nl.logonid
    WHERE g.notificationguid = ANY (v_guids)
    ORDER BY nl.notificationguid, l.logonname;
END $$;
