/*
 * Loads and checks the additional purchase expenses for one supplier document. Load reads the
 * stored expense rows from GAS_ALB into _Gastos and sums them. When none are stored and the caller
 * asks, it seeds one row per expense heading from GTOS_COM, and the configured tariff heading gets
 * a duty worked out from the document's delivery-note lines. The company, supplier and number
 * fields filter every query, and RefreshPropertiesDocumento runs before Load queries. Settings
 * such as currency, decimals and the tariff expense code are read from global variables when the
 * object is constructed.
 */
using System.ComponentModel;
using System.Data;
using System;
using brinoria.db;

namespace brinoria.docscompra
{
    public partial class GastosAdicionales
    {
        /// <summary>
        /// Dynamic, so members such as _Cabecera._Divisa and _Cambio are resolved only at run time,
        /// when Load uses them.
        /// </summary>
        private dynamic _oDocumento;
        public string _Empresa
        {
            get
            {
                return _cEmpresa;
            }
            set
            {
                _cEmpresa = value;
            }
        }
        public string _Proveedor
        {
            get
            {
                return _cProveedor;
            }
            set
            {
                _cProveedor = value;
            }
        }
        public string _Numero
        {
            get
            {
                return _cNumero;
            }
            set
            {
                _cNumero = value;
            }
        }
        public string _Tipo
        {
            get
            {
                return _cTipo;
            }
            set
            {
                _cTipo = value;
            }
        }
        public string _Mensaje_Error
        {
            get
            {
                return _lcMensaje_Error;
            }
            set
            {
                _lcMensaje_Error = value;
            }
        }
        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }
        /// <summary>
        /// DefaultValue only annotates the property and does not initialise it, so these strings
        /// start as null until they are set.
        /// </summary>
        [DefaultValue("")]
        protected internal string _cEmpresa { get; set; }
        [DefaultValue("")]
        protected internal string _cProveedor { get; set; }
        [DefaultValue("")]
        protected internal string _cNumero { get; set; }
        [DefaultValue("")]
        protected internal string _cTipo { get; set; }
        protected internal string _lcMensaje_Error { get; set; }
        [DefaultValue(false)]
        protected internal bool _lFactura { get; set; }
        [DefaultValue(false)]
        protected internal bool _lAranceles { get; set; }
        [DefaultValue(false)]
        protected internal bool _lLoadArticulosFactura { get; set; }
        /// <summary>
        /// Load replaces this table with a copy of the query result, so rows added earlier are lost
        /// on each successful reload.
        /// </summary>
        public DataTable _Gastos = new DataTable();
        public decimal _TotalImporte;
        public decimal _TotalGastos;
        public decimal _TotalGastosMoneda;
        public decimal _TotalReparto;
        public decimal _Diferencia;
        public decimal _TotalAranceles;
        public DataTable _Articulos = new DataTable();
        public decimal _TotalImporteArticulosAranceles;
        protected internal ewbase.ewMascara _oMascaraPrecio = new ewbase.ewMascara(global.Diccionarios.KeyDiccionarioMascara.wc_precioven);
        protected internal string _cMonedaEmpresa = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda"));
        protected internal int _nDecimales = Convert.ToInt32(global.EW_GLOBAL._GetVariable("wn_decimales"));
        protected internal string _cAranceles = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_aranceles"));
        protected internal int _lnLongFactCompra = Convert.ToInt32(global.EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
        protected internal bool _llDivisaCompra = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_divisacompra"));
        protected internal bool _llPeso = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_peso"));
        protected internal string _lcMonedaDefecto = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_moneda"));

        public GastosAdicionales()
        {
        }

        private void Load(bool tlAddGastosAdicionales = false)
        {
            string lcCodigoGasto = "";
            string lcNombreGasto = "";
            DataTable dtTemp = new DataTable();
            DataTable dt_Gastos = new DataTable();
            decimal lTotalAranceles;

            lTotalAranceles = 0;
            // Re-read on every Load, so an earlier switch-off for a matching currency does not
            // carry over into the next document.
            _llDivisaCompra = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_divisacompra"));

            //No se utiliza la moneda de la compra
            if (!string.IsNullOrWhiteSpace(_Documento._Cabecera._Divisa) && _lcMonedaDefecto == _Documento._Cabecera._Divisa)
            {
                // A document in the default currency needs no separate purchase-currency amounts;
                // a blank document currency keeps the configured setting.
                _llDivisaCompra = false;
            }

            RefreshPropertiesDocumento();

            // With no document number nothing is queried, and _Gastos and the totals keep whatever
            // values they held before.
            if (string.IsNullOrWhiteSpace(_cNumero))
            {
                return;
            }

            // The LEFT JOIN keeps expense rows whose code has no heading in GTOS_COM; for those
            // rows definicion comes back null.
            DB.SQLExec("SELECT g.empresa , g.proveedor, g.factura AS numero, g.gasto, gc.nombre AS definicion, g.tipo, g.importe, g.importediv, g.incrementar, g.gasto AS gastocs, g.importe AS importecs, g.importediv AS importedivcs " +
                "FROM " + DB.SQLDatabase("GESTION", "GAS_ALB") + " g " +
                "LEFT JOIN " + DB.SQLDatabase("GESTION", "GTOS_COM") + " gc ON gc.codigo = g.gasto " +
                GetWhere("", "g", ""), ref dt_Gastos);
            if(!(dt_Gastos is null)) 
            {
                // Copy detaches _Gastos from the query table; if the query returned null, _Gastos
                // is left as it was.
                _Gastos = dt_Gastos.Copy();
            }

            if ((dt_Gastos is	 null) || (dt_Gastos.Rows.Count == 0))
            {
                if (tlAddGastosAdicionales)
                {
                    //Cargamos automáticamente todas las cabeceras de gastos adicionales
                    DB.SQLExec("SELECT codigo, nombre FROM " + DB.SQLDatabase("GESTION", "GTOS_COM") + " ORDER BY codigo", ref dtTemp);
                    if (!((dtTemp == null) || (dtTemp.Rows.Count == 0)))
                    {
                        // Worked out once before the loop, because only one heading can match the
                        // tariff code.
                        lTotalAranceles = GetAranceles();
                        foreach (DataRow dRow in dtTemp.Rows)
                        {
                            decimal lImporteArancel;
                            lImporteArancel = 0;
                            decimal lImporteDivArancel;
                            lImporteDivArancel = 0;
                            DataRow dRowNew = _Gastos.NewRow();
                            _Gastos.Rows.Add(dRowNew);
                            lcCodigoGasto = Convert.ToString(dRow["codigo"]);
                            lcNombreGasto = Convert.ToString(dRow["nombre"]);
                            // Only the heading equal to the configured tariff code gets an amount;
                            // every other seeded heading starts at zero.
                            if (lcCodigoGasto == _cAranceles)
                            {
                                lImporteArancel = lTotalAranceles;
                                // The duty is computed in the default currency, then converted
                                // into the document currency at the document's exchange rate.
                                lImporteDivArancel = ewbase.Divisa._Convertir_Importe_Moneda(lImporteArancel, tcEnMoneda: _lcMonedaDefecto, tcToMoneda: _Documento._Cabecera._Divisa, tnCambioAplicar: _Documento._Cabecera._Cambio);
                            }
                            _GastoNewRow(lcCodigoGasto, lcNombreGasto, lImporteArancel, lImporteDivArancel);
                        }
                    }
                }
                // Both totals are reset to zero even when rows were just seeded, including a
                // non-zero tariff row.
                _TotalGastosMoneda = 0;
                _TotalGastos = 0;
            }
            else
            {
                // importe is summed into _TotalGastosMoneda and importediv into _TotalGastos.
                _TotalGastosMoneda = Convert.ToDecimal(_Gastos.Compute("Sum(importe)", ""));
                _TotalGastos = Convert.ToDecimal(_Gastos.Compute("Sum(importediv)", ""));
            }
        }

        private bool Exists(string lcGasto)
        {
            // Checks whether a given expense code is already stored for this document; a blank
            // number, company or code returns false without querying.
            if (!string.IsNullOrWhiteSpace(_Numero) && !string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(lcGasto))
            {
                DataTable lDtTabla = new DataTable();


                // The code condition is appended with "and", so it relies on GetWhere returning a
                // clause that already starts with WHERE.
                DB.SQLExec("Select factura From " + DB.SQLDatabase("GESTION", "GAS_ALB") + GetWhere("", "", "") + " and gasto = " + DB.SQLString(lcGasto), ref lDtTabla);

                if (!(lDtTabla is null) && (lDtTabla.Rows.Count > 0))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The caller's condition is inserted verbatim inside parentheses, so it must be valid SQL
        /// over GAS_ALB columns.
        /// </summary>
        private bool ExistGastosAlbaranes(string tcWhereAlbaranes)
        {
            if (!string.IsNullOrWhiteSpace(tcWhereAlbaranes))
            {
                DataTable lDtTabla = new DataTable();
                // Counts only rows with tipo 0 and a non-zero importe for this company and
                // supplier; zero-amount rows do not count as existing expenses.
                DB.SQLExec("Select factura From " + DB.SQLDatabase("GESTION", "GAS_ALB") +
                " Where empresa = " + DB.SQLString(_cEmpresa) + " And proveedor = " + DB.SQLString(_cProveedor) + " And tipo = " + DB.SQLString("0") + " And ( " + tcWhereAlbaranes + ") " +
                " And importe <> 0 ", ref lDtTabla);

                if (!(lDtTabla is null) && (lDtTabla.Rows.Count > 0))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same test as above, but for tipo 1 rows of one given document number; a blank number
        /// returns false.
        /// </summary>
        private bool ExistGastoFactura(string tcNumero)
        {
            if (!string.IsNullOrWhiteSpace(tcNumero))
            {
                DataTable lDtTabla = new DataTable();
                DB.SQLExec("Select factura From " + DB.SQLDatabase("GESTION", "GAS_ALB") +
                " Where empresa = " + DB.SQLString(_cEmpresa) + " And proveedor = " + DB.SQLString(_cProveedor) + " And factura = " + DB.SQLString(tcNumero) + " And tipo = " + DB.SQLString("1") +
                " And importe <> 0 ", ref lDtTabla);

                if (!(lDtTabla is null) && (lDtTabla.Rows.Count > 0))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns zero unless _lAranceles is set; otherwise it totals the duty over delivery-note
        /// lines that belong to this document.
        /// </summary>
        private decimal GetAranceles()
        {
            decimal lImporte;
            lImporte = 0;

            if (_lAranceles)
            {
                DataTable lDtTabla = new DataTable();

                // Lines with a blank VAT type or a blank article are skipped, as are articles
                // whose tariff percentage is not positive. Grouping by article gives one row per
                // article with the summed importe and that article's percentage.
                DB.SQLExec("SELECT MAX(d.articulo) AS articulo,  SUM(d.importe) AS importe, SUM(d.importediv) AS importediv, MAX(a.aranceles) AS aranceles" +
                " FROM " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " c" +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.proveedor = d.proveedor" +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON a.codigo = d.articulo" +
                " WHERE c.empresa = " + DB.SQLString(_cEmpresa) +
                " AND c.proveedor = " + DB.SQLString(_cProveedor) + " " +
                " AND " + GetWhereFacturaNumero("c") + " AND d.Tipo_Iva != '' And d.articulo != ''  AND a.aranceles > 0 GROUP BY d.articulo", ref lDtTabla);

                if (!(lDtTabla is null))
                {
                    foreach (DataRow dcRow in lDtTabla.Rows)
                    {
                        // Each article is rounded on its own before adding up. For example, lines
                        // worth 250 at a 4 percent rate give 10, and a second article worth 99.99
                        // at 3 percent gives 2.9997 before RedondearGasto rounds it.
                        lImporte += RedondearGasto(Convert.ToDecimal(dcRow["importe"]) * Convert.ToDecimal(dcRow["aranceles"]) / 100);
                    }
                }
            }
            return lImporte;
        }
    }
}
