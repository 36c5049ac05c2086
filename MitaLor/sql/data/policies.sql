-- Lookups of the policy and pattern-set routines: policy types (Priretia.Entities PolicyType), severities, file type
-- groups, and the system patterns (regular expressions) every account can add to its pattern sets.
INSERT INTO dbo.policytype (policytypeid, policytypename) VALUES (0, 'Unknown'), (1, 'Email / Email Attachment'),
  (2, 'File - Removable Media'), (3, 'File - Disable Removable Media'), (4, 'File - Data at Rest')
ON CONFLICT DO NOTHING;
INSERT INTO dbo.policyseverity (policyseverityid, policyseverityname) VALUES (1, 'Low'), (2, 'Medium'), (3, 'High')
ON CONFLICT DO NOTHING;
INSERT INTO dbo.policyfiletypegroup (policyfiletypegroupid, policyfiletypegroupname) VALUES (1, 'Documents'),
  (2, 'Spreadsheets'), (3, 'Presentations'), (4, 'Images'), (5, 'Archives'), (6, 'Executables')
ON CONFLICT DO NOTHING;
INSERT INTO dbo.keyphrase (keyphraseid, accountid, keyphrasetext, keyphrasename, issystem, isregex, wholephrasematch)
OVERRIDING SYSTEM VALUE VALUES
  (1, NULL, '\b\d{3}-\d{2}-\d{4}\b', 'Social Security Number', true, true, true),
  (2, NULL, '\b(?:\d[ -]?){13,16}\b', 'Credit Card Number', true, true, true),
  (3, NULL, '\b[\w.+-]+@[\w-]+\.[\w.]+\b', 'E-mail Address', true, true, true)
ON CONFLICT DO NOTHING;
SELECT setval(pg_get_serial_sequence('dbo.keyphrase', 'keyphraseid'), greatest(100, (SELECT max(keyphraseid) FROM dbo.keyphrase)));
