-- ins_upd_KidDeviceCommandHistory: records a command sent to a kid device, or updates the status of the one with
-- the same computer, UDID and message id.
CREATE OR REPLACE PROCEDURE dbo.ins_upd_kiddevicecommandhistory(
    p_computerid int DEFAULT NULL,
    p_deviceudid varchar DEFAULT NULL,
    p_token text DEFAULT NULL,
    p_messageid text DEFAULT NULL,
    p_commandid int DEFAULT NULL,
    p_commandstatus int DEFAULT NULL,
    p_message text DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  IF p_messageid IS NOT NULL THEN
    UPDATE dbo.kiddevicecommandhistory h SET
        commandstatus = coalesce(p_commandstatus, h.commandstatus), message = coalesce(p_message, h.message),
        token = coalesce(p_token, h.token), altertimestamp = timezone('UTC', now())
    WHERE h.computerid = p_computerid AND h.deviceudid = p_deviceudid AND h.messageid = p_messageid;
    IF FOUND THEN
      RETURN;
    END IF;
  END IF;
  INSERT INTO dbo.kiddevicecommandhistory (computerid, deviceudid, token, messageid, commandid, commandstatus, message,
      createtimestamp, altertimestamp)
  VALUES (p_computerid, p_deviceudid, p_token, p_messageid, p_commandid, p_commandstatus, p_message,
      timezone('UTC', now()), timezone('UTC', now()));
END $$;
