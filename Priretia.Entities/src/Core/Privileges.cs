/*
 * Builds a fixed catalog of access privileges as static readonly IPrivilege fields, each
 * identified by a hard-coded Guid and carrying a display name, a description, category text and a
 * grouping path such as "Data Access/Settings". Plain entries are AccessPrivilege objects, and
 * some of them carry SupersededBy or Excludes rules. AccessQuery entries bundle earlier entries
 * under AccessQuery.BitwiseOperator.Or, and they can nest inside one another. Category text comes
 * from the nested Catagories struct, alone or joined as "General,Data". C# runs static field
 * initializers in textual order, so any entry that refers to another must be declared below it.
 */
using System;

namespace Priretia.Entities.Core
{
    /// <summary>
    /// A static class, so it is never instantiated and every privilege is reached as
    /// Privileges.Name. The Guid passed first to each constructor is the distinguishing value.
    /// Display names and descriptions repeat across many entries, for example "View Geolocate" and
    /// "View recovery", so code that needs a particular privilege should use the field or its Guid
    /// rather than its text.
    /// </summary>
    public static class Privileges
    {
        /// <summary>
        /// Holds the category names as static string fields. They are neither const nor readonly,
        /// so each Privileges initializer reads whatever value the field holds at the moment it
        /// runs and keeps that string.
        /// </summary>
        public struct Catagories
        {
            /// <summary>
            /// Every AccessPrivilege in this class has General in its category text, either alone
            /// or as the first half of a joined pair.
            /// </summary>
            public static string General = "General";
            /// <summary>
            /// Joined after General for most settings, recorded-data and menu entries;
            /// string.Format("{0},{1}", Catagories.General, Catagories.Data) produces the single
            /// string "General,Data".
            /// </summary>
            public static string Data = "Data";
            public static string Settings = "Settings";
            /// <summary>
            /// Used in two ways below: as the category half of FeatureNotes ("General,Sonar"), and
            /// as the single category named in the Excludes rules on WebwatcherPrivilege and
            /// WebwatcherPremPrivilege.
            /// </summary>
            public static string Sonar = "Sonar";
            public static string Webwatcher = "Webwatcher";
            /// <summary>
            /// Joined as "General,LaptopCop" for the iCloud, geolocate, dashboard, recovery, DLP
            /// override, location and SonarEnterprisePrivilege entries.
            /// </summary>
            public static string LaptopCop = "LaptopCop";
        }

        /// <summary>
        /// Most SupersededBy rules below list AllPrivileges, so it has to stay above them. A static
        /// readonly field that is read before its own initializer has run still holds null, and any
        /// array built from it would hold that null.
        /// </summary>
        [HidePrivilege]
        public static readonly IPrivilege AllPrivileges = new AccessPrivilege(new Guid("FA2605CF-9737-4845-9442-D9C730794B0E"), "ALL ACCESS", "Overrides all rights", Catagories.General, "NA");

        /// <summary>
        /// Has the same name and description text as AllPrivileges and lacks the HidePrivilege
        /// attribute; only its Guid tells the two apart.
        /// </summary>
        public static readonly IPrivilege LoginPrivilege = new AccessPrivilege(new Guid("2ADAAEA5-5FDD-4aaa-9F2E-812A94A5A3E1"), "ALL ACCESS", "Overrides all rights", Catagories.General, "NA");

        /// <summary>
        /// Its name and description text also match AllPrivileges, so its Guid is the only value
        /// that sets it apart from LoginPrivilege and AllPrivileges.
        /// </summary>
        public static readonly IPrivilege DisableLoginPrivilege = new AccessPrivilege(new Guid("9ECD14AF-D211-4199-A235-FE8E7494818B"), "ALL ACCESS", "Overrides all rights", Catagories.General, "NA");

        //license privileges

        public static readonly IPrivilege BlockSmartPrivilege = new AccessPrivilege(new Guid("CD5E4107-6E00-4AB0-BF29-89AA71081C92"), "BlockSmart Features", "Allows only BlockSmart Features", Catagories.General, "NA");

        /// <summary>
        /// The sixth argument is an array holding one Excludes rule built from category text, new[]
        /// { "Sonar" }, rather than from privilege objects. The entry is a member of
        /// PrimaryPackageAccessQuery, BasePackageAccessQuery and ConsumerPackageAccessQuery.
        /// </summary>
        public static readonly IPrivilege WebwatcherPrivilege = new AccessPrivilege(new Guid("9606DE82-9B89-4fe2-82F6-A1115F4513FB"), "Webwatcher Features", "Allows only Webwatcher Features", Catagories.General, "NA", new[] {new Excludes(new[] {Catagories.Sonar})});

        /// <summary>
        /// Carries the same Excludes rule on the Sonar category as WebwatcherPrivilege. It is a
        /// member of PremiumPackageAccessQuery, PrimaryPackageAccessQuery and
        /// BasePackageAccessQuery.
        /// </summary>
        public static readonly IPrivilege WebwatcherPremPrivilege = new AccessPrivilege(new Guid("FD8EAC1A-51E6-449b-B28B-603E6DABCF24"), "Webwatcher Prem Features", "Allows only Webwatcher and WW Prem Features", Catagories.General, "NA", new[] {new Excludes(new[] {Catagories.Sonar})});

        /// <summary>
        /// Appears in four of the five package queries: Premium, Primary, Base and NonConsumer, but
        /// not Consumer.
        /// </summary>
        public static readonly IPrivilege SonarPrivilege = new AccessPrivilege(new Guid("27A4ACBB-7B86-49da-9024-DD72DF6D5FE4"), "Sonar Features", "Allows only Sonar Features", Catagories.General, "NA");

        /// <summary>
        /// Referenced by ViewLaptopCop, BasePackageAccessQuery and ConsumerPackageAccessQuery, all
        /// of which are declared below it as the initializer order requires.
        /// </summary>
        public static readonly IPrivilege LapTopCopPrivilege = new AccessPrivilege(new Guid("20819B87-C62B-4878-B18F-D571B918F334"), "LapTopCop Features", "LapTopCop Features", Catagories.General, "NA");

        /// <summary>
        /// Belongs to BasePackageAccessQuery and NonConsumerPackageAccessQuery. Its description
        /// text matches that of LapTopCopPrivilege, so the Guid separates them.
        /// </summary>
        public static readonly IPrivilege DLPPrivilege = new AccessPrivilege(new Guid("305CCD4D-DBCD-4bce-997F-72BCBBBF7AD9"), "DLP Features", "LapTopCop Features", Catagories.General, "NA");

        public static readonly IPrivilege Subscription = new AccessPrivilege(new Guid("DA454FF7-DE85-424a-A038-973E50B9C4AB"), "Subscriptions", "LapTopCop Features", Catagories.General, "NA");

