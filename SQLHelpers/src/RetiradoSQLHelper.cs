/*
 * Supplies constant parameter and dbo stored procedure names for retired-record database calls.
 */
namespace SQLHelpers
{
    public class RetiradoSQLHelper
    {
        public const string PARAMETRO_RETIRADOID = "@retiradoID";
        public const string PARAMETRO_AUTOID = "@autoID";
        public const string PARAMETRO_FECHA = "@fecha";
        public const string PARAMETRO_MOTIVO = "@motivo";
        public const string PARAMETRO_INVENTARIOID = "@inventarioID";

        public const string INSERTA_RETIRADO = "dbo.spInsertRetirado";
        public const string CONSULTA_AUTORETIRADO = "dbo.spConsultaAutoRetirado";
        public const string CONSULTA_RETIRADO = "dbo.spConsultaRetirados";
    }
}
