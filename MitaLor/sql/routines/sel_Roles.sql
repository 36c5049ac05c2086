-- sel_Roles: the user roles defined for the account.
CREATE OR REPLACE PROCEDURE dbo.sel_roles(
    p_accountid int,
    INOUT rs_roles refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_roles FOR
    SELECT r.roleid AS "RoleId", r.rolename AS "RoleName"
    FROM dbo.role r WHERE r.accountid = p_accountid
    ORDER BY r.roleid;
END $$;
