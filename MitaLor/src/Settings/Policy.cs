/*
 * Moves policy settings, pattern sets, internal email domains and severities between SQL Server
 * stored procedures and Priretia entity objects. Reads fill entities from DataSets or data
 * readers; nested child rows are matched to their condition by filtering on PolicyConditionId.
 * Writes turn nested lists (conditions, pattern sets, group ids, pattern ids) into small XML
 * strings and pass them as Xml parameters. Every public method is static and opens its own
 * short-lived SqlConnection from SqlConfiguration.DefaultConnectionString, so calls share no state
 * and need no set order. Get builds the Condition shape from several result tables, and
 * getPolicyRulesXml flattens that same shape back into XML for Save and Update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Priretia.Entities.Notifications;
using Priretia.Entities.Settings;
using BelveVo.WebWatcher.Helpers;
using Microsoft.ApplicationBlocks.Data;
using Priretia.Entities.MetaData;
namespace MitaLor.Settings
{
	/// <summary>
	/// All members are static, so the instance constructor only allows the type to be created and
	/// carries no state.
	/// </summary>
	public class Policy
	{
		public Policy()
		{
		}

		/// <summary>
		/// Turns file type group rows into id/name pairs in row order. The id goes through
		/// int.Parse on its string form, so a DBNull id gives "" and throws FormatException. A null
		/// name becomes an empty string.
		/// </summary>
		private static List<Priretia.Entities.IdNameObject> getFileTypeGroups(DataRow[] dataRow)
		{
			List<Priretia.Entities.IdNameObject> groups = new List<Priretia.Entities.IdNameObject>();
			for (int i = 0; i < dataRow.Length; i++)
			{
				Priretia.Entities.IdNameObject group = new Priretia.Entities.IdNameObject();
				group.Id = int.Parse(dataRow[i]["PolicyFileTypeGroupId"].ToString());
				group.Name = Utilities.IsDbNull<string>(dataRow[i]["PolicyFileTypeGroupName"], string.Empty);
				groups.Add(group);
			}
			return groups;
		}

		/// <summary>
		/// Builds one ConditionAlertWordCategory per pattern group row of a condition and sets its
		/// coverage from innerRows. Every inner row is scanned for each category, so a condition
		/// with g groups and c coverage rows costs g times c comparisons. When several inner rows
		/// match the same condition and group, the last one wins.
		/// </summary>
		private static List<Priretia.Entities.Settings.ConditionAlertWordCategory> getPatternGroups(Int32 conditionId, DataRow[] dataRows, DataRow[] innerRows)
		{
			List<Priretia.Entities.Settings.ConditionAlertWordCategory> categories = new List<Priretia.Entities.Settings.ConditionAlertWordCategory>();
			for (int i = 0; i < dataRows.Length; i++)
			{
				Priretia.Entities.Settings.ConditionAlertWordCategory category = new Priretia.Entities.Settings.ConditionAlertWordCategory();
				category.AlertWordCategoryId = int.Parse(dataRows[i]["KeyphraseGroupId"].ToString());
				// bool.Parse accepts "True" or "False" in any case, which is what a boolean
				// DataRow value gives from ToString. A numeric 0/1 column would throw here.
				category.IsExclude = bool.Parse(dataRows[i]["Limit"].ToString());
				category.Occurrences = int.Parse(dataRows[i]["Threshold"].ToString());
				foreach (DataRow inner in innerRows)
				{
					// Get has already filtered innerRows by PolicyConditionId, so here the group
					// id is what tells rows apart. The condition id is still compared so the
					// method works on unfiltered rows as well.
					if (int.Parse(inner["PolicyConditionId"].ToString()) == conditionId && int.Parse(inner["KeyphraseGroupId"].ToString()) == category.AlertWordCategoryId)
					{
						int dlpType = int.Parse(inner["DLPType"].ToString());
						// Both branches give the same value. AllEmail is named separately only to make
						// that case explicit.
						if (dlpType == (int)Priretia.Entities.Settings.Coverage.AllEmail)
						{
							category.EmailPolicyCoverage = Priretia.Entities.Settings.Coverage.AllEmail;
						}
						else
						{
							category.EmailPolicyCoverage = (Priretia.Entities.Settings.Coverage)dlpType;
						}
					}
				}
				// AllEmail is used only when the coverage table has no rows at all for this condition.
				// If it has rows but none match this group, the category keeps its default
				// coverage.
				if (innerRows == null || innerRows.Length == 0)
				{
					category.EmailPolicyCoverage = Priretia.Entities.Settings.Coverage.AllEmail;
				}
				categories.Add(category);
			}
			return categories;
		}

		private static String getPolicyGroupXml(List<Int32> list)
		{
			string xml = "<root>";
			foreach (int groupId in list)
			{
				xml += string.Format("<group groupid=\"{0}\" />", groupId);
			}
			xml += "</root>";
			return xml;
		}

		private static String getPolicyRulesXml(Priretia.Entities.Settings.Policy pol)
		{
			StringBuilder xml = new StringBuilder("<root>");
			if (pol.Conditions != null)
			{
				foreach (Priretia.Entities.Settings.Condition condition in pol.Conditions)
				{
					// Guid.NewGuid runs on every call, so saving the same policy twice produces
					// different condition guids.
					xml.AppendFormat("<condition guid=\"{0}\" flags=\"{1}\" threshold=\"{2}\">", Guid.NewGuid().ToString(), (int)condition.Flags, 1);
					if (condition.Flags == Priretia.Entities.Settings.ConditionFlag.Content || condition.Flags == Priretia.Entities.Settings.ConditionFlag.EmailContentAndAttachments)
					{
						if (condition.AlertWordCategories != null)
						{
							foreach (Priretia.Entities.Settings.ConditionAlertWordCategory category in condition.AlertWordCategories)
							{
								// limit is "1" for an excluded set and "0" for an included one.
								// For example, id 12 with 3 occurrences, excluded, gives
								// <patternset id="12" threshold="3" limit="1">.
								xml.AppendFormat("<patternset id=\"{0}\" threshold=\"{1}\" limit=\"{2}\">", category.AlertWordCategoryId, category.Occurrences, category.IsExclude ? "1" : "0");
								// Include types are written only for EmailContentAndAttachments conditions.
								// An excluded set always gets its coverage written. An included
								// set gets it only when the coverage is not AllEmail, so a missing
								// includetype reads back as AllEmail.
								if (condition.Flags == Priretia.Entities.Settings.ConditionFlag.EmailContentAndAttachments)
								{
									if (!category.IsExclude)
									{
										if (category.EmailPolicyCoverage != Priretia.Entities.Settings.Coverage.AllEmail)
										{
											xml.AppendFormat("<includetype id=\"{0}\" />", (int)category.EmailPolicyCoverage);
										}
									}
									else
									{
										xml.AppendFormat("<includetype id=\"{0}\" />", (int)category.EmailPolicyCoverage);
									}
								}
								xml.Append("</patternset>");
							}
						}
					}
					else if (condition.Flags == Priretia.Entities.Settings.ConditionFlag.FileType && condition.FileTypeCategories != null)
					{
						foreach (Priretia.Entities.IdNameObject fileType in condition.FileTypeCategories)
						{
							xml.AppendFormat("<filetypegroup id=\"{0}\" />", fileType.Id);
						}
					}
					xml.Append("</condition>");
				}
			}
			xml.Append("</root>");
			return xml.ToString();
		}

		/// <summary>
		/// Loads one policy with its conditions and group ids through sel_Policy. The whole DataSet
		/// is read inside the using block, so the connection can close before any rows are mapped.
		/// Table 0 holds the policy row, 1 the conditions, 2 the pattern groups, 3 the groups, 5
		/// the file type groups and 8 the email coverage. If table 0 has no rows, the policy keeps
		/// its default property values but still gets conditions and groups. If it has several
		/// rows, the last one wins.
		/// </summary>
		public static Priretia.Entities.Settings.Policy Get(Int32 policyId)
		{
			Priretia.Entities.Settings.Policy policy = new Priretia.Entities.Settings.Policy();
			DataSet ds = null;
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlParameter[] parameters = new SqlParameter[1];
				parameters[0] = SqlClientHelper.AddInParam("@PolicyId", SqlDbType.Int, policyId);
				ds = SqlHelper.ExecuteDataset(conn, "sel_Policy", SqlConfiguration.DefaultCommandTimeout, parameters);
			}
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				policy.Id = int.Parse(row["PolicyId"].ToString());
				policy.Type = (Priretia.Entities.Settings.PolicyType)int.Parse(row["PolicyTypeId"].ToString());
				policy.Name = row["PolicyName"].ToString();
				// Direct casts such as (bool) and (int) throw InvalidCastException on DBNull or on
				// a column of another type. The int.Parse reads instead accept any value whose
				// string form is an integer.
				policy.Enabled = (bool)row["Enabled"];
				policy.severity = new Priretia.Entities.Settings.Severity();
				policy.severity.Id = (int)row["PolicySeverityId"];
				policy.Description = row["PolicyMessage"].ToString();
				policy.Actions = (Priretia.Entities.Settings.PolicyAction)int.Parse(row["TriggerFlags"].ToString());
				policy.ResponseFlags = int.Parse(row["ResponseFlags"].ToString());
				policy.RemovableDeviceAccessRestriction = int.Parse(row["TypeFlags"].ToString());
				// The Columns.Contains checks let this mapping work on result sets without the
				// notification columns, falling back to the enum default and an empty recipient
				// string.
				if (ds.Tables[0].Columns.Contains("NotificationFrequencyId"))
				{
					policy.NotificationFrequency = (NotificationFrequency)Utilities.IsDbNull<int>(row["NotificationFrequencyId"], 0);
				}
				else
				{
					policy.NotificationFrequency = default(NotificationFrequency);
				}
				if (ds.Tables[0].Columns.Contains("NotificationRecipients"))
				{
					policy.NotificationRecipients = Utilities.IsDbNull<string>(row["NotificationRecipients"], string.Empty);
				}
				else
				{
					policy.NotificationRecipients = string.Empty;
				}
			}
			policy.Conditions = new List<Priretia.Entities.Settings.Condition>();
			foreach (DataRow conditionRow in ds.Tables[1].Rows)
			{
				Priretia.Entities.Settings.Condition condition = new Priretia.Entities.Settings.Condition();
				condition.Flags = (Priretia.Entities.Settings.ConditionFlag)int.Parse(conditionRow["Flags"].ToString());
				// DataTable.Select takes a filter expression, so a condition id of 12 becomes
				// "PolicyConditionId = 12". The same filter is applied to tables 2, 8 and 5.
				string filter = "PolicyConditionId = " + conditionRow["PolicyConditionId"].ToString();
				condition.AlertWordCategories = getPatternGroups(int.Parse(conditionRow["PolicyConditionId"].ToString()), ds.Tables[2].Select(filter), ds.Tables[8].Select(filter));
				condition.FileTypeCategories = getFileTypeGroups(ds.Tables[5].Select(filter));
				policy.Conditions.Add(condition);
			}
			policy.Groups = new List<int>();
			foreach (DataRow groupRow in ds.Tables[3].Rows)
			{
				policy.Groups.Add(int.Parse(groupRow["GroupId"].ToString()));
			}
			return policy;
		}

		public static Int32 Save(Priretia.Entities.Settings.Policy policy, Int32 userId, Int32 accountId)
		{
			int result = 0;
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlParameter[] parameters = new SqlParameter[16];
				parameters[0] = SqlClientHelper.AddInParam("@PolicyTypeId", SqlDbType.Int, (int)policy.Type);
				parameters[1] = SqlClientHelper.AddInParam("@AccountID", SqlDbType.Int, accountId);
				parameters[2] = SqlClientHelper.AddInParam("@PolicyName", SqlDbType.VarChar, 255, policy.Name);
				parameters[3] = SqlClientHelper.AddInParam("@UserId", SqlDbType.Int, userId);
				// Enabled is sent as the constant 1, not taken from policy.Enabled.
				parameters[4] = SqlClientHelper.AddInParam("@Enabled", SqlDbType.Bit, 1);
				parameters[5] = SqlClientHelper.AddInParam("@PolicyMessage", SqlDbType.VarChar, 255, policy.Description);
				parameters[6] = SqlClientHelper.AddInParam("@PolicySeverityId", SqlDbType.Int, policy.severity.Id);
				parameters[7] = SqlClientHelper.AddInParam("@PolicyRules", SqlDbType.Xml, getPolicyRulesXml(policy));
				// @IsOverriteable is bit 0 of ResponseFlags: 5 & 1 = 1 gives true, and 4 & 1 = 0
				// gives false. The full ResponseFlags value is also sent separately.
				parameters[8] = SqlClientHelper.AddInParam("@IsOverriteable", SqlDbType.Bit, (policy.ResponseFlags & 1) > 0);
				parameters[9] = SqlClientHelper.AddInParam("@TriggerFlags", SqlDbType.Int, (int)policy.Actions);
				parameters[10] = SqlClientHelper.AddInParam("@ResponseFlags", SqlDbType.Int, policy.ResponseFlags);
				parameters[11] = SqlClientHelper.AddInParam("@GroupIds", SqlDbType.Xml, getPolicyGroupXml(policy.Groups));
				parameters[12] = SqlClientHelper.AddOutParam("@PolicyId", SqlDbType.Int, DBNull.Value);
				parameters[13] = SqlClientHelper.AddInParam("@TypeFlags", SqlDbType.Int, policy.RemovableDeviceAccessRestriction);
				parameters[14] = SqlClientHelper.AddInParam("@NotificationFrequencyId", SqlDbType.Int, (int)policy.NotificationFrequency);
				parameters[15] = SqlClientHelper.AddInParam("@NotificationRecipients", SqlDbType.NVarChar, -1, policy.NotificationRecipients);
				result = SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "ins_Policy", SqlConfiguration.DefaultCommandTimeout, parameters);
			}
			return result;
		}

		/// <summary>
		/// Removes a policy through del_Policy. The account id is passed together with the policy
		/// id, and ExecuteNonQuery's return value is handed back unchanged.
		/// </summary>
		public static Int32 Delete(Int32 accountId, Int32 policyId)
		{
			int result = 0;
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlParameter[] parameters = new SqlParameter[2];
				parameters[0] = SqlClientHelper.AddInParam("@PolicyId", SqlDbType.Int, policyId);
				parameters[1] = SqlClientHelper.AddInParam("@AccountId", SqlDbType.Int, accountId);
				result = SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "del_Policy", SqlConfiguration.DefaultCommandTimeout, parameters);
			}
			return result;
		}

		public static Int32 Update(Priretia.Entities.Settings.Policy policy, Int32 userId, Int32 accountId)
		{
			int result = 0;
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlParameter[] parameters = new SqlParameter[16];
				parameters[0] = SqlClientHelper.AddInParam("@PolicyTypeId", SqlDbType.Int, policy.Type);
				parameters[1] = SqlClientHelper.AddInParam("@AccountID", SqlDbType.Int, accountId);
				parameters[2] = SqlClientHelper.AddInParam("@PolicyName", SqlDbType.VarChar, 255, policy.Name);
				parameters[3] = SqlClientHelper.AddInParam("@UserId", SqlDbType.Int, userId);
				parameters[4] = SqlClientHelper.AddInParam("@Enabled", SqlDbType.Bit, policy.Enabled);
				parameters[5] = SqlClientHelper.AddInParam("@PolicyMessage", SqlDbType.VarChar, 255, policy.Description);
				parameters[6] = SqlClientHelper.AddInParam("@PolicySeverityId", SqlDbType.Int, policy.severity.Id);
				parameters[7] = SqlClientHelper.AddInParam("@PolicyRules", SqlDbType.Xml, getPolicyRulesXml(policy));
				parameters[8] = SqlClientHelper.AddInParam("@IsOverriteable", SqlDbType.Bit, (policy.ResponseFlags & 1) > 0);
				parameters[9] = SqlClientHelper.AddInParam("@TriggerFlags", SqlDbType.Int, policy.Actions);
				parameters[10] = SqlClientHelper.AddInParam("@ResponseFlags", SqlDbType.Int, policy.ResponseFlags);
				parameters[11] = SqlClientHelper.AddInParam("@GroupIds", SqlDbType.Xml, getPolicyGroupXml(policy.Groups));
				parameters[12] = SqlClientHelper.AddInParam("@PolicyId", SqlDbType.Int, policy.Id);
				parameters[13] = SqlClientHelper.AddInParam("@TypeFlags", SqlDbType.Int, policy.RemovableDeviceAccessRestriction);
				parameters[14] = SqlClientHelper.AddInParam("@NotificationFrequencyId", SqlDbType.Int, (int)policy.NotificationFrequency);
				parameters[15] = SqlClientHelper.AddInParam("@NotificationRecipients", SqlDbType.NVarChar, -1, policy.NotificationRecipients);
				result = SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "upd_Policy", SqlConfiguration.DefaultCommandTimeout, parameters);
			}
			return result;
		}

		/// <summary>
		/// Records an override decision for one policy incident, found by its Guid, through
		/// upd_PolicyIncidentOverrideStatus. Nothing is returned, so the caller cannot see how many
		/// rows changed.
		/// </summary>
		public static void UpdateOverrideStatus(Int32 userId, Guid policyIncidentGuid, Priretia.Entities.Settings.OverrideStatus overrideStatus, String reason)
		{
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlParameter[] parameters = new SqlParameter[4];
				parameters[0] = SqlClientHelper.AddInParam("@UserId", SqlDbType.Int, userId);
				parameters[1] = SqlClientHelper.AddInParam("@PolicyIncidentGuid", SqlDbType.UniqueIdentifier, policyIncidentGuid);
				parameters[2] = SqlClientHelper.AddInParam("@PolicyIncidentOverrideStatusId", SqlDbType.Int, overrideStatus);
				parameters[3] = SqlClientHelper.AddInParam("@Reason", SqlDbType.VarChar, 1000, reason);
				SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "upd_PolicyIncidentOverrideStatus", SqlConfiguration.DefaultCommandTimeout, parameters);
			}
		}

		/// <summary>
		/// Reads internal email domain entries for an account. activeOnly and domainsOnly are
		/// passed as bit filters to sel_EmailDomain. Rows are read while the connection is still
		/// open inside the using block. A null reader yields an empty list.
		/// </summary>
		public static List<Priretia.Entities.Settings.InternalEmail> GetInternalEmails(Int32 accountId, Boolean activeOnly, Boolean domainsOnly)
		{
			List<Priretia.Entities.Settings.InternalEmail> emails = new List<Priretia.Entities.Settings.InternalEmail>();
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlParameter[] parameters = new SqlParameter[3];
				parameters[0] = SqlClientHelper.AddInParam("@AccountId", SqlDbType.Int, accountId);
				parameters[1] = SqlClientHelper.AddInParam("@ActiveOnly", SqlDbType.Bit, activeOnly);
				parameters[2] = SqlClientHelper.AddInParam("@DomainsOnly", SqlDbType.Bit, domainsOnly);
				SqlDataReader reader = SqlHelper.ExecuteReader(conn, CommandType.StoredProcedure, "sel_EmailDomain", SqlConfiguration.DefaultCommandTimeout, parameters);
				if (reader != null)
				{
					while (reader.Read())
					{
						// EmailDomainId goes through int.Parse and EntireDomain and Active through
						// bool.Parse on their string forms, so DBNull in any of them throws.
						emails.Add(new Priretia.Entities.Settings.InternalEmail(int.Parse(reader["EmailDomainId"].ToString()), reader["EmailDomainString"].ToString(), bool.Parse(reader["EntireDomain"].ToString()), bool.Parse(reader["Active"].ToString())));
					}
				}
			}
			return emails;
		}

		/// <summary>
		/// Saves each InternalEmail with its own connection and its own ins_upd_EmailDomain call,
		/// in list order. Earlier calls are not rolled back if a later one throws. The return value
		/// comes from the last call only, and an empty list returns 0.
		/// </summary>
		public static Int32 SetInternalEmail(Int32 userId, Int32 accountId, List<Priretia.Entities.Settings.InternalEmail> internalEmails)
		{
			int result = 0;
			foreach (Priretia.Entities.Settings.InternalEmail email in internalEmails)
			{
				using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
				{
					SqlParameter[] parameters = new SqlParameter[6];
					// Both -1 and 0 count as no id: the procedure receives NULL for @EmailDomainId
					// instead of the number.
					if (email.EmailDomainId == -1 || email.EmailDomainId == 0)
					{
						parameters[0] = SqlClientHelper.AddInParam("@EmailDomainId", SqlDbType.Int, DBNull.Value);
					}
					else
					{
						parameters[0] = SqlClientHelper.AddInParam("@EmailDomainId", SqlDbType.Int, email.EmailDomainId);
					}
					parameters[1] = SqlClientHelper.AddInParam("@AccountID", SqlDbType.Int, accountId);
					parameters[2] = SqlClientHelper.AddInParam("@EmailDomainString", SqlDbType.VarChar, 500, email.EmailDomainString);
					// The booleans are sent as 1 or 0 for the Bit parameters.
					parameters[3] = SqlClientHelper.AddInParam("@EntireDomain", SqlDbType.Bit, email.EntireDomain ? 1 : 0);
					parameters[4] = SqlClientHelper.AddInParam("@Active", SqlDbType.Bit, email.Active ? 1 : 0);
					parameters[5] = SqlClientHelper.AddInParam("@UserId", SqlDbType.Int, userId);
					result = SqlHelper.ExecuteNonQuery(conn, CommandType.StoredProcedure, "ins_upd_EmailDomain", SqlConfiguration.DefaultCommandTimeout, parameters);
				}
			}
			return result;
		}

		/// <summary>
		/// Lists the pattern sets of an account as id/name pairs from table 0 of
		/// sel_KeyphraseGroup. The parameters are built before the connection opens. A null DataSet
		/// yields an empty list.
		/// </summary>
		public static List<Priretia.Entities.Settings.PatternSet> GetPatternSets(Int32 accountId)
		{
			DataSet ds = null;
			SqlParameter[] parameters = new SqlParameter[1];
			parameters[0] = SqlClientHelper.AddInParam("@AccountID", SqlDbType.Int, accountId);
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				ds = SqlHelper.ExecuteDataset(conn, "sel_KeyphraseGroup", SqlConfiguration.DefaultCommandTimeout, parameters);
			}
			List<Priretia.Entities.Settings.PatternSet> patternSets = new List<Priretia.Entities.Settings.PatternSet>();
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					Priretia.Entities.Settings.PatternSet patternSet = new Priretia.Entities.Settings.PatternSet();
					patternSet.Id = int.Parse(row["KeyphraseGroupId"].ToString());
					patternSet.Name = row["KeyphraseGroupName"].ToString();
					patternSets.Add(patternSet);
				}
			}
			return patternSets;
		}

		/// <summary>
		/// Lists patterns filtered by the system and regular expression flags, using
		/// PrivateGetPatterns for the query. The direct casts require every mapped column to be
		/// non-null and of the exact type, or InvalidCastException is thrown.
		/// </summary>
		public static List<Priretia.Entities.Settings.Pattern> GetPatterns(Int32 accountId, Boolean isSystem, Boolean isRegEx)
		{
			List<Priretia.Entities.Settings.Pattern> patterns = new List<Priretia.Entities.Settings.Pattern>();
			DataSet ds = PrivateGetPatterns(accountId, isSystem, isRegEx);
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					Priretia.Entities.Settings.Pattern pattern = new Priretia.Entities.Settings.Pattern();
					pattern.PatternId = (int)row["KeyphraseId"];
					pattern.PatternText = (string)row["KeyphraseText"];
					pattern.PatternName = (string)row["KeyphraseName"];
					pattern.IsSystem = (bool)row["IsSystem"];
					pattern.IsRegularExpression = (bool)row["IsRegEx"];
					patterns.Add(pattern);
				}
			}
			return patterns;
		}

		public static Int32 InsertPatternSet(Int32 accountID, String patternSetName)
		{
			SqlParameter[] parameters = new SqlParameter[3];
			int patternSetId = -1;
			parameters[0] = SqlClientHelper.AddInParam("@AccountID", SqlDbType.Int, accountID);
			parameters[1] = SqlClientHelper.AddInParam("@KeyphraseGroupName", SqlDbType.NVarChar, 255, patternSetName);
			parameters[2] = SqlClientHelper.AddOutParam("@KeyphraseGroupId", SqlDbType.Int, patternSetId);
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand cmd = new SqlCommand("ins_KeyphraseGroup", conn) { CommandTimeout = SqlConfiguration.DefaultCommandTimeout, CommandType = CommandType.StoredProcedure };
				cmd.Parameters.AddRange(parameters);
				// The command's connection is opened explicitly because SqlCommand.ExecuteNonQuery
				// needs an open connection. The using block disposes it even if execution throws
				// before Close runs.
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
				cmd.Connection.Close();
				// The output value can only be read after ExecuteNonQuery has run. Returning from
				// inside the using block still disposes the connection.
				return (int)parameters[2].Value;
			}
		}

		/// <summary>
		/// Deletes one pattern set by id through del_KeyphraseGroup. No account id is sent, and no
		/// result is returned.
		/// </summary>
		public static void DeletePatternSet(Int32 patternSetId)
		{
			SqlParameter[] parameters = new SqlParameter[1];
			parameters[0] = SqlClientHelper.AddInParam("@KeyphraseGroupId", SqlDbType.Int, patternSetId);
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand cmd = new SqlCommand("del_KeyphraseGroup", conn) { CommandTimeout = SqlConfiguration.DefaultCommandTimeout, CommandType = CommandType.StoredProcedure };
				cmd.Parameters.AddRange(parameters);
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
				cmd.Connection.Close();
			}
		}

		/// <summary>
		/// Renames a pattern set through upd_KeyphraseGroup, sending the name as NVarChar of size
		/// 255.
		/// </summary>
		public static void UpdatePatternSetName(Int32 patternSetId, String patternSetName)
		{
			SqlParameter[] parameters = new SqlParameter[2];
			parameters[0] = SqlClientHelper.AddInParam("@KeyphraseGroupId", SqlDbType.Int, patternSetId);
			parameters[1] = SqlClientHelper.AddInParam("@KeyphraseGroupName", SqlDbType.NVarChar, 255, patternSetName);
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand cmd = new SqlCommand("upd_KeyphraseGroup", conn) { CommandTimeout = SqlConfiguration.DefaultCommandTimeout, CommandType = CommandType.StoredProcedure };
				cmd.Parameters.AddRange(parameters);
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
				cmd.Connection.Close();
			}
		}

		/// <summary>
		/// Maps the patterns of one set, reading through GetPatternsInSet. It maps the same columns
		/// as GetPatterns plus user name, creation time and whole-phrase flag. All of these are
		/// direct casts, so a null in any of them throws.
		/// </summary>
		public static List<Priretia.Entities.Settings.Pattern> GetPatternssInSet(Int32 accountId, Int32 patternSetId)
		{
			List<Priretia.Entities.Settings.Pattern> patterns = new List<Priretia.Entities.Settings.Pattern>();
			DataSet ds = GetPatternsInSet(patternSetId);
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					Priretia.Entities.Settings.Pattern pattern = new Priretia.Entities.Settings.Pattern();
					pattern.PatternId = (int)row["KeyphraseId"];
					pattern.PatternText = (string)row["KeyphraseText"];
					pattern.PatternName = (string)row["KeyphraseName"];
					pattern.IsSystem = (bool)row["IsSystem"];
					pattern.IsRegularExpression = (bool)row["IsRegEx"];
					pattern.UserName = (string)row["UserName"];
					pattern.CreateTimestamp = (DateTime)row["CreateTimestamp"];
					pattern.WholePhraseMatch = (bool)row["WholePhraseMatch"];
					patterns.Add(pattern);
				}
			}
			return patterns;
		}

		/// <summary>
		/// Runs sel_KeyphraseGroupKeyphrase for one pattern set and returns the raw DataSet for
		/// GetPatternssInSet to map.
		/// </summary>
		private static DataSet GetPatternsInSet(Int32 patternSetId)
		{
			DataSet ds = null;
			SqlParameter[] parameters = new SqlParameter[1];
			parameters[0] = SqlClientHelper.AddInParam("@KeyphraseGroupId", SqlDbType.Int, patternSetId);
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				ds = SqlHelper.ExecuteDataset(conn, "sel_KeyphraseGroupKeyphrase", SqlConfiguration.DefaultCommandTimeout, parameters);
			}
			return ds;
		}

		public static void InsertTextPatternInSet(Int32 accountId, Int32 userId, Int32 patternSetId, String patternText)
		{
			SqlParameter[] parameters = new SqlParameter[3];
			parameters[0] = SqlClientHelper.AddInParam("@KeyphraseGroupID", SqlDbType.Int, patternSetId);
			parameters[1] = SqlClientHelper.AddInParam("@KeyphraseText", SqlDbType.NVarChar, 50, patternText);
			parameters[2] = SqlClientHelper.AddInParam("@UserId", SqlDbType.Int, userId);
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand cmd = new SqlCommand("ins_KeyphraseGroupKeyphrase", conn) { CommandTimeout = SqlConfiguration.DefaultCommandTimeout, CommandType = CommandType.StoredProcedure };
				cmd.Parameters.AddRange(parameters);
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
				cmd.Connection.Close();
			}
		}

		/// <summary>
		/// Links an existing pattern to a set by its id, through the same
		/// ins_KeyphraseGroupKeyphrase procedure that InsertTextPatternInSet calls with text.
		/// </summary>
		public static void InsertRegexPatternInSet(Int32 accountId, Int32 userId, Int32 patternSetId, Int32 patternId)
		{
			SqlParameter[] parameters = new SqlParameter[3];
			parameters[0] = SqlClientHelper.AddInParam("@KeyphraseGroupID", SqlDbType.Int, patternSetId);
			parameters[1] = SqlClientHelper.AddInParam("@KeyphraseId", SqlDbType.Int, patternId);
			parameters[2] = SqlClientHelper.AddInParam("@UserId", SqlDbType.Int, userId);
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand cmd = new SqlCommand("ins_KeyphraseGroupKeyphrase", conn) { CommandTimeout = SqlConfiguration.DefaultCommandTimeout, CommandType = CommandType.StoredProcedure };
				cmd.Parameters.AddRange(parameters);
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
				cmd.Connection.Close();
			}
		}

		/// <summary>
		/// Removes several patterns from a set in one call by packing their ids into XML. Ids 4 and
		/// 9 give &lt;root&gt;&lt;Keyphrase Id="4" /&gt;&lt;Keyphrase Id="9" /&gt;&lt;/root&gt;,
		/// and an empty list gives &lt;root&gt;&lt;/root&gt;.
		/// </summary>
		public static void DeletePatternsFromSet(Int32 accountId, Int32 userId, Int32 patternSetId, List<Int32> patternIds)
		{
			SqlParameter[] parameters = new SqlParameter[2];
			StringBuilder xml = new StringBuilder();
			xml.Append("<root>");
			foreach (int patternId in patternIds)
			{
				xml.AppendFormat("<Keyphrase Id=\"{0}\" />", patternId);
			}
			xml.Append("</root>");
			parameters[0] = SqlClientHelper.AddInParam("@KeyphraseGroupId", SqlDbType.Int, patternSetId);
			parameters[1] = SqlClientHelper.AddInParam("@KeyphraseId", SqlDbType.Xml, xml.ToString());
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand cmd = new SqlCommand("del_KeyphraseGroupKeyphrase", conn) { CommandTimeout = SqlConfiguration.DefaultCommandTimeout, CommandType = CommandType.StoredProcedure };
				cmd.Parameters.AddRange(parameters);
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
				cmd.Connection.Close();
			}
		}

		/// <summary>
		/// Runs sel_Keyphrase with the account id and the two bit filters, and returns the unmapped
		/// DataSet to GetPatterns.
		/// </summary>
		private static DataSet PrivateGetPatterns(Int32 accountId, Boolean isSystem, Boolean isRegEx)
		{
			DataSet ds;
			SqlParameter[] parameters = new SqlParameter[3];
			parameters[0] = SqlClientHelper.AddInParam("@AccountId", SqlDbType.Int, accountId);
			parameters[1] = SqlClientHelper.AddInParam("@IsSystem", SqlDbType.Bit, isSystem);
			parameters[2] = SqlClientHelper.AddInParam("@IsRegEx", SqlDbType.Bit, isRegEx);
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				ds = SqlHelper.ExecuteDataset(conn, "sel_Keyphrase", SqlConfiguration.DefaultCommandTimeout, parameters);
			}
			return ds;
		}

		public static List<Priretia.Entities.Settings.PolicyMetaData> GetGroupPolicies(Int32 accountId, Int32 groupId)
		{
			List<Priretia.Entities.Settings.PolicyMetaData> policies = new List<Priretia.Entities.Settings.PolicyMetaData>();
			DataSet ds = null;
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlParameter[] parameters = new SqlParameter[3];
				parameters[0] = SqlClientHelper.AddInParam("@AccountId", SqlDbType.Int, accountId);
				parameters[1] = SqlClientHelper.AddInParam("@GroupId", SqlDbType.Int, groupId);
				parameters[2] = SqlClientHelper.AddInParam("@ExcludeRemovableMedia", SqlDbType.Bit, false);
				ds = SqlHelper.ExecuteDataset(conn, "sel_GroupPolicy", SqlConfiguration.DefaultCommandTimeout, parameters);
			}
			if (ds != null)
			{
				foreach (DataRow row in ds.Tables[0].Rows)
				{
					Priretia.Entities.Settings.PolicyMetaData meta = new Priretia.Entities.Settings.PolicyMetaData();
					meta.AccountId = accountId;
					meta.GroupId = groupId;
					meta.Id = (int)row["PolicyId"];
					meta.Name = (string)row["PolicyName"];
					meta.TypeName = (string)row["PolicyTypeName"];
					meta.CreateTimestamp = (DateTime)row["CreateTimestamp"];
					meta.CreateUserName = (string)row["CreateUserName"];
					meta.ModifyUserName = (string)row["ModifyUserName"];
					meta.ModifyTimestamp = (DateTime)row["ModifyTimestamp"];
					meta.Enabled = (bool)row["Enabled"];
					meta.Message = (string)row["PolicyMessage"];
					meta.IsOverridable = (bool)row["IsOverriteable"];
					// TriggerFlags is read as a long, with DBNull becoming 0, and then narrowed to
					// int before the enum cast. ResponseFlags on the next line is cast to long
					// directly, so a NULL there throws.
					meta.Actions = (Priretia.Entities.Settings.PolicyAction)(int)Utilities.IsDbNull<long>(row["TriggerFlags"], 0L);
					meta.ResponseFlags = (long)row["ResponseFlags"];
					meta.VersionNumber = (int)row["PolicyVersionNumber"];
					meta.Type = (Priretia.Entities.Settings.PolicyType)(int)row["PolicyTypeId"];
					policies.Add(meta);
				}
			}
			return policies;
		}

		/// <summary>
		/// Lists every severity as an id/name pair. sel_PolicySeverity takes no parameters, so an
		/// empty parameter array is passed.
		/// </summary>
		public static List<Priretia.Entities.Settings.Severity> GetSeverities()
		{
			List<Priretia.Entities.Settings.Severity> severities = new List<Priretia.Entities.Settings.Severity>();
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlParameter[] parameters = new SqlParameter[0];
				foreach (DataRow row in SqlHelper.ExecuteDataset(conn, "sel_PolicySeverity", SqlConfiguration.DefaultCommandTimeout, parameters).Tables[0].Rows)
				{
					Priretia.Entities.Settings.Severity severity = new Priretia.Entities.Settings.Severity();
					severity.Id = int.Parse(row["PolicySeverityId"].ToString());
					severity.Name = row["PolicySeverityName"].ToString();
					severities.Add(severity);
				}
			}
			return severities;
		}

		/// <summary>
		/// Same procedure as the other GetGroupPolicies overload, but every column is read through
		/// IsDbNull defaults, so nulls become 0, empty strings, false or DateTime.MinValue instead
		/// of throwing. It also reports two flags about the returned rows through out parameters.
		/// Both flags start false, so they stay false when no table comes back.
		/// </summary>
		public static List<Priretia.Entities.Settings.PolicyMetaData> GetGroupPolicies(Int32 accountId, Int32 groupId, out Boolean hasDisable, out Boolean hasDisabled)
		{
			hasDisable = false;
			hasDisabled = false;
			List<Priretia.Entities.Settings.PolicyMetaData> policies = new List<Priretia.Entities.Settings.PolicyMetaData>();
			DataSet ds = new DataSet();
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Parameters.Add("@AccountId", SqlDbType.Int);
				cmd.Parameters["@AccountId"].Value = accountId;
				// A groupId of 0 or -1 leaves @GroupId off the command entirely, so the procedure
				// runs with only the account id and the removable-media flag.
				if (groupId != 0 && groupId != -1)
				{
					cmd.Parameters.Add("@GroupId", SqlDbType.Int);
					cmd.Parameters["@GroupId"].Value = groupId;
				}
				cmd.Parameters.Add("@ExcludeRemovableMedia", SqlDbType.Bit);
				cmd.Parameters["@ExcludeRemovableMedia"].Value = false;
				cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
				cmd.Connection = conn;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "sel_GroupPolicy";
				// SqlDataAdapter.Fill opens the closed connection itself and closes it again when
				// done, so no explicit Open is needed here.
				using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
				{
					ds = new DataSet();
					adapter.Fill(ds);
				}
				if (ds.Tables != null && ds.Tables.Count > 0)
				{
					// hasDisable is true when at least one row has PolicyTypeId 3 and Enabled 1.
					// hasDisabled is true when at least one row has PolicyTypeId 2, whether it is
					// enabled or not.
					hasDisable = ds.Tables[0].Select("PolicyTypeId = 3 AND Enabled = 1").Length != 0;
					hasDisabled = ds.Tables[0].Select("PolicyTypeId = 2").Length != 0;
					for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
					{
						DataRow row = ds.Tables[0].Rows[i];
						Priretia.Entities.Settings.PolicyMetaData meta = new Priretia.Entities.Settings.PolicyMetaData();
						meta.Id = Utilities.IsDbNull<int>(row["PolicyId"], 0);
						meta.Name = Utilities.IsDbNull<string>(row["PolicyName"], string.Empty);
						meta.Type = (Priretia.Entities.Settings.PolicyType)Utilities.IsDbNull<int>(row["PolicyTypeId"], 0);
						// TriggerFlags is defaulted to 0L when null, then narrowed to int before
						// the enum cast.
						meta.Actions = (Priretia.Entities.Settings.PolicyAction)(int)Utilities.IsDbNull<long>(row["TriggerFlags"], 0L);
						meta.ResponseFlags = Utilities.IsDbNull<long>(row["ResponseFlags"], 0L);
						meta.Severity = new Priretia.Entities.Settings.Severity();
						meta.Severity.Id = Utilities.IsDbNull<int>(row["PolicySeverityId"], 0);
						meta.Severity.Name = Utilities.IsDbNull<string>(row["PolicySeverityName"], string.Empty);
						meta.Description = Utilities.IsDbNull<string>(row["PolicyMessage"], string.Empty);
						meta.Enabled = Utilities.IsDbNull<bool>(row["Enabled"], false);
						meta.Overritable = Utilities.IsDbNull<bool>(row["IsOverriteable"], false);
						meta.CreateUserName = Utilities.IsDbNull<string>(row["CreateUserName"], string.Empty);
						meta.ModifyUserName = Utilities.IsDbNull<string>(row["ModifyUserName"], string.Empty);
						meta.ModifyTimestamp = Utilities.IsDbNull<DateTime>(row["ModifyTimestamp"], DateTime.MinValue);
						policies.Add(meta);
					}
				}
			}
			return policies;
		}
	}
}
