-- sel_Keyphrase: the patterns an account can choose from: the system ones (@IsSystem = 1) or the account's own,
-- regular expressions or plain text as @IsRegEx says.
CREATE OR REPLACE PROCEDURE dbo.sel_keyphrase(
    p_accountid int,
    p_issystem boolean DEFAULT false,
    p_isregex boolean DEFAULT false,
    INOUT rs_keyphrases refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_keyphrases FOR
    SELECT k.keyphraseid AS "KeyphraseId", k.keyphrasetext AS "KeyphraseText",
           coalesce(k.keyphrasename, k.keyphrasetext) AS "KeyphraseName", k.issystem AS "IsSystem", k.isregex AS "IsRegEx"
      FROM dbo.keyphrase k
     WHERE k.issystem = coalesce(p_issystem, false) AND k.isregex = coalesce(p_isregex, false)
       AND (k.accountid = p_accountid OR k.issystem AND k.accountid IS NULL)
     ORDER BY coalesce(k.keyphrasename, k.keyphrasetext), k.keyphraseid;
END $$;
