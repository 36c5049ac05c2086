/*
 * Loads network bandwidth samples for an account from the stored procedure
 * sel_NetworkBandwidthData and groups them by computer. The one static method adds only the
 * optional filters that were supplied and fills a DataSet. It then walks the first result table
 * row by row, adding each sample to the ComputerBandwidth already built for that row's ComputerId,
 * or creating a new one. A computer is marked not omissible once any of its samples has a positive
 * rate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Priretia.Entities.Monitors;
using Priretia.Entities.MetaData;

namespace MitaLor.Monitors
{
    public class NetworkBandwidth
    {
        /// <summary>
        /// Returns an empty list when the procedure yields no table or no rows. Computers appear in
        /// the order of their first row, and samples keep row order within each computer.
        /// </summary>
        public static List<ComputerBandwidth> GetComputerBandwidths(int accountId, int? computerId, int? groupId, DateTime startTime, DateTime endTime, int? interval, BandwidthUnit? unit)
        {
            List<ComputerBandwidth> result = new List<ComputerBandwidth>();

            DataSet resultSet = null;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add("@AccountId", SqlDbType.Int);
                cmd.Parameters["@AccountId"].Value = accountId;
                // A null filter is not added to the parameter collection at all, rather than being
                // sent as DBNull.
                if (computerId != null && computerId.HasValue)
                {
                    cmd.Parameters.Add("@ComputerId", SqlDbType.Int);
                    cmd.Parameters["@ComputerId"].Value = computerId.Value;
                }
                if (groupId != null && groupId.HasValue)
                {
                    cmd.Parameters.Add("@GroupId", SqlDbType.Int);
                    cmd.Parameters["@GroupId"].Value = groupId.Value;
                }
                cmd.Parameters.Add("@StartTime", SqlDbType.DateTime);
                cmd.Parameters["@StartTime"].Value = startTime;
                cmd.Parameters.Add("@EndTime", SqlDbType.DateTime);
                cmd.Parameters["@EndTime"].Value = endTime;
                if (interval != null && interval.HasValue)
                {
                    cmd.Parameters.Add("@Interval", SqlDbType.Int);
                    cmd.Parameters["@Interval"].Value = interval.Value;
                }
                if (unit != null && unit.HasValue)
                {
                    cmd.Parameters.Add("@Factor", SqlDbType.Int);
                    // The unit's underlying integer value is what the procedure receives as
                    // @Factor.
                    cmd.Parameters["@Factor"].Value = (int)unit.Value;
                }

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_NetworkBandwidthData";
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;

                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    resultSet = new DataSet();
                    // Fill opens and closes the connection itself, and the connection is disposed
                    // before any rows are processed.
                    da.Fill(resultSet);
                }
            }

            if (resultSet != null && resultSet.Tables != null && resultSet.Tables.Count > 0)
            {
                for (int i = 0; i < resultSet.Tables[0].Rows.Count; i++)
                {
                    bool isExisted = false;
                    int existedIndex = -1;
                    // This is a linear search over the computers gathered so far, so rows for one
                    // computer need not be adjacent.
                    for (int j = 0; j < result.Count; j++)
                    {
                        if (result[j].ComputerId == (int)resultSet.Tables[0].Rows[i]["ComputerId"])
                        {
                            isExisted = true;
                            existedIndex = j;
                        }
                    }

                    Priretia.Entities.Monitors.NetworkBandwidth bwSeries = new Priretia.Entities.Monitors.NetworkBandwidth();
                    bwSeries.Rate = (double)resultSet.Tables[0].Rows[i]["Rate"];
                    bwSeries.Interval = (int)resultSet.Tables[0].Rows[i]["Interval"];
                    bwSeries.Timestamp = (DateTime)resultSet.Tables[0].Rows[i]["Timestamp"];
                    // The Factor column is read as text and parsed as a BandwidthUnit name or
                    // number, then stored as its integer. Text that is neither throws
                    // ArgumentException.
                    bwSeries.Factor = (int)(BandwidthUnit) Enum.Parse(typeof(BandwidthUnit), resultSet.Tables[0].Rows[i]["Factor"].ToString());            
                    
                    if (isExisted && existedIndex >= 0)
                    {
                        result[existedIndex].BandwidthSeries.Add(bwSeries);

                        // Omissible is only ever set to false here. For example, rates of 0, 0 and
                        // 2.5 leave it false after the third row.
                        if (bwSeries.Rate > 0)
                            result[existedIndex].Omissible = false;
                    }
                    else
                    {
                        ComputerBandwidth compBW = new ComputerBandwidth();
                        compBW.ComputerId = (int)resultSet.Tables[0].Rows[i]["ComputerId"];
                        // The name is taken from the computer's first row, and later rows' names
                        // are ignored.
                        compBW.ComputerName = resultSet.Tables[0].Rows[i]["ComputerName"].ToString();
                        compBW.BandwidthSeries.Add(bwSeries);

                        if (bwSeries.Rate > 0)
                            compBW.Omissible = false;

                        result.Add(compBW);
                    }
                }
            }

            return result;
        }
    }
}
