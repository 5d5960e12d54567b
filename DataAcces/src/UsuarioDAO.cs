/*
 * Checks a login and password against the row returned by spVerificarLogin. It returns true only
 * when the stored login and password equal the given ones exactly and neither given value is an
 * empty string.
 */
namespace DataAcces
{
    using System.Data;
    using System.Data.SqlClient;
    using Models;
    using DataSource;
    public class UsuarioDAO
    {
        public static bool Consulta(string login, string contrasena)
        {
            bool validacion = false;

            SqlCommand SqlCmd = new SqlCommand();
            SqlCmd.CommandText = "dbo.spVerificarLogin";
            SqlCmd.CommandType = CommandType.StoredProcedure;

            SqlCmd.Connection = DBConnection.Open();

            SqlParameter loginParameter = new SqlParameter("@loginUsuario", SqlDbType.NVarChar, 50);
            loginParameter.Value = login;
            SqlCmd.Parameters.Add(loginParameter);

            SqlParameter passwordParameter = new SqlParameter("@contrasena", SqlDbType.VarChar, 50);
            passwordParameter.Value = contrasena;
            SqlCmd.Parameters.Add(passwordParameter);

            SqlDataReader Reader = SqlCmd.ExecuteReader();

            string[] userInfo = new string[2];
            // If several rows come back, the last one overwrites the earlier ones. With no rows
            // both slots stay null, so a non-empty login cannot match.
            while (Reader.Read())
            {
                userInfo[0] = Reader["loginusuario"].ToString();
                userInfo[1] = Reader["contrasena"].ToString();
            }

            // String == is ordinal and case-sensitive, so a stored login "Admin" does not validate
            // the input "admin".
            if (login == userInfo[0] && contrasena == userInfo[1] && login != "" && contrasena != "")
            {
                validacion = true;
            }
            else
            {
                validacion = false;
            }

            DBConnection.Close(SqlCmd.Connection);

            return validacion;
        }
    }
}
