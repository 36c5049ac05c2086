/*
 * Holds a user's stored record count and writes it back to the database. The XML constructor
 * parses the count from a UserSetting element. saveUserSetting serializes the count into that same
 * element shape and sends it to ins_upd_UserProfile. The setting name comes from a UserProfile
 * built with the same profile type. A write happens only after setNumRecords has raised the
 * changed flag.
 */
using System;
using System.Text;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using BelveVo.WebWatcher.Helpers;

using Microsoft.ApplicationBlocks.Data;
using Priretia.Entities.MetaData;

namespace MitaLor {
    public class UserSettingProfile {
        private int _userId;
        private bool _changed = false;
        /// <summary>
        /// Used only to supply UserSettingProfileName when saving.
        /// </summary>
        private UserProfile _userProfile = null;
        private int _numRecords = 0;

        private ProfileType _profileType = ProfileType.UserSetting;

        public UserSettingProfile(ProfileType profileType, int userId, string userSettingXML) {
            _profileType = profileType;

            _userId = userId;
            _userProfile = new UserProfile(_profileType);

            XmlDocument userSettingDoc = new XmlDocument();
            userSettingDoc.LoadXml(userSettingXML);

            // Expects a UserSetting element, at the top or inside a wrapper such as saveUserSetting's
            // root, whose first child holds an integer. A missing node throws NullReferenceException,
            // and text that is not a number throws FormatException.
            int numRecords = Convert.ToInt32(userSettingDoc.SelectSingleNode("//UserSetting").FirstChild.Value);

            // Going through setNumRecords also sets _changed, so a profile loaded from stored XML
            // is written back by saveUserSetting even if the count is never changed afterwards.
            this.setNumRecords(numRecords);
        }
        /// <summary>
        /// Without stored XML the count stays 0 and _changed stays false, so saving does nothing
        /// until setNumRecords is called.
        /// </summary>
        public UserSettingProfile(ProfileType profileType, int userId) {
            _profileType = profileType;
            _userProfile = new UserProfile(_profileType);
            _userId = userId;
        }

        public void saveUserSetting() {
            // The flag is not cleared after a save, so each later call repeats the write.
            if (_changed == true) {
                // A count of 25 produces <root><UserSetting>25</UserSetting></root>, which the XML
                // constructor's //UserSetting lookup reads back as 25.
                StringBuilder settingValueTag = new StringBuilder("<root>");
                settingValueTag.Append("<UserSetting>");
                settingValueTag.Append(_numRecords.ToString());
                settingValueTag.Append("</UserSetting></root>");

                using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString)) {
                    // The setting name is sent as a VarChar parameter of size 30, and the value as
                    // Xml.
                    SqlParameter[] param = new SqlParameter[]{
                        SqlClientHelper.AddInParam("@UserId",SqlDbType.Int,_userId),
                        SqlClientHelper.AddInParam("@SettingName",SqlDbType.VarChar,30,_userProfile.UserSettingProfileName),
                        SqlClientHelper.AddInParam("@SettingValue",SqlDbType.Xml,settingValueTag.ToString())
                    };

                    SqlHelper.ExecuteNonQuery(conn, "ins_upd_UserProfile", SqlConfiguration.DefaultCommandTimeout, param);
                }
            }
        }
        /// <summary>
        /// Any call marks the object changed, even when the new count equals the current one.
        /// </summary>
        public void setNumRecords(int numRecords) {
            _numRecords = numRecords;
            _changed = true;        //flag that this object's property changed
        }
        public int getNumRecords() {
            return _numRecords;
        }
    }
}
