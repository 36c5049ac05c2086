/*
 * Wraps SQL Server stored procedures for accounts, their computers, logons, groups, licenses,
 * settings and per-user or per-account flags as static methods. Each method builds a SqlCommand,
 * binds typed parameters, executes it and maps the outcome into entities or plain values. Every
 * method that builds a command opens its own SqlConnection in a using block, and the class holds
 * no fields, so calls share no state. Results arrive as rows streamed from a SqlDataReader, as
 * rows buffered into a DataSet by a SqlDataAdapter, or as output and return-value parameters read
 * after execution.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using Priretia.Entities.MetaData;
using Priretia.Entities;
using Priretia.Entities.Account;
using Priretia.Entities.Core;
using Microsoft.ApplicationBlocks.Data;
using Newtonsoft.Json;
using Priretia.Entities.Settings;
using User = Priretia.Entities.User;

namespace MitaLor
{
    /// <summary>
    /// Static-only holder for the stored-procedure calls. It declares no fields, so an instance
    /// would carry nothing and callers use the type name directly.
    /// </summary>
    public class Account
    {
        /// <summary>
        /// Gets the enum values whose bits are set in an int value
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static IEnumerable<T> Split<T>(int value)
        {
            // Walks every declared value of T and yields those that share at least one bit with
            // value. As an iterator it does no work until the result is enumerated, which in this
            // class happens in the ToList call of GetAccountComputers.
            foreach (var x in Enum.GetValues(typeof(T)))
            {
                // The double cast through object unboxes the enum value as int. T must therefore
                // be an enum type, since Enum.GetValues rejects anything else, and its underlying
                // type must be int, or the unboxing throws InvalidCastException.
                var temp = (int)(object)((T)x);
                // Any overlap counts, not full containment. With members 1, 2, 3 and 4, value 5
                // yields 1, 3 and 4, because 3 shares bit 1 with 5. A member equal to 0 can never
                // pass this test, and value 0 yields nothing.
                if ((temp & value) != 0)
                {
                    yield return (T) x;
                }
            }
        }

        #region StoredProcedures

        /// <summary>
        /// Gets the computers, users or both of a group
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="groupId"></param>
        /// <param name="entityType"></param>
        /// <returns></returns>
        public static List<Entity> GetMembers(int accountId, int groupId, EntityType entityType)
        {
            // Starts empty, so an EntityType outside the three cases below returns an empty list
            // rather than null.
            List<Entity> entities = new List<Entity>();
            switch (entityType)
            {
                case EntityType.Computer:
                    // groupId converts to int? here. GetAccountComputers adds @GroupId only when
                    // it is above 0, so a groupId of 0 or below returns every computer of the
                    // account rather than an empty group.
                    entities = GetAccountComputersAsEntityList(accountId, groupId);
                    break;
                case EntityType.User:
                    // Unlike the computer path, GetGroupLogons binds groupId as @FilteredGroupId
                    // whatever its value, so 0 or a negative id is sent as is rather than dropped.
                    entities = GetGroupLogons(accountId, groupId);
                    break;
                case EntityType.Group:
                    // For Group, two separate queries run on two connections one after the other.
                    // Their lists are concatenated with computers first and users second, and no
                    // row is removed if the two lists overlap.
                    entities.AddRange(GetAccountComputersAsEntityList(accountId, groupId).ToArray());
                    entities.AddRange(GetGroupLogons(accountId, groupId).ToArray());
                    break;
            }
            return entities;
        }

        /// <summary>
        /// sel_AccountUsers
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public static List<Entity> GetGroupLogons(int accountId, int groupId)
        {
            // Reads sel_AccountUsers for an account, filtered by @FilteredGroupId, and turns every
            // row into an Entity typed User, including its alias and domain name.
            List<Entity> logons = new List<Entity>();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();
                // The inputs are bound by name through an array, so the names must match the
                // procedure's parameters. Their order in the array does not affect the call.
                SqlParameter[] parms = new SqlParameter[2];
                parms[0] = new SqlParameter("@AccountId", SqlDbType.Int);
                parms[0].Value = accountId;
                parms[1] = new SqlParameter("@FilteredGroupId", SqlDbType.Int);
                parms[1].Value = groupId;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_AccountUsers";
                command.Parameters.AddRange(parms);
                // Open comes after the command is set up and before ExecuteReader, which throws on
                // a closed connection.
                conn.Open();

                SqlDataReader reader = command.ExecuteReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        Entity user = new Entity();
                        user.Type = EntityType.User;
                        // Id and GroupId go through int.Parse on the column text, so both columns
                        // must hold non-null integers. A NULL turns into empty text, and int.Parse
                        // throws FormatException on it.
                        user.Id = int.Parse(reader["ItemID"].ToString());
                        user.Name = reader["ItemName"].ToString();
                        // Text columns use ToString, so a NULL alias, name or domain comes back as
                        // an empty string rather than null.
                        user.EntityAlias = reader["ItemAlias"].ToString();
                        user.GroupId = int.Parse(reader["GroupId"].ToString());
                        user.DomainName = reader["DomainName"].ToString();
                        logons.Add(user);
                    }
                }
                // Closing here also ends the open reader, whose rows have all been consumed by
                // now; the using block would release the connection in any case.
                conn.Close();
            }
            return logons;
        }

        /// <summary>
        /// sel_AccountLogons3
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="limitingGroupId"></param>
        /// <returns></returns>
        public static List<Logon> GetAccountLogonsGroup(int accountId, int limitingGroupId)
        {
            // Buffers sel_AccountLogons3 into a DataSet and maps its first table into Logon
            // objects. The adapter opens and closes the connection itself, which is why this
            // method has no Open call.
            List<Logon> logons = new List<Logon>();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();

                command.Parameters.Add("@AccountId", SqlDbType.Int);
                command.Parameters["@AccountId"].Value = accountId;
                // @LimitingGroupId is sent only for a positive id. With 0 or a negative id the
                // parameter is absent and the procedure runs without it.
                if (limitingGroupId > 0)
                {
                    command.Parameters.Add("@LimitingGroupId", SqlDbType.Int);
                    command.Parameters["@LimitingGroupId"].Value = limitingGroupId;
                }

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_AccountLogons3";


                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {

                    DataSet ds = new DataSet();
                    adapter.Fill(ds);
                    // Tables[0] is read without a count check, so the procedure must return at
                    // least one result set. An empty result set simply gives an empty list.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        Logon logon = new Logon();
                        // The direct casts need LogonId and GroupId typed int and non-null. A
                        // DBNull fails the cast with InvalidCastException, while the names use
                        // ToString and become empty strings.
                        logon.LogonId = (int)dr["LogonId"];
                        logon.LogonName = dr["LogonName"].ToString();
                        logon.GroupId = (int)dr["GroupId"];
                        logon.GroupName = dr["GroupName"].ToString();
                        logons.Add(logon);
                    }
                }
            }
            return logons;
        }

        /// <summary>
        /// sel_AccountLogons3
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="limitingGroupId"></param>
        /// <param name="showHidden"></param>
        /// <returns></returns>
        public static List<Logon> GetAccountLogonsGroup(int accountId, int limitingGroupId, bool showHidden)
        {
            // Same call as the two-argument overload with @ShowHidden added. It also fills
            // LastCheckInTimestamp, which the other overload leaves at its default.
            List<Logon> logons = new List<Logon>();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();

                command.Parameters.Add("@AccountId", SqlDbType.Int);
                command.Parameters["@AccountId"].Value = accountId;
                if (limitingGroupId > 0)
                {
                    command.Parameters.Add("@LimitingGroupId", SqlDbType.Int);
                    command.Parameters["@LimitingGroupId"].Value = limitingGroupId;
                }
                // @ShowHidden is bound on every call, unlike @LimitingGroupId, so false is sent
                // explicitly rather than left out.
                command.Parameters.Add("@ShowHidden", SqlDbType.Bit);
                command.Parameters["@ShowHidden"].Value = showHidden;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_AccountLogons3";


                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {

                    DataSet ds = new DataSet();
                    adapter.Fill(ds);
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        Logon logon = new Logon();
                        logon.LogonId = (int)dr["LogonId"];
                        logon.LogonName = dr["LogonName"].ToString();
                        logon.GroupId = (int)dr["GroupId"];
                        logon.GroupName = dr["GroupName"].ToString();
                        // LastCheckInTimestamp is read through Utilities.IsDbNull with
                        // DateTime.MinValue as the fallback argument. Callers can compare against
                        // DateTime.MinValue to spot that case.
                        logon.LastCheckInTimestamp = Utilities.IsDbNull<DateTime>(dr["LastCheckInTimestamp"], DateTime.MinValue);
                        logons.Add(logon);
                    }
                }
            }
            return logons;
        }

        /// <summary>
        /// sel_AcctGroups
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static List<Entity> GetGroups(int accountId)
        {
            // Reads the account's groups from sel_AcctGroups into one Group-typed Entity per row,
            // each carrying the counts of its computers and logons.
            List<Entity> groups = new List<Entity>();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();
                SqlParameter[] parms = new SqlParameter[1];
                parms[0] = new SqlParameter("@AccountId", SqlDbType.Int);
                parms[0].Value = accountId;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_AcctGroups";
                command.Parameters.AddRange(parms);
                conn.Open();

                SqlDataReader reader = command.ExecuteReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        Entity group = new Entity();
                        group.Type = EntityType.Group;
                        group.Id = int.Parse(reader["ItemID"].ToString());
                        group.Name = reader["ItemName"].ToString();
                        // A group row is recorded as belonging to itself: GroupId and GroupName
                        // copy Id and Name. Group entities therefore carry the same group fields
                        // that computer and user entities carry.
                        group.GroupId = group.Id;
                        group.GroupName = group.Name;
                        // Both counts are parsed from text, so the Computers and Logons columns
                        // must hold non-null integers. A NULL count throws FormatException.
                        group.NumOfComputers = int.Parse(reader["Computers"].ToString());
                        group.NumOfLogons = int.Parse(reader["Logons"].ToString());
                        groups.Add(group);
                    }
                }
                conn.Close();
            }
            return groups;
        }

        /// <summary>
        /// sel_AccountComputers
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static List<Entity> GetAccountComputersAsEntityList(int accountId)
        {
            // The shortest overload. It passes null for the group, so no group filter reaches the
            // procedure.
            return GetAccountComputersAsEntityList(accountId, null);
        }

        /// <summary>
        /// sel_AccountComputers
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public static List<Entity> GetAccountComputersAsEntityList(int accountId, int? groupId)
        {
            // Passes null for the bool filter. The chain ends in GetAccountComputers with null for
            // both bool arguments, so neither bit parameter is added.
            return GetAccountComputersAsEntityList(accountId, groupId, null);
        }

        /// <summary>
        /// sel_AccountComputers
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="groupId"></param>
        /// <param name="laptopCopOnly"></param>
        /// <returns></returns>
        public static List<Entity> GetAccountComputersAsEntityList(int accountId, int? groupId, bool? laptopCopOnly)
        {
            // The conditional expressions hand on the value they test: null stays null and a
            // present value stays that value. sortByActiveComputer is null here, unlike the
            // one-argument GetAccountComputers, which passes false. ConvertAll keeps only
            // ComputerId, ComputerName and GroupId, stored as Id, Name and GroupId; every other
            // column read from the row is dropped.
            return GetAccountComputers(accountId, (groupId == null) ? (int?)null : groupId.Value, (laptopCopOnly == null) ? (bool?)null : laptopCopOnly.Value, null)
              .ConvertAll(
              computerEntity => new Entity { Type = EntityType.Computer, Id = computerEntity.ComputerId, Name = computerEntity.ComputerName, GroupId = computerEntity.GroupId });
        }

        /// <summary>
        /// sel_AccountComputers
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static List<ComputerEntity> GetAccountComputers(int accountId)
        {
            // Passes false for sortByActiveComputer, so @SortByActiveComputer is sent as 0. The
            // entity-list overloads pass null and leave the parameter out, so the two paths do not
            // send the same parameter set.
            return GetAccountComputers(accountId, (int?)null, (bool?)null, false);
        }

        /// <summary>
        /// sel_AccountComputers
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public static List<ComputerEntity> GetAccountComputers(int accountId, int groupId)
        {
            // The int groupId becomes int? here. As in the full overload, a value of 0 or below
            // leaves @GroupId out.
            return GetAccountComputers(accountId, groupId, (bool?)null, (bool?)null);
        }

        /// <summary>
        /// sel_AccountComputers
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="groupId"></param>
        /// <param name="laptopCopOnly"></param>
        /// <param name="sortByActiveComputer"></param>
        /// <returns></returns>
        public static List<ComputerEntity> GetAccountComputers(int accountId, int? groupId, bool? laptopCopOnly, bool? sortByActiveComputer)
        {
            // Central reader for sel_AccountComputers and the endpoint of all the computer
            // overloads above. Optional filters are added only when supplied, and each row becomes
            // a ComputerEntity. Every column is read through Utilities.IsDbNull with a per-column
            // fallback argument.
            List<ComputerEntity> computers = new List<ComputerEntity>();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_AccountComputers";

                command.Parameters.Add("@AccountId", SqlDbType.Int);
                command.Parameters["@AccountId"].Value = accountId;
                // Filtering needs groupId to be both non-null and positive. Null, 0 and negative
                // values all mean that no @GroupId parameter is added.
                if (groupId != null && groupId.Value > 0)
                {
                    command.Parameters.Add("@GroupId", SqlDbType.Int);
                    command.Parameters["@GroupId"].Value = groupId;
                }
                // The nullable bools act as three-way switches: null omits the parameter, while
                // true or false send a bit.
                if (laptopCopOnly != null)
                {
                    command.Parameters.Add("@LaptopCopOnly", SqlDbType.Bit);
                    command.Parameters["@LaptopCopOnly"].Value = laptopCopOnly;
                }
                if (sortByActiveComputer != null)
                {
                    command.Parameters.Add("@SortByActiveComputer", SqlDbType.Bit);
                    command.Parameters["@SortByActiveComputer"].Value = sortByActiveComputer;
                }

                conn.Open();

                // Columns are read by name, so the procedure's result set must contain every
                // column named below. A missing name makes the reader's indexer throw
                // IndexOutOfRangeException, even for columns wrapped in IsDbNull.
                SqlDataReader reader = command.ExecuteReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        ComputerEntity computer = new ComputerEntity();

                        // The fallback arguments follow a pattern: -1 for ids and UtcOffset, null
                        // for text, DateTime.MinValue for times, Guid.Empty for guids, false for
                        // flags and 0 for counts. Exceptions are noted further down.
                        computer.ComputerId = Utilities.IsDbNull<int>(reader["ComputerId"], -1);
                        computer.ComputerName = Utilities.IsDbNull<string>(reader["ComputerName"], null);
                        computer.Alias = Utilities.IsDbNull<string>(reader["ComputerAlias"], null);
                        computer.GroupId = Utilities.IsDbNull<int>(reader["GroupId"], -1);
                        computer.GroupName = Utilities.IsDbNull<string>(reader["GroupName"], null);
                        computer.DomainId = Utilities.IsDbNull<int>(reader["DomainId"], -1);
                        computer.SoftwareVersion = Utilities.IsDbNull<string>(reader["SoftwareVersion"], null);
                        computer.OsVersion = Utilities.IsDbNull<string>(reader["OsVersion"], null);
                        computer.UtcOffset = Utilities.IsDbNull<int>(reader["UtcOffset"], -1);
                        computer.CreateTimestamp = Utilities.IsDbNull<DateTime>(reader["CreateTimestamp"], DateTime.MinValue);
                        computer.IpAddress = Utilities.IsDbNull<string>(reader["IPAddress"], null);
                        computer.IpAddressAlterTimestamp = Utilities.IsDbNull<DateTime>(reader["IPAddressAlterTimestamp"], DateTime.MinValue);
                        computer.SecurityIdentifier = Utilities.IsDbNull<string>(reader["SecurityIdentifier"], null);
                        computer.ComputerGuid = Utilities.IsDbNull<Guid>(reader["Guid"], Guid.Empty);
                        computer.AlterTimestamp = Utilities.IsDbNull<DateTime>(reader["AlterTimestamp"], DateTime.MinValue);
                        computer.ReportedStolenTimestamp = Utilities.IsDbNull<DateTime>(reader["ComputerStolenTimestamp"], DateTime.MinValue);
                        computer.AutoUpdateEnabled = Utilities.IsDbNull<bool>(reader["AutoUpdateEnabled"], false);
                        computer.SystemVolumeGuid = Utilities.IsDbNull<Guid>(reader["SystemVolumeGuid"], Guid.Empty);
                        computer.MacAddress = Utilities.IsDbNull<string>(reader["MacAddress"], null);
                        computer.DirectorySid = Utilities.IsDbNull<string>(reader["DirectorySid"], null);
                        // Integer ids are cast straight to enums, and C# does not check such
                        // casts. An id with no matching member keeps its raw number, and the 0
                        // fallback becomes whatever member has value 0, if any.
                        computer.Type = (ComputerType)Utilities.IsDbNull<int>(reader["ComputerTypeId"], 0);
                        computer.UpgradeLicenseId = Utilities.IsDbNull<int>(reader["UpgradeLicenseId"], -1);
                        computer.LicenseStatus = (ComputerLicenseStatus)Utilities.IsDbNull<int>(reader["Status"], 0);
                        computer.ClientType = (ClientType)Utilities.IsDbNull<int>(reader["ClientTypeId"], 0);
                        computer.IsUUPAssigned = Utilities.IsDbNull<bool>(reader["IsUUPAssigned"], false);
                        computer.IsENotifyAssigned = Utilities.IsDbNull<bool>(reader["IsENotifyAssigned"], false);
                        computer.LastCheckInTimestamp = Utilities.IsDbNull<DateTime>(reader["LastCheckInTimestamp"], DateTime.MinValue);
                        // The column holds a bit mask that Split expands into a list of
                        // User.LicenseType members. If that enum defines members 1, 2 and 4, a
                        // stored 6 yields the members 2 and 4, and a stored 0 yields an empty
                        // list.
                        computer.LicenseTypes = Split<User.LicenseType>(Utilities.IsDbNull<int>(reader["LicenseTypes"], 0)).ToList();
                        computer.IsGeolocateAssigned = Utilities.IsDbNull<bool>(reader["IsGeolocateAssigned"], false);
                        computer.iOS9BackupRequestTimestamp = Utilities.IsDbNull<DateTime>(reader["iOS9BackupRequestTimestamp"], DateTime.MinValue);
                        computer.iOS9GeolocateRequestTimestamp = Utilities.IsDbNull<DateTime>(reader["iOS9GeolocateRequestTimestamp"], DateTime.MinValue);
                        computer.ShowDeviceAdministratorWarning = Utilities.IsDbNull<bool>(reader["ShowDeviceAdministratorWarning"], false);
                        computer.iMazing = Utilities.IsDbNull<bool>(reader["iMazing"], false);
                        // The one integer column whose fallback is 30 rather than -1 or 0.
                        computer.LaptopCopSchedule = Utilities.IsDbNull<int>(reader["LaptopCopSchedule"], 30);
                        computer.LaptopCopLastScan = Utilities.IsDbNull<DateTime>(reader["LaptopCopLastScan"], DateTime.MinValue);
                        // These two counters are read as long rather than int. The fallback
                        // literal 0 converts to long for the generic call.
                        computer.LaptopCopFiles = Utilities.IsDbNull<long>(reader["LaptopCopFiles"], 0);
                        computer.LaptopCopFolders = Utilities.IsDbNull<long>(reader["LaptopCopFolders"], 0);
                        computer.IsLaptopCop = Utilities.IsDbNull<bool>(reader["IsLaptopCop"], false);
                        computer.IsReportedStolen = Utilities.IsDbNull<bool>(reader["IsReportedStolen"], false);
                        // This id falls back to 0, not to -1 like the other ids, so a missing
                        // value and a stored 0 look the same.
                        computer.ExternalCredentialId = Utilities.IsDbNull<int>(reader["ExternalCredentialId"], 0);
                        computers.Add(computer);
                    }
                }
                conn.Close();
            }
            return computers;
        }

        /// <summary>
        /// sel_AccountComputers_ENotify
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static List<ComputerEntity> GetAccountENotifyComputers(int accountId)
        {
            // Runs its own computer-list procedure for the account and fills only ComputerId and
            // ClientType on each ComputerEntity. Every other property keeps the entity's defaults.
            List<ComputerEntity> computers = new List<ComputerEntity>();
            DataSet ds = null;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();
                SqlParameter[] parms = new SqlParameter[2];
                parms[0] = new SqlParameter("@ReturnValue", SqlDbType.Int);
                parms[0].Direction = ParameterDirection.ReturnValue;
                parms[1] = new SqlParameter("@AccountId", SqlDbType.Int);
                parms[1].Value = accountId;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_AccountComputers_ENotify";
                command.Parameters.AddRange(parms);
                // The adapter fills the DataSet while the connection is in scope. The rows are
                // mapped after the using block ends, from memory, with no connection held.
                using (SqlDataAdapter adap = new SqlDataAdapter(command))
                {
                    ds = new DataSet();
                    adap.Fill(ds);
                }
            }

            // Checks that a result set came back. With none, the method returns an empty list
            // instead of failing on Tables[0].
            if (ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ComputerEntity computer = new ComputerEntity();
                    // ComputerId is cast directly, so it must be a non-null int. ClientTypeId goes
                    // through IsDbNull with 0 as its fallback.
                    computer.ComputerId = (int)ds.Tables[0].Rows[i]["ComputerId"];
                    computer.ClientType = (ClientType)Utilities.IsDbNull<int>(ds.Tables[0].Rows[i]["ClientTypeId"], 0);
                    computers.Add(computer);
                }
            }
            return computers;
        }

        /// <summary>
        /// sel_AccountNextLicenseInfo
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static List<ProductVersion> GetProductVersionInfo(int accountId, OperatingSystemType operatingSystemType)
        {
            // Turns each sel_AccountNextLicenseInfo row into a ProductVersion. Each one carries a
            // dotted version string and an installer file name, both built from the same four
            // version columns, plus product data and the registration key as text.
            List<ProductVersion> productVersions = new List<ProductVersion>();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();
                SqlParameter[] parms = new SqlParameter[2];
                parms[0] = new SqlParameter("@AccountId", SqlDbType.Int);
                parms[0].Value = accountId;
                parms[1] = new SqlParameter("@OperatingSystemId", SqlDbType.Int);
                // The OperatingSystemType value is sent as its underlying integer.
                parms[1].Value = (int)operatingSystemType;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_AccountNextLicenseInfo";
                command.Parameters.AddRange(parms);
                conn.Open();

                SqlDataReader reader = command.ExecuteReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        productVersions.Add(new ProductVersion(
                            int.Parse(reader["LicenseId"].ToString()),
                            string.Format("{0}.{1}.{2}.{3}", reader["MajorVersion"].ToString(), reader["Minor"].ToString(),
                            reader["Release"].ToString(), reader["Build"].ToString()),
                            string.Format("{0}_{1}{2}{3}_{4}.exe", reader["ProductPrefix"].ToString(), reader["MajorVersion"].ToString(),
                            reader["Minor"].ToString(), reader["Release"].ToString(), reader["Build"].ToString()),
                            reader["ProductName"].ToString(),
                            reader["ProductPrefix"].ToString(),
                            int.Parse(reader["ProductId"].ToString()),
                            reader["RegistrationKey"].ToString()));
                    }
                }
                conn.Close();
            }
            return productVersions;
        }

        /// <summary>
        /// sel_BookMarks
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static List<Bookmark> GetBookmarks(int accountId)
        {
            // Reads bookmark ids and names from sel_BookMarks into Bookmark objects. The query
            // runs inside the using block, and the mapping happens afterwards from the buffered
            // DataSet.
            List<Bookmark> bookmarks = new List<Bookmark>();
            DataSet ds = null;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();
                SqlParameter[] parms = new SqlParameter[2];
                parms[0] = new SqlParameter("@ReturnValue", SqlDbType.Int);
                parms[0].Direction = ParameterDirection.ReturnValue;
                parms[1] = new SqlParameter("@AccountId", SqlDbType.Int);
                parms[1].Value = accountId;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_BookMarks";
                command.Parameters.AddRange(parms);
                using (SqlDataAdapter adap = new SqlDataAdapter(command))
                {
                    ds = new DataSet();
                    adap.Fill(ds);
                }
            }
            // A missing result set gives an empty list. BookmarkId must be a non-null int for the
            // direct cast, and a NULL name becomes an empty string.
            if (ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    Bookmark bookmark = new Bookmark();
                    bookmark.Id = (int)ds.Tables[0].Rows[i]["BookmarkId"];
                    bookmark.Name = ds.Tables[0].Rows[i]["BookmarkName"].ToString();
                    bookmarks.Add(bookmark);
                }
            }
            return bookmarks;
        }

        /// <summary>
        /// sel_FindComputerOrUser
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="groupId"></param>
        /// <param name="entityType"></param>
        /// <param name="searchTerm"></param>
        /// <returns></returns>
        public static List<Entity> SearchesComputersUsersInGroup(int accountId, int groupId, EntityType entityType, string searchTerm)
        {
            // Searches an account's computers or users within a group for a term through
            // sel_FindComputerOrUser. Matches come back as Entity objects with group and domain
            // names, though GroupId is not filled.
            List<Entity> entities = new List<Entity>();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();
                SqlParameter[] parms = new SqlParameter[4];
                parms[0] = new SqlParameter("@AccountId", SqlDbType.Int);
                parms[0].Value = accountId;
                parms[1] = new SqlParameter("@GroupId", SqlDbType.Int);
                parms[1].Value = groupId;
                parms[2] = new SqlParameter("@SearchUser", SqlDbType.Bit);
                // Only EntityType.User sets this bit to 1. Computer and Group both send 0.
                parms[2].Value = (entityType == EntityType.User) ? 1 : 0;
                parms[3] = new SqlParameter("@SearchFor", SqlDbType.NVarChar, 256);
                // The term is bound as given, with no trimming or escaping in this method.
                parms[3].Value = searchTerm;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_FindComputerOrUser";
                command.Parameters.AddRange(parms);
                conn.Open();

                SqlDataReader reader = command.ExecuteReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        Entity entity = new Entity();
                        entity.Id = (int)reader["ItemId"];
                        entity.Name = reader["ItemName"].ToString();
                        // The row type comes from an exact, case-sensitive comparison with the
                        // text Computers. Any other value, including a NULL that ToString turns
                        // into empty text, becomes User.
                        entity.Type = (reader["Type"].ToString() == "Computers") ? EntityType.Computer : EntityType.User;
                        entity.GroupName = reader["GroupName"].ToString();
                        entity.DomainName = reader["DomainName"].ToString();
                        entities.Add(entity);
                    }
                }
                conn.Close();
            }
            return entities;
        }

        /// <summary>
        /// sel_LicenseInformation
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static List<ProductInfo> GetProductsInfo(int accountId, bool? deviceLicenseOnly)
        {
            // Reads the first result set of sel_LicenseInformation into ProductInfo objects, one
            // per row, each with its purchased, used and remaining counts, links, client type and
            // license id.
            List<ProductInfo> products = new List<ProductInfo>();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_LicenseInformation";

                command.Parameters.Add("@AccountId", SqlDbType.Int);
                command.Parameters["@AccountId"].Value = accountId;
                command.Parameters.Add("@GroupId", SqlDbType.Int);
                // @GroupId and @Upsell are fixed at 0 here. GetComputerLicenses and
                // GetLicenseInventoryList call the same procedure with a group chosen by the
                // caller.
                command.Parameters["@GroupId"].Value = 0;
                command.Parameters.Add("@Upsell", SqlDbType.Bit);
                command.Parameters["@Upsell"].Value = 0;
                // @DeviceLicenseOnly is added only when the caller gives true or false. Null
                // leaves it out.
                if (deviceLicenseOnly != null)
                {
                    command.Parameters.Add("@DeviceLicenseOnly", SqlDbType.Bit);
                    command.Parameters["@DeviceLicenseOnly"].Value = deviceLicenseOnly.Value;
                }

                conn.Open();

                SqlDataReader reader = command.ExecuteReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        ProductInfo product = new ProductInfo();
                        // The count and id columns are cast directly, so they must be non-null
                        // ints. A DBNull throws InvalidCastException.
                        product.ProductId = (int)reader["ProductId"];
                        product.ProductName = reader["ProductName"].ToString();
                        product.Purchased = (int)reader["Purchased"];
                        product.Used = (int)reader["Used"];
                        product.Remaining = (int)reader["Remaining"];
                        product.CartURL = reader["CartURL"].ToString();
                        product.InfoURL = reader["InfoURL"].ToString();
                        // The type test skips DBNull and any non-Guid value, leaving
                        // RegistrationKey at its default instead of throwing on the cast.
                        if (reader["Registrationkey"] is System.Guid)
                        {
                            product.RegistrationKey = (System.Guid)reader["Registrationkey"];
                        }
                        product.ClientType = (ClientType)Utilities.IsDbNull<int>(reader["ClientTypeId"], 0);
                        // A NULL LicenseId becomes 0 through the IsDbNull fallback, and a NULL
                        // ClientTypeId becomes the ClientType value 0.
                        product.LicenseId = Utilities.IsDbNull<int>(reader["LicenseId"], 0);
                        products.Add(product);
                    }
                }
                conn.Close();
            }
            return products;
        }

        /// <summary>
        /// sel_LicenseInformation
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static List<ProductInfo> GetProductsInfo(int accountId)
        {
            // Equivalent to passing null, so no @DeviceLicenseOnly parameter is sent.
            return GetProductsInfo(accountId, null);
        }

        /// <summary>
        /// sel_LicenseInformation
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public static List<ComputerLicense> GetComputerLicenses(int accountId, int groupId)
        {
            // Calls sel_LicenseInformation for one group and reads its second result set, one
            // ComputerLicense per row. The first result set, the one GetProductsInfo maps, is
            // skipped without being read.
            List<ComputerLicense> computerLicenses = new List<ComputerLicense>();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();
                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_LicenseInformation";
                SqlParameter[] parms = new SqlParameter[2];
                parms[0] = new SqlParameter("@AccountId", SqlDbType.Int);
                parms[0].Value = accountId;
                parms[1] = new SqlParameter("@GroupId", SqlDbType.Int);
                parms[1].Value = groupId;
                command.Parameters.AddRange(parms);
                conn.Open();

                SqlDataReader reader = command.ExecuteReader();
                // NextResult moves past the first result set before any row is read. If the
                // procedure returns only one result set, NextResult reports false and the list
                // stays empty.
                if (reader != null && reader.NextResult())
                {
                    while (reader.Read())
                    {
                        ComputerLicense cl = new ComputerLicense();
                        cl.ComputerId = (int)reader["ComputerId"];
                        cl.ComputerName = reader["ComputerName"].ToString();
                        cl.SoftwareVersion = reader["SoftwareVersion"].ToString();
                        cl.RegistrationKeyHash = (int)reader["RegistrationKeyHash"];
                        cl.ProductName = reader["ProductName"].ToString();
                        // PurchaseDate makes a round trip through text and DateTime.Parse in the
                        // current culture, so a NULL throws FormatException. LastCheckIn falls
                        // back to DateTime.MinValue instead.
                        cl.PurchaseDate = DateTime.Parse(reader["PurchaseDate"].ToString());
                        cl.LastCheckIn = Utilities.IsDbNull<DateTime>(reader["LastCheckIn"], DateTime.MinValue);
                        cl.LicenseId = (int)reader["LicenseId"];
                        // The casts from here on need non-null values: LicenseStatusId,
                        // RegistrationKey, ClientTypeId and the three flags all throw
                        // InvalidCastException on DBNull.
                        cl.LicenseStatus = (LicenseStatus)(int)reader["LicenseStatusId"];
                        cl.RegistrationKey = (Guid)reader["RegistrationKey"];
                        cl.ClientType = (ClientType)(int)reader["ClientTypeId"];
                        cl.IsUUPAssigned = (bool)reader["IsUUPAssigned"];
                        cl.AllowReset = (bool)reader["AllowReset"];
                        cl.IsEval = (bool)reader["IsEval"];
                        computerLicenses.Add(cl);
                    }
                }

                conn.Close();
            }
            return computerLicenses;
        }

        /// <summary>
        /// upd_LicenseComputer
        /// </summary>
        /// <param name="registrationKey"></param>
        /// <param name="computerId"></param>
        /// <returns></returns>
        public static int UpdateComputerLicense(Guid registrationKey, int computerId)
        {
            // Ties a registration key to a computer through upd_LicenseComputer. Nothing is
            // returned from the procedure's own RETURN value.
            int returnVal = 0;
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();
                SqlParameter[] parms = new SqlParameter[2];
                parms[0] = new SqlParameter("@RegistrationKey", SqlDbType.UniqueIdentifier);
                parms[0].Value = registrationKey;
                parms[1] = new SqlParameter("@ComputerId", SqlDbType.Int);
                parms[1].Value = computerId;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "upd_LicenseComputer";
                command.Parameters.AddRange(parms);
                conn.Open();

                // ExecuteNonQuery reports the number of rows affected, which is -1 when the
                // procedure runs with NOCOUNT on. The returned number depends on the procedure,
                // not on success alone.
                returnVal = command.ExecuteNonQuery();
                conn.Close();
            }
            return returnVal;
        }

        /// <summary>
        /// sel_ComputerUtcOffset
        /// </summary>
        /// <param name="computerId"></param>
        /// <returns></returns>
        public static int GetComputerUtcOffset(int computerId)
        {
            // Gets the offset from an output parameter rather than from a result set.
            int offset = 0;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlParameter[] parms = new SqlParameter[2];
                parms[0] = new SqlParameter("@ComputerId", SqlDbType.Int);
                parms[0].Direction = ParameterDirection.Input;
                parms[0].Value = computerId;
                parms[1] = new SqlParameter("@UtcOffset", SqlDbType.Int);
                parms[1].Direction = ParameterDirection.Output;

                // The constructor sets the procedure name and connection together. The initializer
                // then sets the timeout and marks the command as a stored procedure.
                SqlCommand cmd = new SqlCommand("sel_ComputerUtcOffset", conn)
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandType = CommandType.StoredProcedure
                };
                cmd.Parameters.AddRange(parms);
                conn.Open();

                cmd.ExecuteNonQuery();
                conn.Close();

                // Output values stay on the parameter objects after execution, even after Close.
                // The int cast requires the procedure to set @UtcOffset, because an unset output
                // stays DBNull and fails the cast.
                offset = (int)parms[1].Value;
            }
            return offset;
        }

        /// <summary>
        /// util_RegisterAccount
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="user"></param>
        /// <param name="licenseCount"></param>
        /// <param name="accountType"></param>
        /// <param name="customerId"></param>
        /// <param name="orderId"></param>
        /// <param name="productId"></param>
        /// <param name="expirationDate"></param>
        /// <param name="resellerUserId"></param>
        /// <returns></returns>
        public static int CreateAccount(string connectionString, User.UserEntity user, int licenseCount, AccountType accountType,
          int customerId, int orderId, int productId, DateTime expirationDate, int resellerUserId)
        {
            // Registers an account through util_RegisterAccount from the user's contact fields,
            // login name, password hash and cipher, and license data. It returns the new id from
            // the @AccountId output, or 0 when execution fails.
            int accountId = 0;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand command = new SqlCommand();
                // Twenty-one parameters are bound by name. The array index matters only for
                // reading back, so @AccountId must stay at index 13 for the read after execution.
                SqlParameter[] parms = new SqlParameter[21];
                parms[0] = new SqlParameter("@FirstName", SqlDbType.NVarChar, 50);
                // user and user.Contact are dereferenced without checks, so both must be non-null
                // or a NullReferenceException is thrown before any database work.
                parms[0].Value = user.Contact.FirstName;
                parms[1] = new SqlParameter("@LastName", SqlDbType.NVarChar, 50);
                parms[1].Value = user.Contact.LastName;
                parms[2] = new SqlParameter("@Address1", SqlDbType.NVarChar, 50);
                parms[2].Value = user.Contact.Address1;
                parms[3] = new SqlParameter("@Email", SqlDbType.NVarChar, 320);
                parms[3].Value = user.Contact.Email;
                parms[4] = new SqlParameter("@UserName", SqlDbType.NVarChar, 320);
                parms[4].Value = user.UserName;
                parms[5] = new SqlParameter("@PasswordHash", SqlDbType.NVarChar, 40);
                parms[5].Value = user.PasswordHash;
                parms[6] = new SqlParameter("@PasswordCipher", SqlDbType.NVarChar, 256);
                parms[6].Value = user.PasswordCipher;
                parms[7] = new SqlParameter("@LicenseCount", SqlDbType.Int);
                parms[7].Value = licenseCount;
                parms[8] = new SqlParameter("@OrderId", SqlDbType.Int);
                parms[8].Value = orderId;
                parms[9] = new SqlParameter("@ProductId", SqlDbType.Int);
                parms[9].Value = productId;
                // @ExpirationDate is typed SmallDateTime here but DateTime in the
                // util_ImportLicenseInfo overload. expirationDate passes through Utilities.IsNull
                // with DateTime.MinValue as its second argument.
                parms[10] = new SqlParameter("@ExpirationDate", SqlDbType.SmallDateTime);
                parms[10].Value = Utilities.IsNull<DateTime>(expirationDate, DateTime.MinValue);
                parms[11] = new SqlParameter("@AccountType", SqlDbType.Int);
                parms[11].Value = (int)accountType;
                parms[12] = new SqlParameter("@IsInternalAccount", SqlDbType.Bit);
                // @IsInternalAccount is fixed at 0 for every account created by this method.
                parms[12].Value = 0;
                parms[13] = new SqlParameter("@AccountId", SqlDbType.Int);
                parms[13].Direction = ParameterDirection.Output;
                parms[14] = new SqlParameter("@ResellerUserId", SqlDbType.Int);
                // resellerUserId passes through Utilities.IsNull with 0 as its second argument
                // before binding.
                parms[14].Value = Utilities.IsNull<int>(resellerUserId, 0);
                parms[15] = new SqlParameter("@ActivationCode", SqlDbType.UniqueIdentifier);
                parms[15].Direction = ParameterDirection.Output;
                parms[16] = new SqlParameter("@City", SqlDbType.NVarChar, 50);
                parms[16].Value = user.Contact.City;
                parms[17] = new SqlParameter("@State", SqlDbType.NVarChar, 50);
                parms[17].Value = user.Contact.State;
                parms[18] = new SqlParameter("@PostalCode", SqlDbType.NVarChar, 50);
                parms[18].Value = user.Contact.PostalCode;
                parms[19] = new SqlParameter("@Country", SqlDbType.NVarChar, 50);
                parms[19].Value = user.Contact.Country;
                parms[20] = new SqlParameter("@Phone1", SqlDbType.NVarChar, 50);
                parms[20].Value = user.Contact.Phone1;
                // No CommandTimeout is set, so this command runs under the SqlCommand default of
                // 30 seconds rather than SqlConfiguration.DefaultCommandTimeout.
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "util_RegisterAccount";
                command.Parameters.AddRange(parms);
                // Open sits outside the try, so a connection failure reaches the caller as an
                // exception. Only execution and the output read fall back to 0.
                conn.Open();

                try
                {
                    command.ExecuteNonQuery();
                    // The int cast fails if the procedure leaves @AccountId unset, and the catch
                    // turns that into 0 as well. Callers must treat 0 as the failure value.
                    accountId = (int)parms[13].Value;
                }
                catch (Exception ex)
                {
                    accountId = 0;
                }
                conn.Close();
            }
            return accountId;
        }

        /// <summary>
        /// util_RegisterAccount
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="user"></param>
        /// <param name="licenseCount"></param>
        /// <param name="accountType"></param>
        /// <returns></returns>
        public static int InsertAccount(string connectionString, User.UserEntity user, int licenseCount, AccountType accountType)
        {
            // A shorter registration through the same util_RegisterAccount procedure, without
            // order, product, expiration, reseller or internal-flag data. Index 0 is a
            // return-value slot, which shifts @AccountId to index 15.
            int accountId = 0;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand command = new SqlCommand();
                SqlParameter[] parms = new SqlParameter[17];
                parms[0] = new SqlParameter("@ReturnValue", SqlDbType.Int);
                parms[0].Direction = ParameterDirection.ReturnValue;
                parms[1] = new SqlParameter("@FirstName", SqlDbType.NVarChar, 50);
                parms[1].Value = user.Contact.FirstName;
                parms[2] = new SqlParameter("@LastName", SqlDbType.NVarChar, 50);
                parms[2].Value = user.Contact.LastName;
                parms[3] = new SqlParameter("@Address1", SqlDbType.NVarChar, 50);
                parms[3].Value = user.Contact.Address1;
                parms[4] = new SqlParameter("@City", SqlDbType.NVarChar, 50);
                parms[4].Value = user.Contact.City;
                parms[5] = new SqlParameter("@State", SqlDbType.NVarChar, 50);
                parms[5].Value = user.Contact.State;
                parms[6] = new SqlParameter("@PostalCode", SqlDbType.NVarChar, 50);
                parms[6].Value = user.Contact.PostalCode;
                parms[7] = new SqlParameter("@Country", SqlDbType.NVarChar, 50);
                parms[7].Value = user.Contact.Country;
                parms[8] = new SqlParameter("@Email", SqlDbType.NVarChar, 320);
                parms[8].Value = user.Contact.Email;
                parms[9] = new SqlParameter("@Phone1", SqlDbType.NVarChar, 50);
                parms[9].Value = user.Contact.Phone1;
                parms[10] = new SqlParameter("@UserName", SqlDbType.NVarChar, 320);
                parms[10].Value = user.UserName;
                // Unlike CreateAccount, the hash is bound as fixed-length Char(40) and the cipher
                // as VarChar(256) rather than NVarChar.
                parms[11] = new SqlParameter("@PasswordHash", SqlDbType.Char, 40);
                parms[11].Value = user.PasswordHash;
                parms[12] = new SqlParameter("@PasswordCipher", SqlDbType.VarChar, 256);
                parms[12].Value = user.PasswordCipher;
                parms[13] = new SqlParameter("@LicenseCount", SqlDbType.Int);
                parms[13].Value = licenseCount;
                parms[14] = new SqlParameter("@AccountType", SqlDbType.Int);
                parms[14].Value = (int)accountType;
                parms[15] = new SqlParameter("@AccountId", SqlDbType.Int);
                parms[15].Direction = ParameterDirection.Output;
                parms[16] = new SqlParameter("@ActivationCode", SqlDbType.UniqueIdentifier);
                parms[16].Direction = ParameterDirection.Output;

                // This overload does set the configured timeout, unlike CreateAccount.
                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "util_RegisterAccount";
                command.Parameters.AddRange(parms);
                conn.Open();

                try
                {
                    command.ExecuteNonQuery();
                    // Any exception during execution or the output cast gives 0, the value callers
                    // treat as failure. The return value in slot 0 is not consulted.
                    accountId = (int)parms[15].Value;
                }
                catch
                {
                    accountId = 0;
                }
                conn.Close();
            }

            return accountId;
        }

        /// <summary>
        /// util_ImportLicenseInfo
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="user"></param>
        /// <param name="licenseCount"></param>
        /// <param name="accountType"></param>
        /// <param name="customerId"></param>
        /// <param name="orderId"></param>
        /// <param name="productId"></param>
        /// <param name="expirationDate"></param>
        /// <param name="resellerUserId"></param>
        /// <returns></returns>
        public static int InsertAccount(string connectionString, User.UserEntity user, int licenseCount,
          AccountType accountType, int customerId, int orderId, int productId, DateTime expirationDate, int resellerUserId)
        {
            // Shares its name with the four-argument overload but calls util_ImportLicenseInfo. It
            // sends the full contact set, including company, second and third address lines,
            // second phone and fax, together with customer, order and product ids.
            int accountId = 0;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand command = new SqlCommand();
                SqlParameter[] parms = new SqlParameter[27];
                parms[0] = new SqlParameter("@CustomerId", SqlDbType.Int);
                parms[0].Value = customerId;
                parms[1] = new SqlParameter("@OrderId", SqlDbType.Int);
                parms[1].Value = orderId;
                parms[2] = new SqlParameter("@ProductId", SqlDbType.Int);
                parms[2].Value = productId;
                parms[3] = new SqlParameter("@FirstName", SqlDbType.NVarChar, 50);
                parms[3].Value = user.Contact.FirstName;
                parms[4] = new SqlParameter("@LastName", SqlDbType.NVarChar, 50);
                parms[4].Value = user.Contact.LastName;
                parms[5] = new SqlParameter("@Company", SqlDbType.NVarChar, 50);
                parms[5].Value = user.Contact.Company;
                parms[6] = new SqlParameter("@Address1", SqlDbType.NVarChar, 50);
                parms[6].Value = user.Contact.Address1;
                parms[7] = new SqlParameter("@Address2", SqlDbType.NVarChar, 50);
                parms[7].Value = user.Contact.Address2;
                parms[8] = new SqlParameter("@Address3", SqlDbType.NVarChar, 50);
                parms[8].Value = user.Contact.Address3;
                parms[9] = new SqlParameter("@City", SqlDbType.NVarChar, 50);
                parms[9].Value = user.Contact.City;
                parms[10] = new SqlParameter("@State", SqlDbType.NVarChar, 50);
                parms[10].Value = user.Contact.State;
                parms[11] = new SqlParameter("@PostalCode", SqlDbType.NVarChar, 50);
                parms[11].Value = user.Contact.PostalCode;
                parms[12] = new SqlParameter("@Country", SqlDbType.NVarChar, 50);
                parms[12].Value = user.Contact.Country;
                parms[13] = new SqlParameter("@Email", SqlDbType.NVarChar, 320);
                parms[13].Value = user.Contact.Email;
                parms[14] = new SqlParameter("@Phone1", SqlDbType.NVarChar, 50);
                parms[14].Value = user.Contact.Phone1;
                parms[15] = new SqlParameter("@Phone2", SqlDbType.NVarChar, 50);
                parms[15].Value = user.Contact.Phone2;
                parms[16] = new SqlParameter("@Fax", SqlDbType.NVarChar, 50);
                parms[16].Value = user.Contact.Fax;
                parms[17] = new SqlParameter("@UserName", SqlDbType.NVarChar, 320);
                parms[17].Value = user.UserName;
                parms[18] = new SqlParameter("@PasswordHash", SqlDbType.NVarChar, 40);
                parms[18].Value = user.PasswordHash;
                parms[19] = new SqlParameter("@PasswordCipher", SqlDbType.NVarChar, 256);
                parms[19].Value = user.PasswordCipher;
                parms[20] = new SqlParameter("@LicenseCount", SqlDbType.Int);
                parms[20].Value = licenseCount;
                parms[21] = new SqlParameter("@ExpirationDate", SqlDbType.DateTime);
                parms[21].Value = Utilities.IsNull<DateTime>(expirationDate, DateTime.MinValue);
                parms[22] = new SqlParameter("@AccountType", SqlDbType.Int);
                parms[22].Value = (int)accountType;
                parms[23] = new SqlParameter("@IsInternalAccount", SqlDbType.Bit);
                parms[23].Value = 0;
                parms[24] = new SqlParameter("@AccountId", SqlDbType.Int);
                // The @AccountId output sits at index 24 and is read back from the array after
                // execution.
                parms[24].Direction = ParameterDirection.Output;
                parms[25] = new SqlParameter("@ResellerUserId", SqlDbType.Int);
                parms[25].Value = Utilities.IsNull<int>(resellerUserId, 0);
                parms[26] = new SqlParameter("@ActivationCode", SqlDbType.UniqueIdentifier);
                parms[26].Direction = ParameterDirection.Output;

                // No timeout is set on this command, so it runs under the 30-second SqlCommand
                // default.
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "util_ImportLicenseInfo";
                command.Parameters.AddRange(parms);
                conn.Open();

                try
                {
                    command.ExecuteNonQuery();
                    // Same failure rule as the other registration methods: a thrown exception or
                    // an unset output gives 0.
                    accountId = (int)parms[24].Value;
                }
                catch (Exception ex)
                {
                    accountId = 0;
                }
                conn.Close();
            }
            return accountId;
        }

        /// <summary>
        /// ins_License
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="accountId"></param>
        /// <param name="licenseCount"></param>
        /// <param name="licenseStatusId"></param>
        /// <param name="expirationDate"></param>
        /// <param name="orderId"></param>
        /// <param name="productId"></param>
        /// <param name="categoryBlocking"></param>
        /// <returns></returns>
        public static int InsertLicense(string connectionString, int accountId, int licenseCount, int licenseStatusId, DateTime expirationDate,
          int orderId, int productId, bool categoryBlocking)
        {
            // Adds a license to an account with ins_License. It returns the new id from the
            // @LicenseId output at index 4, or 0 when execution fails.
            int licenseId = 0;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand command = new SqlCommand();
                SqlParameter[] parms = new SqlParameter[8];
                parms[0] = new SqlParameter("@AccountId", SqlDbType.Int);
                parms[0].Value = accountId;
                parms[1] = new SqlParameter("@LicenseCount", SqlDbType.Int);
                parms[1].Value = licenseCount;
                parms[2] = new SqlParameter("@LicenseStatusId", SqlDbType.Int);
                parms[2].Value = licenseStatusId;
                parms[3] = new SqlParameter("@ExpirationDate", SqlDbType.DateTime);
                // expirationDate passes through Utilities.IsNull with DateTime.MinValue as its
                // second argument before binding.
                parms[3].Value = Utilities.IsNull<DateTime>(expirationDate, DateTime.MinValue);
                parms[4] = new SqlParameter("@LicenseId", SqlDbType.Int);
                parms[4].Direction = ParameterDirection.Output;
                parms[5] = new SqlParameter("@OrderId", SqlDbType.Int);
                parms[5].Value = orderId;
                parms[6] = new SqlParameter("@ProductId", SqlDbType.Int);
                parms[6].Value = productId;
                parms[7] = new SqlParameter("@CategoryBlocking", SqlDbType.Bit);
                // The bool is turned into 1 or 0 for the bit parameter.
                parms[7].Value = (categoryBlocking) ? 1 : 0;

                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "ins_License";
                command.Parameters.AddRange(parms);
                conn.Open();

                try
                {
                    command.ExecuteNonQuery();
                    licenseId = (int)parms[4].Value;
                }
                catch
                {
                    // The catch takes every exception, so a failed insert and a missing output
                    // both come back as 0. A failure to open the connection still propagates,
                    // because Open is outside the try.
                    licenseId = 0;
                }

                conn.Close();
            }

            return licenseId;
        }

        /// <summary>
        /// ins_License
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="accountId"></param>
        /// <param name="licenseCount"></param>
        /// <param name="licenseStatusId"></param>
        /// <param name="expirationDate"></param>
        /// <param name="orderId"></param>
        /// <param name="productId"></param>
        /// <param name="categoryBlocking"></param>
        /// <returns></returns>
        public static int InsertLicense(string connectionString, int accountId, int licenseCount, int licenseStatusId, DateTime expirationDate,
          int orderId, int productId, bool categoryBlocking, int resellerUserId)
        {
            // Same as the eight-argument InsertLicense plus @ResellerUserId. That value is bound
            // as given, without the Utilities.IsNull step the account methods apply.
            int licenseId = 0;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand command = new SqlCommand();
                SqlParameter[] parms = new SqlParameter[9];
                parms[0] = new SqlParameter("@AccountId", SqlDbType.Int);
                parms[0].Value = accountId;
                parms[1] = new SqlParameter("@LicenseCount", SqlDbType.Int);
                parms[1].Value = licenseCount;
                parms[2] = new SqlParameter("@LicenseStatusId", SqlDbType.Int);
                parms[2].Value = licenseStatusId;
                parms[3] = new SqlParameter("@ExpirationDate", SqlDbType.DateTime);
                parms[3].Value = Utilities.IsNull<DateTime>(expirationDate, DateTime.MinValue);
                parms[4] = new SqlParameter("@LicenseId", SqlDbType.Int);
                parms[4].Direction = ParameterDirection.Output;
                parms[5] = new SqlParameter("@OrderId", SqlDbType.Int);
                parms[5].Value = orderId;
                parms[6] = new SqlParameter("@ProductId", SqlDbType.Int);
                parms[6].Value = productId;
                parms[7] = new SqlParameter("@CategoryBlocking", SqlDbType.Bit);
                parms[7].Value = (categoryBlocking) ? 1 : 0;
                parms[8] = new SqlParameter("@ResellerUserId", SqlDbType.Int);
                parms[8].Value = resellerUserId;

                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "ins_License";
                command.Parameters.AddRange(parms);
                conn.Open();

                try
                {
                    command.ExecuteNonQuery();
                    licenseId = (int)parms[4].Value;
                }
                catch
                {
                    licenseId = 0;
                }

                conn.Close();
            }

            return licenseId;
        }

        /// <summary>
        /// upd_License
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="orderId"></param>
        /// <param name="productId"></param>
        /// <param name="newCount"></param>
        /// <param name="cancelCount"></param>
        /// <param name="expirationDate"></param>
        public static void UpdateLicense(int accountId, int orderId, int productId, int newCount, int cancelCount, DateTime expirationDate)
        {
            // Applies order changes to a license through upd_License. There is no try block, so
            // any database error reaches the caller, and the method reports nothing back.
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                // The object initializer seeds the Parameters collection with @AccountId. Its
                // value is set on the next line, and the remaining parameters are added by name
                // afterwards.
                SqlCommand cmd = new SqlCommand()
                {
                    CommandText = "upd_License",
                    Connection = conn,
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
        {
          {"@AccountId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@AccountId"].Value = accountId;

                cmd.Parameters.Add("@OrderId", SqlDbType.Int);
                cmd.Parameters["@OrderId"].Value = orderId;

                cmd.Parameters.Add("@ProductId", SqlDbType.Int);
                cmd.Parameters["@ProductId"].Value = productId;

                cmd.Parameters.Add("@NewCount", SqlDbType.Int);
                cmd.Parameters["@NewCount"].Value = newCount;

                cmd.Parameters.Add("@CancledCount", SqlDbType.Int);
                cmd.Parameters["@CancledCount"].Value = cancelCount;

                cmd.Parameters.Add("@ExpirationDate", SqlDbType.DateTime);
                // expirationDate is sent as given, without the Utilities.IsNull step InsertLicense
                // uses.
                cmd.Parameters["@ExpirationDate"].Value = expirationDate;

                // The connection is opened through cmd.Connection, which is the same conn the
                // using block disposes.
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// sel_AccountGuid
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static Guid SelectAccountGuid(string connectionString, int accountId)
        {
            // Returns the account's guid from the first row of sel_AccountGuid, or Guid.Empty when
            // no row comes back.
            Guid accountGuid = Guid.Empty;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand cmd = new SqlCommand();
                SqlParameter[] pms = new SqlParameter[2];
                SqlDataReader reader = null;

                pms[0] = new SqlParameter("@ReturnValue", SqlDbType.Int);
                pms[0].Direction = ParameterDirection.ReturnValue;
                pms[1] = new SqlParameter("@AccountId", SqlDbType.Int);
                pms[1].Value = accountId;

                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_AccountGuid";
                cmd.Parameters.AddRange(pms);
                conn.Open();

                reader = cmd.ExecuteReader();

                if (reader.Read())
                {
                    // The cast needs a non-null uniqueidentifier. Only the first row is read, even
                    // when the procedure returns more.
                    accountGuid = (Guid)reader["AccountGuid"];
                }

                conn.Close();
            }

            return accountGuid;
        }

        /// <summary>
        /// sel_AccountHotKeySettings
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static HotKey SelectHotKey(string connectionString, int accountId)
        {
            // Starts from a new HotKey, so an account with no stored settings gets whatever the
            // HotKey constructor sets.
            HotKey hotKey = new HotKey();

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand cmd = new SqlCommand();
                SqlParameter[] pms = new SqlParameter[2];
                pms[0] = new SqlParameter("@ReturnValue", SqlDbType.Int);
                pms[0].Direction = ParameterDirection.ReturnValue;
                pms[1] = new SqlParameter("@AccountId", SqlDbType.Int);
                pms[1].Value = accountId;

                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_AccountHotKeySettings";
                cmd.Parameters.AddRange(pms);
                conn.Open();

                SqlDataReader reader = cmd.ExecuteReader();

                // Only the first row is used, and all four columns must be non-null ints for the
                // direct casts. The connection is released when the using block disposes it.
                if (reader.Read())
                {
                    hotKey.Key = (int)reader["hotKey"];
                    hotKey.Modifier1 = (int)reader["hotKeyModifier1"];
                    hotKey.Modifier2 = (int)reader["hotKeyModifier2"];
                    hotKey.Modifier3 = (int)reader["hotKeyModifier3"];
                }
            }

            return hotKey;
        }

        /// <summary>
        /// upd_AccountHotKeySettings
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="accountId"></param>
        /// <param name="hotKey"></param>
        /// <returns></returns>
        public static int UpdateHotKey(string connectionString, int accountId, HotKey hotKey)
        {
            // Stores the key and three modifiers through upd_AccountHotKeySettings. It returns the
            // procedure's RETURN value from the @ReturnValue parameter rather than a row count.
            int retVal = -1;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand cmd = new SqlCommand();
                SqlParameter[] pms = new SqlParameter[6];
                pms[0] = new SqlParameter("@ReturnValue", SqlDbType.Int);
                pms[0].Direction = ParameterDirection.ReturnValue;
                pms[1] = new SqlParameter("@AccountId", SqlDbType.Int);
                pms[1].Value = accountId;
                pms[2] = new SqlParameter("@HotKey", SqlDbType.Int);
                pms[2].Value = hotKey.Key;
                pms[3] = new SqlParameter("@HotKeyMod1", SqlDbType.Int);
                pms[3].Value = hotKey.Modifier1;
                pms[4] = new SqlParameter("@HotKeyMod2", SqlDbType.Int);
                pms[4].Value = hotKey.Modifier2;
                pms[5] = new SqlParameter("@HotKeyMod3", SqlDbType.Int);
                pms[5].Value = hotKey.Modifier3;

                // No CommandTimeout is set, so the 30-second default applies.
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountHotKeySettings";
                cmd.Parameters.AddRange(pms);
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();

                // The RETURN value is read after Close. A procedure without an explicit RETURN
                // statement gives 0.
                retVal = (int)pms[0].Value;
            }

            return retVal;
        }

        /// <summary>
        /// sel_AccountPrivilege
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="accountId"></param>
        /// <param name="privilegeGuid"></param>
        /// <returns></returns>
        public static bool SelectAccountHasPrivilege(string connectionString, int accountId, Guid privilegeGuid)
        {
            // Asks sel_AccountPrivilege whether the account holds the privilege identified by
            // privilegeGuid. The answer comes back in the @Contains output bit rather than in a
            // row.
            bool hasPrivilege = false;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@PrivilegeGuid", SqlDbType.UniqueIdentifier);
                cmd.Parameters["@PrivilegeGuid"].Value = privilegeGuid;
                cmd.Parameters.Add("@Contains", SqlDbType.Bit);
                cmd.Parameters["@Contains"].Direction = ParameterDirection.Output;
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_AccountPrivilege";
                conn.Open();

                cmd.ExecuteNonQuery();

                // The bool cast throws InvalidCastException if @Contains comes back NULL, so the
                // procedure has to set it on every path.
                hasPrivilege = (bool)cmd.Parameters["@Contains"].Value;

                conn.Close();
            }

            return hasPrivilege;
        }

        /// <summary>
        /// sel_LicenseProduct
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="licenseId"></param>
        /// <param name="productId"></param>
        /// <param name="productName"></param>
        public static void SelectLicenseProduct(string connectionString, int licenseId, out int productId, out string productName)
        {
            // C# requires out parameters to be assigned before the method returns. These starting
            // values are overwritten from the outputs after execution.
            productId = 0;
            productName = String.Empty;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand cmd = new SqlCommand();

                cmd.Parameters.Add("@LicenseId", SqlDbType.Int);
                cmd.Parameters["@LicenseId"].Value = licenseId;
                cmd.Parameters.Add("@ProductId", SqlDbType.Int);
                cmd.Parameters["@ProductId"].Direction = ParameterDirection.Output;
                // An NVarChar output needs a declared size so the provider can size the returned
                // string; here that size is 100 characters.
                cmd.Parameters.Add("@ProductName", SqlDbType.NVarChar, 100);
                cmd.Parameters["@ProductName"].Direction = ParameterDirection.Output;
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_LicenseProduct";
                conn.Open();

                cmd.ExecuteNonQuery();
                // Convert.ToInt32 throws on DBNull, so the procedure has to set @ProductId.
                // Convert.ToString turns a DBNull name into an empty string.
                productId = Convert.ToInt32(cmd.Parameters["@ProductId"].Value);
                productName = Convert.ToString(cmd.Parameters["@ProductName"].Value);

                conn.Close();
            }
        }

        /// <summary>
        /// sel_LicensePlatform
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="licenseId"></param>
        /// <returns></returns>
        public static Platform SelectLicensePlatform(string connectionString, int licenseId)
        {
            // Reads the device platform of a license from the @DevicePlatformId output. The
            // Unsupported starting value is replaced by whatever the procedure returns.
            Platform platform = Platform.Unsupported;

            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@LicenseId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@LicenseId"].Value = licenseId;
                cmd.Parameters.Add("@DevicePlatformId", SqlDbType.Int);
                cmd.Parameters["@DevicePlatformId"].Direction = ParameterDirection.Output;
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_LicensePlatform";
                conn.Open();

                cmd.ExecuteNonQuery();

                // The boxed output is unboxed straight to Platform, which works only if Platform's
                // underlying type is int. An unset output arrives as DBNull and makes the cast
                // throw.
                platform = (Platform)cmd.Parameters["@DevicePlatformId"].Value;

                conn.Close();
            }

            return platform;
        }

        /// <summary>
        /// ins_Domain
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="domainName"></param>
        /// <returns></returns>
        public static int InsertDomain(int accountId, string domainName)
        {
            // Inserts a domain name for an account with ins_Domain and returns the new id from the
            // @DomainId output.
            int domainId = 0;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    Connection = conn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "ins_Domain",
                    Parameters =
        {
          {"@AccountId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@DomainName", SqlDbType.NVarChar, 512);
                cmd.Parameters["@DomainName"].Value = domainName;
                cmd.Parameters.Add("@DomainId", SqlDbType.Int);
                cmd.Parameters["@DomainId"].Direction = ParameterDirection.Output;
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();

                // The output is read after Close, since output values stay on the command's
                // parameter objects.
                domainId = Convert.ToInt32(cmd.Parameters["@DomainId"].Value);
            }

            return domainId;
        }

        /// <summary>
        /// ins_Logon
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="groupId"></param>
        /// <param name="domainId"></param>
        /// <param name="logonName"></param>
        /// <param name="sid"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static int InsertLogon(int accountId, int groupId, int domainId, string logonName, string sid, string guid)
        {
            // Inserts a logon via ins_Logon, then places it in its group by calling
            // UpdateGroupMembership with a one-item XML string.
            int logonId = 0;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    Connection = conn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "ins_Logon",
                    Parameters =
        {
          {"@AccountId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@GroupId", SqlDbType.Int);
                cmd.Parameters["@GroupId"].Value = groupId;
                cmd.Parameters.Add("@DomainId", SqlDbType.Int);
                cmd.Parameters["@DomainId"].Value = domainId;
                cmd.Parameters.Add("@LogonName", SqlDbType.NVarChar, 512);
                cmd.Parameters["@LogonName"].Value = logonName;
                // sid and guid are bound as VarChar text of 100 and 50 characters, not as typed
                // identifiers.
                cmd.Parameters.Add("@SecurityIdentifier", SqlDbType.VarChar, 100);
                cmd.Parameters["@SecurityIdentifier"].Value = sid;
                cmd.Parameters.Add("@Guid", SqlDbType.VarChar, 50);
                cmd.Parameters["@Guid"].Value = guid;
                cmd.Parameters.Add("@LogonId", SqlDbType.Int);
                cmd.Parameters["@LogonId"].Direction = ParameterDirection.Output;
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();

                logonId = Convert.ToInt32(cmd.Parameters["@LogonId"].Value);
            }

            // Worked example: logonId 42 gives <R><A ID="42" T="1"/></R>. InsertComputer builds
            // the same shape with T="0".
            string xml = string.Format("<R><A ID=\"{0}\" T=\"1\"/></R>", logonId);
            // This second call opens its own connection after the insert has finished, with no
            // shared transaction. A failure here leaves the logon inserted and reaches the caller
            // as an exception. The DataSet it returns is not used.
            UpdateGroupMembership(groupId, xml);

            return logonId;
        }

        /// <summary>
        /// upd_GroupComputersAndUsers
        /// </summary>
        /// <param name="groupId"></param>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static DataSet UpdateGroupMembership(int groupId, string xml)
        {
            // Sends an XML member list for one group to upd_GroupComputersAndUsers. It returns
            // every result set the procedure produces, as filled by the adapter, which opens and
            // closes the connection itself.
            DataSet ds = new DataSet();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    Connection = conn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "upd_GroupComputersAndUsers",
                    Parameters =
        {
          {"@GroupId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@GroupId"].Value = groupId;
                // @XML is VarChar(1024), so the member list has to fit that length. The one-item
                // strings built by InsertLogon and InsertComputer are far shorter.
                cmd.Parameters.Add("@XML", SqlDbType.VarChar, 1024);
                cmd.Parameters["@XML"].Value = xml;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds);
            }

            return ds;
        }

        /// <summary>
        /// upd_AccountSetting
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="settingId"></param>
        /// <param name="settingName"></param>
        /// <param name="value"></param>
        public static void UpdateSetting(int accountId, int? settingId, string settingName, object value)
        {
            // Writes one account setting through upd_AccountSetting. The setting is identified by
            // id, by name or by both, since both parameters are always bound.
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountSetting";
                cmd.Parameters.Add("@AccountId", SqlDbType.Int);
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@SettingId", SqlDbType.Int);
                // settingId, settingName and value each pass through a Utilities.IsNull overload
                // before binding. For the name, string.Empty and null are given as the values to
                // check.
                cmd.Parameters["@SettingId"].Value = Utilities.IsNull<int>(settingId);
                cmd.Parameters.Add("@SettingName", SqlDbType.NVarChar, 50);
                cmd.Parameters["@SettingName"].Value = Utilities.IsNull<string>(settingName, new string[] { string.Empty, null });
                // SqlDbType.Variant maps to sql_variant, so one parameter can carry ints, strings,
                // dates or other scalar types in their own type.
                cmd.Parameters.Add("@Value", SqlDbType.Variant);
                cmd.Parameters["@Value"].Value = Utilities.IsNull(value);
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }

        /// <summary>
        /// sel_AccountSetting
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="settingId"></param>
        /// <param name="settingName"></param>
        /// <returns></returns>
        public static string GetStringSetting(int accountId, int? settingId, string settingName)
        {
            // Reads a setting using the same id-or-name parameters as UpdateSetting and returns
            // the first row's Value column as text.
            string settingVal = string.Empty;
            DataSet ds = new DataSet();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_AccountSetting";
                cmd.Parameters.Add("@AccountId", SqlDbType.Int);
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@SettingId", SqlDbType.Int);
                cmd.Parameters["@SettingId"].Value = Utilities.IsNull<int>(settingId);
                cmd.Parameters.Add("@SettingName", SqlDbType.NVarChar, 50);
                cmd.Parameters["@SettingName"].Value = Utilities.IsNull<string>(settingName, new string[] { string.Empty, null });

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds, "settings");
            }

            // An empty DataSet, a table with no rows and a NULL Value all give string.Empty.
            // Callers cannot tell a missing setting from one stored as empty text.
            if (ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["Value"] != DBNull.Value)
                {
                    settingVal = ds.Tables[0].Rows[0]["Value"].ToString();
                }
            }
            return settingVal;
        }

        /// <summary>
        /// ins_Computer
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="groupId"></param>
        /// <param name="domainId"></param>
        /// <param name="computerName"></param>
        /// <param name="sid"></param>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static int InsertComputer(int accountId, int groupId, int domainId, string computerName, string sid, string guid)
        {
            // Inserts a computer through ins_Computer, with fixed zeros or NULLs for the network,
            // OS and version fields. It then adds the computer to its group the same way
            // InsertLogon does.
            int computerId = 0;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    Connection = conn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "ins_Computer",
                    Parameters =
        {
          {"@AccountId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@GroupId", SqlDbType.Int);
                cmd.Parameters["@GroupId"].Value = groupId;
                cmd.Parameters.Add("@DomainId", SqlDbType.Int);
                cmd.Parameters["@DomainId"].Value = domainId;
                cmd.Parameters.Add("@ComputerName", SqlDbType.NVarChar, 512);
                cmd.Parameters["@ComputerName"].Value = computerName;
                cmd.Parameters.Add("@SecurityIdentifier", SqlDbType.VarChar, 50);
                // @SecurityIdentifier is sent as NULL. The sid argument goes to @DirectorySid
                // instead.
                cmd.Parameters["@SecurityIdentifier"].Value = DBNull.Value;
                cmd.Parameters.Add("@DirectorySid", SqlDbType.VarChar, 50);
                cmd.Parameters["@DirectorySid"].Value = sid;
                cmd.Parameters.Add("@Guid", SqlDbType.VarChar, 50);
                cmd.Parameters["@Guid"].Value = guid;
                cmd.Parameters.Add("@ComputerId", SqlDbType.Int);
                cmd.Parameters["@ComputerId"].Direction = ParameterDirection.Output;
                cmd.Parameters.Add("@MacAddress", SqlDbType.VarChar, 23);
                cmd.Parameters["@MacAddress"].Value = DBNull.Value;
                cmd.Parameters.Add("@UtcOffset", SqlDbType.Int);
                // Zeros are sent for UtcOffset, OsVersion, ServicePackVersion and SoftwareVersion,
                // and NULL for MacAddress and SystemVolumeGuid.
                cmd.Parameters["@UtcOffset"].Value = 0;
                cmd.Parameters.Add("@OsVersion", SqlDbType.Int);
                cmd.Parameters["@OsVersion"].Value = 0;
                cmd.Parameters.Add("@ServicePackVersion", SqlDbType.Int);
                cmd.Parameters["@ServicePackVersion"].Value = 0;
                cmd.Parameters.Add("@SoftwareVersion", SqlDbType.Int);
                cmd.Parameters["@SoftwareVersion"].Value = 0;
                cmd.Parameters.Add("@SystemVolumeGuid", SqlDbType.UniqueIdentifier);
                cmd.Parameters["@SystemVolumeGuid"].Value = DBNull.Value;
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();

                computerId = Convert.ToInt32(cmd.Parameters["@ComputerId"].Value);
            }

            // Same membership step as InsertLogon but with T="0": computerId 42 gives <R><A
            // ID="42" T="0"/></R>. It also runs on a separate connection after the insert.
            string xml = string.Format("<R><A ID=\"{0}\" T=\"0\"/></R>", computerId);
            UpdateGroupMembership(groupId, xml);

            return computerId;
        }

        /// <summary>
        /// Reads two result sets from sel_NonRenewingLicense. The first gives product and computer
        /// names as ComputerLicense objects; the second gives the flag returned through
        /// hasOtherActiveLicenses.
        /// </summary>
        public static List<ComputerLicense> GetAccountNonRenewingLicenses(int accountId, int SelectedLicenseId, out bool hasOtherActiveLicenses)
        {
            // Set first, so the out value is false whenever the second result set is missing,
            // empty or NULL.
            hasOtherActiveLicenses = false;

            DataSet ds = new DataSet();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand("sel_NonRenewingLicense", conn);
                // Uses SqlConfiguration.ShoppingCartCommandTimeout instead of the default command
                // timeout.
                cmd.CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@AccountId", SqlDbType.Int);
                cmd.Parameters["@AccountId"].Value = accountId;
                // A SelectedLicenseId of 0 means no license filter, so @LicenseId is left out.
                if (SelectedLicenseId != 0)
                {
                    cmd.Parameters.Add("@LicenseId", SqlDbType.Int);
                    cmd.Parameters["@LicenseId"].Value = SelectedLicenseId;
                }
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds, "licenses");
            }

            List<ComputerLicense> lic = new List<ComputerLicense>();

            if (ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ComputerLicense cl = new ComputerLicense();
                    // Only ProductName and ComputerName are filled. Every other ComputerLicense
                    // property keeps its default.
                    cl.ProductName = ds.Tables[0].Rows[i]["ProductName"].ToString();
                    cl.ComputerName = ds.Tables[0].Rows[i]["ComputerName"].ToString();
                    lic.Add(cl);
                }
            }

            if (ds.Tables != null && ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
            {
                if (ds.Tables[1].Rows[0]["HasOtherActiveLicenses"] != DBNull.Value)
                {
                    hasOtherActiveLicenses = (bool)ds.Tables[1].Rows[0]["HasOtherActiveLicenses"];
                }
            }

            return lic;
        }

        /// <summary>
        /// sel_License_RenewalInformation
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="licenseId"></param>
        /// <returns></returns>
        public static List<ComputerLicense> SelectRenewalLicenses(int accountId, int licenseId)
        {
            // Maps sel_License_RenewalInformation rows for one license into ComputerLicense
            // objects carrying product, count, dates, order and computer details.
            List<ComputerLicense> ComputerLicenses = new List<ComputerLicense>();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand("sel_License_RenewalInformation", conn)
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
        {
          {"@AccountId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@LicenseId", SqlDbType.Int);
                cmd.Parameters["@LicenseId"].Value = licenseId;
                conn.Open();

                SqlDataReader reader = cmd.ExecuteReader();
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        ComputerLicense cl = new ComputerLicense();

                        cl.LicenseId = Convert.ToInt32(reader["LicenseId"]);
                        cl.ProductId = Convert.ToInt32(reader["ProductId"]);
                        cl.ProductName = Convert.ToString(reader["ProductName"]);
                        // When UpgradeProductId is NULL it falls back to the row's own ProductId,
                        // so it always holds a product id. ProductId must therefore be assigned
                        // before this line.
                        cl.UpgradeProductId = Utilities.IsDbNull<int>(reader["UpgradeProductId"], cl.ProductId);
                        cl.LicenseCount = Convert.ToInt32(reader["LicenseCount"]);
                        cl.RenewalDate = Utilities.IsDbNull<DateTime>(reader["RenewalDate"], DateTime.MinValue);
                        cl.ExpirationDate = Utilities.IsDbNull<DateTime>(reader["ExpirationDate"], DateTime.MinValue);
                        cl.OrderId = Convert.ToInt32(reader["OrderId"]);
                        // PurchaseDate comes from the CreateTimestamp column. Convert.ToDateTime,
                        // like the Convert.ToInt32 calls, throws on a NULL, while RenewalDate and
                        // ExpirationDate fall back to DateTime.MinValue.
                        cl.PurchaseDate = Convert.ToDateTime(reader["CreateTimestamp"]);
                        cl.ComputerId = Convert.ToInt32(reader["ComputerId"]);
                        cl.ComputerName = Convert.ToString(reader["ComputerName"]);
                        cl.RegistrationKey = (Guid)reader["RegistrationKey"];

                        ComputerLicenses.Add(cl);
                    }
                }
                conn.Close();
            }
            return ComputerLicenses;
        }

        /// <summary>
        /// sel_License_RegistrationKeyVersion
        /// </summary>
        /// <param name="registrationKey"></param>
        /// <param name="operatingSystem"></param>
        public static void SelectRegistrationKeyVersion(Guid registrationKey, OperatingSystemType operatingSystem, out string productPrefix, out int major, out int minor, out int release, out int build)
        {
            // All five outs are assigned up front, as C# requires. The output parameter values
            // replace them after execution.
            productPrefix = string.Empty;
            major = 0;
            minor = 0;
            release = 0;
            build = 0;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();
                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_License_RegistrationKeyVersion";
                command.Parameters.Add("@RegistrationKey", SqlDbType.UniqueIdentifier);
                command.Parameters["@Registrationkey"].Value = registrationKey;
                command.Parameters.Add("@OperatingSystemId", SqlDbType.Int);
                command.Parameters["@OperatingSystemId"].Value = (int)operatingSystem;
                // The VarChar(30) size on the output caps the prefix that can be read back.
                command.Parameters.Add("@ProductPrefix", SqlDbType.VarChar, 30);
                command.Parameters["@ProductPrefix"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@Major", SqlDbType.Int);
                command.Parameters["@Major"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@Minor", SqlDbType.Int);
                command.Parameters["@Minor"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@Release", SqlDbType.Int);
                command.Parameters["@Release"].Direction = ParameterDirection.Output;
                command.Parameters.Add("@Build", SqlDbType.Int);
                command.Parameters["@Build"].Direction = ParameterDirection.Output;

                conn.Open();
                command.ExecuteNonQuery();
                conn.Close();

                // Outputs are read after Close. The procedure has to set the four numbers, because
                // Convert.ToInt32 throws on DBNull; a NULL prefix comes back as an empty string.
                productPrefix = Convert.ToString(command.Parameters["@ProductPrefix"].Value);
                major = Convert.ToInt32(command.Parameters["@Major"].Value);
                minor = Convert.ToInt32(command.Parameters["@Minor"].Value);
                release = Convert.ToInt32(command.Parameters["@Release"].Value);
                build = Convert.ToInt32(command.Parameters["@Build"].Value);
            }
        }

        /// <summary>
        /// util_ToggleBillingStatus
        /// </summary>
        /// <param name="accountId"></param>
        /// <param name="billingFlag"></param>
        public static void SetToggleBillingFlag(int accountId, bool? billingFlag)
        {
            // Runs util_ToggleBillingStatus for an account. When billingFlag is null, @BillingFlag
            // is omitted and the procedure receives only the account id.
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand("util_ToggleBillingStatus", conn);
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@AccountID", SqlDbType.Int);
                cmd.Parameters["@AccountID"].Value = accountId;
                if (billingFlag != null)
                {
                    cmd.Parameters.Add("@BillingFlag", SqlDbType.Bit);
                    cmd.Parameters["@BillingFlag"].Value = billingFlag;
                }
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        public static List<KeyValuePair<int, string>> GetRoles(int accountId)
        {
            // Returns the account's roles from sel_Roles as id-name pairs in row order. A NULL id
            // becomes 0 and a NULL name becomes string.Empty.
            List<KeyValuePair<int, string>> roles = new List<KeyValuePair<int, string>>();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    CommandText = "sel_Roles",
                    Connection = conn,
                    CommandType = CommandType.StoredProcedure,
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    Parameters =
        {
          {"@AccountId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                conn.Open();

                SqlDataReader reader = cmd.ExecuteReader();
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        roles.Add(new KeyValuePair<int, string>(
                          Utilities.IsDbNull<int>(reader["RoleId"], 0),
                          Utilities.IsDbNull<string>(reader["RoleName"], string.Empty)));
                    }
                }
                conn.Close();
            }

            return roles;
        }

        public static void GetCompanyLogoUrl(int accountId, out int settingId, out string companyLogoUrl)
        {
            // These defaults stay when sel_AccountCompanyLogoUrl returns no row: settingId 0 and
            // an empty URL.
            settingId = 0;
            companyLogoUrl = string.Empty;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                SqlParameter[] pms = new SqlParameter[2];
                SqlDataReader reader = null;

                pms[0] = new SqlParameter("@ReturnValue", SqlDbType.Int);
                pms[0].Direction = ParameterDirection.ReturnValue;
                pms[1] = new SqlParameter("@AccountId", SqlDbType.Int);
                pms[1].Value = accountId;

                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_AccountCompanyLogoUrl";
                cmd.Parameters.AddRange(pms);
                conn.Open();

                reader = cmd.ExecuteReader();

                if (reader.Read())
                {
                    // Only the first row is read. SettingId must be a non-null int, while a NULL
                    // Value becomes an empty string through ToString.
                    settingId = (int)reader["SettingId"];
                    companyLogoUrl = reader["Value"].ToString();
                }

                conn.Close();
            }
        }

        /// <summary>
        /// Runs upd_AlertMessage for one message id and returns the affected-row count from
        /// ExecuteNonQuery, which is -1 if the procedure suppresses row counts.
        /// </summary>
        public static int EndAlertMessage(int messageId)
        {
            int retVal = 0;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    CommandText = "upd_AlertMessage",
                    Connection = conn,
                    CommandType = CommandType.StoredProcedure,
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    Parameters =
        {
          {"@MessageId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@MessageId"].Value = messageId;

                conn.Open();
                retVal = cmd.ExecuteNonQuery();
                conn.Close();
            }

            return retVal;
        }

        public static List<LicenseInventoryRow> GetLicenseInventoryList(int accountId, int groupId, bool? isEval)
        {
            List<LicenseInventoryRow> result = new List<LicenseInventoryRow>();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();

                command.Parameters.Add("@AccountId", SqlDbType.Int);
                command.Parameters["@AccountId"].Value = accountId;
                command.Parameters.Add("@GroupId", SqlDbType.Int);
                command.Parameters["@GroupId"].Value = groupId;
                // @IsEval is added only for true or false; null leaves it out.
                if (isEval != null)
                {
                    command.Parameters.Add("@IsEval", SqlDbType.Bit);
                    command.Parameters["@IsEval"].Value = isEval.Value;
                }

                // No CommandTimeout is set, so the 30-second default applies.
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_LicenseInformation";

                DataSet ds = new DataSet();

                SqlDataAdapter adapter = new SqlDataAdapter(command);

                adapter.Fill(ds);

                // Tables[0] is read without a count check, so the procedure must return a result
                // set.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Numbers, dates and the registration key are passed as text through ToString.
                    // IsFree and IsAssignOnly count as false when NULL, and a NULL ClientTypeId
                    // becomes 0.
                    result.Add(new LicenseInventoryRow(ds.Tables[0].Rows[i]["IconFile"].ToString(),
                      ds.Tables[0].Rows[i]["LicenseId"].ToString(), ds.Tables[0].Rows[i]["ProductName"].ToString(),
                      ds.Tables[0].Rows[i]["Purchased"].ToString(), ds.Tables[0].Rows[i]["Used"].ToString(),
                      ds.Tables[0].Rows[i]["Remaining"].ToString(), ds.Tables[0].Rows[i]["CartURL"].ToString(),
                      ds.Tables[0].Rows[i]["InfoURL"].ToString(), ds.Tables[0].Rows[i]["CreateTimestamp"].ToString(),
                      ds.Tables[0].Rows[i]["RegistrationKey"].ToString(), ds.Tables[0].Rows[i]["ProductId"].ToString(),
                      ds.Tables[0].Rows[i]["IsFree"] != DBNull.Value && (bool)ds.Tables[0].Rows[i]["IsFree"],
                      ds.Tables[0].Rows[i]["IsAssignOnly"] != DBNull.Value && (bool)ds.Tables[0].Rows[i]["IsAssignOnly"],
                      ds.Tables[0].Rows[i]["ClientTypeId"] == DBNull.Value ? 0 : (int)ds.Tables[0].Rows[i]["ClientTypeId"],
                      ds.Tables[0].Rows[i]["DownloadURL"].ToString()));
                }
            }

            return result;
        }

        /// <summary>
        /// sel_LicenseStats
        /// </summary>
        /// <param name="accountId"></param>
        public static void GetLicenseStats(int accountId,
            out int uupPurchased, out int uupAssigned,
            out int enotifyPurchased, out int enotifyAssigned,
            out int totalDeviceLicenses)
        {
            // All outs start at zero, which is what callers receive when sel_LicenseStats returns
            // no row.
            uupPurchased = 0;
            uupAssigned = 0;
            enotifyPurchased = 0;
            enotifyAssigned = 0;
            totalDeviceLicenses = 0;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                command.Parameters["@AccountId"].Value = accountId;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_LicenseStats";

                using (SqlDataAdapter adap = new SqlDataAdapter(command))
                {
                    DataSet ds = new DataSet();
                    adap.Fill(ds);
                    // Each row overwrites all five values, so with several rows the last one wins.
                    // Every column must be a non-null int.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        uupPurchased = (int)dr["UUPPurchased"];
                        uupAssigned = (int)dr["UUPAssigned"];
                        enotifyPurchased = (int)dr["ENotifyPurchased"];
                        enotifyAssigned = (int)dr["ENotifyAssigned"];
                        totalDeviceLicenses = (int)dr["TotalDeviceLicenses"];
                    }
                }
            }
        }

        public static int GetAccountRecordRetention(int accountId)
        {
            // Starts at 7, which is returned when sel_AccountExtendedViewing gives no row.
            // Otherwise the last row's AccountRecordRetention wins.
            int retention = 7;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                command.Parameters["@AccountId"].Value = accountId;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = conn;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_AccountExtendedViewing";

                using (SqlDataAdapter adap = new SqlDataAdapter(command))
                {
                    DataSet ds = new DataSet();
                    adap.Fill(ds);
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        retention = (int)dr["AccountRecordRetention"];
                    }
                }
            }

            return retention;
        }

        public static string GetAccountBlockNavigation(int accountId)
        {
            // Returns the URL from sel_AccountBlockingNavigation, or string.Empty when there is no
            // row or the Url is NULL.
            string url = String.Empty;

            DataSet ds = new DataSet();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand("sel_AccountBlockingNavigation", conn)
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
        {
          {"@AccountId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@AccountId"].Value = accountId;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds, "urls");
            }

            if (ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["Url"] != DBNull.Value)
                {
                    url = ds.Tables[0].Rows[0]["Url"].ToString();
                }
            }

            return url;
        }

        public static void SetBlockingRedirect(int accountId, string Url)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add("@AccountId", SqlDbType.Int);
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@Url", SqlDbType.VarChar, 1024);
                // A null or empty Url is sent as DBNull rather than as an empty string, so the
                // procedure receives NULL in both cases.
                if (Url != null && Url.Length > 0)
                {
                    cmd.Parameters["@Url"].Value = Url;
                }
                else
                {
                    cmd.Parameters["@Url"].Value = DBNull.Value;
                }

                // No CommandTimeout is set, so the 30-second default applies.
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "ins_del_AccountBlockingNavigation";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }

        public static bool IsFreeTrialWelcomeShown(int accountId)
        {
            // False is returned when no row comes back.
            bool result = false;

            DataSet ds = new DataSet();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand("sel_AccountFreeTrialWelcomeShown", conn)
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
        {
          {"@AccountId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@AccountId"].Value = accountId;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds, "shown");
            }

            if (ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Direct bool cast: unlike IsPasswordSet and the methods after it, a NULL
                // FreeTrialWelcomeShown throws InvalidCastException here instead of reading as
                // false.
                result = (bool)ds.Tables[0].Rows[0]["FreeTrialWelcomeShown"];
            }

            return result;
        }

        /// <summary>
        /// Writes the flag as a bit through upd_AccountFreeTrialWelcomeShown, under the 30-second
        /// default timeout.
        /// </summary>
        public static void SetFreeTrialWelcomeShown(int accountId, bool shown)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@FreeTrialWelcomeShown", SqlDbType.Bit);
                cmd.Parameters["@FreeTrialWelcomeShown"].Value = shown;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountFreeTrialWelcomeShown";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }

        /// <summary>
        /// Treats an account as installed when sel_LicenseInformation_ComputerInfo returns at least
        /// one row for group 0 and UTC offset 0.
        /// </summary>
        public static bool IsInstalled(int accountId)
        {
            bool installed = false;

            DataSet ds = new DataSet();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand("sel_LicenseInformation_ComputerInfo", conn)
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
        {
          {"@AccountId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@GroupId", SqlDbType.Int);
                cmd.Parameters["@GroupId"].Value = 0;
                cmd.Parameters.Add("@UtcOffset", SqlDbType.Int);
                cmd.Parameters["@UtcOffset"].Value = 0;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds, "computers");
            }

            if (ds.Tables != null && ds.Tables.Count > 0)
            {
                // The loop body runs at most once before breaking, so this is the same test as
                // Rows.Count > 0.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    installed = true;
                    break;
                }
            }

            return installed;
        }

        /// <summary>
        /// Reads HasSetPassword from the first row. No row or a NULL value gives false.
        /// </summary>
        public static bool IsPasswordSet(int userId)
        {
            bool hasSetPassword = false;

            DataSet ds = new DataSet();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand("sel_UserHasSetPassword", conn)
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
        {
          {"@UserId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@UserId"].Value = userId;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds, "users");
            }

            if (ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                hasSetPassword = Utilities.IsDbNull<bool>(ds.Tables[0].Rows[0]["HasSetPassword"], false);
            }

            return hasSetPassword;
        }

        /// <summary>
        /// Stores the hash and cipher together through upd_UserHasSetPassword. As in the
        /// four-argument InsertAccount, the hash is Char(40) and the cipher VarChar(256).
        /// </summary>
        public static void SetPassword(int userId, string passwordHash, string passwordCipher)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand("upd_UserHasSetPassword", conn)
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
                    {
                        {"@UserId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@UserId"].Value = userId;
                cmd.Parameters.Add("@PasswordHash", SqlDbType.Char, 40);
                cmd.Parameters["@PasswordHash"].Value = passwordHash;
                cmd.Parameters.Add("@PasswordCipher", SqlDbType.VarChar, 256);
                cmd.Parameters["@PasswordCipher"].Value = passwordCipher;

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }
        /// <summary>
        /// Same pattern as IsPasswordSet against sel_UserHasSeenScreenshotPopUp: the first row is
        /// used, and no row or a NULL gives false.
        /// </summary>
        public static bool IsScreenshotPopUpSeen(int userId)
        {
            bool seen = false;

            DataSet ds = new DataSet();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand("sel_UserHasSeenScreenshotPopUp", conn)
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
        {
          {"@UserId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@UserId"].Value = userId;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds, "users");
            }

            if (ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                seen = Utilities.IsDbNull<bool>(ds.Tables[0].Rows[0]["HasSeenScreenshotPopUp"], false);
            }

            return seen;
        }

        /// <summary>
        /// Writes the seen flag as a bit through upd_UserHasSeenScreenshotPopUp.
        /// </summary>
        public static void SetScreenshotPopUpSeen(int userId, bool seen)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand("upd_UserHasSeenScreenshotPopUp", conn)
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
                    {
                        {"@UserId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@UserId"].Value = userId;
                cmd.Parameters.Add("@HasSeenScreenshotPopUp", SqlDbType.Bit);
                cmd.Parameters["@HasSeenScreenshotPopUp"].Value = seen;

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// Reads the authenticator flag for a user. A missing row or a NULL gives false.
        /// </summary>
        public static bool IsGoogleAuthenticatorEnabled(int userId)
        {
            bool enabled = false;

            DataSet ds = new DataSet();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand("sel_UserGoogleAuthenticator", conn)
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
        {
          {"@UserId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@UserId"].Value = userId;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds, "users");
            }

            if (ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                enabled = Utilities.IsDbNull<bool>(ds.Tables[0].Rows[0]["GoogleAuthenticator"], false);
            }

            return enabled;
        }

        /// <summary>
        /// Stores the authenticator flag as a bit through upd_UserGoogleAuthenticator.
        /// </summary>
        public static void SetGoogleAuthenticatorEnabled(int userId, bool enabled)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand("upd_UserGoogleAuthenticator", conn)
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
        {
          {"@UserId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@UserId"].Value = userId;
                cmd.Parameters.Add("@GoogleAuthenticator", SqlDbType.Bit);
                cmd.Parameters["@GoogleAuthenticator"].Value = enabled;

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// Lists download links per client type from sel_ClientDownloadLink under the shopping-cart
        /// timeout. Rows are mapped from the buffered DataSet after the connection is released.
        /// </summary>
        public static List<ClientDownloadLink> GetClientDownloadLinks(int accountId)
        {
            DataSet ds = new DataSet();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand("sel_ClientDownloadLink", conn)
                {
                    CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
        {
          {"@AccountId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds, "links");
            }

            List<ClientDownloadLink> links = new List<ClientDownloadLink>();

            if (ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ClientDownloadLink cl = new ClientDownloadLink();
                    cl.DownloadLink = ds.Tables[0].Rows[i]["DownloadLink"].ToString();
                    // The cast unboxes ClientTypeId straight to ClientType, so the column must be
                    // a non-null value of the enum's underlying type. A NULL throws
                    // InvalidCastException.
                    cl.ClientType = (ClientType)ds.Tables[0].Rows[i]["ClientTypeId"];
                    links.Add(cl);
                }
            }
            return links;
        }

        /// <summary>
        /// Same mapping as GetClientDownloadLinks, but reading from sel_ClientSilentDownloadLink.
        /// </summary>
        public static List<ClientDownloadLink> GetClientSilentDownloadLinks(int accountId)
        {
            DataSet ds = new DataSet();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand("sel_ClientSilentDownloadLink", conn)
                {
                    CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
        {
          {"@AccountId", SqlDbType.Int}
        }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds, "links");
            }

            List<ClientDownloadLink> links = new List<ClientDownloadLink>();

            if (ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ClientDownloadLink cl = new ClientDownloadLink();
                    cl.DownloadLink = ds.Tables[0].Rows[i]["DownloadLink"].ToString();
                    cl.ClientType = (ClientType)ds.Tables[0].Rows[i]["ClientTypeId"];
                    links.Add(cl);
                }
            }
            return links;
        }

        /// <summary>
        /// Runs asp_Process_AddLicenseManually for an order. It returns nothing and lets database
        /// errors reach the caller.
        /// </summary>
        public static void ProcessAddLicense(int orderId)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@OrderId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@OrderId"].Value = orderId;

                // The connection is assigned after construction. With no CommandTimeout, the
                // 30-second default applies.
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "asp_Process_AddLicenseManually";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }

        /// <summary>
        /// Sets the account's customer id through upd_AccountCustomerId, with no return value.
        /// </summary>
        public static void UpdateAccountCustomerId(int accountId, int customerId)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@CustomerId", SqlDbType.Int);
                cmd.Parameters["@CustomerId"].Value = customerId;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountCustomerId";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }

        public static void UpdateAccountMobileUI(int accountId, bool mobileUI)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@MobileUI", SqlDbType.Bit);
                cmd.Parameters["@MobileUI"].Value = mobileUI;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountMobileUI";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }

        /// <summary>
        /// Another single-bit account setter on the same pattern, with its own update procedure.
        /// </summary>
        public static void UpdateAccountPumpic(int accountId, bool isPumpic)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@IsPumpic", SqlDbType.Bit);
                cmd.Parameters["@IsPumpic"].Value = isPumpic;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountPumpic";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }

        /// <summary>
        /// Records the terms acceptance bit through upd_AccountAcceptedTAndS.
        /// </summary>
        public static void UpdateAccountAcceptedTAndS(int accountId, bool acceptedTAndS)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@AcceptedTAndS", SqlDbType.Bit);
                cmd.Parameters["@AcceptedTAndS"].Value = acceptedTAndS;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountAcceptedTAndS";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }

        /// <summary>
        /// Single-bit account setter on the same pattern as the ones around it.
        /// </summary>
        public static void UpdateAccountConsumersAdvocate(int accountId, bool consumersAdvocate)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@ConsumersAdvocate", SqlDbType.Bit);
                cmd.Parameters["@ConsumersAdvocate"].Value = consumersAdvocate;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountConsumersAdvocate";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }
        /// <summary>
        /// Single-bit account setter on the same pattern, bound to its own procedure.
        /// </summary>
        public static void UpdateAccountKimKomando(int accountId, bool kimKomando)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@KimKomando", SqlDbType.Bit);
                cmd.Parameters["@KimKomando"].Value = kimKomando;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountKimKomando";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }

        /// <summary>
        /// Records whether a license token was created, through upd_AccountLicenseTokenCreated.
        /// </summary>
        public static void UpdateAccountLicenseTokenCreated(int accountId, bool licenseTokenCreated)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@LicenseTokenCreated", SqlDbType.Bit);
                cmd.Parameters["@LicenseTokenCreated"].Value = licenseTokenCreated;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountLicenseTokenCreated";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }

        /// <summary>
        /// Sets the demo-account bit through upd_AccountIsDemoAccount.
        /// </summary>
        public static void UpdateAccountIsDemoAccount(int accountId, bool isDemoAccount)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@IsDemoAccount", SqlDbType.Bit);
                cmd.Parameters["@IsDemoAccount"].Value = isDemoAccount;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountIsDemoAccount";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }

        /// <summary>
        /// Sets the FreeTrialA bit through upd_AccountFreeTrialA.
        /// </summary>
        public static void UpdateAccountFreeTrialA(int accountId, bool freeTrialA)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@FreeTrialA", SqlDbType.Bit);
                cmd.Parameters["@FreeTrialA"].Value = freeTrialA;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountFreeTrialA";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }

        /// <summary>
        /// Sets the FreeTrial3 bit through upd_AccountFreeTrial3.
        /// </summary>
        public static void UpdateAccountFreeTrial3(int accountId, bool freeTrial3)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@FreeTrial3", SqlDbType.Bit);
                cmd.Parameters["@FreeTrial3"].Value = freeTrial3;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountFreeTrial3";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }

        /// <summary>
        /// Sets the free-trial bit for the mobile platform through upd_AccountFreeTrialiOS.
        /// </summary>
        public static void UpdateAccountFreeTrialiOS(int accountId, bool freeTrialiOS)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@FreeTrialiOS", SqlDbType.Bit);
                cmd.Parameters["@FreeTrialiOS"].Value = freeTrialiOS;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountFreeTrialiOS";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }

        /// <summary>
        /// Sets the alert-log bit through upd_AccountAlertLog.
        /// </summary>
        public static void UpdateAccountAlertLog(int accountId, bool alertLog)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@AlertLog", SqlDbType.Bit);
                cmd.Parameters["@AlertLog"].Value = alertLog;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountAlertLog";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }

        /// <summary>
        /// Sets the current freemium bit. UpdateAccountWasFreemium below keeps a separate bit, so
        /// changing one does not touch the other from this code.
        /// </summary>
        public static void UpdateAccountIsFreemium(int accountId, bool isFreemium)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@IsFreemium", SqlDbType.Bit);
                cmd.Parameters["@IsFreemium"].Value = isFreemium;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountIsFreemium";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }

        /// <summary>
        /// Sets the WasFreemium bit through upd_AccountWasFreemium, separately from IsFreemium.
        /// </summary>
        public static void UpdateAccountWasFreemium(int accountId, bool wasFreemium)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand()
                {
                    Parameters =
                    {
                        {"@AccountId", SqlDbType.Int}
                    }
                };
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@WasFreemium", SqlDbType.Bit);
                cmd.Parameters["@WasFreemium"].Value = wasFreemium;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "upd_AccountWasFreemium";
                conn.Open();

                cmd.ExecuteNonQuery();

                conn.Close();
            }
        }
        #endregion
    }
}
