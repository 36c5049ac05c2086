using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Priretia.Entities;
using Priretia.Entities.MetaData;

namespace MitaLor {
	/// <summary>
	/// Data access for in-app web messages. Every method opens its own connection, runs one stored
	/// procedure and disposes the connection before returning.
	/// </summary>
	public static class WebMessage {
		/// <summary>
		/// Selects a list of WebMessageSettingEntity's for a user.
		/// </summary>
		/// <returns>The list of messages a user has to choose from.</returns>
		public static List<WebMessageSettingEntity> SelectUserMessageSettings(int userId) {
			List<WebMessageSettingEntity> messageList = new List<WebMessageSettingEntity>();

			// Create the database connection and command objects.
			using(SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			using(SqlCommand cmd = new SqlCommand("sel_WebMessagesUser", conn) {
				CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
				CommandType = CommandType.StoredProcedure,
				Parameters = {
					{ "@UserId", SqlDbType.Int }
				}
			}) {
				// Store the UserId as the SP's parameter.
				cmd.Parameters["@UserId"].Value = userId;

				// Open the DB and execute the proc.
				conn.Open();
				// The reader is disposed before conn.Close, so the connection is never closed
				// while the reader still holds it.
				using(SqlDataReader reader = cmd.ExecuteReader()) {
					if(reader != null) {
						// Turn each row into a WebMessage.
						while(reader.Read()) {
							// Each row joins the message definition, its queue entry and the
							// user's state for that message. All three parts are filled from the
							// same row.
							var set = new WebMessageSettingEntity();
							set.Message = new WebMessageEntity();
							set.Message.Title = Convert.ToString(reader["Title"]);
							set.Message.Description = Convert.ToString(reader["Description"]);
							set.Message.Body = Convert.ToString(reader["Message"]);
							set.Message.Priority = Convert.ToSByte(reader["Priority"]);
							set.Message.Type = (WebMessageType)Convert.ToInt32(reader["WebMessageTypeId"]);
							set.Message.Trigger = (WebMessageTrigger)Convert.ToInt32(reader["WebMessageTriggerId"]);
							set.Message.Style = (WebMessageStyle)Convert.ToInt32(reader["WebMessageStyleId"]);
							set.Message.Schedule = (WebMessageSchedule)Convert.ToInt32(reader["WebMessageScheduleId"]);

							set.Queue = new QueuedWebMessageEntity();
							// A NULL start or end timestamp is stored as DateTime.MinValue, so
							// callers must treat MinValue as "not set" rather than as a real time.
							set.Queue.StartTimestamp = Convert.ToDateTime(reader["StartTimestamp"] is DBNull ? DateTime.MinValue : reader["StartTimestamp"]);
							set.Queue.EndTimestamp = Convert.ToDateTime(reader["EndTimestamp"] is DBNull ? DateTime.MinValue : reader["EndTimestamp"]);
							set.Queue.ItemId = Convert.ToInt32(reader["TypeItemId"]);

							set.State = new WebMessageStateEntity();
							set.State.WebMessageStateId = Convert.ToInt32(reader["WebMessageStateId"]);
							set.State.DisplayCount = Convert.ToInt32(reader["DisplayCount"]);
							// A NULL display or agreement timestamp also becomes
							// DateTime.MinValue, so a message that was never shown or never agreed
							// to carries MinValue here.
							set.State.LastDisplayTimestamp = Convert.ToDateTime(reader["LastDisplayTimestamp"] is DBNull ? DateTime.MinValue : reader["LastDisplayTimestamp"]);
							set.State.AgreementTimestamp = Convert.ToDateTime(reader["AgreementTimestamp"] is DBNull ? DateTime.MinValue : reader["AgreementTimestamp"]);

							messageList.Add(set);
						}
					}
				}
				conn.Close();
			}

			// With no matching rows the result is an empty list, never null.
			return messageList;
		}

		/// <summary>
		/// Records that a web message was shown.
		/// </summary>
		public static Int32 UpdateDisplayCount(Int32 webMessageStateId) {
			int result = -1;

			// Create the database connection and command objects.
			using(var conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			using(var cmd = new SqlCommand("upd_WebMessageShown", conn) {
				CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
				CommandType = CommandType.StoredProcedure,
				Parameters = {
					{ "@ReturnValue", SqlDbType.Int }
				}
			}) {
				// The return-value parameter can sit first in the collection, because SqlClient
				// binds stored-procedure parameters by name, not by position.
				cmd.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add("@WebMessageStateId", SqlDbType.Int);
				cmd.Parameters["@WebMessageStateId"].Value = webMessageStateId;

				// Open the DB and execute the proc.
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();

				// The output value is read after Close, which is allowed because output and return
				// values are filled once ExecuteNonQuery completes. The result is -1 only if an
				// exception prevents this line from running.
				result = Convert.ToInt32(cmd.Parameters["@ReturnValue"].Value);
			}

			return result;
		}

		/// <summary>
		/// Marks a web message as acknowledged.
		/// </summary>
		public static Int32 UpdateMessageAcknowledged(Int32 webMessageStateId) {
			int result = -1;

			// Create the database connection and command objects.
			using(var conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			using(var cmd = new SqlCommand("upd_WebMessageAcknowledged", conn) {
				CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
				CommandType = CommandType.StoredProcedure,
				Parameters = {
					{ "@ReturnValue", SqlDbType.Int }
				}
			}) {
				cmd.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add("@WebMessageStateId", SqlDbType.Int);
				cmd.Parameters["@WebMessageStateId"].Value = webMessageStateId;

				// Open the DB and execute the proc.
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();

				// Same pattern as UpdateDisplayCount: the procedure's RETURN value is passed back
				// to the caller unchanged.
				result = Convert.ToInt32(cmd.Parameters["@ReturnValue"].Value);
			}

			return result;
		}

		/// <summary>
		/// Updates the user's answer to a web message.
		/// </summary>
		public static void UpdateMessageAnswer(Int32 webMessageStateId, String answerXml) {
			// Create the database connection and command objects.
			using(var conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			using(var cmd = new SqlCommand("ins_upd_WebMessageAnswer", conn) {
				CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
				CommandType = CommandType.StoredProcedure,
				Parameters = {
					{ "@WebMessageStateId", SqlDbType.Int }
				}
			}) {
				cmd.Parameters["@WebMessageStateId"].Value = webMessageStateId;
				cmd.Parameters.Add("@Answer", SqlDbType.Xml);
				// The answer is sent as the Xml type, so the server parses it and malformed XML
				// raises an error there.
				cmd.Parameters["@Answer"].Value = answerXml;

				// Open the DB and execute the proc.
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
		}

		/// <summary>
		/// Deletes a WebMessage from the database.
		/// </summary>
		public static Int32 DeleteWebMessage(Int32 webMessageId, Int32 itemId) {
			int result = -1;

			// Create the database connection and command objects.
			using(var conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			using(var cmd = new SqlCommand("del_WebMessage", conn) {
				CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
				CommandType = CommandType.StoredProcedure,
				Parameters = {
					{ "@ReturnValue", SqlDbType.Int }
				}
			}) {
				cmd.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add("@WebMessageId", SqlDbType.Int);
				cmd.Parameters["@WebMessageId"].Value = webMessageId;
				// Both the message id and the type item id are sent, so the delete applies to that
				// pairing only.
				cmd.Parameters.Add("@TypeItemId", SqlDbType.Int);
				cmd.Parameters["@TypeItemId"].Value = itemId;

				// Open the DB and execute the proc.
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();

				result = Convert.ToInt32(cmd.Parameters["@ReturnValue"].Value);
			}

			return result;
		}

		/// <summary>
		/// Inserts a pending web message into the DB.
		/// </summary>
		public static void InsertWebMessagePending(String webMessageName, Int32 typeItemId) {
			// Create the database connection and command objects.
			using(var conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			using(var cmd = new SqlCommand("ins_WebMessagePending", conn) {
				CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
				CommandType = CommandType.StoredProcedure,
				Parameters = {
					{ "@WebMessageTypeId", SqlDbType.Int }
				}
			}) {
				// The message type is fixed at User for every pending message inserted through
				// this method.
				cmd.Parameters["@WebMessageTypeId"].Value = (int)WebMessageType.User;
				// The name parameter is VarChar(128), so longer names will not fit and non-ANSI
				// characters may not survive.
				cmd.Parameters.Add("@WebMessageName", SqlDbType.VarChar, 128);
				cmd.Parameters["@WebMessageName"].Value = webMessageName;
				cmd.Parameters.Add("@TypeItemId", SqlDbType.Int);
				cmd.Parameters["@TypeItemId"].Value = typeItemId;

				// Open the DB and execute the proc.
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
		}
	}
}
