/*
 * Opens a SqlConnection from the connection string in the BACKEND_CONNECTION environment variable,
 * read anew on each call, and closes connections that callers pass back.
 */
namespace DataSource
{
    using System;
    using System.Data.SqlClient;

    public class DBConnection
    {
        public static SqlConnection Open()
        {
            SqlConnection connection = new SqlConnection(Environment.GetEnvironmentVariable("BACKEND_CONNECTION"));
            connection.Open();
            return connection;
        }

        public static void Close(SqlConnection connection)
        {
            connection.Close();
        }
    }
}
