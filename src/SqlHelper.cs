/*
 * Holds one connection built from a caller-supplied string and reports through IsConnection
 * whether that connection can be opened.
 */
using System.Data.SqlClient;

namespace WinVisorApp
{
    class SqlHelper
    {
        SqlConnection cn;
        public SqlHelper(string connectionstring)
        {
            cn = new SqlConnection(connectionstring);
        }
        /// <summary>
        /// Opens the connection when it is closed and leaves it open. Returns false only on
        /// SqlException; other exceptions propagate to the caller.
        /// </summary>
        public bool IsConnection
        {
            get
            {
                try
                {
                    if (cn.State==System.Data.ConnectionState.Closed)
                    {
                        cn.Open();
                    }
                }
                catch (SqlException)
                {
                    return false;
                }
                return true;
            }
        }
    }
}
