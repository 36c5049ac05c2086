-- ins_KeyphraseGroup: creates a pattern set (keyphrase group) of the account and sets @KeyphraseGroupId.
CREATE OR REPLACE PROCEDURE dbo.ins_keyphrasegroup(
    p_accountid int,
    p_keyphrasegroupname varchar(255) DEFAULT NULL,
    INOUT p_keyphrasegroupid int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  INSERT INTO dbo.keyphrasegroup (accountid, keyphrasegroupname) VALUES (p_accountid, p_keyphrasegroupname)
  RETURNING keyphrasegroupid INTO p_keyphrasegroupid;
END $$;