        /// <summary>
        /// A direct member of TrialOrDemoAccount. Its name and description strings are the same as
        /// those of the entries around it, so it is told apart from them only by its Guid.
        /// </summary>
        public static readonly IPrivilege TrialAccountPrivilege = new AccessPrivilege(new Guid("FC21E849-B619-4595-BD46-CC06DA4F4DC4"), "LapTopCop Features", "LapTopCop Features", Catagories.General, "NA");

        public static readonly IPrivilege UtilityGeolocate = new AccessPrivilege(new Guid("4F65B8E7-AE77-4be6-81C9-2C2169BA9EC7"), "LapTopCop Features", "LapTopCop Features", Catagories.General, "NA");

        /// <summary>
        /// This entry and the two below it are the three members of TestDriveAccountPrivilege, so
        /// all three must be declared above that query.
        /// </summary>
        public static readonly IPrivilege TestDriveWWAccountPrivilege = new AccessPrivilege(new Guid("7520DD04-F847-453d-AD5A-542DEE67EC0B"), "LapTopCop Features", "LapTopCop Features", Catagories.General, "NA");

        public static readonly IPrivilege TestDriveLTCAccountPrivilege = new AccessPrivilege(new Guid("0C83148B-1922-4549-94D4-8650A8B56AE8"), "LapTopCop Features", "LapTopCop Features", Catagories.General, "NA");

        public static readonly IPrivilege TestDriveSonarAccountPrivilege = new AccessPrivilege(new Guid("DAE72D8F-4A71-4dea-A44C-140265F75D67"), "LapTopCop Features", "LapTopCop Features", Catagories.General, "NA");

        /// <summary>
        /// An AccessQuery takes the Guid, name, description, a fourth text value ("NA" here), the
        /// operator and the member array; no Catagories value is passed. This query is in turn a
        /// member of TrialOrDemoAccount, so the three test-drive entries sit two levels below that
        /// query.
        /// </summary>
        public static readonly IPrivilege TestDriveAccountPrivilege = new AccessQuery(
            new Guid("C6DF6FD2-A780-4d19-AA95-578E951F6559"),
            "Test Drive Account",
            "test Drive",
            "NA",
            AccessQuery.BitwiseOperator.Or,
            new[] { TestDriveSonarAccountPrivilege, TestDriveWWAccountPrivilege, TestDriveLTCAccountPrivilege });

        /// <summary>
        /// Combines TrialAccountPrivilege with the TestDriveAccountPrivilege query, which shows
        /// that an AccessQuery accepts another query as a member. Both members must be initialized
        /// first, which is why this field follows them.
        /// </summary>
        public static readonly IPrivilege TrialOrDemoAccount = new AccessQuery(
            new Guid("D86F3D8A-CCC3-45cc-9890-F21A55D6703C"),
            "Trial Or Demo",
            "Trial Or Demo",
            "",
            AccessQuery.BitwiseOperator.Or,
            new[] { TrialAccountPrivilege, TestDriveAccountPrivilege });

        /// <summary>
        /// A plain AccessPrivilege with category General and grouping "NA". It has no supersede or
        /// exclude rule.
        /// </summary>
        public static readonly IPrivilege DownloadLinkPrivilege = new AccessPrivilege(new Guid("CA463A68-BB80-4C51-8FA4-8B6C9BD7E02C"), "Webwatcher Features", "LapTopCop Features", Catagories.General, "NA");


        /// <summary>
        /// The category argument is one comma-joined string, "General,Data", not two separate
        /// values. The grouping path is "Data Access/Secure". The SupersededBy rule names
        /// AllPrivileges, so this entry must follow that field.
        /// </summary>
        public static readonly IPrivilege ViewEncryptedData = new AccessPrivilege(new Guid("6A5680DD-3520-42a1-8CB1-2913EAEECB28"), "View Encrypted Data",
                                                                 "Allows user to view encrypted data", string.Format("{0},{1}", Catagories.General, Catagories.Data), "Data Access/Secure",
                                                                 new[] { new SupersededBy(new[] { AllPrivileges }) });
        /// <summary>
        /// Called with five arguments and no rule array, while the entry above passes six.
        /// AccessPrivilege therefore accepts the rule array as an optional trailing argument or
        /// through an overload.
        /// </summary>
        public static readonly IPrivilege ViewSubscriptions = new AccessPrivilege(new Guid("56E4545D-9093-4317-9CB6-DF101C9D4CE6"), "View Subscriptions",
                                                                 "Allows user to view encrypted data", string.Format("{0},{1}", Catagories.General, Catagories.Data), "Data Access/Secure");

        /// <summary>
        /// Shares the "General,Data" category and the "Data Access/Secure" grouping with the two
        /// entries above, but has no SupersededBy rule.
        /// </summary>
        public static readonly IPrivilege ViewAntiVirus = new AccessPrivilege(new Guid("D138D0C7-3434-465A-94CA-4768CA9E0194"), "View Anti-Virus",
                                                                 "Allows user to view Anti-Virus guides", string.Format("{0},{1}", Catagories.General, Catagories.Data), "Data Access/Secure");

