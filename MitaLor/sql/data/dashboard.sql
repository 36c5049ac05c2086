-- Dashboard widget definitions: DataTypeId is Priretia.Entities DataType, DashboardWidgetCategoryId
-- DashboardWidgetCategory, DashboardWidgetTypeName a DashboardWidgetType name, DataProcedure the grouping that
-- sel_DashProcedureExecution applies to the captured activity.
INSERT INTO dbo.dashboardwidget (dashboardwidgetguid, title, description, dashboardwidgettypename, dashboardwidgetcategoryid,
                                 datatypeid, dataprocedure, active) VALUES
  ('5d0c8f0e-2b1a-4f3e-9a51-0c3e7b1d4a01', 'Top Alert Words', 'Alert words typed most often', 'Bar', 1, 3, 'TopNames', true),
  ('5d0c8f0e-2b1a-4f3e-9a51-0c3e7b1d4a02', 'Top Websites', 'Websites visited most often', 'Bar', 2, 4, 'TopNames', true),
  ('5d0c8f0e-2b1a-4f3e-9a51-0c3e7b1d4a03', 'Websites by Day', 'Website visits per day', 'Line', 2, 4, 'ByDay', true),
  ('5d0c8f0e-2b1a-4f3e-9a51-0c3e7b1d4a04', 'Emails by User', 'E-mails per user', 'Table', 3, 1, 'ByUser', true),
  ('5d0c8f0e-2b1a-4f3e-9a51-0c3e7b1d4a05', 'Instant Messages by Computer', 'Instant messages per computer', 'Bar', 4, 2, 'ByComputer', true),
  ('5d0c8f0e-2b1a-4f3e-9a51-0c3e7b1d4a06', 'Top Programs', 'Programs used most often', 'Table', 7, 6, 'TopNames', true),
  ('5d0c8f0e-2b1a-4f3e-9a51-0c3e7b1d4a07', 'Top Keystroke Programs', 'Retired: programs with the most keystrokes', 'Bar', 5, 3, 'TopNames', false)
ON CONFLICT DO NOTHING;
