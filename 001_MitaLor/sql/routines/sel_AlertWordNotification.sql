-- sel_AlertWordNotification: the alert-word hits listed in @AlertWordXml (captured items named by their guid
-- attributes, e.g. <root><item guid="..."/></root>) as rows per keyphrase, keyphrase group, data type, computer and
-- logon, with the number of occurrences.
CREATE OR REPLACE PROCEDURE dbo.sel_alertwordnotification(
    p_alertwordxml xml DEFAULT NULL,
    INOUT rs_alertwords refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  v_guids uuid[] := '{}';
BEGIN
  IF p_alertwordxml IS NOT NULL AND xml_is_well_formed_document(p_alertwordxml::text) THEN
    SELECT coalesce(array_agg(g::text::uuid), '{}') INTO v_guids FROM unnest(xpath('//@guid', p_alertwordxml)) g;
  END IF;
  OPEN rs_alertwords FOR
    SELECT e.name AS "KeyphraseText", e.category AS "KeyphraseGroupName", coalesce(dt.name, e.datatypeid::text) AS "DataType",
           sum(e.count)::int AS "Occurrences", coalesce(c.computeralias, c.computername) AS "ComputerName",
           coalesce(l.logonalias, l.logonname) AS "LogonName"
    FROM dbo.activityevent e
    LEFT JOIN dbo.lookupvalue dt ON dt.listname = 'DataType' AND dt.id = e.datatypeid
    LEFT JOIN dbo.computer c ON c.computerid = e.computerid
    LEFT JOIN dbo.logon l ON l.logonid = e.logonid
    WHERE e.dataguid = ANY (v_guids)
    GROUP BY 1, 2, 3, 5, 6
    ORDER BY 4 DESC, 1;
END $$;
