-- sel_AccountComputers_ENotify: the account's computers that have eNotify assigned.
CREATE OR REPLACE PROCEDURE dbo.sel_accountcomputers_enotify(
    p_accountid int,
    INOUT rs_computers refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_computers FOR
  SELECT c.computerid AS "ComputerId", c.clienttypeid AS "ClientTypeId"
    FROM dbo.computer c
   WHERE c.accountid = p_accountid AND c.isenotifyassigned
   ORDER BY c.computerid;
END $$;
