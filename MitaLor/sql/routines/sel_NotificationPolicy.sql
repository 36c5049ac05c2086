-- sel_NotificationPolicy: the policies a setting reports on.
CREATE OR REPLACE PROCEDURE dbo.sel_notificationpolicy(
    p_notificationguid uuid DEFAULT NULL,
    INOUT rs_policies refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_policies FOR
    SELECT p.policyid AS "PolicyId", p.policyname AS "PolicyName"
    FROM dbo.notificationpolicy np JOIN dbo.policy p ON p.policyid = np.policyid AND NOT p.deleted
    WHERE np.notificationguid = p_notificationguid ORDER BY p.policyname;
END $$;
