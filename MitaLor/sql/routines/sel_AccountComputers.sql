-- sel_AccountComputers: the account's computers with group name; optionally one group (@GroupId), only
-- LaptopCop computers (@LaptopCopOnly = 1), and most recently checked-in first (@SortByActiveComputer = 1).
CREATE OR REPLACE PROCEDURE dbo.sel_accountcomputers(
    p_accountid int,
    p_groupid int DEFAULT NULL,
    p_laptopcoponly boolean DEFAULT NULL,
    p_sortbyactivecomputer boolean DEFAULT false,
    INOUT rs_computers refcursor DEFAULT NULL)
LANGUAGE plpgsql AS $$
BEGIN
  OPEN rs_computers FOR
  SELECT c.computerid AS "ComputerId", c.computername AS "ComputerName", c.computeralias AS "ComputerAlias",
         c.groupid AS "GroupId", g.groupname AS "GroupName", c.domainid AS "DomainId",
         c.softwareversion AS "SoftwareVersion", c.osversion AS "OsVersion", c.utcoffset AS "UtcOffset",
         c.createtimestamp AS "CreateTimestamp", c.ipaddress AS "IPAddress",
         c.ipaddressaltertimestamp AS "IPAddressAlterTimestamp", c.securityidentifier AS "SecurityIdentifier",
         c.guid AS "Guid", c.altertimestamp AS "AlterTimestamp", c.computerstolentimestamp AS "ComputerStolenTimestamp",
         c.autoupdateenabled AS "AutoUpdateEnabled", c.systemvolumeguid AS "SystemVolumeGuid",
         c.macaddress AS "MacAddress", c.directorysid AS "DirectorySid", c.computertypeid AS "ComputerTypeId",
         c.upgradelicenseid AS "UpgradeLicenseId", c.status AS "Status", c.clienttypeid AS "ClientTypeId",
         c.isuupassigned AS "IsUUPAssigned", c.isenotifyassigned AS "IsENotifyAssigned",
         c.lastcheckintimestamp AS "LastCheckInTimestamp", c.licensetypes AS "LicenseTypes",
         c.isgeolocateassigned AS "IsGeolocateAssigned", c.ios9backuprequesttimestamp AS "iOS9BackupRequestTimestamp",
         c.ios9geolocaterequesttimestamp AS "iOS9GeolocateRequestTimestamp",
         c.showdeviceadministratorwarning AS "ShowDeviceAdministratorWarning", c.imazing AS "iMazing",
         c.laptopcopschedule AS "LaptopCopSchedule", c.laptopcoplastscan AS "LaptopCopLastScan",
         c.laptopcopfiles AS "LaptopCopFiles", c.laptopcopfolders AS "LaptopCopFolders",
         c.islaptopcop AS "IsLaptopCop", c.isreportedstolen AS "IsReportedStolen",
         c.externalcredentialid AS "ExternalCredentialId"
    FROM dbo.computer c
    LEFT JOIN dbo.groups g ON g.groupid = c.groupid
   WHERE c.accountid = p_accountid
     AND (p_groupid IS NULL OR p_groupid <= 0 OR c.groupid = p_groupid)
     AND (p_laptopcoponly IS NOT TRUE OR c.islaptopcop)
   ORDER BY CASE WHEN p_sortbyactivecomputer THEN c.lastcheckintimestamp END DESC NULLS LAST,
            lower(c.computername), c.computerid;
END $$;
