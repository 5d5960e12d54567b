/*
 * Holds the user parameter names and the single dbo stored procedure name as string constants.
 */
namespace SQLHelpers
{
    public class UsuarioSQLHelper
    {
        public const string PARAMETRO_USUARIOID = "@usuarioID";
        public const string PARAMETRO_NOMBRE = "@nombre";
        public const string PARAMETRO_LOGINUSUARIO = "@loginUsuario";
        public const string PARAMETRO_CONTRASENA = "@contrasena";

        public const string VERIFICA_USUARIO = "dbo.spVerificarLogin";

    }
}
