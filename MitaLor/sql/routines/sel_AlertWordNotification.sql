-- sel_AlertWordNotification: the alert-word hits listed in @AlertWordXml (captured items named by their guid
-- attributes, e.g. <root><item guid="..."/></root>) as rows per keyphrase, keyphrase group, data type, computer and
-- logon, with the number of occurrences.
CREATE OR REPLACE PROCEDURE dbo.sel_alertwordnotification(
    p_alertwordxml xml DEFAULT NULL,
    INOUT rs_alertwords refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  v_guids uuid[] := dbo.xml_guids(p_alertwordxml);
BEGIN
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

-- xml_guids: the values of every guid attribute in @xml (e.g. <root><item guid="..."/></root>), the captured items a
-- summary names; empty for NULL or text that is no XML document. Shared by sel_AlertWordNotification and the two
-- website summary routines.
CREATE OR REPLACE FUNCTION dbo.xml_guids(p_xml xml) RETURNS uuid[]
LANGUAGE sql STABLE AS $$
  SELECT coalesce(array_agg(g::text::uuid), '{}')
  FROM unnest(CASE WHEN xml_is_well_formed_document(p_xml::text) THEN xpath('//@guid', p_xml) END) g;
$$;
