/*
 * Holds shared static settings, messages and column caption text (clsApi), and wraps MySQL access
 * (clsDatabase). clsDatabase builds its own connections from clsApi.pstrConnect, ends the process
 * if one cannot be opened, and offers three result styles. Statement runs return 0 or -1, queries
 * fill a DataTable or DataSet, and execSqlRead returns a live reader. ExecuteNonQuery,
 * GetDataIntoDataTable, GetDataIntoDataSet and GetTable each open and close a connection per call.
 * ExecuteQueryManyData and execSqlRead run on a connection the caller owns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace ProjA
{
    class clsApi
    {
        public const string APP_NAME = "";
        public static string pStrSQL = "";
        /// <summary>
        /// Connection string read by OpenConnection, so it must be set before ExecuteNonQuery,
        /// GetDataIntoDataTable, GetDataIntoDataSet or GetTable is called.
        /// </summary>
        public static string pstrConnect = "";
        public static string pstrTimeOut = "";
        public static string pstrProcessFile = "";
        public static string pstrBackupFile = "";
        public static string pstrTypeReport = "";
        public const string MESSAGE_ERROR = "Could not execute this statement in the table";
        public static int intRet;
        public const string MESSAGE_FORMAT = "Giá trị đang nhập không phải số.";
        public const string MESSAGE_ERROR2 = "đang nhập không đúng.";
        // TermsDeparts to be deleted in Mapping table
        public static List<int> termsDepartDeleteLst;
        // TermsDeparts to be added in Mapping table
        public static List<int>  termsDepartUpdateLst;

        /// <summary>
        /// Caption texts are static but not const, so assigning one at runtime changes the text
        /// every later reader sees.
        /// </summary>
        public  static string strProductIdLang          = "Sản phẩm";
        public  static string strProductNmLang          = "Tên sản phẩm";
        public  static string strProductDescriptionLang = "Mô tả";
        public  static string strProductInitLang         = "Đơn Giá";
        public  static string strProductVATLang          = "VAT";
        public  static string strProductSellPriceLang    = "Giá Bán";
        public  static string strProductQuantityLang     = "Số lượng";
        public  static string strProductStartDateLang    = "Ngày bắt đầu";
        public  static string strProductEndDateLang      = "Ngày kết thúc";
        public  static string strProductDepartLang       = "Kho lưu";
        public  static string strProductSupplierLang     = "Nhà cung cấp";

        /// <summary>
        /// strProductSingleUnitPriceLang has the same text as strProductSellPriceLang.
        /// </summary>
        public  static string strProductUnitPriceMultipleLang = "Giá Sỉ";
        public  static string strProductSingleUnitPriceLang   = "Giá Bán";
        public  static string strProductProfitLang            = "%";

    }

    class clsDatabase
    {
        /// <summary>
        /// Each call creates and opens a new connection that the caller owns and must close, as the
        /// other methods here do.
        /// </summary>
        public MySql.Data.MySqlClient.MySqlConnection OpenConnection()
        {
            MySql.Data.MySqlClient.MySqlConnection conn = new MySql.Data.MySqlClient.MySqlConnection(clsApi.pstrConnect);

            try
            {
                conn.Open();

            }

            catch (MySql.Data.MySqlClient.MySqlException ex)
            {
                switch (ex.Number)
                {
                    case 0:
                        break;
                    case 1042:
                        break;
                }
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK);
                // Exit code 1 ends the whole process as failed, so callers never receive a connection
                // that failed to open.
                Environment.Exit(1);
            }
            return conn;
        }

        // Closing MySQL database connection
        public void CloseConnection(MySql.Data.MySqlClient.MySqlConnection connect)
        {
            // Close and Dispose run only while the connection is Open; a connection in any other
            // state is left untouched.
            if (connect.State == System.Data.ConnectionState.Open)
            {
                connect.Close();
                connect.Dispose();
            }
        }

        // Execute MySQL statement : ExecuteNonQuery
        public int ExecuteNonQuery(string sql, params MySql.Data.MySqlClient.MySqlParameter[] parameters)
        {
            // Stays -1 unless the statement completes, so callers get 0 or -1 and never the
            // affected row count.
            int mres = -1;

            MySql.Data.MySqlClient.MySqlConnection conn = OpenConnection();

            MySql.Data.MySqlClient.MySqlCommand mCmd = new MySql.Data.MySqlClient.MySqlCommand(sql, conn);
            mCmd.Parameters.AddRange(parameters);

            // Execute the statement
            try
            {
                mCmd.ExecuteNonQuery();
                mres = 0;

            }
            catch
            {
                // Every exception is swallowed here, so the cause of the failure is not reported
                // to the caller.
                mres = -1;

            }

            // Cleanup runs on success and failure alike because the catch above absorbs every
            // exception.
            mCmd.Dispose();
            conn.Close();

            return mres;
        }

        // Execute MySQL statement : ExecuteNonQuery  to many row data
        // Execute by transaction
        public int ExecuteQueryManyData(string sql, MySql.Data.MySqlClient.MySqlConnection connection, params MySql.Data.MySqlClient.MySqlParameter[] parameters)
        {
            // Uses the caller's connection and leaves it open, so several calls can share one
            // connection and any transaction begun on it. Closing it is the caller's job, and the
            // return codes match ExecuteNonQuery.
            int mres = -1;

            MySql.Data.MySqlClient.MySqlCommand mCmd = new MySql.Data.MySqlClient.MySqlCommand(sql, connection);
            mCmd.Parameters.AddRange(parameters);

            // Execute the statement
            try
            {
                mCmd.ExecuteNonQuery();
                mres = 0;
            }
            catch
            {
                mres = -1;
            }
            mCmd.Dispose();
            return mres;
        }
        public System.Data.DataTable GetDataIntoDataTable(string sql)
        {

            MySql.Data.MySqlClient.MySqlConnection connection = OpenConnection();
            // The finally closes and disposes the connection whether Fill succeeds or throws;
            // unlike ExecuteNonQuery, exceptions reach the caller.
            try
            {
                MySql.Data.MySqlClient.MySqlCommand cmdSelect = new MySql.Data.MySqlClient.MySqlCommand(sql, connection);
                cmdSelect.ExecuteNonQuery();

                MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(cmdSelect);
                System.Data.DataTable dt = new System.Data.DataTable();

                dt.Clear();


                da.Fill(dt);
                da.Dispose();
                return dt;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        // Get dataSet
        public System.Data.DataSet GetDataIntoDataSet(string sql)
        {
            MySql.Data.MySqlClient.MySqlConnection connection = OpenConnection();

            // The adapter opens no connection of its own here; it uses the one opened above, which
            // the finally block closes.
            MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(sql, connection);
            System.Data.DataSet ds = new System.Data.DataSet();

            ds.Clear();

            try
            {
                // Fill adds one table to the DataSet per result set the sql returns; an exception
                // still propagates after the finally closes the connection.
                da.Fill(ds);
                da.Dispose();
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }


            return ds;
        }

        /// <summary>
        /// The reader depends on con, so the caller must keep con open while reading, then dispose
        /// the reader and close con. No parameters are bound, so sql runs exactly as given.
        /// </summary>
        public MySql.Data.MySqlClient.MySqlDataReader execSqlRead(string sql, MySql.Data.MySqlClient.MySqlConnection con)
        {

            // Execute the sql and return MySqlDataReader

            MySql.Data.MySqlClient.MySqlCommand sqlcomm = con.CreateCommand();
            sqlcomm.CommandText = sql;
            return sqlcomm.ExecuteReader();

        }

        public System.Data.DataTable GetTable(string strSQL, params MySql.Data.MySqlClient.MySqlParameter[] parameters)
        {

            // The connection opened here is reachable only through SelectCommand.Connection, which
            // is how the close below finds it.
            MySql.Data.MySqlClient.MySqlDataAdapter myData = new MySql.Data.MySqlClient.MySqlDataAdapter(strSQL, OpenConnection());
            myData.SelectCommand.Parameters.AddRange(parameters);
            System.Data.DataTable table = new System.Data.DataTable();

            try
            {
                myData.Fill(table);
            }
            catch (Exception ex)
            {
                // Errors are not thrown: the message is stored in basMain.ServerModel.Error and
                // the table is still returned, possibly empty, so callers must check that field.
                basMain.ServerModel.Error = ex.Message;
            }
            CloseConnection(myData.SelectCommand.Connection);
            return table;
        }

    }
}
