using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Xml;
using AwarenessTechnologies.WebWatcher;
using BelveVo.WebWatcher.Helpers;
using Microsoft.ApplicationBlocks.Data;
using Priretia.Entities.MetaData;

namespace MitaLor
{
    /// <summary>
    /// A user's display settings for the recorded-data views: one DataTypeProfile per view, stored
    /// as &lt;datatype id="View" sort="Column" dir="asc|desc"&gt;&lt;grouping id="" value=""/&gt;
    /// &lt;cols&gt;&lt;col name=""/&gt;&lt;/cols&gt;&lt;/datatype&gt; elements. A view not yet stored
    /// gets default settings when first asked for, which marks the profile changed.
    /// </summary>
    public class RecordedDataProfile : IProfile
    {
        private int _userId;
        private bool _changed = false;
        private UserProfile _userProfile = null;
        private ProfileType _profileType = ProfileType.RecordedData;
        private Dictionary<RecordedDataView, DataTypeProfile> _dataTypes = new Dictionary<RecordedDataView, DataTypeProfile>();

        /// <summary>
        /// Reads every datatype element of the stored value. A view name that is not a
        /// RecordedDataView throws ArgumentException.
        /// </summary>
        public RecordedDataProfile(ProfileType profileType, int userId, string profileXml)
            : this(profileType, userId)
        {
            XmlDocument profileDoc = new XmlDocument();
            profileDoc.LoadXml(profileXml);
            foreach (XmlNode dataTypeNode in profileDoc.SelectNodes("//datatype"))
            {
                RecordedDataView view = (RecordedDataView)Enum.Parse(typeof(RecordedDataView), dataTypeNode.Attributes["id"].Value);
                _dataTypes[view] = new DataTypeProfile(this, view, dataTypeNode);
            }
        }

        public RecordedDataProfile(ProfileType profileType, int userId)
        {
            _profileType = profileType;
            _userId = userId;
            _userProfile = new UserProfile(_profileType);
        }

        public DataTypeProfile this[RecordedDataView view]
        {
            get
            {
                DataTypeProfile dataType;
                if (!_dataTypes.TryGetValue(view, out dataType))
                {
                    dataType = new DataTypeProfile(this, view);
                    _dataTypes.Add(view, dataType);
                }
                return dataType;
            }
        }

        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        /// <summary>
        /// The stored form: &lt;root&gt;&lt;RecordedDataProfile&gt;datatype elements&lt;/RecordedDataProfile&gt;&lt;/root&gt;,
        /// the element named after the profile's setting.
        /// </summary>
        public string ToXml()
        {
            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("root");
                writer.WriteStartElement(_userProfile.RecordedDataProfileName);
                foreach (DataTypeProfile dataType in _dataTypes.Values)
                {
                    writer.WriteStartElement("datatype");
                    writer.WriteAttributeString("id", dataType.View.ToString());
                    writer.WriteAttributeString("sort", dataType.Sort.Column ?? string.Empty);
                    writer.WriteAttributeString("dir", dataType.Sort.Ascending ? "asc" : "desc");
                    writer.WriteStartElement("grouping");
                    writer.WriteAttributeString("id", dataType.GroupingInformation.CurrentGrouping.ToString());
                    writer.WriteAttributeString("value", dataType.GroupingInformation.CurrentValue ?? string.Empty);
                    writer.WriteEndElement();
                    writer.WriteStartElement("cols");
                    foreach (string column in dataType.VisibleColumns)
                    {
                        writer.WriteStartElement("col");
                        writer.WriteAttributeString("name", column);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return xml.ToString();
        }

        /// <summary>
        /// Writes the profile through ins_upd_UserProfile when it has changed, and clears the flag.
        /// </summary>
        public void saveProfile()
        {
            if (_changed == true)
            {
                using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
                {
                    SqlParameter[] param = new SqlParameter[]{
                        SqlClientHelper.AddInParam("@UserId",SqlDbType.Int,_userId),
                        SqlClientHelper.AddInParam("@SettingName",SqlDbType.VarChar,30,_userProfile.RecordedDataProfileName),
                        SqlClientHelper.AddInParam("@SettingValue",SqlDbType.Xml,ToXml())
                    };

                    SqlHelper.ExecuteNonQuery(conn, "ins_upd_UserProfile", SqlConfiguration.DefaultCommandTimeout, param);
                }
                _changed = false;
            }
        }
    }
}
