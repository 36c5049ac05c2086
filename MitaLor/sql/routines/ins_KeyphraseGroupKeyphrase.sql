-- ins_KeyphraseGroupKeyphrase: adds a pattern to a pattern set, either the text @KeyphraseText (the account's
-- keyphrase with that text, created when it has none) or the existing keyphrase @KeyphraseId (a regular expression).
-- A pattern already in the set stays as it is.
CREATE OR REPLACE PROCEDURE dbo.ins_keyphrasegroupkeyphrase(
    p_keyphrasegroupid int,
    p_keyphrasetext varchar(50) DEFAULT NULL,
    p_userid int DEFAULT NULL,
    p_keyphraseid int DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  v_accountid int;
  v_keyphraseid int := p_keyphraseid;
BEGIN
  SELECT g.accountid INTO v_accountid FROM dbo.keyphrasegroup g WHERE g.keyphrasegroupid = p_keyphrasegroupid;
  IF v_accountid IS NULL THEN
    RETURN;
  END IF;
  IF v_keyphraseid IS NULL THEN
    IF coalesce(p_keyphrasetext, '') = '' THEN
      RETURN;
    END IF;
    SELECT k.keyphraseid INTO v_keyphraseid FROM dbo.keyphrase k
     WHERE k.accountid = v_accountid AND NOT k.isregex AND k.keyphrasetext = p_keyphrasetext
     ORDER BY k.keyphraseid LIMIT 1;
    IF v_keyphraseid IS NULL THEN
      INSERT INTO dbo.keyphrase (accountid, keyphrasetext, keyphrasename, createuserid)
      VALUES (v_accountid, p_keyphrasetext, p_keyphrasetext, p_userid)
      RETURNING keyphraseid INTO v_keyphraseid;
    END IF;
  END IF;
  INSERT INTO dbo.keyphrasegroupkeyphrase (keyphrasegroupid, keyphraseid, userid)
  SELECT p_keyphrasegroupid, k.keyphraseid, coalesce(p_userid, 0) FROM dbo.keyphrase k WHERE k.keyphraseid = v_keyphraseid
  ON CONFLICT (keyphrasegroupid, keyphraseid) DO NOTHING;
END $$;
