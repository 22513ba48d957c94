// Written from its callers (M_dulo.cs, UpdateLtcprod): the logical databases, tables and fields
// of the lot periods it recalculates.
namespace gardenix.idatos
{
    /// <summary>
    /// Nombres de bases de datos, tablas y campos que usa el módulo.
    /// </summary>
    public static class DBIDATOS
    {
        public const string DataBaseLOTES = "LOTES";
        public const string DataBaseCOMUNES = "COMUNES";

        public static class TablaLTCPROD
        {
            public const string Tabla = "LTCPROD";
            public const string CAMPO_PERIODO = "PERIODO";
            public const string CAMPO_EMPRESA = "EMPRESA";
            public const string CAMPO_NUMERO = "NUMERO";
            public const string CAMPO_LOTE = "LOTE";
            public const string CAMPO_UBICA = "UBICA";
            public const string CAMPO_TALLA = "TALLA";
            public const string CAMPO_COLOR = "COLOR";
            public const string CAMPO_FECHA = "FECHA";
        }

        public static class TablaEJERCICI
        {
            public const string Tabla = "EJERCICI";
        }
    }
}
