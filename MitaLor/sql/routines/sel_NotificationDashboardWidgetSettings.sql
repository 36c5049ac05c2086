-- sel_NotificationDashboardWidgetSettings: the dashboard widgets of a dashboard setting, in position order.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationdashboardwidgetsettings(
    p_notificationguid uuid DEFAULT NULL,
    INOUT rs_widgets refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_widgets FOR
    SELECT w.dashboardwidgetguid AS "DashboardWidgetGuid", w.title AS "Title", coalesce(w.description, '') AS "Description",
           nw.position AS "Position", w.dashboardwidgettypename AS "type"
    FROM dbo.notificationdashboardwidget nw JOIN dbo.dashboardwidget w ON w.dashboardwidgetguid = nw.dashboardwidgetguid
    WHERE nw.notificationguid = p_notificationguid ORDER BY nw.position;
END $$;
