/*
 * Exposes the connection string that DB.createConn builds and runs a command text on a fresh
 * connection, returning the results in a new DataSet.
 */
using System.Data;
using System.Data.SqlClient;

namespace person
{
    // Runs a command on the connection string that DB.createConn uses and returns its rows.
    public class SqlHelper
    {
        /// <summary>
        /// Evaluated once, when the type is first used, by building a connection only to read its
        /// string.
        /// </summary>
        public static readonly string ConnectionStringLocalTransaction = DB.createConn().ConnectionString;

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                SqlCommand cmd = new SqlCommand(commandText, conn);
                cmd.CommandType = commandType;
                DataSet ds = new DataSet();
                // Fill opens and closes the connection itself, and the using block disposes it
                // after return.
                new SqlDataAdapter(cmd).Fill(ds);
                return ds;
            }
        }
    }
}
