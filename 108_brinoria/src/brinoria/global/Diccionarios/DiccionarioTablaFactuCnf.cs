/*
 * Row dictionary for the factucnf table in GESTION, matched by empresa, plus FactuCnfMetadata, a
 * set of lowercase field-name constants for that row. DiccionarioMascaras reads UNIDADES and
 * GRANUNIDADES from this row, checks for MASCARAPES with ContainsKey before reading it, and treats
 * it as optional. Lowercase names match what DiccionarioTabla.Internal_GetValue looks up, because
 * that method lowercases the requested name. ContainsKey passes its key unchanged, so for that
 * call the constant's own case is what gets compared.
 */
using brinoria.db;

namespace brinoria.global.Diccionarios
{ 
    /// <summary>
    /// Each value is the lowercase column name used as a key into the factucnf row dictionary; they
    /// are static readonly strings, not const, and are read at run time.
    /// </summary>
    public class FactuCnfMetadata
    {
        /// <summary>
        /// The same column that DiccionarioTablaFactucnf filters on, so its value is always the
        /// company code that was passed in.
        /// </summary>
        public static readonly string EMPRESA = "empresa";
        public static readonly string CONVERSION = "conversion";
        public static readonly string PRESUPUESTO = "presupuesto";
        public static readonly string EMP_STOCK = "emp_stock";
        public static readonly string DIAS_ENTRE = "dias_entre";
        public static readonly string C_IVA_INC = "c_iva_inc";
        public static readonly string V_IVA_INC = "v_iva_inc";
        public static readonly string C_IVA_DOL = "c_iva_dol";
        public static readonly string C_CTA_DOL = "c_cta_dol";
        public static readonly string V_IVA_DOL = "v_iva_dol";
        public static readonly string V_CTA_DOL = "v_cta_dol";
        public static readonly string C_CERRADO = "c_cerrado";
        public static readonly string V_CERRADO = "v_cerrado";
        /// <summary>
        /// DiccionarioMascaras reads this without a ContainsKey check, so a missing key reaches
        /// GetValue directly inside its try block.
        /// </summary>
        public static readonly string UNIDADES = "unidades";
        public static readonly string TRASPVEN = "traspven";
        public static readonly string TRASPCOM = "traspcom";
        public static readonly string ALBAVEN = "albaven";
        public static readonly string FACTUVEN = "factuven";
        public static readonly string PEDIVEN = "pediven";
        public static readonly string DEPOVEN = "depoven";
        public static readonly string PRESUVEN = "presuven";
        public static readonly string PEDICOM = "pedicom";
        public static readonly string ALBACOM = "albacom";
        public static readonly string FACTUCOM = "factucom";
        public static readonly string CALBDTOS = "calbdtos";
        public static readonly string VALBDTOS = "valbdtos";
        public static readonly string ALBDEF = "albdef";
        /// <summary>
        /// Read unconditionally by DiccionarioMascaras, like UNIDADES.
        /// </summary>
        public static readonly string GRANUNIDADES = "granunidades";
        public static readonly string C_ALBAVEN = "c_albaven";
        public static readonly string C_ALBACOM = "c_albacom";
        public static readonly string TARIFAPRET = "tarifapret";
        public static readonly string EXPANDIR = "expandir";
        public static readonly string CAJAS = "cajas";
        public static readonly string FAMENV = "famenv";
        public static readonly string ENVIO = "envio";
        public static readonly string ENVIO2 = "envio2";
        public static readonly string RECIBO = "recibo";
        public static readonly string REC_ESPE = "rec_espe";
        public static readonly string PRESUVEN2 = "presuven2";
        public static readonly string RECCUOTA = "reccuota";
        public static readonly string VISTA = "vista";
        public static readonly string PAGARE = "pagare";
        public static readonly string TIT_CAJAS = "tit_cajas";
        public static readonly string TIT_UNID = "tit_unid";
        public static readonly string PORTES = "portes";
        public static readonly string ENTREGA = "entrega";
        public static readonly string TICKET = "ticket";
        public static readonly string TICKETTPV = "tickettpv";
        public static readonly string VALE = "vale";
        public static readonly string MARGEN_TCP = "margen_tcp";
        public static readonly string TCP = "tcp";
        public static readonly string TIT_CENTRO = "tit_centro";
        public static readonly string TIT_IMP_AR = "tit_imp_ar";
        public static readonly string PRECOM = "precom";
        public static readonly string NOTAS = "notas";
        public static readonly string DEPCOM = "depcom";
        public static readonly string LETRACNV = "letracnv";
        /// <summary>
        /// The only factucnf key DiccionarioMascaras tests with ContainsKey first; when it is
        /// absent the weight mask falls back to "999,999.99".
        /// </summary>
        public static readonly string MASCARAPES = "mascarapes";
        public static readonly string CALVENCOM = "calvencom";
        public static readonly string RUTAEXP = "rutaexp";
        public static readonly string UNIMEDIDA = "unimedida";
        public static readonly string TIT_MEDIDA = "tit_medida";
        public static readonly string TIT_PRMEDIDA = "tit_prmedida";
        public static readonly string MASCUNIMED = "mascunimed";
        /// <summary>
        /// These names appear in ContaCnfMetadata too, since each class lists the columns of its
        /// own table and holds no shared constants.
        /// </summary>
        public static readonly string GUID_ID = "guid_id";
        public static readonly string CREATED = "created";
        public static readonly string MODIFIED = "modified";
        public static readonly string REPARTO = "reparto";
        public static readonly string EXPRCUOTAS = "exprcuotas";
        public static readonly string OPERARIOCUOTAS = "operariocuotas";
        public static readonly string LVENDEDORCUOTAS = "lvendedorcuotas";
        public static readonly string VENDEDORCUOTAS = "vendedorcuotas";
        public static readonly string LFPAGCUOTAS = "lfpagcuotas";
        public static readonly string FPAGCUOTAS = "fpagcuotas";
        public static readonly string LREMESACUOTAS = "lremesacuotas";
        public static readonly string BANCOCUOTAS = "bancocuotas";
        public static readonly string ALBCONCEPTOCUOT = "albconceptocuot";
        public static readonly string LCONTADORCUOTAS = "lcontadorcuotas";
        public static readonly string LETRACUOTAS = "letracuotas";
        public static readonly string LIMPFACTUCUOTAS = "limpfactucuotas";
        public static readonly string LIMPRECIBOCUOTA = "limprecibocuota";
        public static readonly string TRAS_POR = "tras_por";
        public static readonly string ORDIMPFACT = "ordimpfact";
        public static readonly string AUTOFACCOM = "autofaccom";
        public static readonly string CLIENTEAUT = "clienteaut";
        public static readonly string LETRAAUTO = "letraauto";

    }



    /// <summary>
    /// Adds nothing to DiccionarioTabla beyond the table, filter column and database passed to the
    /// base constructor.
    /// </summary>
    public class DiccionarioTablaFactucnf : DiccionarioTabla
    {
        public DiccionarioTablaFactucnf(string empresa) : base("factucnf", "empresa", empresa, "GESTION")
        {
        }

      
    }
}
