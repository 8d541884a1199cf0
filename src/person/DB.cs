/*
 * DB opens a new SqlConnection from an app setting on each call, runs the given SQL text and
 * closes the connection. It returns nothing, one field of the first row, or a whole DataSet. It
 * can also wrap a text between fixed decoded strings. MySqlPager sets up a SqlPager control:
 * target control, connection string from app settings, select command, page size and starting
 * page, in that order, with DataBind called last.
 */
using System.Web;

using System.Data;

using System.Data.SqlClient;

using System.Web.UI;

using System.Configuration;

using DevCenter;
using StringDecoding;




namespace person
{

    public class DB
    {

        /// <summary>
        /// Returns a new, unopened connection on every call, and the caller must open and close it.
        /// A missing setting gives a null string, which fails only when Open is called.
        /// </summary>
        public static SqlConnection createConn()
        {

            string connectionString = System.Configuration.ConfigurationSettings.AppSettings[StringDecoder.DecodeBase64Unicode("Y29ubmVjdGlvblN0cmluZw==")];

            SqlConnection objSqlConnection = new SqlConnection(connectionString);

            return objSqlConnection;

        }





        //执行非查询SQL语句，如：Update,Delete...

        public void ExeSql(string str1)
        {

            SqlConnection myConn = createConn();

            // A freshly created connection is always Closed, so this always opens it.
            if (myConn.State == System.Data.ConnectionState.Closed)
            {

                myConn.Open();

            }

            // The SQL text runs exactly as given, with no parameters.
            SqlCommand myComm = new SqlCommand(str1, myConn);

            try
            {

                myComm.ExecuteNonQuery();

            }

            finally
            {

                // myComm.Connection is myConn, so the second Close finds the connection already
                // closed and has no effect.
                myComm.Connection.Close();

                myConn.Close();

            }

        }

        //执行带查询SQL语句，并返回第一条记录的指定字段值

        public string LookUp(string strSql, string strField)
        {

            SqlConnection myConn = createConn();

            if (myConn.State == System.Data.ConnectionState.Closed)
            {

                myConn.Open();

            }

            DataSet ds = new DataSet();

            SqlDataAdapter da = new SqlDataAdapter(strSql, myConn);

            try
            {

                da.Fill(ds);

            }

            finally
            {

                myConn.Close();

            }

            // Fill adds a table for the result set. No rows gives "".
            if (ds.Tables[0].Rows.Count == 0)
            {

                return "";

            }

            else
            {

                DataRow objDataRow = ds.Tables[0].Rows[0];

                // Only the first row is read. A DBNull value gives "", and an unknown column name
                // throws.
                return objDataRow[strField].ToString();

            }

        }



        //执行带查询SQL语句，并返回一个数据集

        public DataSet GetDs(string sSql)
        {

            SqlConnection myConn = createConn();

            if (myConn.State == System.Data.ConnectionState.Closed)
            {

                myConn.Open();

            }

            SqlDataAdapter Da = new SqlDataAdapter(sSql, myConn);

            DataSet Ds = new DataSet();

            try
            {

                Da.Fill(Ds);

            }

            finally
            {

                // The connection is closed even if Fill throws, and the exception then reaches the
                // caller.
                myConn.Close();

            }

            // The returned DataSet is disconnected and can be used after the connection has
            // closed.
            return Ds;

        }



        public string msgString(string str1)
        {

            // str1 goes in verbatim between two fixed decoded strings. Quotes or line breaks in it
            // are kept unchanged.
            return StringDecoder.DecodeBase64Unicode("PHNjcmlwdCBsYW5ndWFnZT1qYXZhc2NyaXB0PhphbGVydCgn") + str1 +

StringDecoder.DecodeBase64Unicode("JykKPC9zY3JpcHQ+");

        }



        public string gotourl(string str1)
        {

            // Same shape as msgString, with a different fixed prefix around str1.
            return StringDecoder.DecodeBase64Unicode("PHNjcmlwdCBsYW5ndWFnZT1qYXZhc2NyaXB0Pgp3aW5kb3cubG9jYXRpb24uaHJlZignIC+0VbXB") + str1 + 
StringDecoder.DecodeBase64Unicode("JykKPC9zY3JpcHQ+");

        }
    }
    public sealed class MySqlPager : Page
    {
        /// <summary>
        /// Fixes the page size at 10 and starts at page 0.
        /// </summary>
        public void setAttribute(SqlPager SqlPager, string strControlToPaginate, string strSelectCommand)
        {
            SqlPager.ControlToPaginate = strControlToPaginate;
            string strConn = ConfigurationSettings.AppSettings[StringDecoder.DecodeBase64Unicode("Y29ubmVjdGlvblN0cmluZw==")];
            SqlPager.ConnectionString = strConn;
            SqlPager.SelectCommand = strSelectCommand;
            SqlPager.ItemsPerPage = 10;
            SqlPager.CurrentPageIndex = 0;
            SqlPager.DataBind();
        }

        public void setAttribute(SqlPager SqlPager, string strControlToPaginate, string strSelectCommand, int iItemsPerPage)
        {
            SqlPager.ControlToPaginate = strControlToPaginate;
            // Each overload reads its own app setting key for the connection string, so each key
            // must be set for its overload to work.
            string strConn = ConfigurationSettings.AppSettings[StringDecoder.DecodeBase64Unicode("Y29ubmVjdGlvblN0cmluZzI=")];
            SqlPager.ConnectionString = strConn;
            SqlPager.SelectCommand = strSelectCommand;
            SqlPager.ItemsPerPage = iItemsPerPage;
            SqlPager.CurrentPageIndex = 0;
            SqlPager.DataBind();
        }

        public void setAttribute(SqlPager SqlPager, string strControlToPaginate, string strSelectCommand, string strSortField, int iItemsPerPage)
        {
            SqlPager.ControlToPaginate = strControlToPaginate;
            string strConn = ConfigurationSettings.AppSettings[StringDecoder.DecodeBase64Unicode("Y29ubmVjdGlvblN0cmluZzM=")];
            SqlPager.ConnectionString = strConn;
            SqlPager.SelectCommand = strSelectCommand;
            // Adds a sort field to the settings of the previous overload.
            SqlPager.SortField = strSortField;
            SqlPager.ItemsPerPage = iItemsPerPage;
            SqlPager.CurrentPageIndex = 0;
            SqlPager.DataBind();
        }

        public void setAttribute(SqlPager SqlPager, string strControlToPaginate, string strSelectCommand, string strSortField, int iItemsPerPage, int iCurrentPageIndex)
        {
            SqlPager.ControlToPaginate = strControlToPaginate;
            string strConn = ConfigurationSettings.AppSettings[StringDecoder.DecodeBase64Unicode("Y29ubmVjdGlvblN0cmluZzQ=")];
            SqlPager.ConnectionString = strConn;
            SqlPager.SelectCommand = strSelectCommand;
            SqlPager.SortField = strSortField;
            SqlPager.ItemsPerPage = iItemsPerPage;
            // The starting page comes from the caller instead of 0.
            SqlPager.CurrentPageIndex = iCurrentPageIndex;
            SqlPager.DataBind();
        }
    }
}
