-- sel_ComputerUtcOffset: the computer's UTC offset in @UtcOffset (NULL for an unknown computer).
CREATE OR REPLACE PROCEDURE dbo.sel_computerutcoffset(
    p_computerid int,
    INOUT p_utcoffset int DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  p_utcoffset := (SELECT c.utcoffset FROM dbo.computer c WHERE c.computerid = p_computerid);
END $$;
