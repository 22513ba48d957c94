// Written from its callers (DocsAutoFacturaDA): the fixed names of databases, tables and modules
// that the self-billed invoice data access passes to DB.SQLDatabase and EW_GLOBAL._ModuloActivo,
// as the rest of the program writes them ("GESTION", "COMUNES", the OFFLINE module and its
// database, the purchase invoice header C_FACTUCOM and the self-billing table AUTOFACTUR).
namespace brinoria.docsven.DataAccess
{
    internal static class FIX
    {
        internal const string BBDD_GESTION = "GESTION";
        internal const string BBDD_COMUNES = "COMUNES";
        internal const string APLICACION_OFFLINE = "OFFLINE";
        internal const string DB_OFFLINE = "OFFLINE";
        internal const string C_FACTUCOM = "C_FACTUCOM";
        internal const string TABLA_AUTOFACTURA = "AUTOFACTUR";
    }
}
