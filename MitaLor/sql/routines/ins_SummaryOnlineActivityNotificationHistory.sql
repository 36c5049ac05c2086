-- ins_SummaryOnlineActivityNotificationHistory: logs an online-activity summary e-mail sent or failed.
CREATE OR REPLACE PROCEDURE dbo.ins_summaryonlineactivitynotificationhistory(
    p_summaryonlineactivitynotificationid uuid DEFAULT NULL,
    p_summaryonlineactivitynotificationstatusid int DEFAULT NULL,
    p_accountid int DEFAULT NULL,
    p_email varchar DEFAULT NULL,
    p_firstname varchar DEFAULT NULL,
    p_lastname varchar DEFAULT NULL,
    p_received int DEFAULT 0,
    p_sent int DEFAULT 0,
    p_photototal int DEFAULT 0,
    p_incoming int DEFAULT 0,
    p_outgoing int DEFAULT 0,
    p_calltotal int DEFAULT 0,
    p_sitesvisited int DEFAULT 0,
    p_searches int DEFAULT 0,
    p_alertwordtotal int DEFAULT 0,
    p_message text DEFAULT NULL,
    p_runguid uuid DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.summaryonlineactivitynotificationhistory (summaryonlineactivitynotificationid,
      summaryonlineactivitynotificationstatusid, accountid, email, firstname, lastname, received, sent, photototal, incoming,
      outgoing, calltotal, sitesvisited, searches, alertwordtotal, message, runguid, createtimestamp)
  VALUES (p_summaryonlineactivitynotificationid, p_summaryonlineactivitynotificationstatusid, p_accountid, p_email, p_firstname,
      p_lastname, p_received, p_sent, p_photototal, p_incoming, p_outgoing, p_calltotal, p_sitesvisited, p_searches,
      p_alertwordtotal, p_message, p_runguid, timezone('UTC', now()));
END $$;
