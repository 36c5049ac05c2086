-- Lookup lists read by the notification routines (names as Priretia.Entities displays them).
-- NotificationType (Priretia.Entities NotificationSettingType)
INSERT INTO dbo.lookupvalue (listname, id, name) VALUES ('NotificationType', 1, 'Alert Word Category'), ('NotificationType', 2, 'Policy Violation'), ('NotificationType', 4, 'Website Category'), ('NotificationType', 8, 'Pending Override'), ('NotificationType', 16, 'Pre-Set Report'), ('NotificationType', 32, 'Export Report'), ('NotificationType', 64, 'User Activity Report'), ('NotificationType', 128, 'Summary User Report'), ('NotificationType', 256, 'Summary Device Report'), ('NotificationType', 512, 'Investigation Report'), ('NotificationType', 1024, 'Daily User Overview Report'), ('NotificationType', 2048, 'User Behavior Frequency'), ('NotificationType', 4096, 'User Behavior Report'), ('NotificationType', 8192, 'Idle Time Report')
ON CONFLICT DO NOTHING;
-- NotificationFrequency (Priretia.Entities NotificationFrequency)
INSERT INTO dbo.lookupvalue (listname, id, name) VALUES ('NotificationFrequency', 1, 'Immediate'), ('NotificationFrequency', 2, 'Daily'), ('NotificationFrequency', 3, 'Weekly'), ('NotificationFrequency', 4, 'Monthly'), ('NotificationFrequency', 5, 'Hourly'), ('NotificationFrequency', 6, 'Immmediately')
ON CONFLICT DO NOTHING;
-- AccountNotificationType (Priretia.Entities AccountNotificationType)
INSERT INTO dbo.lookupvalue (listname, id, name) VALUES ('AccountNotificationType', 1, 'Low Screenshot'), ('AccountNotificationType', 2, 'Extended Viewing')
ON CONFLICT DO NOTHING;
-- WebsiteBlockType (Priretia.Entities WebsiteBlockType)
INSERT INTO dbo.lookupvalue (listname, id, name) VALUES ('WebsiteBlockType', 0, 'Not Blocked'), ('WebsiteBlockType', 1, 'URL'), ('WebsiteBlockType', 2, 'Content'), ('WebsiteBlockType', 3, 'Category'), ('WebsiteBlockType', 4, 'Whitelist Blocked')
ON CONFLICT DO NOTHING;
-- EmailType (Priretia.Entities EmailType)
INSERT INTO dbo.lookupvalue (listname, id, name) VALUES ('EmailType', 1, 'Outlook'), ('EmailType', 2, 'OutlookExpress'), ('EmailType', 3, 'Hotmail'), ('EmailType', 5, 'Yahoo'), ('EmailType', 7, 'AOL'), ('EmailType', 8, 'MySpace'), ('EmailType', 9, 'Default'), ('EmailType', 10, 'Dummy'), ('EmailType', 19, 'OutlookWebAccess'), ('EmailType', 20, 'Gmail'), ('EmailType', 21, 'Comcast'), ('EmailType', 22, 'Facebook'), ('EmailType', 23, 'Blackberry'), ('EmailType', 24, 'MacMail'), ('EmailType', 25, 'LinkedIn'), ('EmailType', 26, 'Office365')
ON CONFLICT DO NOTHING;
-- InstantMessageType (Priretia.Entities InstantMessageType)
INSERT INTO dbo.lookupvalue (listname, id, name) VALUES ('InstantMessageType', 1, 'Windows/Live Messenger'), ('InstantMessageType', 2, 'Yahoo! Messenger'), ('InstantMessageType', 3, 'AIM/AOL Instant Messenger'), ('InstantMessageType', 4, 'Facebook Webchat'), ('InstantMessageType', 5, 'MySpace Webchat'), ('InstantMessageType', 6, 'Skype'), ('InstantMessageType', 7, 'Twitter'), ('InstantMessageType', 8, 'Jabber'), ('InstantMessageType', 9, 'Bonjour'), ('InstantMessageType', 10, 'Gadu-Gadu'), ('InstantMessageType', 11, 'Google Talk'), ('InstantMessageType', 12, 'ICQ'), ('InstantMessageType', 13, 'IRC (Internet Relay Chat)'), ('InstantMessageType', 14, 'LiveJournal'), ('InstantMessageType', 15, 'Lotus'), ('InstantMessageType', 16, 'Apple MobileMe'), ('InstantMessageType', 17, 'Novell GroupWise'), ('InstantMessageType', 18, 'Tencent QQ'), ('InstantMessageType', 19, 'SIP / SIMPLE'), ('InstantMessageType', 20, 'StatusNet'), ('InstantMessageType', 21, 'iChat / iMessage'), ('InstantMessageType', 22, 'Skype for Business')
ON CONFLICT DO NOTHING;
-- FileActionType (Priretia.Entities FileActionType)
INSERT INTO dbo.lookupvalue (listname, id, name) VALUES ('FileActionType', 1, 'Added'), ('FileActionType', 2, 'Removed'), ('FileActionType', 3, 'Modified'), ('FileActionType', 4, 'RenamedOldName'), ('FileActionType', 5, 'RenamedNewName')
ON CONFLICT DO NOTHING;
-- FileActionCategory (Priretia.Entities FileActionCategory)
INSERT INTO dbo.lookupvalue (listname, id, name) VALUES ('FileActionCategory', 1, 'Generic'), ('FileActionCategory', 2, 'Dropbox'), ('FileActionCategory', 3, 'Download'), ('FileActionCategory', 4, 'USB'), ('FileActionCategory', 5, 'Webmail Attachment')
ON CONFLICT DO NOTHING;
-- LogonEventType (Priretia.Entities LogonEventType)
INSERT INTO dbo.lookupvalue (listname, id, name) VALUES ('LogonEventType', 1, 'Login'), ('LogonEventType', 2, 'Logout'), ('LogonEventType', 3, 'Lock Screen'), ('LogonEventType', 4, 'Un-Lock Screen'), ('LogonEventType', 5, 'Remote Login'), ('LogonEventType', 6, 'Remote Disconnect'), ('LogonEventType', 7, 'Failed Login')
ON CONFLICT DO NOTHING;
-- ScreenshotType (Priretia.Entities ScreenshotType)
INSERT INTO dbo.lookupvalue (listname, id, name) VALUES ('ScreenshotType', 1, 'Alert Word Screenshots – Typed'), ('ScreenshotType', 2, 'Alert Word Screenshots – Viewed'), ('ScreenshotType', 3, 'Snapshots by Program'), ('ScreenshotType', 4, 'Snapshots by Website'), ('ScreenshotType', 5, 'Continuous Camera Screenshots')
ON CONFLICT DO NOTHING;
-- DataType (Priretia.Entities Monitors.DataType)
INSERT INTO dbo.lookupvalue (listname, id, name) VALUES ('DataType', 1, 'Emails'), ('DataType', 2, 'IMs & Chats'), ('DataType', 3, 'Keystrokes'), ('DataType', 4, 'Web Activity - Websites'), ('DataType', 5, 'Screenshots'), ('DataType', 6, 'Applications'), ('DataType', 7, 'Recovered Data'), ('DataType', 8, 'Data Loss Prevention - Policy Violations'), ('DataType', 9, 'Messages'), ('DataType', 10, 'Calls'), ('DataType', 11, 'Photos'), ('DataType', 12, 'Printed Documents'), ('DataType', 13, 'Network Bandwidth'), ('DataType', 14, 'File Tracking - SONAR Enterprise Only'), ('DataType', 15, 'Logon Event'), ('DataType', 16, 'Geolocate'), ('DataType', 17, 'User Behavior')
ON CONFLICT DO NOTHING;
