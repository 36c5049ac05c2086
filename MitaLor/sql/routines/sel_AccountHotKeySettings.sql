-- sel_AccountHotKeySettings: the account's hot key and its three modifier keys.
CREATE OR REPLACE PROCEDURE dbo.sel_accounthotkeysettings(
    p_accountid int,
    INOUT rs_hotkey refcursor DEFAULT NULL,
    INOUT return_value int DEFAULT 0)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_hotkey FOR
  SELECT a.hotkey AS "hotKey", a.hotkeymodifier1 AS "hotKeyModifier1", a.hotkeymodifier2 AS "hotKeyModifier2",
         a.hotkeymodifier3 AS "hotKeyModifier3"
    FROM dbo.account a
   WHERE a.accountid = p_accountid;
END $$;
