-- ins_upd_WebMessageAnswer: stores (or replaces) the user's XML answer on a web-message state.
CREATE OR REPLACE PROCEDURE dbo.ins_upd_webmessageanswer(
    p_webmessagestateid int DEFAULT NULL,
    p_answer xml DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.webmessagestate SET answer = p_answer WHERE webmessagestateid = p_webmessagestateid;
END $$;
