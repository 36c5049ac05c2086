-- sel_ComputerSetting: the computer's value of setting @SettingName; no row when it has none.
CREATE OR REPLACE PROCEDURE dbo.sel_computersetting(
    p_computerid int,
    p_settingname varchar(50) DEFAULT NULL,
    INOUT rs_setting refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_setting FOR
    SELECT c.value AS "Value"
      FROM dbo.computersetting c JOIN dbo.setting s ON s.settingid = c.settingid
     WHERE c.computerid = p_computerid AND lower(s.settingname) = lower(p_settingname);
END $$;
