/*
 * Reads a JSON QR code for an article lot, settles its expiry date against any date already on
 * record for that lot, stores the values on the lot and opens the lot form. The two private search
 * methods build SQL over the production and purchase lot tables. Both filter by the company clause
 * that _EmpStock returns and write the first expiry they find into a by-ref date.
 * _Codigo_Barras_QR gets the recorded date through _Buscar_Caducidad. _Show_Ean128 opens the
 * EAN128 dialog, wired to this object's accept and cancel handlers.
 */
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase.Clases;
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;


namespace brinoria.lote.Clases
{
    /// <summary>
    /// Clase Base Lote
    /// </summary>
    public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {

        public int _Linia { get; set; } = 0;

        /// <summary>
        /// Set by _Codigo_Barras_QR from the QR units after Convert.ToInt32, so any fraction is
        /// lost.
        /// </summary>
        public decimal _Unidades { get; set; } = 0;

        public decimal _Peso { get; set; } = 0;

        /// <summary>
        /// Stays null when neither the QR nor any recorded lot gives an expiry date.
        /// </summary>
        public DateTime? _Caducidad { get; set; } = null;


        /// <summary>
        /// Busca el lote en los documentos de produccion para sacar la Fecha de Caducidad si es que la tuviera (20240501 B100240)
        /// </summary>
        private bool _Buscar_Caducidad_Produccion(string tcLote, string tcArticulo, oAlbaranCompraProduccion toProduccion, ref DateTime? ldFechaCad)
        {
            string lcSql = string.Empty;
            DataTable dtLibro = new DataTable();

            // The join matches the lot key (period, company and number joined into one string)
            // against the current year variable followed by the document's company and number.
            // This limits results to production documents of the current period.
            lcSql = "SELECT lt.caducidad, c.PmCom As Coste FROM " + DB.SQLDatabase("GESTION", "c_prod") + " AS c " +
                    "INNER JOIN " + DB.SQLDatabase("LOTES", "ltcprod") + " AS lt " +
                    " ON lt.Periodo+lt.Empresa+lt.Numero=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) + "+c.Empresa+c.Numero " +
                    "WHERE " + _EmpStock("lt.empresa") +
                    " AND lt.lote=" + DB.SQLString(tcLote) +
                    " AND lt.articulo=" + DB.SQLString(tcArticulo) +
                    " AND lt.caducidad <> ''";

            // Leaves out lot rows that belong to the given production document (same company and
            // number), so only other documents can supply the date.
            if (toProduccion != null)
            {
                lcSql += " AND NOT (lt.empresa = " + DB.SQLString(toProduccion._Empresa);
                lcSql += " AND lt.numero = " + DB.SQLString(toProduccion._Numero) + " ) ";
            }

            DB.SQLExec(lcSql, ref dtLibro);

            // There is no ORDER BY, so the date comes from whichever matching row the database
            // returns first. DateTime.Parse throws if that text is not a date.
            if (dtLibro != null && dtLibro.Rows.Count > 0)
            {
                ldFechaCad = DateTime.Parse(Convert.ToString(dtLibro.Rows[0]["caducidad"]));
            }

            // With no matching row, ldFechaCad keeps its incoming value, so this still returns
            // true if the caller passed in a non-null date.
            return ldFechaCad != null;
        }

        /// <summary>
        /// Busca el lote en los documentos de Compras para sacar la Fecha de Caducidad si es que la tuviera (20240501 B100240)
        /// </summary>
        private bool _Buscar_Caducidad_Compras(string tcLote, string tcArticulo, oAlbaranCompraProduccion toAlbaran, ref DateTime? ldFechaCad)
        {
            string lcSql = string.Empty;
            DataTable dtLibro = new DataTable();

            lcSql = "SELECT lt.caducidad, d.Unidades, d.Importe FROM " + DB.SQLDatabase("GESTION", "d_albcom") + " AS d " +
                    " INNER JOIN " + DB.SQLDatabase("LOTES", "ltalbco") + " AS lt " +
                    " ON lt.periodo=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) +
                        " AND lt.Empresa=d.Empresa" +
                        " AND lt.Numero=d.Numero" +
                        " AND lt.Proveedor=d.Proveedor" +
                        " AND lt.Linia=d.Linia";

            // With the furniture flag set, purchase lines also join on LETRA.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_muebles")))
            {
                lcSql += " AND lt.LETRA=d.LETRA";
            }

            lcSql += " WHERE " + _EmpStock("lt.empresa") +
                    " AND lt.lote=" + DB.SQLString(tcLote) +
                    " AND lt.articulo=" + DB.SQLString(tcArticulo) +
                    " AND lt.caducidad <> ''";

            // Here the excluded purchase line is identified by company, number, supplier and line
            // together.
            if (toAlbaran != null)
            {
                lcSql += " AND NOT (lt.empresa = " + DB.SQLString(toAlbaran._Empresa);
                lcSql += " AND lt.numero = " + DB.SQLString(toAlbaran._Numero);
                lcSql += " AND lt.proveedor = " + DB.SQLString(toAlbaran._Proveedor);
                lcSql += " AND lt.linia = " + DB.SQLString(toAlbaran._Linia) + " ) ";
            }

            DB.SQLExec(lcSql, ref dtLibro);

            if (dtLibro != null && dtLibro.Rows.Count > 0)
            {
                ldFechaCad = DateTime.Parse(Convert.ToString(dtLibro.Rows[0]["caducidad"]));
            }

            return ldFechaCad != null;
        }

        /// <summary>
        /// Procesa un codigo QR y calcula o aplica la caducidad del articulo-lote
        /// </summary>
        public bool _Codigo_Barras_QR(string tcCodigoBarras)
        {
            ArticuloJson loDatos = new ArticuloJson();
            // An unreadable QR stops the process before any field is changed.
            if (!QR._DeserializarJson(tcCodigoBarras, ref loDatos))
            {
                return false;
            }

            string lcArticulo = "";
            string lcLote = "";
            int lnUnidades = 0;
            decimal lnPeso = 0;
            DateTime? ldCaducidad = null;

            if (!string.IsNullOrEmpty(loDatos.Articulo.Trim()))
                lcArticulo = loDatos.Articulo.Trim();
            if (!string.IsNullOrEmpty(loDatos.NumLote.Trim()))
                lcLote = loDatos.NumLote.Trim();
            if (loDatos.Unidades != 0)
                lnUnidades = Convert.ToInt32(loDatos.Unidades);
            if (loDatos.Peso != 0)
                lnPeso = loDatos.Peso;
            if (loDatos.Caducidad != null)
            {   
                // If the text does not parse, ldAux is DateTime.MinValue, and that value is still
                // taken as the QR date.
                DateTime.TryParse(loDatos.Caducidad, out DateTime ldAux);

                ldCaducidad = ldAux;
            }

            // Both article and lot are required, and without them nothing is stored.
            if (string.IsNullOrWhiteSpace(lcArticulo.Trim()) || string.IsNullOrWhiteSpace(lcLote))
            {
                return false;
            }

            DateTime? ldCadAux = _Buscar_Caducidad(lcLote, lcArticulo);

            // A recorded date always overrides the QR date. For example, a QR date A with a stored
            // date B gives B, and with no stored date it keeps A. Without a QR date, the recorded
            // date is used, and it may be null.
            if (ldCaducidad != null)
            {
                if (ldCadAux != null)
                {
                    if (ldCaducidad != ldCadAux)
                    {
                        ldCaducidad = ldCadAux;
                    }
                }
            }
            else
            {
                ldCaducidad = ldCadAux;
            }

            // These values are stored before the form opens, even if the form then returns false.
            _Articulo = lcArticulo;
            _Lote = lcLote;
            _Unidades = lnUnidades;
            _Peso = lnPeso;
            _Caducidad = ldCaducidad;

            // Passes the raw QR text along with the settled values, and the form's result becomes
            // this method's result.
            return _Formulario_Lotes(tcCodigoBarras, lcArticulo, lcLote, lnUnidades, lnPeso, ldCaducidad, true);
        }

        /// <summary>
        /// Llamada a la ventana del Ean128
        /// </summary>
        public virtual bool _Show_Ean128(string tcCodigoEan = "",
                                    string tcArticulo = "",
                                    string tcLote = "",
                                    int tnUnidades = 0,
                                    decimal tnPeso = 0,
                                    DateTime? tdCaducidad = null)
        {
            brinoria.lote.Forms.frmEan128 loFormul;

            loFormul = new brinoria.lote.Forms.frmEan128(tcCodigoEan, tcArticulo, tcLote, tnUnidades, tnPeso, tdCaducidad);
            // Handlers are attached before the modal call so accept and cancel reach this object
            // while the dialog is open.
            loFormul._Event_Aceptar += this.formul__Event_Aceptar;
            loFormul._Event_Cancelar += this.formul__Event_Cancelar;
            loFormul._ShowDialog();

            // True only when the dialog closed with OK.
            return loFormul.DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Uso simple de la funcion _Consolida()
        /// </summary>
        public string _EmpStock(string tcCampo)
        {
            string lcSentencia = string.Empty;
            int lnNumRegistros = 0;
            DataTable ltbl = new DataTable();

            // In normal mode the clause is built here from the factucnf companies that share the
            // stock company; otherwise EW_GLOBAL._Consolida builds it.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                // When wc_empstock is blank, the consolidation stock company is used for the
                // lookup instead.
                if (String.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_empstock"))))
                {
                    DB.SQLExec("select empresa from " + DB.SQLDatabase("GESTION", "factucnf") + " where emp_stock=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_EmpStockConsolida"))), ref ltbl);
                }
                else
                {
                    DB.SQLExec("select empresa from " + DB.SQLDatabase("GESTION", "factucnf") + " where emp_stock=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_EmpStock"))), ref ltbl);
                }

                if (ltbl != null)
                {
                    lnNumRegistros = ltbl.Rows.Count;
                    if (lnNumRegistros == 1)
                    {
                        lcSentencia = tcCampo + "=" + DB.SQLString(ltbl.Rows[0]["empresa"]);
                    }
                    else if (lnNumRegistros == 0)
                    {
                        // No company found falls back to a plain equality on wc_EmpStock itself.
                        lcSentencia = tcCampo + "=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_EmpStock")));
                    }
                    else if (lnNumRegistros > 1)
                    {
                        lcSentencia = "(";
                        foreach (DataRow dr in ltbl.Rows)
                        {
                            lcSentencia = lcSentencia + " " + tcCampo + "=" + DB.SQLString(dr["empresa"]) + " OR";
                        }

                        // Removes the trailing "OR" and closes the group. Two rows X1 and X2 with
                        // field lt.empresa give "( lt.empresa=X1 OR lt.empresa=X2 )", with each
                        // value formatted by DB.SQLString.
                        lcSentencia = lcSentencia.Substring(0, lcSentencia.Length - 2) + ")";
                    }
                }
            }
            else
            {
                lcSentencia = EW_GLOBAL._Consolida(tcCampo);
            }

            return lcSentencia;
        }

    }

}
