/*
 * Reads every automaker row from spConsultaAutomotriz into a list of Automotriz objects holding id
 * and name. The connection comes from DBConnection.Open and is returned to DBConnection.Close once
 * the rows are read.
 */
namespace DataAcces
{
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using DataSource;
    using Models;

    public class AutomotrizDAO
    {
        public static List<Automotriz> Consulta()
        {
            SqlCommand SqlCmd = new SqlCommand("spConsultaAutomotriz", DBConnection.Open());
            SqlCmd.CommandType = CommandType.StoredProcedure;

            SqlDataReader Reader = SqlCmd.ExecuteReader();

            List<Automotriz> automotrices = new List<Automotriz>();

            Automotriz automotriz = null;

            // An empty result set gives an empty list, not null, and a NULL id column makes
            // int.Parse throw.
            while (Reader.Read())
            {
                automotriz = new Automotriz();
                automotriz.AutomotrizID = int.Parse(Reader["automotrizid"].ToString());
                automotriz.Nombre = Reader["nombre"].ToString();
                automotrices.Add(automotriz);
            }

            DBConnection.Close(SqlCmd.Connection);

            return automotrices;
        }
    }
}
