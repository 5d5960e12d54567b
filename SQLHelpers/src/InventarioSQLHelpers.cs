/*
 * Gathers constant parameter and dbo stored procedure names for inventory database calls.
 */
namespace SQLHelpers
{
    public class InventarioSQLHelpers
    {
        public const string PARAMETRO_INVENTARIOID = "@inventarioID";
        public const string PARAMETRO_AUTOID = "@autoID";
        public const string PARAMETRO_COLOR = "@color";
        public const string PARAMETRO_TRANSMICION = "@transmicion";
        public const string PARAMETRO_CANTIDAD = "@cantidad";

        /// <summary>
        /// These values are const, so they are copied into compiled callers, and a rename needs
        /// those callers rebuilt.
        /// </summary>
        public const string INSERTA_A_INVENTARIO = "dbo.spInsertAutoAlInventario";
        public const string CONSULTA_INVENTARIO = "dbo.spConsultaInventario";
        public const string ELIMINA_INVENTARIO = "dbo.spDeleteInventario";
    }
}
