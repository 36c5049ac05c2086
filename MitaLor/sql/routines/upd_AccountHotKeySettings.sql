-- upd_AccountHotKeySettings: stores the account's hot key and modifiers; RETURN 0, or 1 for an unknown account.
CREATE OR REPLACE PROCEDURE dbo.upd_accounthotkeysettings(
    p_accountid int,
    p_hotkey int,
    p_hotkeymod1 int,
    p_hotkeymod2 int,
    p_hotkeymod3 int,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  UPDATE dbo.account SET hotkey = p_hotkey, hotkeymodifier1 = p_hotkeymod1, hotkeymodifier2 = p_hotkeymod2,
         hotkeymodifier3 = p_hotkeymod3
   WHERE accountid = p_accountid;
  return_value := CASE WHEN FOUND THEN 0 ELSE 1 END;
END $$;
