-- del_KeyphraseGroup: deletes a pattern set with its links to keyphrases (the keyphrases stay).
CREATE OR REPLACE PROCEDURE dbo.del_keyphrasegroup(
    p_keyphrasegroupid int)
LANGUAGE plpgsql AS $$
BEGIN
  DELETE FROM dbo.keyphrasegroupkeyphrase k WHERE k.keyphrasegroupid = p_keyphrasegroupid;
  DELETE FROM dbo.keyphrasegroup g WHERE g.keyphrasegroupid = p_keyphrasegroupid;
END $$;
