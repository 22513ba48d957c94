/*
 * Lists output-VAT invoice lines from IVAREPER as one row per year and invoice, for a browser tied
 * to a journal entry or a sales document. Each click runs DatatablePersonalizado through the
 * _Click_Before handler, and _ObtenerResultados runs the same path directly. That path reads the
 * years from the current one back four, finds the account with BuscarTablaCuenta, builds the SQL
 * in Consulta, runs it over those years and groups the rows in AgruparFacturas. It then sets the
 * column titles. Company, invoice number, currency and the multi-currency flag all come from
 * private properties that read the entry first and the document second.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.botones
{
    /// <summary>
    /// Objeto que recibe el listado pelado y vuelca al DataTable final 
    /// sin valores duplicados.
    /// </summary>
    public class btBrowDevengoSII : btBrowser
    {
        /// <summary>
        /// Backing field for _Asiento. When it is non-null, the entry wins over _Documento in every
        /// derived property below.
        /// </summary>
        private IAsientos _oAsiento = null;
        /// <summary>
        /// When true, the query lists invoices with an empty CIF from cash customers of any account
        /// instead of the one account, and the browser gets a different title.
        /// </summary>
        private bool _lModoBrowserFraSimplificada = false;

        #region Cargar formulario
        /// <summary>
        /// Runs only outside the designer. It sets the default fields and titles shown before the
        /// first click. The VAT label comes from wc_iva, so if it holds "IVA" the titles read "Base
        /// IVA,% IVA,IVA".
        /// </summary>
        protected internal override void _PopulateBrowser()
        {
            if (!this.DesignMode)
            {
                _Campo_Predet = "FACTURA";
                _Campos = "ejercicio,factura,fecha,fechaoper,bimpo,tpciva,iva,recargo";
                _Clave = "ejercicio,factura,fecha,fechaoper,bimpo,tpciva,iva,recargo";
                _Condicion = "";
                _DataBase = "GESTION";
                _Tabla = "IVAREPER";
                _Titulo = "Listado de facturas Devengo";
                var lcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                _Titulos_Campos = "Ejercicio,Factura,Fecha,Fecha operación,Base " + lcIva + ",% " + lcIva + "," + lcIva + ",Recargo";
                _Codigo = "";

                // Starts as an empty table; DatatablePersonalizado replaces it on each build.
                _DatatablePersonalizado = new DataTable();
                // Hooking the handler here means every click rebuilds the table before the browser
                // opens.
                _Click_Before += btBrowDevengoSII__Click_Before;
            }
        }
        #endregion

        #region Obtener Cuenta
        /// <summary>
        /// Obtiene la consulta de facturas
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private string Consulta(string tcTabla, string tcCuenta)
        {
            string tcClientes = "";
            string tcMulti = "";
            string tcOperacion = "";
            string tcCuentas = "";
            // When Factucert is active there is no SII-state filter; otherwise only rows whose
            // siiestado is 1 or 2 are kept. The text ends in "AND " because it is placed in front
            // of the empresa condition.
            string tcCondicionSII = FUNCTIONS._FactucertActivo() == true ? "" : "(ivareper.siiestado = 1 OR ivareper.siiestado=2) AND ";

            // An empty string is the signal DatatablePersonalizado uses to stop and return false.
            if (_Asiento == null && _Documento == null)
            {
                return "";
            }

            // In default mode tcOperacion follows the join's ON clause, so it narrows which
            // entries match. The account from BuscarTablaCuenta is quoted through DB.SQLString.
            tcOperacion = "AND asientos.operacion = 10 ";
            tcCuentas = "AND ivareper.cuenta = " + DB.SQLString(tcCuenta) + " ";
            // In simplified mode the operacion and account filters are dropped. The inner join to
            // clientes keeps only rows whose account is a customer code, and then only those with
            // an empty cif whose customer has contado true.
            if(_lModoBrowserFraSimplificada)
            {
                tcOperacion = "";
                tcClientes = "INNER JOIN [multiples_ejercicios].dbo.clientes ON ivareper.cuenta = clientes.codigo ";
                tcCuentas = "AND ivareper.cif ='' ";
                tcMulti = "AND clientes.contado = " + DB.SQLTrue() + "";
            }
           
            // The aliases are the column names AgruparFacturas reads. The ___DAY, ___MONTH and
            // ___YEAR columns split fecha into parts. Rows are also limited to the entry or
            // document currency and to asiejepost = 0.
            return "SELECT ivareper.numfra AS factura, ivareper.fecha AS fecha, ivareper.fechaoper AS fechaoper, ivareper.bimpo as bimpo, ivareper.porcen_iva AS tpciva, ivareper.iva AS iva, ivareper.recargo AS recargo, " +
                    " ivareper.bimpodiv as bimpodiv, ivareper.ivadiv AS ivadiv, ivareper.recdiv AS recdiv, ivareper.empresa AS empresa, ivareper.cuenta AS cuenta, " +
                    " Day(ivareper.fecha) As ___DAY_fecha, Month(ivareper.fecha) As ___MONTH_fecha, Year(ivareper.fecha) As ___YEAR_fecha " +
                    " FROM [multiples_ejercicios].dbo.ivareper INNER JOIN [multiples_ejercicios].dbo.asientos ON ivareper.empresa = asientos.empresa AND ivareper.asi = asientos.asi " + tcOperacion + tcClientes +
                    " WHERE " + tcCondicionSII + " ivareper.empresa = " + DB.SQLString(_cEmpresa) + " " +
                    tcCuentas + " AND ivareper.divisa = " + DB.SQLString(_cDivisa) + " AND ivareper.asiejepost = 0" + tcMulti;
            
        }
        #endregion

        #region Obtener Cuenta
        /// <summary>
        /// Obtiene la cuenta y el campo del sql con el que se compara la cuenta en función si es venta o no.
        /// </summary>
        private void BuscarTablaCuenta(ref string tcTabla, ref string tcCuenta)
        {
            //Si en la linia del asiento existe un tipo de iva se coge la cuenta para buscar los detalles
            if (_Asiento != null)
            {
                // Only the first line that has VAT data, is of type IVARepercutido and has a
                // non-blank VAT type is used. If none matches, tcCuenta is left unchanged.
                IAsientosLinea loLineaIVA = null;
                var lofiltro = _Asiento._Lineas.Where(iva => iva._DatosIva != null &&
                iva._TipoLinea == brinoria.contabilidad.eTipoCuenta.IVARepercutido &&
                !String.IsNullOrWhiteSpace(iva._DatosIva._TipoIva));

                if ((lofiltro != null) && (lofiltro.Count() > 0))
                {
                    loLineaIVA = lofiltro.First();

                    tcCuenta = loLineaIVA._DatosIva._Cuenta;
                    tcTabla = "ivareper";
                }
            }

            //Si hay documento, la cuenta se obtiene del cliente de la cabecera.
            if (_Documento != null)
            {
                // This block runs after the entry block, so when both an entry and a document are
                // set, the document's customer replaces the account found in the entry.
                String lcCliente = "";
                // The invoice-to customer is preferred. If it is blank, the header customer is
                // used, e.g. an invoice-to customer of "" and a header customer of "430001" gives
                // "430001".
                lcCliente = (String)_Documento._Cabecera._oCliente._ClienteFactura;
                if (String.IsNullOrWhiteSpace(lcCliente))
                {
                    lcCliente = (String)_Documento._Cabecera._Cliente;
                }
                tcCuenta = lcCliente;
                tcTabla = "ivareper";
            }
        }
        #endregion

        #region Agrupar facturas (anteriores a las del año seleccionado)

        /// <summary>
        /// Builds one row per year and invoice number from the raw per-line rows; tcAnyAct is the
        /// current year.
        /// </summary>
        private DataTable AgruparFacturas(DataTable tdFacturas, String tcAnyAct)
        {
            // Line rows become one row per key. Amounts are summed, while dates and tpciva take
            // the maximum. For example, two 2023 lines of invoice A1 with bimpo 100 and 50 and
            // tpciva 21 and 10 give one row with bimpo 150 and tpciva 21.
            DataTable ltFacturas;
            if (_lMultidivisa == true)// Comprobar si en los parametros para multidivisa
            {
                // Lines of the invoice being edited are dropped from the current year only; every
                // other invoice, and the same number of earlier years, keeps all its lines. The
                // group key is year plus number, so the same number in two years gives two rows.
                ltFacturas = (from facturas in tdFacturas.AsEnumerable()
                              where facturas.Field<String>("FACTURA").Trim() != _cFactura.Trim() ||
                                    facturas.Field<String>("EJERCICIO").Trim() != tcAnyAct
                              group facturas by new { ejercicio = facturas.Field<String>("EJERCICIO"), factura = facturas.Field<String>("FACTURA") } into afacturas
                              select new
                              {
                                  // This branch also sums bimpodiv, ivadiv and recdiv, giving
                                  // three more columns. These match the three extra titles set in
                                  // DatatablePersonalizado when _lMultidivisa is true.
                                  afacturas.Key.ejercicio,
                                  afacturas.Key.factura,
                                  fecha = afacturas.Max(max => max.Field<DateTime>("FECHA")),
                                  fechaoper = afacturas.Max(max => max.Field<DateTime?>("FECHAOPER")),
                                  bimpo = afacturas.Sum(suma => suma.Field<decimal>("BIMPO")),
                                  tpciva = afacturas.Max(max => max.Field<decimal>("TPCIVA")),
                                  iva = afacturas.Sum(suma => suma.Field<decimal>("IVA")),
                                  recargo = afacturas.Sum(suma => suma.Field<decimal>("RECARGO")),
                                  bimpodiv = afacturas.Sum(suma => suma.Field<decimal>("BIMPODIV")),
                                  ivadiv = afacturas.Sum(suma => suma.Field<decimal>("IVADIV")),
                                  recdiv = afacturas.Sum(suma => suma.Field<decimal>("RECDIV")),
                                  ___DAY_fecha = afacturas.Max(max => max.Field<int>("___DAY_fecha")),
                                  ___MONTH_fecha = afacturas.Max(max => max.Field<int>("___MONTH_fecha")),
                                  ___YEAR_fecha = afacturas.Max(max => max.Field<int>("___YEAR_fecha"))
                              }).__CopyToDataTable(); // Copia el archivo obtenido a un dataTable
            }
            else
            {
                // Same filter and grouping without the document-currency columns, matching the
                // eight-title layout.
                ltFacturas = (from facturas in tdFacturas.AsEnumerable()
                              where facturas.Field<String>("FACTURA").Trim() != _cFactura.Trim() ||
                                    facturas.Field<String>("EJERCICIO").Trim() != tcAnyAct
                              group facturas by new { ejercicio = facturas.Field<String>("EJERCICIO"), factura = facturas.Field<String>("FACTURA") } into afacturas
                              select new
                              {
                                  afacturas.Key.ejercicio,
                                  afacturas.Key.factura,
                                  fecha = afacturas.Max(max => max.Field<DateTime>("FECHA")),
                                  fechaoper = afacturas.Max(max => max.Field<DateTime?>("FECHAOPER")),
                                  bimpo = afacturas.Sum(suma => suma.Field<decimal>("BIMPO")),
                                  tpciva = afacturas.Max(max => max.Field<decimal>("TPCIVA")),
                                  iva = afacturas.Sum(suma => suma.Field<decimal>("IVA")),
                                  recargo = afacturas.Sum(suma => suma.Field<decimal>("RECARGO")),
                                  ___DAY_fecha = afacturas.Max(max => max.Field<int>("___DAY_fecha")),
                                  ___MONTH_fecha = afacturas.Max(max => max.Field<int>("___MONTH_fecha")),
                                  ___YEAR_fecha = afacturas.Max(max => max.Field<int>("___YEAR_fecha"))
                              }).__CopyToDataTable(); // Copia el archivo obtenido a un dataTable
            }
            return ltFacturas;
        }

        #endregion

        #region Consulta con datatable personalitzado
        /// <summary>
        /// Returns true only when rows were found. It returns false without an entry or document,
        /// when the query gives null, or when grouping leaves no rows; in that last case a message
        /// is shown first.
        /// </summary>
        private bool DatatablePersonalizado()
        {
            string lcAnyAct = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            // Ejercicio actual
            String tcSQL;
            DataTable ltFacturas = new DataTable();
            DataTable ltEjercicios = new DataTable();
            // Convert.ToInt32 needs wc_any to be numeric. For "2024" this gives "2020", and every
            // EJERCICI year of 2020 or later is read, newest first.
            string lcAnyoInferior = Convert.ToString(Convert.ToInt32(lcAnyAct) - 4);
            // Obtener todos los ejercicios existentes menores,
            // para que cuando haya Multidivisa salgan siempre.
            tcSQL = "SELECT * FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE " +
                                    "[any] >= " + lcAnyoInferior + " ORDER BY [any] DESC";

            DB.SQLExec(tcSQL, ref ltEjercicios, 0, false);

            // The array is sized to the number of year rows and filled in query order with trimmed
            // values. It is then passed to DB.SQLExecEjer.
            String[] tcEjercicios = new String[ltEjercicios.Rows.Count];

            int lnContador = 0;
            foreach (DataRow ltDataRow in ltEjercicios.Rows)
            {
                tcEjercicios[lnContador] = Convert.ToString(ltDataRow["any"]).Trim();
                lnContador = lnContador + 1;
            }
            String tcTabla = "";
            String tcCuenta = "";

            // The ref parameters start empty, so if neither the entry nor the document yields an
            // account, the query filters on an empty account.
            BuscarTablaCuenta(ref tcTabla, ref tcCuenta);

            tcSQL = Consulta(tcTabla, tcCuenta);

            if (String.IsNullOrWhiteSpace(tcSQL))
            {
                //Sin asiento ni documento no hay consulta.
                return false;
            }
            DB.SQLExecEjer(tcSQL, ref ltFacturas, tcEjercicios);
            if (ltFacturas != null)
            {
                //Para que pueda seleccionar el recordset normal
                _Campos = "ejercicio,factura,fecha,fechaoper,bimpo,tpciva,iva,recargo";
                _Clave = "ejercicio,factura,fecha,fechaoper,bimpo,tpciva,iva,recargo";
                _Condicion = "";
                _DataBase = "GESTION";
                _Tabla = "IVAREPER";
                // Only the title depends on the mode; the field list stays the same.
                if(_lModoBrowserFraSimplificada)
                {
                    _Titulo = "Listado de facturas simplificadas sin identificar";
                }
                else
                {
                    _Titulo = "Listado de facturas Devengo";
                }
                
                //Guardamos el DataTable en nuestro variable local
                this._DatatablePersonalizado = AgruparFacturas(ltFacturas, lcAnyAct.Trim());
                // Returning false here also reaches the click handler through tlOk.
                if (_DatatablePersonalizado.Rows.Count == 0)
                {
                    FUNCTIONS._MessageBox("No se han encontrado facturas disponibles.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No, true);
                    return false;
                }

                var lcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();

                // The multi-currency titles number eleven, one per visible column of the
                // multi-currency table. Company-currency symbols go on the summed amounts and
                // document-currency symbols on the div sums. For example, with € and $ you get
                // "Base IVA (€)" and "Base IVA ($)".
                if (_lMultidivisa == true)
                {
                    // Cambio los títulos según si es Multidivisa
                    String tcDivisa = " (" + EW_GLOBAL._Moneda._ObtenerSimboloDivisa() + ")";
                    String tcDivisaDoc = "";
                    // The entry's currency is used before the document's, as in every other
                    // property.
                    if (_Asiento != null)
                    {
                        tcDivisaDoc = " (" + _Asiento._oDivisa._ObtenerSimboloDivisa() + ")";
                    }
                    else if (_Documento != null)
                    {
                        tcDivisaDoc = " (" + _Documento._Cabecera._oDivisa._ObtenerSimboloDivisa() + ")";
                    }
                    _Titulos_Campos = "Ejercicio,Factura,Fecha,Fecha operación,Base " + lcIva + tcDivisa + ",%" + lcIva + "," + lcIva + tcDivisa + ",Recargo " + tcDivisa + ", Base " + lcIva + tcDivisaDoc + "," + lcIva + tcDivisaDoc + ",Recargo " + tcDivisaDoc;
                }
                else
                {
                    _Titulos_Campos = "Ejercicio,Factura,Fecha,Fecha operación,Base " + lcIva + ",% " + lcIva + "," + lcIva + ",Recargo";
                }

                return true;
            }
            return false;
        }
        #endregion

        #region Captura condiciones origen
        /// <summary>
        /// The browser reads tlOk after this handler, so a false build is passed straight back
        /// through it.
        /// </summary>
        private void btBrowDevengoSII__Click_Before(ref bool tlOk)
        {
            //Llamada a la función que monta la consulta sql al datatable
            tlOk = DatatablePersonalizado();
        }
        #endregion


        #region Obtener resultados según la consulta
        /// <summary>
        /// Método para obtener tdFacturas del browser.
        /// </summary>
        public DataTable _ObtenerResultados()
        {
            //Llamada a la función que monta la consulta sql al datatable
            DatatablePersonalizado();

            // The table is returned whether or not the build succeeded. Without an entry or
            // document it is the table left by the previous build.
            return this._DatatablePersonalizado;
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Hidden from designer serialization, so an assigned entry is not written into form
        /// designer code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAsientos _Asiento
        {
            get { return _oAsiento; }
            set { _oAsiento = value; }
        }

        /// <summary>
        /// Modo browser de facturas simplificadas sin identificar
        /// </summary>
        public Boolean _ModoBrowserFraSimplificada
        {
            get { return this._lModoBrowserFraSimplificada; }
            set { this._lModoBrowserFraSimplificada = value; }
        }

        /// <summary>
        /// Propiedad de Solo lectura
        /// </summary>
        public Boolean _Multidivisa
        {
            // Exposes the computed multi-currency flag to callers.
            get { return this._lMultidivisa; }
        }

        /// <summary>
        /// Propiedad de Solo lectura
        /// </summary>
        public String _Divisa
        {
            // Exposes the currency used in the query's divisa filter.
            get { return this._cDivisa; }
        }

        /// <summary>
        /// Propiedad de Solo lectura
        /// </summary>
        public String _Factura
        {
            // Exposes the invoice number that AgruparFacturas leaves out for the current year.
            get { return this._cFactura; }
        }
        #endregion

        #region Obtener Moneda alternativa
        /// <summary>
        /// Indica si la divisa es distinta de la moneda de la empresa
        /// </summary>
        private bool _lMultidivisa
        {
            // For an entry, wl_divisaconta must be true and the entry currency must be non-blank
            // and differ from the company currency code. For example, "USD" against "EUR" gives
            // true. A document needs only the currency check, with no global setting.
            get
            {
                if (_Asiento != null)
                {
                    return (_Asiento != null && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaconta")) && !String.IsNullOrWhiteSpace(_Asiento._Divisa) && (_Asiento._Divisa != EW_GLOBAL._Moneda._Codigo));
                }
                else if (_Documento != null)
                {
                    return (_Documento != null && !String.IsNullOrWhiteSpace(_Documento._Cabecera._Divisa) && (_Documento._Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo));
                }
                return false;
            }
        }
        #endregion

        #region Retornar valores separados
        /// <summary>
        /// Devuelve a la función generadora los datos extras que necesita
        /// mediante campos virtuales.
        /// </summary>
        private String _cEmpresa
        {
            // Read from the entry first, then from the document header, and empty when neither is
            // set. This value filters the query by empresa.
            get
            {
                if (_Asiento != null)
                {
                    return _Asiento._Empresa;
                }
                else if (_Documento != null)
                {
                    return (String)_Documento._Cabecera._Empresa;
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Devuelve a la función generadora los datos extras que necesita
        /// mediante campos virtuales.
        /// </summary>
        private String _cFactura
        {
            // The entry's invoice field or the document number. This is the invoice whose
            // current-year lines are excluded from the list.
            get
            {
                if (_Asiento != null)
                {
                    return _Asiento._Factura;
                }
                else if (_Documento != null)
                {
                    return (String)_Documento._Numero;
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Obtener la divisa Referencia
        /// </summary>
        private String _cDivisa
        {
            // The entry currency or the document header currency. The query keeps only rows in
            // this currency.
            get
            {
                if (_Asiento != null)
                {
                    return _Asiento._Divisa;
                }
                else if (_Documento != null)
                {
                    return (String)_Documento._Cabecera._Divisa;
                }
                return String.Empty;
            }
        }
        #endregion
    }
}
