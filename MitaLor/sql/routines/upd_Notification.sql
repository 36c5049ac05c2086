-- upd_Notification: updates a setting of the account; a NULL argument keeps the stored value.
CREATE OR REPLACE PROCEDURE dbo.upd_notification(
    p_notificationguid uuid DEFAULT NULL,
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
  UPDATE dbo.notificationsetting n SET
      notificationname = coalesce(p_notificationname, n.notificationname),
      notificationmethodid = coalesce(p_notificationmethodid, n.notificationmethodid),
      notificationfrequencyid = coalesce(p_notificationfrequencyid, n.notificationfrequencyid),
      notificationmethodtemplateid = coalesce(p_notificationmethodtemplateid, n.notificationmethodtemplateid),
      notificationtypeid = coalesce(p_notificationtype, n.notificationtypeid),
      notificationpriorityid = coalesce(p_notificationpriorityid, n.notificationpriorityid),
      notificationfiletypeid = coalesce(p_notificationfiletypeid, n.notificationfiletypeid),
      active = coalesce(p_active, n.active),
      settings = coalesce(p_settings, n.settings),
      timezoneid = coalesce(p_timezoneid, n.timezoneid),
      xmlsettings = coalesce(p_xmlsettings, n.xmlsettings),
      jsonsettings = coalesce(p_jsonsettings, n.jsonsettings),
      modifyuserid = p_userid,
      modifytimestamp = timezone('UTC', now())
  WHERE n.notificationguid = p_notificationguid AND n.accountid = p_accountid AND NOT n.deleted;
  IF FOUND THEN
    CALL dbo.notification_savechildren(p_notificationguid);
  END IF;
END $$;
