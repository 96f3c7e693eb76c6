/*
 * Calls SQL Server stored procedures for the data-access layer. Each call uses its own connection,
 * which a using block disposes before the method returns. The three public methods share
 * NewProcCommand to build the StoredProcedure command. They differ only in how they read the
 * result: a filled DataTable, the affected-row count, or a single value.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace DataAccess
{
    /// <summary>
    /// Runs stored procedures on the "str" connection string for BusinessLogic.
    /// </summary>
    public class SqlHelper
    {
        /// <summary>
        /// Read each time an instance is constructed. With no "str" entry the indexer gives null,
        /// so construction throws NullReferenceException.
        /// </summary>
        string CS = ConfigurationManager.ConnectionStrings["str"].ConnectionString;

        private SqlCommand NewProcCommand(SqlConnection cn, string ProcName, SqlParameter[] param)
        {
            SqlCommand cmd = new SqlCommand(ProcName, cn);
            cmd.CommandType = CommandType.StoredProcedure;
            // A SqlParameter can belong to only one command's collection, so callers must build
            // fresh parameters for each call.
            cmd.Parameters.AddRange(param);
            return cmd;
        }

        public DataTable ReturnDtWithProc(string ProcName, SqlParameter[] param)
        {
            DataTable dt = new DataTable();
            using (SqlConnection cn = new SqlConnection(CS))
            {
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = NewProcCommand(cn, ProcName, param);
                // Fill opens and closes the still-closed connection itself and loads only the
                // first result set.
                da.Fill(dt);
            }
            return dt;
        }

        public int ExecuteNonQueryWithProc(string ProcName, SqlParameter[] param)
        {
            using (SqlConnection cn = new SqlConnection(CS))
            {
                SqlCommand cmd = NewProcCommand(cn, ProcName, param);
                cn.Open();
                // This is -1 when the procedure runs with SET NOCOUNT ON.
                return cmd.ExecuteNonQuery();
            }
        }

        public object ExecuteScalarWithProc(string ProcName, SqlParameter[] param)
        {
            using (SqlConnection cn = new SqlConnection(CS))
            {
                SqlCommand cmd = NewProcCommand(cn, ProcName, param);
                cn.Open();
                return cmd.ExecuteScalar();
            }
        }
    }
}
