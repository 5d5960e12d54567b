/*
 * Holds the auto parameter names and the names of two dbo stored procedures as string constants,
 * so callers pass them instead of repeating literals.
 */
namespace SQLHelpers
{
    public class AutoSQLHelper
    {
        public const string PARAMETRO_AUTOID = "@autoID";
        public const string PARAMETRO_MARCA = "@marca";
        public const string PARAMETRO_AUTOMOTRIZID = "@automotrizID";
        public const string PARAMETRO_PRECIO = "@precio";
        public const string PARAMETRO_IMAGEN = "@imagen";

        public const string INGRESA_AUTO = "dbo.spInsertAuto";
        public const string CONSULTA_AUTO = "dbo.spConsultaAuto";

    }
}
