// Written from its callers: SageNetworkOnboardingDA builds its table names as
// SQLDatabase(DBHelper.<logical database>, DBTableNames.<logical database>.<table>).
namespace CallaBex.S50.SageNetwork.DataAccess
{
    /// <summary>
    /// Nombres lógicos de las bases de datos que resuelve SQLDatabase.
    /// </summary>
    public static class DBHelper
    {
        public const string GESTION = "GESTION";
        public const string COMUNES = "COMUNES";
        public const string ZALLAVIASYS = "ZALLAVIASYS";
    }

    /// <summary>
    /// Nombres de las tablas, agrupados por la base de datos lógica que las contiene.
    /// </summary>
    public static class DBTableNames
    {
        public static class GESTION
        {
            public const string CODIGOS = "CODIGOS";
            public const string EMPRESA = "EMPRESA";
            public const string MODCONFI = "MODCONFI";
            public const string SN_EMPRESA = "SN_EMPRESA";
            public const string SN_SINCLOG = "SN_SINCLOG";
        }

        public static class COMUNES
        {
            public const string CODCOM = "CODCOM";
            public const string PAISES = "PAISES";
            public const string SN_USERCFG = "SN_USERCFG";
            public const string USUARIOS = "USUARIOS";
        }

        public static class ZALLAVIASYS
        {
            public const string UNIUSERS = "UNIUSERS";
        }
    }
}