        /// <summary>
        /// The only entry whose category text is "General,Sonar". It is grouped under "Features"
        /// and superseded by AllPrivileges.
        /// </summary>
        public static readonly IPrivilege FeatureNotes = new AccessPrivilege(new Guid("C1FE7795-2DAA-4420-9E25-EF7815E34CE9"), "Notes Features", "Allows notes feature", string.Format("{0},{1}", Catagories.General, Catagories.Sonar),
                                                                           "Features", new[] { new SupersededBy(new[] { AllPrivileges }) });
        /// <summary>
        /// Named in ViewSettings's SupersededBy rule together with AllPrivileges, so it must stay
        /// declared above ViewSettings.
        /// </summary>
        public static readonly IPrivilege EditSettings = new AccessPrivilege(new Guid("7FB3F9E8-216A-4e30-9972-684D8B110561"), "Edit Settings",
                                                                          "Allows user to edit data in the settings section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                          "Data Access/Settings", new[] { new SupersededBy(new[] { AllPrivileges }) });
        /// <summary>
        /// Grouped under "Data Access/Settings" with the other Edit entries and superseded by
        /// AllPrivileges. No other entry here refers to it.
        /// </summary>
        public static readonly IPrivilege EditUserAccess = new AccessPrivilege(new Guid("FD9BB101-E58C-40f1-BA59-A29DF100D4D3"), "Edit User Access",
                                                                                "Allows user to add, edit, and delete users", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                "Data Access/Settings", new[] { new SupersededBy(new[] { AllPrivileges }) });

        /// <summary>
        /// The grouping text "Settings / Email Notifications" has spaces around the slash, so it is
        /// a different string from paths written without spaces, such as "Data Access/Settings".
        /// </summary>
        public static readonly IPrivilege EditEmailNotifications = new AccessPrivilege(new Guid("1B164171-8061-4c56-AB32-8DBBE629DB38"), "Edit Email Notifications",
                                                                 "Allows user to send Email Notifications", string.Format("{0},{1}", Catagories.General, Catagories.Data), "Settings / Email Notifications");

        /// <summary>
        /// Uses the same display name, description, category and grouping as
        /// EditEmailNotifications; only the Guid and the field name differ.
        /// </summary>
        public static readonly IPrivilege DumbCameraSettings = new AccessPrivilege(new Guid("7E3681D8-B5E4-4bf7-A049-AB3289D13BCF"), "Edit Email Notifications", "Allows user to send Email Notifications", string.Format("{0},{1}", Catagories.General, Catagories.Data), "Settings / Email Notifications");

        /// <summary>
        /// Has its own grouping, "Settings / Active Directory", written with the same spaced slash
        /// as the email notification entries.
        /// </summary>
        public static readonly IPrivilege EditActiveDirectory = new AccessPrivilege(new Guid("8C6A9394-0D54-460B-8A37-1447E92195AE"), "Edit Active Directory",
                                                                 "Allows user to import Active Directory", string.Format("{0},{1}", Catagories.General, Catagories.Data), "Settings / Active Directory");



        /// <summary>
        /// Displayed as "Edit Categories". It appears in ViewFavorites's SupersededBy rule, so it
        /// must be declared before ViewFavorites.
        /// </summary>
        public static readonly IPrivilege EditFavorites = new AccessPrivilege(new Guid("520B9CEC-9328-477a-977C-F1C84A30EF29"), "Edit Categories",
                                                                              "Allows user to edit data in the settings section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                              "Data Access/Settings", new[] { new SupersededBy(new[] { AllPrivileges }) });
        /// <summary>
        /// Listed in ViewRecordedData's SupersededBy rule beside AllPrivileges, which fixes its
        /// place above that entry.
        /// </summary>
        public static readonly IPrivilege EditRecordedData = new AccessPrivilege(new Guid("3CABAEFD-060D-42e6-8858-E5D87FE1811A"), "Edit Recorded Data",
                                                                                 "Allows user to edit data in the settings section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                 "Data Access/Settings", new[] { new SupersededBy(new[] { AllPrivileges }) });

        /// <summary>
        /// One of the computer recorded-data entries grouped under "Recorded Data/Applications". It
        /// is a member of both NavItemRecordedData and NavItemRecordedDataComputer.
        /// </summary>
        public static readonly IPrivilege ViewEmail = new AccessPrivilege(new Guid("B28A2557-E4FD-4f02-BF1D-6FDE1F6D2F21"), "View Email",
                                                                          "Allows user to edit data in the settings section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                          "Recorded Data/Applications");
        /// <summary>
        /// Belongs to the same two navigation queries as ViewEmail, and also has a separate detail
        /// counterpart, ViewIMDetail, further down.
        /// </summary>
        public static readonly IPrivilege ViewIM = new AccessPrivilege(new Guid("5DEB279D-6B33-424d-91A5-7ED32867B815"), "View IM",
                                                                       "Allows user to edit data in the settings section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                       "Recorded Data/Applications");
        /// <summary>
        /// Also a member of NavItemRecordedData and NavItemRecordedDataComputer.
        /// </summary>
        public static readonly IPrivilege ViewKeystroke = new AccessPrivilege(new Guid("C23ECC2D-9F92-48bd-97D9-C606EE63EBBF"), "View Keystroke",
                                                                              "Allows user to edit data in the settings section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                              "Recorded Data/Applications");
        /// <summary>
        /// Also a member of NavItemRecordedData and NavItemRecordedDataComputer.
        /// </summary>
        public static readonly IPrivilege ViewScreenshot = new AccessPrivilege(new Guid("7DB1ED64-1ABE-4865-8703-8DFC20211910"), "View Screenshot",
                                                                      "Allows user to edit data in the settings section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                      "Recorded Data/Applications");
        public static readonly IPrivilege ViewSmartCamera = new AccessPrivilege(new Guid("489ED7EA-DA7B-4651-9180-2155770818A7"), "View Smart Camera",
                                                                                "Allows user to edit data in the settings section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                "Recorded Data/Applications");
        public static readonly IPrivilege ViewApplications = new AccessPrivilege(new Guid("9AFB97BD-48AB-4061-8343-B2A29BFFD133"), "View Applications",
                                                                                 "Allows user to view application (program) data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                 "Recorded Data/Applications");
        /// <summary>
        /// Its display name and description match ViewApplications, but its Guid differs. It is a
        /// member of NavItemRecordedData and NavItemRecordedDataComputer.
        /// </summary>
        public static readonly IPrivilege ViewWebsite = new AccessPrivilege(new Guid("2A85A199-4C48-4b1f-A855-38B805B002E7"), "View Applications",
                                                                                 "Allows user to view application (program) data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                 "Recorded Data/Applications");
        /// <summary>
        /// This entry and the four after it (Email, Call, Photo, Website) are members of
        /// NavItemRecordedData and NavItemRecordedDataMobileDevice, but none of them is in
        /// NavItemRecordedDataMobileDeviceAdvanced.
        /// </summary>
        public static readonly IPrivilege ViewWebWatcherMobile = new AccessPrivilege(new Guid("BEF7C2C3-E746-43C2-8684-7FD759D3CE03"), "View WebWatcher Mobile",
                                                                                     "Allows user to view webwatcher mobile data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                     "Recorded Data/Applications");
        public static readonly IPrivilege ViewWebWatcherMobileEmail = new AccessPrivilege(new Guid("CD4DEAD1-086E-4B4C-80CA-8FCB35A928AC"), "View WebWatcher Mobile Email",
                                                                                          "Allows user to view webwatcher mobile data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                          "Recorded Data/Applications");
        public static readonly IPrivilege ViewWebWatcherMobileCall = new AccessPrivilege(new Guid("D3C6C943-7149-49B6-BE41-CA23CF9C876F"), "View WebWatcher Mobile Call",
                                                                                         "Allows user to view webwatcher mobile data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                         "Recorded Data/Applications");
        public static readonly IPrivilege ViewWebWatcherMobilePhoto = new AccessPrivilege(new Guid("41407635-9284-40F1-94C4-5B76038D70F5"), "View WebWatcher Mobile Photo",
                                                                                          "Allows user to view webwatcher mobile data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                          "Recorded Data/Applications");
        public static readonly IPrivilege ViewWebWatcherMobileWebsite = new AccessPrivilege(new Guid("D150D74A-97D5-4473-B655-426FD2859C23"), "View WebWatcher Mobile Website",
                                                                                          "Allows user to view webwatcher mobile data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                          "Recorded Data/Applications");
        /// <summary>
        /// Grouped under "Recorded Data/Printings". It is a member of NavItemRecordedData and
        /// NavItemRecordedDataComputer.
        /// </summary>
        public static readonly IPrivilege ViewPrinting = new AccessPrivilege(new Guid("26B08AB5-2616-4068-9262-323BDFEB9BB6"), "View Printing",
                                                                      "Allows user to edit data in the settings section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                      "Recorded Data/Printings");
        /// <summary>
        /// Grouped under "Recorded Data/FileActions". It belongs to both NavItemRecordedData and
        /// NavItemRecordedDataComputer.
        /// </summary>
        public static readonly IPrivilege ViewFileAction = new AccessPrivilege(new Guid("BD6DFE98-4D86-423C-91C6-68E21E948B80"), "View File Action",
                                                                      "Allows user to edit data in the settings section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                      "Recorded Data/FileActions");
        /// <summary>
        /// Grouped under its own path, "Recorded Data/LogonEvent". It belongs to both
        /// NavItemRecordedData and NavItemRecordedDataComputer.
        /// </summary>
        public static readonly IPrivilege ViewLogonEvent = new AccessPrivilege(new Guid("898811B1-FF3B-4476-A27A-3B63FD5125BE"), "View Logon Event",
                                                                      "Allows user to edit data in the settings section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                      "Recorded Data/LogonEvent");
        /// <summary>
        /// Shares the "Recorded Data/FileActions" grouping with ViewFileAction but has its own Guid
        /// and name.
        /// </summary>
        public static readonly IPrivilege ViewWebmailAttachment = new AccessPrivilege(new Guid("BADF37D5-F470-4BF7-8E67-918F088C900D"), "View Webmail Attachment",
                                                                      "Allows user to edit data in the settings section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                      "Recorded Data/FileActions");

        /// <summary>
        /// Appears in all three recorded-data queries that cover mobile entries:
        /// NavItemRecordedData, NavItemRecordedDataMobileDevice and
        /// NavItemRecordedDataMobileDeviceAdvanced.
        /// </summary>
        public static readonly IPrivilege ViewWebWatcherMobileApp = new AccessPrivilege(new Guid("AF7403EB-A78D-4A2D-9126-92769FDEF31B"), "View WebWatcher Mobile App",
                                                                                        "Allows user to view webwatcher mobile data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                        "Recorded Data/Applications");
        /// <summary>
        /// Like ViewWebWatcherMobileApp, it is listed in all three mobile-related navigation
        /// queries.
        /// </summary>
        public static readonly IPrivilege ViewWebWatcherMobileInstagram = new AccessPrivilege(new Guid("B9E55146-EFF1-4C62-84ED-5EB25E62551A"), "View WebWatcher Mobile Instagram",
                                                                                              "Allows user to view webwatcher mobile data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                              "Recorded Data/Applications");
        /// <summary>
        /// Listed in NavItemRecordedData and NavItemRecordedDataMobileDevice; unlike its
        /// neighbours, it is absent from NavItemRecordedDataMobileDeviceAdvanced.
        /// </summary>
        public static readonly IPrivilege ViewWebWatcherMobileSnapchat = new AccessPrivilege(new Guid("B43075AA-6566-4D18-8061-EFE94D2261EF"), "View WebWatcher Mobile Snapchat",
                                                                                             "Allows user to view webwatcher mobile data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                             "Recorded Data/Applications");
        /// <summary>
        /// Listed in all three mobile-related navigation queries, as is ViewWebWatcherMobileSkype
        /// below.
        /// </summary>
        public static readonly IPrivilege ViewWebWatcherMobileWhatsApp = new AccessPrivilege(new Guid("6F389608-DFD5-4115-AE55-51DBF1A82C0B"), "View WebWatcher Mobile WhatsApp",
                                                                                             "Allows user to view webwatcher mobile data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                             "Recorded Data/Applications");
        public static readonly IPrivilege ViewWebWatcherMobileSkype = new AccessPrivilege(new Guid("15AE81D6-3C3F-48CD-ADAC-8C8F8DDD539F"), "View WebWatcher Mobile Skype",
                                                                                             "Allows user to view webwatcher mobile data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                             "Recorded Data/Applications");
        /// <summary>
        /// Grouped under "Main/Activity Log". It is not part of any navigation query in this class.
        /// </summary>
        public static readonly IPrivilege ViewActivityLog = new AccessPrivilege(new Guid("82E7F8D4-7D2E-4869-99D8-65B7134B8457"), "View Activity Log",
                                               "Allows user to edit data in the settings section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                               "Main/Activity Log");

        /// <summary>
        /// Declared after ViewActivityLog but still above the navigation queries that list it,
        /// which is all the initializer order requires. It is in all three mobile-related queries.
        /// </summary>
        public static readonly IPrivilege ViewWebWatcherMobileDeletedTextMessage = new AccessPrivilege(new Guid("5F4CBBB0-4C60-447A-9AE7-9CD8444E7BDA"), "View WebWatcher Mobile Deleted Text Message",
                                                                                      "Allows user to view webwatcher mobile data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                      "Recorded Data/Applications");

        /// <summary>
        /// This entry and the three after it (Tinder, Viber, Facebook) are members of
        /// NavItemRecordedData, NavItemRecordedDataMobileDevice and
        /// NavItemRecordedDataMobileDeviceAdvanced.
        /// </summary>
        public static readonly IPrivilege ViewWebWatcherMobileKik = new AccessPrivilege(new Guid("F7F9CE72-4CB7-4FB4-9A19-2A41A5D51E8E"), "View WebWatcher Mobile Kik",
                                                                                             "Allows user to view webwatcher mobile data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                             "Recorded Data/Applications");

        public static readonly IPrivilege ViewWebWatcherMobileTinder = new AccessPrivilege(new Guid("1304EB6A-EC07-45B2-8420-6D394541B8D1"), "View WebWatcher Mobile Tinder",
                                                                                             "Allows user to view webwatcher mobile data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                             "Recorded Data/Applications");

        public static readonly IPrivilege ViewWebWatcherMobileViber = new AccessPrivilege(new Guid("CC66A390-5843-498D-A5C6-A36B37DDB15C"), "View WebWatcher Mobile Viber",
                                                                                             "Allows user to view webwatcher mobile data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                             "Recorded Data/Applications");

        public static readonly IPrivilege ViewWebWatcherMobileFacebook = new AccessPrivilege(new Guid("F753BC04-98C0-4DAE-A44A-B032D3153431"), "View WebWatcher Mobile Facebook",
                                                                                             "Allows user to view webwatcher mobile data in the recorded data section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                             "Recorded Data/Applications");


        /// <summary>
        /// Superseded by AllPrivileges and grouped with the other Edit entries under "Data
        /// Access/Settings".
        /// </summary>
        public static readonly IPrivilege EditSearch = new AccessPrivilege(new Guid("89B4B23C-2C12-4acc-9892-35177959561B"), "Edit Search",
                                                                           "Allows user to edit data in the settings section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                           "Data Access/Settings", new[] { new SupersededBy(new[] { AllPrivileges }) });
        /// <summary>
        /// ViewReports names this entry in its SupersededBy rule, so it must be initialized before
        /// ViewReports.
        /// </summary>
        public static readonly IPrivilege EditReports = new AccessPrivilege(new Guid("E2AB8E46-F721-41f9-BC45-187FC11F528D"), "Edit Reports",
                                   "Allows user to edit data in the settings section", string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                   "Data Access/Settings", new[] { new SupersededBy(new[] { AllPrivileges }) });




        /// <summary>
        /// The first entry with the "General,LaptopCop" category. It is grouped under "Data
        /// Access/Settings".
        /// </summary>
        public static readonly IPrivilege iCloudPrivilege = new AccessPrivilege(new Guid("AA049E30-AFA8-4325-A816-19AE757A6B7A"), "View iCloud",
                                                                 "Access to iCloud", string.Format("{0},{1}", Catagories.General, Catagories.LaptopCop), "Data Access/Settings");

        /// <summary>
        /// Displayed as "View Geolocate" despite the field name. It is one of the two members of
        /// NavItemDashboard.
        /// </summary>
        public static readonly IPrivilege ViewDashboard = new AccessPrivilege(new Guid("D63AFF60-58B9-43ff-A653-062BA64CFC0D"), "View Geolocate",
                                                                 "Access to geolocate", string.Format("{0},{1}", Catagories.General, Catagories.LaptopCop), "Data Access/Settings");

        /// <summary>
        /// The second member of NavItemDashboard. Its text fields match ViewDashboard, so only the
        /// Guid and field name distinguish them.
        /// </summary>
        public static readonly IPrivilege ViewDashboardUpSell = new AccessPrivilege(new Guid("D37A46D2-29CB-40df-A94B-5500D297B43A"), "View Geolocate",
                                                         "Access to geolocate", string.Format("{0},{1}", Catagories.General, Catagories.LaptopCop), "Data Access/Settings");

        /// <summary>
        /// Another entry with the "View Geolocate" text. No other entry here refers to it.
        /// </summary>
        public static readonly IPrivilege DataTypeSummary = new AccessPrivilege(new Guid("FA008301-3B2E-4D59-9F4C-94DD36C15D0E"), "View Geolocate",
                                                                 "Access to geolocate", string.Format("{0},{1}", Catagories.General, Catagories.LaptopCop), "Data Access/Settings");

        /// <summary>
        /// Uses General alone as its category and "NA" as its grouping, unlike the
        /// LaptopCop-category entries around it.
        /// </summary>
        public static readonly IPrivilege ViewENotify = new AccessPrivilege(new Guid("5A18737E-6648-4986-B65A-49C629E08260"), "View E-Notify",
                                               "Access to E-Notify", Catagories.General, "NA");

        /// <summary>
        /// Shares its description with ViewENotify but has its own name and Guid.
        /// </summary>
        public static readonly IPrivilege ViewENotifySettings = new AccessPrivilege(new Guid("E240A24E-19A5-4B14-B531-FE7BC7765AB3"), "View E-Notify Settings",
                                               "Access to E-Notify", Catagories.General, "NA");

        /// <summary>
        /// Paired with LapTopCopPrivilege in the ViewLaptopCop query, so it must precede that
        /// query.
        /// </summary>
        public static readonly IPrivilege ViewLaptopCopUpsell = new AccessPrivilege(new Guid("3593E965-B5DC-4532-A42C-CC1D8198289C"), "View Geolocate",
                                                 "Access to geolocate", string.Format("{0},{1}", Catagories.General, Catagories.LaptopCop), "Data Access/Settings");

        /// <summary>
        /// A member of NavItemRecordedData and NavItemRecordedDataComputer. The mobile queries use
        /// ViewLocation or ViewLocationiOS instead.
        /// </summary>
        public static readonly IPrivilege ViewGeolocate = new AccessPrivilege(new Guid("C73BB1AD-7FF1-43d4-B03D-CB978421FC9B"), "View Geolocate",
                                                                                     "Access to geolocate", string.Format("{0},{1}", Catagories.General, Catagories.LaptopCop), "Data Access/Settings");

        /// <summary>
        /// Shares its category, grouping and description text with the geolocate entries. Only its
        /// name, "View Delete", and its Guid are its own.
        /// </summary>
        public static readonly IPrivilege ViewDeleteFileRequest = new AccessPrivilege(new Guid("9C1D9ACC-0FCD-4418-BB4F-0DF68C97E1CB"), "View Delete",
                                                                 "Access to geolocate", string.Format("{0},{1}", Catagories.General, Catagories.LaptopCop), "Data Access/Settings");

        /// <summary>
        /// Built the same way as ViewDeleteFileRequest, with the display name "View Recieve".
        /// </summary>
        public static readonly IPrivilege ViewRecieveFileRequest = new AccessPrivilege(new Guid("4404BC6E-BCDD-424e-8EC4-A5540E842124"), "View Recieve",
                                                                 "Access to geolocate", string.Format("{0},{1}", Catagories.General, Catagories.LaptopCop), "Data Access/Settings");

        /// <summary>
        /// Displayed as "View recovery". Several entries below reuse that same display name.
        /// </summary>
        public static readonly IPrivilege ViewLaptopRecovery = new AccessPrivilege(new Guid("8D76A7B7-AF3C-43a7-B7AE-F083D5DABD9F"), "View recovery",
                                                                                    "Access to geolocate", string.Format("{0},{1}", Catagories.General, Catagories.LaptopCop), "Data Access/Settings");

        /// <summary>
        /// Displayed as "View recovery", the same as ViewLaptopRecovery; only the Guid separates
        /// them.
        /// </summary>
        public static readonly IPrivilege ViewMoniterControl = new AccessPrivilege(new Guid("81FDB192-697C-4d09-B212-DF7AE29FA79C"), "View recovery",
                                                                                    "Access to geolocate", string.Format("{0},{1}", Catagories.General, Catagories.LaptopCop), "Data Access/Settings");

        /// <summary>
        /// An AccessQuery declared among the plain entries, built from LapTopCopPrivilege and
        /// ViewLaptopCopUpsell, which both appear above it. Its fourth text value is the lower-case
        /// "na", whereas the other queries pass "NA" or "navbar".
        /// </summary>
        public static readonly IPrivilege ViewLaptopCop = new AccessQuery(
                                                                        new Guid("C95BB810-75E1-4209-BB4B-AA2B17D2D832"),
                                                                        "LTC",
                                                                        "LTC",
                                                                        "na",
                                                                        AccessQuery.BitwiseOperator.Or,
                                                                        new[] { LapTopCopPrivilege, ViewLaptopCopUpsell });

        /// <summary>
        /// Named in DLPOverrideSelf's SupersededBy rule, so it must come first.
        /// </summary>
        public static readonly IPrivilege DLPOverrideManager = new AccessPrivilege(new Guid("16AD839C-7667-4ed3-8ECD-46C0736EF618"), "View recovery",
                                                            "Access to geolocate", string.Format("{0},{1}", Catagories.General, Catagories.LaptopCop), "Data Access/Settings");

        /// <summary>
        /// The only SupersededBy rule here that does not include AllPrivileges; it names
        /// DLPOverrideManager alone.
        /// </summary>
        public static readonly IPrivilege DLPOverrideSelf = new AccessPrivilege(new Guid("6E1A304D-42FA-40e1-B788-231A61502F0F"), "View recovery",
                                                            "Access to geolocate", string.Format("{0},{1}", Catagories.General, Catagories.LaptopCop), "Data Access/Settings", new[] { new SupersededBy(new[] { DLPOverrideManager }) });

        /// <summary>
        /// Unlike the two DLP override entries above it, the category is General alone. The
        /// grouping is "Data Access/Settings".
        /// </summary>
        public static readonly IPrivilege DLPEditPolicy = new AccessPrivilege(new Guid("40D2CB21-A9A6-4d4e-AC8E-89D9991B3D6F"), "View recovery",
                                                                              "Access to geolocate", Catagories.General, "Data Access/Settings");

        /// <summary>
        /// Listed only in NavItemRecordedDataMobileDevice among the navigation queries.
        /// </summary>
        public static readonly IPrivilege ViewWebWatcherMobileUpsell = new AccessPrivilege(new Guid("7A8E5353-019D-4A1D-B374-57DCD88F6ACB"), "View WebWatcher Mobile Upsell",
                                                                              "Access to WebWatcher Mobile", string.Format("{0},{1}", Catagories.General, Catagories.Data), "Recorded Data/Applications");

        /// <summary>
        /// Grouped under "Recorded Data/Applications" with the "General,Data" category. No query
        /// here lists it.
        /// </summary>
        public static readonly IPrivilege ViewMobileMonitorUpsell = new AccessPrivilege(new Guid("04AB103D-836F-4FE5-94C5-C7F0CE08C9ED"), "View Mobile Monitor Upsell",
                                                                              "Access to Mobile Monitor", string.Format("{0},{1}", Catagories.General, Catagories.Data), "Recorded Data/Applications");

        /// <summary>
        /// Carries the "General,LaptopCop" category yet is a member of
        /// NavItemRecordedDataMobileDevice.
        /// </summary>
        public static readonly IPrivilege ViewLocation = new AccessPrivilege(new Guid("03B18293-65A8-4607-A168-EF3DDABF8A2B"), "View Location",
                                                                              "Access to Location", string.Format("{0},{1}", Catagories.General, Catagories.LaptopCop), "Data Access/Settings");

        /// <summary>
        /// Has the same name and description as ViewLocation. It is a member only of
        /// NavItemRecordedDataMobileDeviceAdvanced, which lists it in place of ViewLocation.
        /// </summary>
        public static readonly IPrivilege ViewLocationiOS = new AccessPrivilege(new Guid("68A61896-1093-4CA2-96C0-62CB1ADBA0EE"), "View Location",
                                                                              "Access to Location", string.Format("{0},{1}", Catagories.General, Catagories.LaptopCop), "Data Access/Settings");

        /// <summary>
        /// Grouped under "Recorded Data/Applications" with the "General,Data" category.
        /// </summary>
        public static readonly IPrivilege ViewWebWatcherMobileFiltering = new AccessPrivilege(new Guid("B45F700F-2125-4ACB-9181-DCF9ADAD9A6E"), "View WebWatcher Mobile Filtering",
                                                                              "Access to WebWatcher Mobile Filtering", string.Format("{0},{1}", Catagories.General, Catagories.Data), "Recorded Data/Applications");

        /// <summary>
        /// Uses the same category and grouping as the mobile recorded-data entries.
        /// </summary>
        public static readonly IPrivilege ViewSonarMDMiOS = new AccessPrivilege(new Guid("195D824A-A409-48A9-BE22-3772BF0C4133"), "View SONAR MDM for iOS",
                                                                              "Access to SONAR MDM for iOS", string.Format("{0},{1}", Catagories.General, Catagories.Data), "Recorded Data/Applications");

        /// <summary>
        /// Uses the same "General,Data" category and "Recorded Data/Applications" grouping as the
        /// other upsell entries.
        /// </summary>
        public static readonly IPrivilege ViewSmartCameraUpsell = new AccessPrivilege(new Guid("82C83AD6-D7F5-4bbe-83C9-4AFA173C5634"), "View Smart Camera Upsell",
                                                                              "Access to Smart Camera", string.Format("{0},{1}", Catagories.General, Catagories.Data), "Recorded Data/Applications");

        /// <summary>
        /// Uses the "General,LaptopCop" category. It is not a member of any package query.
        /// </summary>
        public static readonly IPrivilege SonarEnterprisePrivilege = new AccessPrivilege(new Guid("E0DB3A12-B337-4DBF-83BE-A2437E1522AE"), "Sonar Enterprise",
                                                                             "Access to Sonar Enterprise features", string.Format("{0},{1}", Catagories.General, Catagories.LaptopCop), "Data Access/Settings");
        /// <summary>
        /// The smallest package query: SonarPrivilege or WebwatcherPremPrivilege. Both members also
        /// appear in PrimaryPackageAccessQuery and BasePackageAccessQuery. It shares the name
        /// "Dashboard Access" and its description with the other package queries, so the Guid
        /// distinguishes them.
        /// </summary>
        [HidePrivilege]
        public static readonly IPrivilege PremiumPackageAccessQuery = new AccessQuery(
                                                                        new Guid("799EC550-BF6A-4e34-9CD3-93E33F37A14B"),
                                                                        "Dashboard Access",
                                                                        "Gives Access to Dashboard",
                                                                        "NA",
                                                                        AccessQuery.BitwiseOperator.Or,
                                                                        new[] { SonarPrivilege, WebwatcherPremPrivilege });

        /// <summary>
        /// Holds Premium's two members plus WebwatcherPrivilege and BlockSmartPrivilege, four in
        /// all.
        /// </summary>
        public static readonly IPrivilege PrimaryPackageAccessQuery = new AccessQuery(
                                                                        new Guid("375AA02B-7009-47ad-B1FC-452154641674"),
                                                                        "Dashboard Access",
                                                                        "Gives Access to Dashboard",
                                                                        "NA",
                                                                        AccessQuery.BitwiseOperator.Or,
                                                                        new[] { SonarPrivilege, WebwatcherPremPrivilege, WebwatcherPrivilege, BlockSmartPrivilege });

        /// <summary>
        /// Holds SonarPrivilege, WebwatcherPremPrivilege, WebwatcherPrivilege, LapTopCopPrivilege
        /// and DLPPrivilege. It includes all of Premium's members but not BlockSmartPrivilege, so
        /// Primary is not contained in it.
        /// </summary>
        public static readonly IPrivilege BasePackageAccessQuery = new AccessQuery(
                                                                        new Guid("D539878A-8F3B-4d9c-AB72-A38E33CB5D11"),
                                                                        "Dashboard Access",
                                                                        "Gives Access to Dashboard",
                                                                        "NA",
                                                                        AccessQuery.BitwiseOperator.Or,
                                                                        new[] { SonarPrivilege, WebwatcherPremPrivilege, WebwatcherPrivilege, LapTopCopPrivilege, DLPPrivilege });

        /// <summary>
        /// Its two members, WebwatcherPrivilege and LapTopCopPrivilege, are both also members of
        /// BasePackageAccessQuery.
        /// </summary>
        public static readonly IPrivilege ConsumerPackageAccessQuery = new AccessQuery(
                                                                        new Guid("D6660453-8692-4572-A317-F1B2372253C9"),
                                                                        "Dashboard Access",
                                                                        "Gives Access to Dashboard",
                                                                        "NA",
                                                                        AccessQuery.BitwiseOperator.Or,
                                                                        new[] { WebwatcherPrivilege, LapTopCopPrivilege });

        /// <summary>
        /// Mixes plain entries with a nested query. Expanded, it reaches six plain entries:
        /// SonarPrivilege and DLPPrivilege directly, TrialAccountPrivilege through
        /// TrialOrDemoAccount, and the three test-drive entries through TestDriveAccountPrivilege.
        /// </summary>
        public static readonly IPrivilege NonConsumerPackageAccessQuery = new AccessQuery(
                                                                        new Guid("156E29F1-C1AA-4a24-9AA3-A684805710DC"),
                                                                        "Dashboard Access",
                                                                        "Gives Access to Dashboard",
                                                                        "NA",
                                                                        AccessQuery.BitwiseOperator.Or,
                                                                        new[] { SonarPrivilege, DLPPrivilege, TrialOrDemoAccount });

        /// <summary>
        /// Category General alone, grouped under "Store".
        /// </summary>
        public static readonly IPrivilege ViewStorelink = new AccessPrivilege(new Guid("2B2F9446-C66B-48F6-AC63-D61E69CFC942"), "View Store",
                                                                              "Allows user to view WebStore link", Catagories.General, "Store");

        /// <summary>
        /// This entry and the two guide entries after it share the "Help" grouping and the bare
        /// General category, and none of them has a rule array.
        /// </summary>
        public static readonly IPrivilege ViewSonarUserGuide = new AccessPrivilege(new Guid("6C915DB7-0E2A-49D3-B6C6-75D73FFD0205"), "View Sonar Guide",
                                                                              "Allows user with sonar license to view sonar guide", Catagories.General, "Help");

        public static readonly IPrivilege ViewEMGuide = new AccessPrivilege(new Guid("FE04F57C-0269-4A15-810E-38172CF7BB2C"), "View EM Guide",
                                                                              "Allows partner customers with sonar license to view EM guide", Catagories.General, "Help");

        public static readonly IPrivilege ViewWFGuide = new AccessPrivilege(new Guid("8425D024-C2FE-4E27-B3C7-DA47372BBAB1"), "View WF Guide",
                                                                              "Allows user with only WF license to view WF guide", Catagories.General, "Help");

        /// <summary>
        /// The SupersededBy rule holds two privileges in one array, AllPrivileges and EditReports,
        /// rather than two separate rules. Both must be declared above this line.
        /// </summary>
        public static readonly IPrivilege ViewReports = new AccessPrivilege(new Guid("67F2A177-B67E-42ba-9267-A8982799FC4B"), "Show Reports Menu",
                                                                            "Displays the Reports Menu item on the main navigation bar.",
                                                                            string.Format("{0},{1}", Catagories.General, Catagories.Data), "Menu Items/Main",
                                                                            new[] { new SupersededBy(new[] { AllPrivileges, EditReports }) });
        /// <summary>
        /// Follows the same pattern as ViewReports, pairing AllPrivileges with EditRecordedData in
        /// a single SupersededBy rule.
        /// </summary>
        public static readonly IPrivilege ViewRecordedData = new AccessPrivilege(new Guid("3DF5FE5A-0C04-4770-9789-061F45363BC6"),
                                                                                 "Show Recorded Data Menu", "Displays the Recorded Data Menu item on the main navigation bar.",
                                                                                  string.Format("{0},{1}", Catagories.General, Catagories.Data), "Menu Items/Main",
                                                                                 new[] { new SupersededBy(new[] { AllPrivileges, EditRecordedData }) });
        /// <summary>
        /// Displayed as "Show Category Menu". It is superseded by AllPrivileges or EditFavorites,
        /// the entry displayed as "Edit Categories".
        /// </summary>
        public static readonly IPrivilege ViewFavorites = new AccessPrivilege(new Guid("999C8359-3641-426e-A64F-89811EB83419"),
                                                                              "Show Category Menu", "Displays the Favorites Menu item on the main navigation bar.",
                                                                               string.Format("{0},{1}", Catagories.General, Catagories.Data), "Menu Items/Main",
                                                                              new[] { new SupersededBy(new[] { AllPrivileges, EditFavorites }) });
        /// <summary>
        /// The only "Menu Items/Main" entry without a SupersededBy rule.
        /// </summary>
        public static readonly IPrivilege ViewSearch = new AccessPrivilege(new Guid("8EFCFBEB-3401-4943-B3F3-3F8B97BDDA7D"),
                                                                           "Show Search Menu", "Displays the Search Menu item on the main navigation bar.",
                                                                           string.Format("{0},{1}", Catagories.General, Catagories.Data), "Menu Items/Main");
        /// <summary>
        /// Its SupersededBy rule pairs AllPrivileges with EditSettings.
        /// </summary>
        public static readonly IPrivilege ViewSettings = new AccessPrivilege(new Guid("F3A1D0B5-FD5F-4ca9-8EA2-8EAD688C35E7"),
                                                                             "Show Settings Menu", "Displays the Settings Menu item on the main navigation bar.",
                                                                             string.Format("{0},{1}", Catagories.General, Catagories.Data), "Menu Items/Main",
                                                                             new[] { new SupersededBy(new[] { AllPrivileges, EditSettings }) });
        /// <summary>
        /// Category General alone, grouped under "Recorded Data/Menu". It has no rule array.
        /// </summary>
        public static readonly IPrivilege ViewExport = new AccessPrivilege(new Guid("021A3CE0-8317-486e-A2EC-618007DB72CC"),
                                                                          "Show Export Data Menu Item", "Displays the export Menu items on the recorded data navigation bar.",
                                                                          Catagories.General, "Recorded Data/Menu");

        /// <summary>
        /// A detail-level entry grouped under "Recorded Data/items". It is separate from ViewEmail,
        /// which the navigation queries use.
        /// </summary>
        public static readonly IPrivilege ViewEmailDetail = new AccessPrivilege(new Guid("9373596B-87E8-46a8-83A8-3D766BD637A3"), "Show Email Data Details",
                                                                          "Displays Email Data Details.",
                                                                          string.Format("{0},{1}", Catagories.General, Catagories.Data), "Recorded Data/items",
                                                                          new[] { new SupersededBy(new[] { AllPrivileges}) });
        /// <summary>
        /// The detail counterpart of ViewIM, grouped under "Recorded Data/items" and superseded by
        /// AllPrivileges.
        /// </summary>
        public static readonly IPrivilege ViewIMDetail = new AccessPrivilege(new Guid("36067586-88C0-44d6-A6F4-02E635A2985B"),
                                                                          "Show IM DAta details", "Displays IM Data Details.",
                                                                          string.Format("{0},{1}", Catagories.General, Catagories.Data), "Recorded Data/items",
                                                                          new[] { new SupersededBy(new[] { AllPrivileges }) });
        /// <summary>
        /// Grouped under "Menu Items/Help" rather than "Menu Items/Main", and superseded by
        /// AllPrivileges.
        /// </summary>
        public static readonly IPrivilege ViewHelp = new AccessPrivilege(new Guid("8B4BE178-C5EA-4107-B9A5-73D33A8CA020"),
                                                                          "Show Help", "Displays Help Menu.",
                                                                          string.Format("{0},{1}", Catagories.General, Catagories.Data), "Menu Items/Help",
                                                                          new[] { new SupersededBy(new[] { AllPrivileges }) });
        /// <summary>
        /// Grouped under "Controls". It is called with five arguments, so it has no rule array.
        /// </summary>
        public static readonly IPrivilege ViewUsageStatistics = new AccessPrivilege(new Guid("4ECCB844-D80F-443f-8640-06C43137B6DD"),
                                                                                    "Show usage statistics", "Displays usage statistics",
                                                                                    string.Format("{0},{1}", Catagories.General, Catagories.Data),
                                                                                    "Controls");


        /// <summary>
        /// Passes "navbar" as its fourth text value, as every NavItem query does. Its two members
        /// are ViewDashboard and ViewDashboardUpSell.
        /// </summary>
        [HidePrivilege]
        public static readonly IPrivilege NavItemDashboard = new AccessQuery(
                                                                        new Guid("37EA32BD-A784-4f04-A384-8B01B9068391"),
                                                                        "Show Dashboard",
                                                                        "navbar Item",
                                                                        "navbar",
                                                                        AccessQuery.BitwiseOperator.Or,
                                                                        new[] { ViewDashboard, ViewDashboardUpSell });

        /// <summary>
        /// Lists 24 entries: the computer recorded-data views, most of the mobile views and
        /// ViewGeolocate. ViewWebWatcherMobileUpsell, ViewLocation and ViewLocationiOS are not
        /// among them.
        /// </summary>
        [HidePrivilege]
        public static readonly IPrivilege NavItemRecordedData = new AccessQuery(
                                                                        new Guid("EE1D5AB8-9A49-4b69-A6A0-BD5124F56294"),
                                                                        "Show Recorded Data",
                                                                        "navbar Item",
                                                                        "navbar",
                                                                        AccessQuery.BitwiseOperator.Or,
                                                                        new[]
                                                                            {
                                                                                ViewEmail, ViewIM, ViewScreenshot, ViewPrinting, ViewFileAction, ViewLogonEvent, ViewWebsite,
                                                                                ViewKeystroke, ViewWebWatcherMobile, ViewWebWatcherMobileEmail, ViewWebWatcherMobileCall, ViewWebWatcherMobilePhoto, ViewWebWatcherMobileWebsite,
                                                                                ViewWebWatcherMobileApp
                                                                                , ViewWebWatcherMobileInstagram, ViewWebWatcherMobileSnapchat, ViewWebWatcherMobileWhatsApp, ViewWebWatcherMobileSkype
                                                                                , ViewWebWatcherMobileDeletedTextMessage, ViewWebWatcherMobileKik, ViewWebWatcherMobileTinder, ViewWebWatcherMobileViber,
                                                                                ViewWebWatcherMobileFacebook, ViewGeolocate
                                                                            });

        /// <summary>
        /// Lists nine entries, and every one of them also appears in NavItemRecordedData.
        /// </summary>
        [HidePrivilege]
        public static readonly IPrivilege NavItemRecordedDataComputer = new AccessQuery(
                                                                        new Guid("EE85135B-75E7-477F-990A-BFC6ADE8088A"),
                                                                        "Show Recorded Data - Computer",
                                                                        "navbar Item",
                                                                        "navbar",
                                                                        AccessQuery.BitwiseOperator.Or,
                                                                        new[] { ViewEmail, ViewIM, ViewScreenshot, ViewWebsite, ViewKeystroke, ViewGeolocate, ViewPrinting, ViewFileAction, ViewLogonEvent });

        /// <summary>
        /// Lists 17 entries. Fifteen of them are shared with NavItemRecordedData; the other two are
        /// ViewWebWatcherMobileUpsell and ViewLocation.
        /// </summary>
        [HidePrivilege]
        public static readonly IPrivilege NavItemRecordedDataMobileDevice = new AccessQuery(
                                                                        new Guid("73305A3A-FA35-4502-BD2A-35F5E9919544"),
                                                                        "Show Recorded Data - Mobile Device",
                                                                        "navbar Item",
                                                                        "navbar",
                                                                        AccessQuery.BitwiseOperator.Or,
                                                                        new[]
                                                                            {
                                                                                ViewWebWatcherMobile, ViewWebWatcherMobileEmail, ViewWebWatcherMobileUpsell, ViewWebWatcherMobileCall, ViewWebWatcherMobilePhoto, ViewWebWatcherMobileWebsite,
                                                                                ViewWebWatcherMobileApp, ViewLocation
                                                                                , ViewWebWatcherMobileInstagram, ViewWebWatcherMobileSnapchat, ViewWebWatcherMobileWhatsApp, ViewWebWatcherMobileSkype
                                                                                , ViewWebWatcherMobileDeletedTextMessage, ViewWebWatcherMobileKik, ViewWebWatcherMobileTinder, ViewWebWatcherMobileViber,
                                                                                ViewWebWatcherMobileFacebook
                                                                            });

        /// <summary>
        /// Has the same display name as NavItemRecordedDataMobileDevice. Its ten members include
        /// nine that the other mobile query also lists, plus ViewLocationiOS in place of
        /// ViewLocation. It omits ViewWebWatcherMobile, its Email, Call, Photo and Website entries,
        /// ViewWebWatcherMobileUpsell and ViewWebWatcherMobileSnapchat.
        /// </summary>
        [HidePrivilege]
        public static readonly IPrivilege NavItemRecordedDataMobileDeviceAdvanced = new AccessQuery(
                                                                        new Guid("ED152F71-BE88-47D6-A9A3-2A96FAD49F76"),
                                                                        "Show Recorded Data - Mobile Device",
                                                                        "navbar Item",
                                                                        "navbar",
                                                                        AccessQuery.BitwiseOperator.Or,
                                                                        new[]
                                                                            {ViewWebWatcherMobileApp, ViewLocationiOS,ViewWebWatcherMobileInstagram, ViewWebWatcherMobileWhatsApp, ViewWebWatcherMobileSkype, ViewWebWatcherMobileDeletedTextMessage, ViewWebWatcherMobileKik, ViewWebWatcherMobileTinder, ViewWebWatcherMobileViber, ViewWebWatcherMobileFacebook
                                                                            });
    }
}
