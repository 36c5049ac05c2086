-- sel_UserProfileDashBoardSettings: the widgets of the user's stored "Dashboard" profile
-- (<root><widget id="guid" position="n" type="bar" />...</root>, the layout Notifications writes for dashboards),
-- in position order; "type" is the profile's display type, else the widget's own.
CREATE OR REPLACE PROCEDURE dbo.sel_userprofiledashboardsettings(
    p_userid int,
    INOUT rs_widgets refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_widgets FOR
    SELECT w.dashboardwidgetguid AS "DashboardWidgetGuid", w.title AS "Title", coalesce(w.description, '') AS "Description",
           coalesce(nullif(x.type, ''), w.dashboardwidgettypename) AS "type", w.datatypeid AS "DataTypeId"
      FROM dbo.userprofile u
     CROSS JOIN LATERAL xmltable('/root/widget' PASSING u.settingvalue
                                 COLUMNS id uuid PATH '@id', position int PATH '@position', type text PATH '@type',
                                         n FOR ORDINALITY) x
      JOIN dbo.dashboardwidget w ON w.dashboardwidgetguid = x.id
     WHERE u.userid = p_userid AND u.settingname = 'Dashboard'
     ORDER BY x.position, x.n;
END $$;
