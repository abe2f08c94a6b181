using System;
using System.Collections.Generic;
using System.Data;
using VelvoVex.SQL;

namespace TM.Settings
{
	/// <summary>
	/// The usage counters of this client: one client_accounting row a day and user, counting the
	/// cards and VUs read, charts scanned, analysed, audited, sent and deleted, and working times
	/// entered. The synchroniser sends the rows to the server (GetAllLogs), then resets them.
	/// </summary>
	public class ClientAccounting
	{
		private const string Columns = "card_read, vu_read, chart_scanned, chart_centre_field, chart_analysed, chart_audit, " +
			"chart_sent, chart_delete_client, chart_delete_server, chart_reanalyse, wtd_time";

		public int ClientId;
		public int UserLkMemCode;
		public DateTime Day;
		public int CardRead, VURead, ChartScanned, ChartCentreField, ChartAnalysed, ChartAudit, ChartSent,
			ChartDeleteClient, ChartDeleteServer, ChartReanalyse, WTDTime;

		public int Total
		{
			get { return CardRead + VURead + ChartScanned + ChartCentreField + ChartAnalysed + ChartAudit + ChartSent + ChartDeleteClient + ChartDeleteServer + ChartReanalyse + WTDTime; }
		}

		public static void UpdateCardRead(SqlConnection sqlCon) { count(sqlCon, "card_read"); }
		public static void UpdateVURead(SqlConnection sqlCon) { count(sqlCon, "vu_read"); }
		public static void UpdateChartScanned(SqlConnection sqlCon) { count(sqlCon, "chart_scanned"); }
		public static void UpdateChartCentreField(SqlConnection sqlCon) { count(sqlCon, "chart_centre_field"); }
		public static void UpdateChartAnalysed(SqlConnection sqlCon) { count(sqlCon, "chart_analysed"); }
		public static void UpdateChartAudit(SqlConnection sqlCon) { count(sqlCon, "chart_audit"); }
		public static void UpdateChartSent(SqlConnection sqlCon) { count(sqlCon, "chart_sent"); }
		public static void UpdateChartDeleteClient(SqlConnection sqlCon) { count(sqlCon, "chart_delete_client"); }
		public static void UpdateChartDeleteServer(SqlConnection sqlCon) { count(sqlCon, "chart_delete_server"); }
		public static void UpdateChartReanalyse(SqlConnection sqlCon) { count(sqlCon, "chart_reanalyse"); }
		public static void UpdateWTDTime(SqlConnection sqlCon) { count(sqlCon, "wtd_time"); }

		/// <summary>Adds one to today's counter of the signed-in user.</summary>
		private static void count(SqlConnection sqlCon, string column)
		{
			object[] key = { tmSettings.ClientID, tmSession.UserLkMemCode, DateTime.Today };
			if (tmSql.Execute(sqlCon, "UPDATE client_accounting SET " + column + " = " + column + " + 1 " +
				"WHERE client_id = @p0 AND user_lk_mem_code = @p1 AND day = @p2", key) == 0)
				tmSql.Execute(sqlCon, "INSERT INTO client_accounting (client_id, user_lk_mem_code, day, " + column + ") " +
					"VALUES (@p0, @p1, @p2, 1)", key);
		}

		public static ClientAccounting[] GetAllLogs(SqlConnection sqlCon)
		{
			List<ClientAccounting> logs = new List<ClientAccounting>();
			foreach (DataRow r in tmSql.Read(sqlCon, "SELECT client_id, user_lk_mem_code, day, " + Columns + " FROM client_accounting ORDER BY day").Rows)
			{
				ClientAccounting c = new ClientAccounting();
				c.ClientId = (int)r[0];
				c.UserLkMemCode = (int)r[1];
				c.Day = (DateTime)r[2];
				int[] n = new int[11];
				for (int i = 0; i < n.Length; i++)
					n[i] = (int)r[3 + i];
				c.CardRead = n[0]; c.VURead = n[1]; c.ChartScanned = n[2]; c.ChartCentreField = n[3]; c.ChartAnalysed = n[4];
				c.ChartAudit = n[5]; c.ChartSent = n[6]; c.ChartDeleteClient = n[7]; c.ChartDeleteServer = n[8];
				c.ChartReanalyse = n[9]; c.WTDTime = n[10];
				logs.Add(c);
			}
			return logs.ToArray();
		}

		/// <summary>Sets this row's counters back to 0 once they are on the server.</summary>
		public void ResetStats(SqlConnection sqlCon)
		{
			tmSql.Execute(sqlCon, "UPDATE client_accounting SET " + Columns.Replace(",", " = 0,") + " = 0 " +
				"WHERE client_id = @p0 AND user_lk_mem_code = @p1 AND day = @p2", ClientId, UserLkMemCode, Day);
		}

		/// <summary>Drops the rows of days before today that have nothing left to send.</summary>
		public static void ClearOldLogs(SqlConnection sqlCon)
		{
			tmSql.Execute(sqlCon, "DELETE FROM client_accounting WHERE day < @p0 AND " + Columns.Replace(",", " = 0 AND") + " = 0", DateTime.Today);
		}
	}
}
