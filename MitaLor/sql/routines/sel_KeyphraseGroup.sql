-- sel_KeyphraseGroup: the account's pattern sets (keyphrase groups) by name.
CREATE OR REPLACE PROCEDURE dbo.sel_keyphrasegroup(
    p_accountid int,
    INOUT rs_groups refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_groups FOR
    SELECT g.keyphrasegroupid AS "KeyphraseGroupId", g.keyphrasegroupname AS "KeyphraseGroupName"
      FROM dbo.keyphrasegroup g WHERE g.accountid = p_accountid
     ORDER BY g.keyphrasegroupname, g.keyphrasegroupid;
END $$;
