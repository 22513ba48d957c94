// Written from its callers (ImportManager): the logical database and table names that it passes
// to DB.SQLDatabase(database, table).
namespace gardenix.idatos.Negocio.Clases
{
    /// <summary>
    /// Nombres lógicos de las bases de datos y tablas que resuelve DB.SQLDatabase.
    /// </summary>
    internal static class EW
    {
        internal static class BASEDATOS
        {
            public const string GESTION = "GESTION";
            public const string COMUNES = "COMUNES";
            public const string AMORTIZA = "AMORTIZA";
            public const string IDATOS = "IDATOS";
        }

        // An instance, not a nested class: its member TABLAS shares the group's name.
        internal static readonly NombresTablas TABLAS = new NombresTablas();

        internal class NombresTablas
        {
            public readonly string TABLAS = "TABLAS";
            public readonly string CAMPOS = "CAMPOS";
            public readonly NombresTablasIDATOS IDATOS = new NombresTablasIDATOS();
        }

        internal class NombresTablasIDATOS
        {
            public readonly string PLINTER_D = "PLINTER_D";
            public readonly string PLINTER_D1 = "PLINTER_D1";
            public readonly string PLINTER_D2 = "PLINTER_D2";
            public readonly string CAMPOS_VIR = "CAMPOS_VIR";
        }
    }
}
