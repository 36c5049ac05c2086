-- del_KeyphraseGroupKeyphrase: removes from a pattern set the patterns listed in @KeyphraseId
-- (<root><Keyphrase Id="n" />...</root>).
CREATE OR REPLACE PROCEDURE dbo.del_keyphrasegroupkeyphrase(
    p_keyphrasegroupid int,
    p_keyphraseid xml DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  DELETE FROM dbo.keyphrasegroupkeyphrase gk
   WHERE gk.keyphrasegroupid = p_keyphrasegroupid
     AND gk.keyphraseid IN (SELECT (x::text)::int FROM unnest(xpath('/root/Keyphrase/@Id', p_keyphraseid)) x);
END $$;
