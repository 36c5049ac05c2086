-- ins_Notification: creates a notification or report setting and returns its new guid in @NotificationGuid.
-- The groups, logons, keyphrase groups, policies and website categories of @Settings and the widgets, report
-- sections and dates of @XmlSettings are shredded into the child tables (notification_savechildren).
CREATE OR REPLACE PROCEDURE dbo.notification_savechildren(p_notificationguid uuid)
LANGUAGE plpgsql AS $$
DECLARE
  v_settings xml;
  v_xml xml;
BEGIN
  SELECT n.settings, n.xmlsettings INTO v_settings, v_xml FROM dbo.notificationsetting n WHERE n.notificationguid = p_notificationguid;

  DELETE FROM dbo.notificationgroup WHERE notificationguid = p_notificationguid;
  DELETE FROM dbo.notificationlogon WHERE notificationguid = p_notificationguid;
  DELETE FROM dbo.notificationkeyphrasegroup WHERE notificationguid = p_notificationguid;
  DELETE FROM dbo.notificationpolicy WHERE notificationguid = p_notificationguid;
  DELETE FROM dbo.notificationwebsiteblockcategory WHERE notificationguid = p_notificationguid;
  DELETE FROM dbo.notificationdashboardwidget WHERE notificationguid = p_notificationguid;
  DELETE FROM dbo.notificationreportsection WHERE notificationguid = p_notificationguid;
  DELETE FROM dbo.notificationexportsetting WHERE notificationguid = p_notificationguid;

  -- @Settings: <root><group id/><logon id/><keyphrasegroups><group id minkeyphrasematches/></keyphrasegroups>
  --            <websiteblockcategory id/><policy id/></root>
  IF v_settings IS NOT NULL AND xml_is_well_formed_document(v_settings::text) THEN
    INSERT INTO dbo.notificationgroup (notificationguid, groupid)
      SELECT p_notificationguid, x::text::int FROM unnest(xpath('/root/group/@id', v_settings)) x;
    INSERT INTO dbo.notificationlogon (notificationguid, logonid)
      SELECT p_notificationguid, x::text::int FROM unnest(xpath('/root/logon/@id', v_settings)) x;
    INSERT INTO dbo.notificationkeyphrasegroup (notificationguid, keyphrasegroupid, minimumkeyphrasematches)
      SELECT p_notificationguid, (xpath('/group/@id', g))[1]::text::int,
             coalesce((xpath('/group/@minkeyphrasematches', g))[1]::text::int, 1)
      FROM unnest(xpath('/root/keyphrasegroups/group', v_settings)) g;
    INSERT INTO dbo.notificationwebsiteblockcategory (notificationguid, websiteblockcategoryid)
      SELECT p_notificationguid, x::text::int FROM unnest(xpath('/root/websiteblockcategory/@id', v_settings)) x;
    INSERT INTO dbo.notificationpolicy (notificationguid, policyid)
      SELECT p_notificationguid, x::text::int FROM unnest(xpath('/root/policy/@id', v_settings)) x;
  END IF;

  -- @XmlSettings: dashboard <root><widget id position type/></root>; reports and exports
  -- <report|export|useroverview|idletime from to startminutes endminutes mon..sun>
  --   <recordeddatasection id computertype/><activityreportsection id/></...>
  IF v_xml IS NOT NULL AND xml_is_well_formed_document(v_xml::text) THEN
    INSERT INTO dbo.notificationdashboardwidget (notificationguid, dashboardwidgetguid, position)
      SELECT p_notificationguid, (xpath('/widget/@id', w))[1]::text::uuid, coalesce((xpath('/widget/@position', w))[1]::text::int, 0)
      FROM unnest(xpath('/root/widget', v_xml)) w;
    INSERT INTO dbo.notificationreportsection (notificationguid, dataview, computertype)
      SELECT p_notificationguid, (xpath('/recordeddatasection/@id', s))[1]::text, (xpath('/recordeddatasection/@computertype', s))[1]::text
      FROM unnest(xpath('/*/recordeddatasection', v_xml)) s;
    INSERT INTO dbo.notificationreportsection (notificationguid, activityreportsectionguid)
      SELECT p_notificationguid, x::text::uuid FROM unnest(xpath('/*/activityreportsection/@id', v_xml)) x;
    INSERT INTO dbo.notificationexportsetting (notificationguid, fromdate, todate, startminutes, endminutes, mon, tue, wed, thu, fri, sat, sun)
      SELECT p_notificationguid, nullif(a[1], '')::timestamp, nullif(a[2], '')::timestamp, nullif(a[3], '')::int, nullif(a[4], '')::int,
             coalesce(a[5], '') IN ('1', 'true'), coalesce(a[6], '') IN ('1', 'true'), coalesce(a[7], '') IN ('1', 'true'), coalesce(a[8], '') IN ('1', 'true'),
             coalesce(a[9], '') IN ('1', 'true'), coalesce(a[10], '') IN ('1', 'true'), coalesce(a[11], '') IN ('1', 'true')
      FROM (SELECT array_agg(lower((xpath('/*/@' || k, v_xml))[1]::text) ORDER BY o) AS a
            FROM unnest(ARRAY['from', 'to', 'startminutes', 'endminutes', 'mon', 'tue', 'wed', 'thu', 'fri', 'sat', 'sun']) WITH ORDINALITY AS t(k, o)) d;
  END IF;
END $$;

CREATE OR REPLACE PROCEDURE dbo.ins_notification(
    INOUT p_notificationguid uuid DEFAULT NULL,
    p_notificationname varchar DEFAULT NULL,
    p_accountid int DEFAULT NULL,
    p_notificationmethodid int DEFAULT NULL,
    p_notificationfrequencyid int DEFAULT NULL,
    p_userid int DEFAULT NULL,
    p_notificationmethodtemplateid int DEFAULT NULL,
    p_notificationtype int DEFAULT NULL,
    p_notificationpriorityid int DEFAULT NULL,
    p_active boolean DEFAULT NULL,
    p_settings xml DEFAULT NULL,
    p_timezoneid varchar DEFAULT NULL,
    p_xmlsettings xml DEFAULT NULL,
    p_jsonsettings text DEFAULT NULL,
    p_notificationfiletypeid int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  p_notificationguid := gen_random_uuid();
  INSERT INTO dbo.notificationsetting (notificationguid, accountid, notificationname, notificationtypeid, notificationmethodid,
      notificationfrequencyid, notificationpriorityid, notificationfiletypeid, notificationmethodtemplateid, active, settings,
      xmlsettings, jsonsettings, timezoneid, createbyuserid, createtimestamp)
  VALUES (p_notificationguid, p_accountid, coalesce(p_notificationname, ''), coalesce(p_notificationtype, 0),
      coalesce(p_notificationmethodid, 1), coalesce(p_notificationfrequencyid, 0), coalesce(p_notificationpriorityid, 0),
      coalesce(p_notificationfiletypeid, 1), p_notificationmethodtemplateid, coalesce(p_active, true), p_settings,
      p_xmlsettings, p_jsonsettings,
      -- no time zone given: the account's own
      coalesce(p_timezoneid, (SELECT a.timezoneid FROM dbo.account a WHERE a.accountid = p_accountid)),
      coalesce(p_userid, 0), timezone('UTC', now()));
  CALL dbo.notification_savechildren(p_notificationguid);
END $$;
