-- sel_ApiUser (Api.Login): checks an API user's credentials.
-- @UserName, @PasswordHash; OUTPUT @Success bit, @ApiUserId int: true and the id of the active API user whose name
-- (case-insensitive, as under SQL Server's default collation) and password hash match; else false and NULL.
CREATE OR REPLACE PROCEDURE dbo.sel_apiuser(
    p_username varchar DEFAULT NULL,
    p_passwordhash varchar DEFAULT NULL,
    INOUT p_success boolean DEFAULT NULL,
    INOUT p_apiuserid int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
    SELECT u.apiuserid INTO p_apiuserid
    FROM dbo.apiuser u
    WHERE lower(u.username) = lower(p_username) AND u.passwordhash = p_passwordhash AND u.active
    ORDER BY u.apiuserid
    LIMIT 1;
    p_success := p_apiuserid IS NOT NULL;
END
$$;
