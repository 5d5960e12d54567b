/*
 * Static data access for inventory entries through stored procedures, with a connection opened per
 * call by DBConnection.Open and handed to DBConnection.Close at the end. Inserta sends a car id,
 * color, transmission and quantity, and returns the new entry id written to an output parameter.
 * Consulta turns joined inventory rows into Inventario objects with partly filled Auto and
 * Automotriz parts. Elimina deletes one entry by its id.
 */
namespace DataAcces
{
    using System.Collections.Generic;
    using Models;
    using System.Data;
    using System.Data.SqlClient;
    using DataSource;

    public class InventarioDAO
    {
        public static int Inserta(Inventario inventario)
        {
            SqlCommand SqlCmd = new SqlCommand("dbo.spInsertAutoAlInventario", DBConnection.Open());
            SqlCmd.CommandType = CommandType.StoredProcedure;
            // The output parameter is added on its own and read back by name after execution,
            // which is why it sits outside the four-slot input array.
            SqlParameter inventarioIDParameter = new SqlParameter("@inventarioID", SqlDbType.Int);
            inventarioIDParameter.Direction = ParameterDirection.Output;
            SqlCmd.Parameters.Add(inventarioIDParameter);
            SqlParameter[] parameter = new SqlParameter[4];

            parameter[0] = new SqlParameter("@autoID", SqlDbType.Int);
            parameter[0].Value = inventario.AutoID;

            parameter[1] = new SqlParameter("@color", SqlDbType.NVarChar, 50);
            parameter[1].Value = inventario.Color;

            parameter[2] = new SqlParameter("@transmicion", SqlDbType.NVarChar, 50);
            parameter[2].Value = inventario.Transmicion;

            parameter[3] = new SqlParameter("@cantidad", SqlDbType.Int);
            parameter[3].Value = inventario.Cantidad;

            SqlCmd.Parameters.AddRange(parameter);
            SqlCmd.ExecuteNonQuery();

            int inventarioId = int.Parse(SqlCmd.Parameters["@inventarioID"].Value.ToString());

            DBConnection.Close(SqlCmd.Connection);

            return inventarioId;
        }

        public static List<Inventario> Consulta()
        {
            SqlCommand SqlCmd = new SqlCommand("dbo.spConsultaInventario", DBConnection.Open());
            SqlCmd.CommandType = CommandType.StoredProcedure;

            SqlDataReader Reader = SqlCmd.ExecuteReader();

            List<Inventario> inventarios = new List<Inventario>();

            Inventario inventario = null;

            // Each row builds fresh Auto and Automotriz objects filled only from the joined
            // columns: marca, precio and imagen go on the Auto, and nombre goes on the Automotriz.
            // The car id is kept on the entry, not on the nested Auto.
            while (Reader.Read())
            {
                inventario = new Inventario();
                // SqlDataReader's indexer falls back to a case-insensitive name match, so
                // "inventarioID" and the lowercase names resolve the same way.
                inventario.InventarioID = int.Parse(Reader["inventarioID"].ToString());
                inventario.AutoID = int.Parse(Reader["autoid"].ToString());
                inventario.Auto = new Auto();
                inventario.Auto.Marca = Reader["marca"].ToString();
                inventario.Color = Reader["color"].ToString();
                inventario.Automotriz = new Automotriz();
                inventario.Automotriz.Nombre = Reader["nombre"].ToString();
                inventario.Transmicion = Reader["transmicion"].ToString();
                inventario.Cantidad = int.Parse(Reader["cantidad"].ToString());
                inventario.Auto.Precio = float.Parse(Reader["precio"].ToString());
                inventario.Imagen = Reader["imagen"].ToString();
                // The same imagen column is copied to both the entry and its Auto, so the two hold
                // equal values.
                inventario.Auto.Imagen = Reader["imagen"].ToString();

                inventarios.Add(inventario);
            }

            DBConnection.Close(SqlCmd.Connection);

            return inventarios;
        }

        public static void Elimina(int inventarioID)
        {
            SqlCommand SqlCmd = new SqlCommand("dbo.spDeleteInventario", DBConnection.Open());
            SqlCmd.CommandType = CommandType.StoredProcedure;

            SqlParameter parameter = new SqlParameter("@inventarioID", SqlDbType.Int);
            parameter.Value = inventarioID;

            SqlCmd.Parameters.Add(parameter);

            // The affected-row count from ExecuteNonQuery is discarded, and nothing is returned to
            // the caller.
            SqlCmd.ExecuteNonQuery();

            DBConnection.Close(SqlCmd.Connection);
        }
    }
}
