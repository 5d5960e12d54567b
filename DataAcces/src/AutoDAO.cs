/*
 * Static data access for cars, all through stored procedures. Consulta runs a query procedure and
 * maps each row into an Auto. Inserta sends a car's fields to an insert procedure and returns the
 * id that the procedure writes back. Each method opens its own connection with DBConnection.Open,
 * runs one command on it, and passes it to DBConnection.Close before returning, so no connection
 * state is shared between calls.
 */
namespace DataAcces
{
    using System.Collections.Generic;
    using Models;
    using System.Data;
    using System.Data.SqlClient;
    using DataSource;

    public class AutoDAO
    {
        public static List<Auto> Consulta()
        {
            SqlCommand SqlCmd = new SqlCommand("dbo.spConsultaAuto", DBConnection.Open());
            SqlCmd.CommandType = CommandType.StoredProcedure;

            SqlDataReader Reader = SqlCmd.ExecuteReader();

            List<Auto> autos = new List<Auto>();

            Auto auto = null;

            // Each row yields a new Auto. A NULL column becomes an empty string through ToString,
            // so int.Parse or float.Parse throws FormatException when the id, automaker id or
            // price is NULL.
            while (Reader.Read())
            {
                auto = new Auto();
                auto.AutoID = int.Parse(Reader["autoid"].ToString());
                auto.AutomotrizID = int.Parse(Reader["automotrizid"].ToString());
                auto.Marca = Reader["marca"].ToString();
                auto.Precio = float.Parse(Reader["precio"].ToString());
                // The nested Automotriz carries only the joined name; the automaker id is kept on
                // the Auto itself in AutomotrizID.
                auto.Automotriz = new Automotriz();
                auto.Automotriz.Nombre = Reader["nombre"].ToString();
                auto.Imagen = Reader["imagen"].ToString();
                autos.Add(auto);
            }

            DBConnection.Close(SqlCmd.Connection);

            return autos;
        }

        public static int Inserta(Auto auto)
        {
            SqlCommand SqlCmd = new SqlCommand();
            SqlCmd.CommandText = "dbo.spInsertAuto";
            SqlCmd.CommandType = CommandType.StoredProcedure;

            SqlCmd.Connection = DBConnection.Open();



            SqlParameter[] parameter = new SqlParameter[3];
            SqlParameter autoIDParameter = new SqlParameter("@autoID", SqlDbType.Int);
            autoIDParameter.Direction = ParameterDirection.Output;
            SqlCmd.Parameters.Add(autoIDParameter);

            parameter[0] = new SqlParameter("@marca", SqlDbType.NVarChar, 50);
            parameter[0].Value = auto.Marca;

            parameter[1] = new SqlParameter("@automotrizID", SqlDbType.Int);
            parameter[1].Value = auto.AutomotrizID;

            parameter[2] = new SqlParameter("@precio", SqlDbType.Float);
            parameter[2].Value = auto.Precio;

            SqlCmd.Parameters.AddRange(parameter);
            SqlCmd.ExecuteNonQuery();

            // The output value is filled in only after ExecuteNonQuery has run; a returned 15
            // arrives as an object, becomes "15", and is parsed back to 15.
            int autoID = int.Parse(SqlCmd.Parameters["@autoID"].Value.ToString());

            DBConnection.Close(SqlCmd.Connection);

            return autoID;
        }
    }
}
