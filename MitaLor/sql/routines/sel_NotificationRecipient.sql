-- sel_NotificationRecipient: every recipient of a setting, active or not.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationrecipient(
    p_notificationguid uuid DEFAULT NULL,
    INOUT rs_recipients refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_recipients FOR
    SELECT r.address AS "Address", r.name AS "Name", r.bouncecount AS "BounceCount", r.active AS "Active"
    FROM dbo.notificationrecipient r
    WHERE r.notificationguid = p_notificationguid
    ORDER BY r.address;
END $$;
