-- sel_Notification_KeyphraseGroup_Keyphrase: the keyphrase groups a setting watches, with their minimum matches.
CREATE OR REPLACE PROCEDURE dbo.sel_notification_keyphrasegroup_keyphrase(
    p_notificationguid uuid DEFAULT NULL,
    INOUT rs_groups refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_groups FOR
    SELECT k.keyphrasegroupid AS "KeyphraseGroupId", k.keyphrasegroupname AS "KeyphraseGroupName",
           nk.minimumkeyphrasematches AS "MinimumKeyphraseMatches"
    FROM dbo.notificationkeyphrasegroup nk JOIN dbo.keyphrasegroup k ON k.keyphrasegroupid = nk.keyphrasegroupid
    WHERE nk.notificationguid = p_notificationguid ORDER BY k.keyphrasegroupname;
END $$;
