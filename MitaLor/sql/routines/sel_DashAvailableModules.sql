-- sel_DashAvailableModules: the active dashboard widgets an account can place (none for an unknown account).
CREATE OR REPLACE PROCEDURE dbo.sel_dashavailablemodules(
    p_accountid int,
    INOUT rs_widgets refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_widgets FOR
    SELECT w.dashboardwidgetguid AS "DashboardWidgetGuid", w.title AS "Title", coalesce(w.description, '') AS "Description",
           w.dashboardwidgettypename AS "DashboardWidgetTypeName", w.dashboardwidgetcategoryid AS "DashboardWidgetCategoryId",
           w.datatypeid AS "DataTypeId"
      FROM dbo.dashboardwidget w
     WHERE w.active AND EXISTS (SELECT 1 FROM dbo.account a WHERE a.accountid = p_accountid)
     ORDER BY w.dashboardwidgetcategoryid, w.title;
END $$;
