/*
 * Loads a user's stored profile setting from the database. The constructor maps the profile type
 * to the setting name it will query. RecordedData or UserSetting then sends that name and the user
 * id to the sel_UserProfile procedure. The first row's SettingValue is wrapped in a profile
 * object, and an empty profile is returned when no row comes back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BelveVo.WebWatcher.Helpers;

using Microsoft.ApplicationBlocks.Data;
using Priretia.Entities.MetaData;

namespace MitaLor {
    public class UserProfile {

        /// <summary>
        /// The constructor sets at most one of the two names; the other keeps its String.Empty
        /// initializer.
        /// </summary>
        public readonly string RecordedDataProfileName = String.Empty;
        private ProfileType _profileType = ProfileType.RecordedData;
        public readonly string UserSettingProfileName = String.Empty;

        /// <summary>
        /// Notification and RecordedData both fill RecordedDataProfileName, while UserSetting fills
        /// UserSettingProfileName; any other profile type leaves both names empty.
        /// </summary>
        public UserProfile(ProfileType profileType) {
            _profileType = profileType;

            switch (_profileType) {
                case ProfileType.Notification:
                    RecordedDataProfileName = "NotificationProfile";
                    break;

                case ProfileType.RecordedData:
                    RecordedDataProfileName = "RecordedDataProfile";
                    break;

                case ProfileType.UserSetting:
                    UserSettingProfileName = "UserSetting";
                    break;
            }
        }
        /// <summary>
        /// Reads the setting named by RecordedDataProfileName and passes this instance's profile
        /// type into the result, so a Notification profile is also returned as a
        /// RecordedDataProfile.
        /// </summary>
        public RecordedDataProfile RecordedData(int userId) {
            DataSet ds = null;
            
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString)) {
                // The procedure receives setting names as an XML list; for the RecordedData type
                // the value is <root><Setting SettingName="RecordedDataProfile" /></root>.
                SqlParameter[] param = new SqlParameter []
                {
                    SqlClientHelper.AddInParam("@UserId",SqlDbType.Int,userId),
                    SqlClientHelper.AddInParam("@SettingNames",SqlDbType.Xml,String.Format("<root><Setting SettingName=\"{0}\" /></root>",RecordedDataProfileName))
                };

                // The dataset is filled inside the using block, so the connection is already
                // disposed when the rows are read below.
                ds = SqlHelper.ExecuteDataset(conn, "sel_UserProfile", SqlConfiguration.DefaultCommandTimeout, param);
            }

            // Only the first row of the first table is used; a null dataset, no tables or zero
            // rows yield a profile built without stored XML.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {
                return new RecordedDataProfile(_profileType, userId, ds.Tables[0].Rows[0]["SettingValue"].ToString());
            }
            else {
                return new RecordedDataProfile(_profileType, userId);
            }
        }
        /// <summary>
        /// Mirrors RecordedData but queries UserSettingProfileName. Its XML constructor parses
        /// SettingValue at once, so stored text that does not fit surfaces as an exception from
        /// this call.
        /// </summary>
        public UserSettingProfile UserSetting(int userId) {
            DataSet ds = null;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString)) {
                SqlParameter[] param = new SqlParameter[]{
                    SqlClientHelper.AddInParam("@UserId",SqlDbType.Int,userId),
                    SqlClientHelper.AddInParam("@SettingNames",SqlDbType.Xml,String.Format("<root><Setting SettingName=\"{0}\" /></root>", UserSettingProfileName))
                };

                ds = SqlHelper.ExecuteDataset(conn, "sel_UserProfile", SqlConfiguration.DefaultCommandTimeout, param);
            }

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {
                return new UserSettingProfile(_profileType, userId, ds.Tables[0].Rows[0]["SettingValue"].ToString());
            }
            else {
                return new UserSettingProfile(_profileType, userId);
            }
        }
    }
}
