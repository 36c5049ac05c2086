-- sel_KeyphraseGroupKeyphrase: the patterns of a pattern set, with who added each and when.
CREATE OR REPLACE PROCEDURE dbo.sel_keyphrasegroupkeyphrase(
    p_keyphrasegroupid int,
    INOUT rs_keyphrases refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_keyphrases FOR
    SELECT k.keyphraseid AS "KeyphraseId", k.keyphrasetext AS "KeyphraseText",
           coalesce(k.keyphrasename, k.keyphrasetext) AS "KeyphraseName", k.issystem AS "IsSystem", k.isregex AS "IsRegEx",
           coalesce(u.username, '') AS "UserName", gk.createtimestamp AS "CreateTimestamp",
           k.wholephrasematch AS "WholePhraseMatch"
      FROM dbo.keyphrasegroupkeyphrase gk
      JOIN dbo.keyphrase k ON k.keyphraseid = gk.keyphraseid
      LEFT JOIN dbo.users u ON u.userid = gk.userid
     WHERE gk.keyphrasegroupid = p_keyphrasegroupid
     ORDER BY coalesce(k.keyphrasename, k.keyphrasetext), k.keyphraseid;
END $$;
