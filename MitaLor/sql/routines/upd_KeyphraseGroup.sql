-- upd_KeyphraseGroup: renames a pattern set.
CREATE OR REPLACE PROCEDURE dbo.upd_keyphrasegroup(
    p_keyphrasegroupid int,
    p_keyphrasegroupname varchar(255) DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.keyphrasegroup g SET keyphrasegroupname = p_keyphrasegroupname WHERE g.keyphrasegroupid = p_keyphrasegroupid;
END $$;
