/*
 * Stores one Retirados record by passing its Fecha, Motivo, AutoId and InventarioID to
 * spInsertRetirado. The connection comes from DBConnection.Open and is released through
 * DBConnection.Close, and nothing is read back.
 */
namespace DataAcces
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using DataSource;
    using Models;

    public class RetiradoDAO
    {
        public static void Inserta(Retirados retirado)
        {
            SqlCommand SqlCmd = new SqlCommand("dbo.spInsertRetirado", DBConnection.Open());
            SqlCmd.CommandType = CommandType.StoredProcedure;

            SqlParameter[] parameter = new SqlParameter[4];

            parameter[0] = new SqlParameter("@fecha", SqlDbType.DateTime);
            parameter[0].Value = retirado.Fecha;

            // Because the size is set to 50, SqlParameter sends a longer Motivo truncated to 50
            // characters.
            parameter[1] = new SqlParameter("@motivo", SqlDbType.NVarChar, 50);
            parameter[1].Value = retirado.Motivo;

            parameter[2] = new SqlParameter("@autoID", SqlDbType.Int);
            parameter[2].Value = retirado.AutoId;

            parameter[3] = new SqlParameter("@inventarioID", SqlDbType.Int);
            parameter[3].Value = retirado.InventarioID;

            SqlCmd.Parameters.AddRange(parameter);
            SqlCmd.ExecuteNonQuery();

            DBConnection.Close(SqlCmd.Connection);
        }
    }
}
