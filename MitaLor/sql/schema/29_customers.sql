-- Customers, orders, payments and renewals: the [Admin] and [Internal] schemas that the renewal
-- procedures live in ([Admin].[sel_ScheduledRenewals] -> admin.sel_scheduledrenewals). The tables
-- themselves are in 10_tables.sql.
CREATE SCHEMA IF NOT EXISTS admin;
CREATE SCHEMA IF NOT EXISTS internal;
