/*
 * Row dictionary for the contacnf table in GESTION, matched by empresa, plus a set of field-name
 * constants for that row. The constants are lowercase, matching the lowercasing that
 * DiccionarioTabla.Internal_GetValue applies to requested names.
 */
using brinoria.db;

namespace brinoria.global.Diccionarios
{
    /// <summary>
    /// Field names for the contacnf row, written in the same lowercase form the lookup uses.
    /// </summary>
    public class ContaCnfMetadata
    {
        public static readonly string EMPRESA = "empresa";
        public static readonly string MOD347 = "mod347";
        public static readonly string COBROEFEC = "cobroefec";
        public static readonly string SECUNDAR = "secundar";
        public static readonly string DIAS_RIESGO = "dias_riesgo";
        public static readonly string CARTAS = "cartas";
        public static readonly string DIRPAGA = "dirpaga";
        public static readonly string VISTA = "vista";
        public static readonly string GUID_ID = "guid_id";
        public static readonly string CREATED = "created";
        public static readonly string MODIFIED = "modified";
        public static readonly string IVAGASDEV = "ivagasdev";
    }




    public class DiccionarioTablaContacnf: DiccionarioTabla
    {
        public DiccionarioTablaContacnf(string empresa) : base("contacnf", "empresa", empresa, "GESTION")
        {
        }
    }


 }
