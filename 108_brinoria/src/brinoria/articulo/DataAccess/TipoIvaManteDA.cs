/*
 * Data access for tax-type (IVA) maintenance: each method builds SQL text by string concatenation,
 * runs it through DB.SQLExec or DB.SQLValor, and returns either a DataTable or a bool with an
 * error text. The methods share no state and can be called in any order. The browser query hands
 * its SQL back through an out parameter. The two account checks return true when nothing was
 * supplied to check, and write their messages only on failure.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.interficies;
using System.Data.SqlClient;
using brinoria.ewbase;

namespace brinoria.articulo.DataAccess
{
	/// <summary>
	/// Holds no fields; each method creates its own DataTable and query string.
	/// </summary>
	public class TipoIvaManteDA : BaseDA, ITipoIvaManteDA
	{
        /// <summary>
        ///   Devuelve un datatable para el browser de Tipo Iva
        /// </summary>
        public DataTable GetBrowserDataTable(bool tlRecc, bool tlProrrata, out string tcSql)
        {
            var loDt = new DataTable();

            // The column list is fixed except for two optional groups: tlRecc adds PENDEDSOP,
            // PENDEVREP, RECSOPCDEV and RECREPCDEV, and tlProrrata adds PRTIVSOPND and PRTIVSNDPD.
            // For example, tlRecc true and tlProrrata false yields the eight base columns plus
            // those four. TIPO 0, 1 and 2 map to IVA, IGIC and IPSI; any other value gives an
            // empty label. The text goes into tcSql before execution, so the caller gets the exact
            // query that was run.
            tcSql = " SELECT "+
                "	CODIGO, NOMBRE, " +
                "   CASE WHEN TIPO=0 THEN 'IVA' WHEN TIPO=1 THEN 'IGIC' WHEN TIPO=2 THEN 'IPSI' ELSE '' END AS TIPO_IMP_STR," +
                "	IVA, CTA_IV_SOP, CTA_IV_REP, CTA_RE_SOP, CTA_RE_REP " +
                        (!tlRecc ? "" : ", PENDEDSOP, PENDEVREP, RECSOPCDEV, RECREPCDEV ") +
                        (!tlProrrata ? "" : ", PRTIVSOPND, PRTIVSNDPD") +
                " FROM "+DB.SQLDatabase("GESTION", "TIPO_IVA")+" ";

            // The table is filled by reference and returned as is, with no check on the outcome of
            // SQLExec.
            DB.SQLExec(tcSql, ref loDt);

            return loDt;
        }

        /// <summary>
        ///   Comprueba si hay algún tipo de iva deducible
        /// </summary>
        public DataTable _Control_Iva_Deducible(string tcCodigo, bool tlIvaDeducible, string tcCampoCuenta, string tcValorCuenta)
        {
            var loDt = new DataTable();
            // Selects every other tax type (codigo differs from tcCodigo) whose deduce flag equals
            // tlIvaDeducible and whose column named by tcCampoCuenta holds tcValorCuenta.
            // tcCampoCuenta is inserted as raw SQL, so it must be a real column name of tipo_iva.
            string lcSql = "SELECT codigo, nombre FROM " + SQLDatabase("gestion", "tipo_iva") + " WHERE codigo != " + SQLString(tcCodigo) + " AND deduce = ";

            // Only the literal for the deduce flag differs between the branches; both go through
            // SQLString.
            if(tlIvaDeducible)
            {
                lcSql += SQLString(true);
            } else
            {
                lcSql += SQLString(false);
            }

            lcSql += "AND " + tcCampoCuenta + " = " + SQLString(tcValorCuenta);

            // An empty table means no other tax type matched; the rows are returned so the caller
            // can list them.
            DB.SQLExec(lcSql, ref loDt);

            return loDt;
        }

        /// <summary>
        ///   Comprueba que las cuentas seleccionadas para los IVAs no se estén utilizando en otros IVAs
        /// </summary>
        public bool _Comprobar_Ctas_Iva(string tcCodigo, string tcTipoImpuesto, string tcIvaSop, string tcIvaRep, string tcRecSop, string tcRecRep, string tcCriIvaSop, string tcCriIvaRep, string tcCriRecSop, string tcCriRecRep, string tcProrrataIvaSop, string tcProrrataCriIvaSop, out string tcMensaje, string tcEjercicio)
        {
            // Starts as true and stays true when no account is given or when no other tax type
            // uses any of them.
            bool llRet = true;
            tcMensaje = string.Empty;

            // Input-side accounts collect their tests in lcCondSop and output-side accounts in
            // lcCondRep. The ternary adds " OR " only once the string already has content, so the
            // first test carries no leading OR.
            string lcCondSop = string.Empty;
            string lcCondRep = string.Empty;

            string lcTipoImp = string.Empty;

            var lodt = new DataTable();

            // An input account is compared against all six input-side columns, so it also clashes
            // if another type uses it as a surcharge, pending or prorrata account. With tcIvaSop =
            // X this adds six tests joined by OR, "cta_iv_sop = X OR cta_re_sop = X ..." in
            // SQLString form.
            if(!string.IsNullOrWhiteSpace(tcIvaSop))
            {
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "cta_iv_sop = " + SQLString(tcIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "cta_re_sop = " + SQLString(tcIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "pendedsop = " + SQLString(tcIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "recsopcdev = " + SQLString(tcIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "prtivsopnd = " + SQLString(tcIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "prtivsndpd = " + SQLString(tcIvaSop) + " ";
            }

            // An output account is compared against the four output-side columns only.
            if (!string.IsNullOrWhiteSpace(tcIvaRep))
            {
                lcCondRep += (!string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + "cta_iv_rep = " + SQLString(tcIvaRep) + " ";
                lcCondRep += (!string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + "cta_re_rep = " + SQLString(tcIvaRep) + " ";
                lcCondRep += (!string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + "pendevrep = " + SQLString(tcIvaRep) + " ";
                lcCondRep += (!string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + "recrepcdev = " + SQLString(tcIvaRep) + " ";
            }

            // The input surcharge account is tested against the same six input columns as the
            // input IVA account.
            if (!string.IsNullOrWhiteSpace(tcRecSop))
            {
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "cta_re_sop = " + SQLString(tcRecSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "cta_iv_sop = " + SQLString(tcRecSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "pendedsop = " + SQLString(tcRecSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "recsopcdev = " + SQLString(tcRecSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "prtivsopnd = " + SQLString(tcRecSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "prtivsndpd = " + SQLString(tcRecSop) + " ";
            }

            // The output surcharge account uses the same four output columns.
            if (!string.IsNullOrWhiteSpace(tcRecRep))
            {
                lcCondRep += (!string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + "cta_iv_rep = " + SQLString(tcRecRep) + " ";
                lcCondRep += (!string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + "cta_re_rep = " + SQLString(tcRecRep) + " ";
                lcCondRep += (!string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + "pendevrep = " + SQLString(tcRecRep) + " ";
                lcCondRep += (!string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + "recrepcdev = " + SQLString(tcRecRep) + " ";
            }

            // The same six input-side tests are repeated for the cash-basis (Cri) input account.
            if(!string.IsNullOrWhiteSpace(tcCriIvaSop))
            {
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "cta_re_sop = " + SQLString(tcCriIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "cta_iv_sop = " + SQLString(tcCriIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "pendedsop = " + SQLString(tcCriIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "recsopcdev = " + SQLString(tcCriIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "prtivsopnd = " + SQLString(tcCriIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "prtivsndpd = " + SQLString(tcCriIvaSop) + " ";
            }

            // Same four output-side tests for the cash-basis output account.
            if (!string.IsNullOrWhiteSpace(tcCriIvaRep))
            {
                lcCondRep += (!string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + "cta_iv_rep = " + SQLString(tcCriIvaRep) + " ";
                lcCondRep += (!string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + "cta_re_rep = " + SQLString(tcCriIvaRep) + " ";
                lcCondRep += (!string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + "pendevrep = " + SQLString(tcCriIvaRep) + " ";
                lcCondRep += (!string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + "recrepcdev = " + SQLString(tcCriIvaRep) + " ";
            }

            // Same six input-side tests for the cash-basis input surcharge account.
            if (!string.IsNullOrWhiteSpace(tcCriRecSop))
            {
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "cta_re_sop = " + SQLString(tcCriRecSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "cta_iv_sop = " + SQLString(tcCriRecSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "pendedsop = " + SQLString(tcCriRecSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "recsopcdev = " + SQLString(tcCriRecSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "prtivsopnd = " + SQLString(tcCriRecSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "prtivsndpd = " + SQLString(tcCriRecSop) + " ";
            }

            // Same four output-side tests for the cash-basis output surcharge account.
            if (!string.IsNullOrWhiteSpace(tcCriRecRep))
            {
                lcCondRep += (!string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + "cta_iv_rep = " + SQLString(tcCriRecRep) + " ";
                lcCondRep += (!string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + "cta_re_rep = " + SQLString(tcCriRecRep) + " ";
                lcCondRep += (!string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + "pendevrep = " + SQLString(tcCriRecRep) + " ";
                lcCondRep += (!string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + "recrepcdev = " + SQLString(tcCriRecRep) + " ";
            }

            // The prorrata accounts are input-side, so they get the six input tests.
            if (!string.IsNullOrWhiteSpace(tcProrrataIvaSop))
            {
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "cta_iv_sop = " + SQLString(tcProrrataIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "cta_re_sop = " + SQLString(tcProrrataIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "pendedsop = " + SQLString(tcProrrataIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "recsopcdev = " + SQLString(tcProrrataIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "prtivsopnd = " + SQLString(tcProrrataIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "prtivsndpd = " + SQLString(tcProrrataIvaSop) + " ";
            }

            // The prorrata cash-basis account also gets the six input tests.
            if (!string.IsNullOrWhiteSpace(tcProrrataCriIvaSop))
            {
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "cta_iv_sop = " + SQLString(tcProrrataCriIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "cta_re_sop = " + SQLString(tcProrrataCriIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "pendedsop = " + SQLString(tcProrrataCriIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "recsopcdev = " + SQLString(tcProrrataCriIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "prtivsopnd = " + SQLString(tcProrrataCriIvaSop) + " ";
                lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) ? " OR " : "") + "prtivsndpd = " + SQLString(tcProrrataCriIvaSop) + " ";
            }

            // The output list is appended to the input list so that both are sent in one query.
            lcCondSop += (!string.IsNullOrWhiteSpace(lcCondSop) && !string.IsNullOrWhiteSpace(lcCondRep) ? " OR " : "") + lcCondRep;
            // If every account was blank, no query runs and the method returns true with an empty
            // message.
            if (!string.IsNullOrWhiteSpace(lcCondSop))
            {
                // Reads TIPO_IVA from the database named by tcEjercicio. The parentheses keep the
                // whole OR group under the codigo != condition, so the tax type being edited never
                // matches itself.
                DB.SQLExec("SELECT CODIGO, NOMBRE, TIPO FROM " + DB.SQLDatabase(tcEjercicio, "TIPO_IVA") + " WHERE codigo != " + SQLString(tcCodigo) + " AND ( " + lcCondSop + ") ", ref lodt);

                if (lodt != null && lodt.Rows.Count > 0)
                {
                    foreach (DataRow llRow in lodt.Rows)
                    {
                        // TIPO 0 is labelled IVA and any other value IGIC, unlike the browser
                        // query's three-way mapping. A row with code 01 and name General gives
                        // "IVA con código 01 y nombre General".
                        lcTipoImp = String.Format("{2} con código {0} y nombre {1}", Convert.ToString(llRow["CODIGO"]), Convert.ToString(llRow["NOMBRE"]).Trim(), Convert.ToInt32(llRow["TIPO"]) == 0 ? "IVA" : "IGIC");

                        // Adds one sentence per clashing tax type, each followed by two line
                        // breaks. tcTipoImpuesto names the kind of the current type.
                        tcMensaje += String.Format("El tipo de {0} comparte alguna cuenta contable con el tipo de {1} actual.{2}{2}", lcTipoImp, tcTipoImpuesto, System.Environment.NewLine);
                    }

                    // The closing sentence is added once, after all rows, and the result becomes
                    // false.
                    tcMensaje += "No se permiten utilizar cuentas ya utilizadas en otros tipos de IVA/IGIC.";
                    llRet = false;
                }
            }

            return llRet;
        }

        /// <summary>
        ///   Comprueba que la cuenta informada sea correcta
        /// </summary>
        public bool _ValidaCuenta(string tcCuenta, string tcPrefijo, string tcDescripcion, string tcDescripcionStandard, ref string lcErrorMessage)
        {
            // A blank tcCuenta counts as valid, and lcErrorMessage is then left unchanged.
            bool llRet = true;

            if (!string.IsNullOrWhiteSpace(tcCuenta))
            {
                // Looks up the account code in CUENTAS of GESTION; an empty result means the
                // account does not exist.
                var lcCuenta = DB.SQLValor("CUENTAS", "CODIGO", tcCuenta, "CODIGO", "GESTION").ToString();
                if (!string.IsNullOrEmpty(lcCuenta))
                {
                    // With a prefix given, the first three characters of the stored code must
                    // equal tcPrefijo. For example, prefix 472 accepts 47200001 and rejects
                    // 47700001. Substring(0, 3) needs a stored code of at least three characters,
                    // and a prefix of any other length never matches.
                    if (!string.IsNullOrWhiteSpace(tcPrefijo))
                    {
                        var prefijo = lcCuenta.Substring(0, 3);
                        if (prefijo != tcPrefijo)
                        {
                            lcErrorMessage = string.Format("La cuenta de {1} es incorrecta.{2}La cuenta debe empezar por {0}.", tcPrefijo, tcDescripcion, System.Environment.NewLine);

                            llRet = false;
                        }
                    }
                    else
                    {
                        // A blank prefix means the standard account for this field is not set,
                        // which is reported as an error using tcDescripcionStandard.
                        lcErrorMessage = string.Format("La cuenta contable estándar {0} no esta informada, antes de continuar debe informarla.", tcDescripcionStandard);
                        llRet = false;
                    }
                }
                else
                {
                    // The message quotes the code exactly as the caller passed it.
                    lcErrorMessage = string.Format("La cuenta {0} no existe.", tcCuenta);
                    llRet = false;
                }
            }

            return llRet;
        }
    }
}
