-- sel_DashboardWidgets: every active dashboard widget definition.
CREATE OR REPLACE PROCEDURE dbo.sel_dashboardwidgets(
    INOUT rs_widgets refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_widgets FOR
    SELECT w.dashboardwidgetguid AS "DashboardWidgetGuid", w.title AS "Title", coalesce(w.description, '') AS "Description",
           w.dashboardwidgetcategoryid AS "DashboardWidgetCategoryId", w.datatypeid AS "DataTypeId"
      FROM dbo.dashboardwidget w WHERE w.active
     ORDER BY w.dashboardwidgetcategoryid, w.title;
END $$;
