using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Reporting;
using Priretia.Entities.Settings;

namespace Priretia.Entities.MetaData
{
	[Serializable, DataContract, XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public abstract class MetaData : IBusinessRule
	{
		#region Protected Fields

		protected long _Id;
		protected int _ComputerId;
		protected string _ComputerName;
		protected int _LogonId;
		protected string _LogonName;
		protected int _GroupId;
		protected string _GroupName;
		protected DateTime _CaptureTimestamp;
		protected DateTime _UtcCaptureTimestamp;
		protected int _BookmarkId;
		protected int _BookmarkIndex;
		protected bool _Viewed;
		protected int _RowNumber;
		protected bool _Notified;
		protected long _TotalRecordsViewed;
		protected bool _IsUUPAssigned;
		protected int _ClientTypeId;
		protected bool _ShouldBlur;
		protected System.DateTime _LastCaptureTimestamp;
		protected System.DateTime _LastUtcCaptureTimestamp;

		#endregion

		#region Public Properties

		[DataMember]
		public virtual long Id
		{
			get
			{
				return _Id;
			}
			set
			{
				_Id = value;
			}
		}

		[DataMember]
		public virtual int ComputerId
		{
			get
			{
				return _ComputerId;
			}
			set
			{
				_ComputerId = value;
			}
		}

		[DataMember]
		public virtual string ComputerName
		{
			get
			{
				return _ComputerName;
			}
			set
			{
				_ComputerName = value;
			}
		}

		[DataMember]
		public virtual int LogonId
		{
			get
			{
				return _LogonId;
			}
			set
			{
				_LogonId = value;
			}
		}

		[DataMember]
		public virtual string LogonName
		{
			get
			{
				return _LogonName;
			}
			set
			{
				_LogonName = value;
			}
		}

		[DataMember]
		public virtual int GroupId
		{
			get
			{
				return _GroupId;
			}
			set
			{
				_GroupId = value;
			}
		}

		[DataMember]
		public virtual string GroupName
		{
			get
			{
				return _GroupName;
			}
			set
			{
				_GroupName = value;
			}
		}

		[DataMember]
		public virtual DateTime CaptureTimestamp
		{
			get
			{
				return _CaptureTimestamp;
			}
			set
			{
				_CaptureTimestamp = value;
			}
		}

		[DataMember]
		public virtual DateTime UtcCaptureTimestamp
		{
			get
			{
				return _UtcCaptureTimestamp;
			}
			set
			{
				_UtcCaptureTimestamp = value;
			}
		}

		[DataMember]
		public virtual int BookmarkId
		{
			get
			{
				return _BookmarkId;
			}
			set
			{
				_BookmarkId = value;
			}
		}

		[DataMember]
		public virtual int BookmarkIndex
		{
			get
			{
				return _BookmarkIndex;
			}
			set
			{
				_BookmarkIndex = value;
			}
		}

		[DataMember]
		public virtual bool Viewed
		{
			get
			{
				return _Viewed;
			}
			set
			{
				_Viewed = value;
			}
		}

		[DataMember]
		public virtual int RowNumber
		{
			get
			{
				return _RowNumber;
			}
			set
			{
				_RowNumber = value;
			}
		}

		[DataMember]
		public virtual bool Notified
		{
			get
			{
				return _Notified;
			}
			set
			{
				_Notified = value;
			}
		}

		[DataMember]
		public virtual long TotalRecordsViewed
		{
			get
			{
				return _TotalRecordsViewed;
			}
			set
			{
				_TotalRecordsViewed = value;
			}
		}

		[DataMember]
		public virtual bool IsUUPAssigned
		{
			get
			{
				return _IsUUPAssigned;
			}
			set
			{
				_IsUUPAssigned = value;
			}
		}

		[DataMember]
		public virtual int ClientTypeId
		{
			get
			{
				return _ClientTypeId;
			}
			set
			{
				_ClientTypeId = value;
			}
		}

		[DataMember]
		public virtual bool ShouldBlur
		{
			get
			{
				return _ShouldBlur;
			}
			set
			{
				_ShouldBlur = value;
			}
		}

		[DataMember]
		public virtual System.DateTime LastCaptureTimestamp
		{
			get
			{
				return _LastCaptureTimestamp;
			}
			set
			{
				_LastCaptureTimestamp = value;
			}
		}

		[DataMember]
		public virtual System.DateTime LastUtcCaptureTimestamp
		{
			get
			{
				return _LastUtcCaptureTimestamp;
			}
			set
			{
				_LastUtcCaptureTimestamp = value;
			}
		}

		#endregion

		#region Constructor

		protected MetaData()
		{
		}

		#endregion

		#region Virtual Methods

		public virtual bool Eval(string strField, string strOperator, string strValue)
		{
			return true;
		}

		#endregion
	}

	public static class SqlConfiguration
	{
		#region Private Fields

		private static string _defaultConnectionString = string.Empty;
		private static int _defaultCommandTimeout = -1;

		private static string _shoppingCartConnectionString = string.Empty;
		private static int _shoppingCartCommandTimeout = -1;

		private static string _ticketsConnectionString = string.Empty;
		private static int _ticketsCommandTimeout = -1;

		#endregion

		#region Default Properties

		public static string DefaultConnectionString
		{
			get
			{
				if (_defaultConnectionString == string.Empty)
					_defaultConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Default"].ConnectionString;

				return _defaultConnectionString;
			}
		}
		public static int DefaultCommandTimeout
		{
			get
			{
				if (_defaultCommandTimeout == -1)
				{
					string setting = System.Configuration.ConfigurationManager.AppSettings["DefaultCommandTimeout"];
					if (setting == null)
						_defaultCommandTimeout = 30;
					else
						_defaultCommandTimeout = Convert.ToInt32(setting);
				}

				return _defaultCommandTimeout;
			}
		}

		#endregion

		#region ShoppingCart Properties

		public static string ShoppingCartConnectionString
		{
			get
			{
				if (_shoppingCartConnectionString == string.Empty)
					_shoppingCartConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["ShoppingCart_Default"].ConnectionString;

				return _shoppingCartConnectionString;
			}
		}
		public static int ShoppingCartCommandTimeout
		{
			get
			{
				if (_shoppingCartCommandTimeout == -1)
				{
					string setting = System.Configuration.ConfigurationManager.AppSettings["ShoppingCartCommandTimeout"];
					if (setting == null)
						_shoppingCartCommandTimeout = 30;
					else
						_shoppingCartCommandTimeout = Convert.ToInt32(setting);
				}

				return _shoppingCartCommandTimeout;
			}
		}

		#endregion

		#region Tickets Properties

		public static string TicketsConnectionString
		{
			get
			{
				if (_ticketsConnectionString == string.Empty)
					_ticketsConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Tickets_Default"].ConnectionString;

				return _ticketsConnectionString;
			}
		}
		public static int TicketsCommandTimeout
		{
			get
			{
				if (_ticketsCommandTimeout == -1)
				{
					string setting = System.Configuration.ConfigurationManager.AppSettings["TicketsCommandTimeout"];
					if (setting == null)
						_ticketsCommandTimeout = 30;
					else
						_ticketsCommandTimeout = Convert.ToInt32(setting);
				}

				return _ticketsCommandTimeout;
			}
		}

		#endregion
	}

	public static class Helper
	{
		public static List<Pattern> SelectPatternSetPatterns(int patternSetId)
		{
			List<Pattern> list = new List<Pattern>();

			using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand command = new SqlCommand();
				SqlParameter[] parms = new SqlParameter[2];

				parms[0] = new SqlParameter("@ReturnValue", SqlDbType.Int);
				parms[0].Direction = ParameterDirection.ReturnValue;

				parms[1] = new SqlParameter("@KeyphraseGroupId", SqlDbType.Int);
				parms[1].Value = patternSetId;

				command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
				command.Connection = connection;
				command.CommandType = CommandType.StoredProcedure;
				command.CommandText = "sel_KeyphraseGroupKeyphrase";
				command.Parameters.AddRange(parms);

				connection.Open();
				SqlDataReader reader = command.ExecuteReader();

				while (reader.Read())
				{
					Pattern pattern = new Pattern();
					pattern.PatternId = (int)reader["KeyphraseId"];
					pattern.PatternText = reader["KeyphraseText"].ToString();
					pattern.PatternName = reader["KeyphraseName"].ToString();
					pattern.IsSystem = (bool)reader["IsSystem"];
					pattern.IsRegularExpression = (bool)reader["IsRegEx"];
					pattern.CreateTimestamp = (DateTime)reader["CreateTimestamp"];
					pattern.WholePhraseMatch = (bool)reader["WholePhraseMatch"];
					pattern.UserName = reader["UserName"].ToString();
					list.Add(pattern);
				}

				connection.Close();
			}

			return list;
		}
	}
}
