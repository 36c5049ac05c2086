-- [dbo].[ins_LiveChatSurvey]: stores one live-chat survey answer of an account.
CREATE OR REPLACE PROCEDURE dbo.ins_livechatsurvey(
    p_accountid int,
    p_assistanceneeded int,
    p_licensestatus int,
    p_subscriptionstatus int,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.livechatsurvey (accountid, assistanceneeded, licensestatus, subscriptionstatus)
  VALUES (p_accountid, p_assistanceneeded, p_licensestatus, p_subscriptionstatus);
END $$;
