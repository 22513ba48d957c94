/*
 * Builds the list of earlier invoices that a rectifying accounting entry can point to, drawing on
 * VAT registers spread over several fiscal years. When the button is clicked, the before-click
 * hook calls DatatablePersonalizado. It picks a VAT table and account either from the loaded
 * entry's lines or from the query properties. It then runs one union query over a set of fiscal
 * years and groups the rows per year and invoice into the table the browser shows. The grouped
 * table and the column titles are stored on the base class, and _ObtenerResultados returns the
 * same table without showing any message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.listados.Clases;
using brinoria.interficies;
using brinoria.contabilidad;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.botones
{
    public class btBrowFacturasSII : btBrowser
    {
        #region Constants and Defaults

        /// <summary>
        /// Entry the invoices are looked up for; when it is set, it decides the company, currency
        /// and VAT table, and the query properties below are ignored.
        /// </summary>
        private IAsientos _oAsiento;
        /// <summary>
        /// Cached list of fiscal years, filled on the first call to _GetEjercicios and reused after
        /// that.
        /// </summary>
        private List<string> _oEjercicios;
        /// <summary>
        /// Company and currency taken from the globals when the object is built; Consulta uses them
        /// only when no entry is loaded.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
        private string _cCuenta = "";
        private string _cTabla = "";
        private string _cDivisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim();
        /// <summary>
        /// How many years before the current one are searched; the default of 4 covers the current
        /// year plus four earlier ones.
        /// </summary>
        private int _nNumeroEjerciciosAtras = 4;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Sets the browser up only at run time. The field initializers above still read the
        /// globals in every case.
        /// </summary>
        public btBrowFacturasSII()
        {
            if (!this.DesignMode)
            {
                this._Campo_Predet = "FACTURA";
                this._Campos = "ejercicio,factura,siiframod,fecha,fechaoper,bimpo,iva,recargo";
                this._Clave = "ejercicio,factura,siiframod,fecha,fechaoper,bimpo,iva,recargo";
                this._Condicion = "";
                this._DataBase = "GESTION";
                this._Tabla = "IVAREPER";
                this._Titulo = "Listado de rectificaciones";
                string iva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                this._Titulos_Campos = $"Ejercicio,Factura,Factura original,Fecha,Fecha operación,Base {iva},{iva},Recargo";
                this._Codigo = "";
                this._DatatablePersonalizado = new DataTable();

                // The grid is filled from _DatatablePersonalizado just before each click, so the
                // IVAREPER settings above only serve as the starting configuration.
                this._Click_Before += this.btBrowFacturasSII__Click_Before;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// True only when an entry is loaded, the wl_divisaconta flag is on, and the entry's
        /// currency is not blank and differs from the company currency code; this adds the
        /// foreign-currency sums and titles.
        /// </summary>
        private bool _lMultidivisa => _Asiento != null && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaconta")) && !string.IsNullOrWhiteSpace(_Asiento._Divisa) && _Asiento._Divisa != EW_GLOBAL._Moneda._Codigo;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAsientos _Asiento { get { return _oAsiento; } set { _oAsiento = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _CuentaConsulta { get { return _cCuenta; } set { _cCuenta = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _TablaConsulta { get { return _cTabla; } set { _cTabla = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _DivisaConsulta { get { return _cDivisa; } set { _cDivisa = value; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _NumeroEjerciciosAtras { get { return _nNumeroEjerciciosAtras; } set { _nNumeroEjerciciosAtras = value; } }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Runs only when the earlier before-click steps left tlOk true; a false result from
        /// DatatablePersonalizado, such as when no invoices are found, is passed back through tlOk.
        /// </summary>
        private void btBrowFacturasSII__Click_Before(ref bool tlOk)
        {
            if (tlOk == true)
            {
                tlOk = this.DatatablePersonalizado();
            }
        }

        #endregion

        #region Private Methods

        [ExcludeFromCodeCoverage]
        private string Consulta(string tcTabla, string tcCuenta)
        {
            string cTipo = (tcTabla == "ivareper") ? "2" : "1";
            string cEmpresa;
            string cMoneda;

            if (_Asiento != null)
            {
                cEmpresa = _Asiento._Empresa;
                cMoneda = _Asiento._Divisa;
            }
            else
            {
                cEmpresa = _cEmpresa;
                cMoneda = _cDivisa;
            }

            // The first SELECT reads the chosen VAT register, and the UNION ALL adds exempt-VAT
            // invoices of the same type joined to their entry, with zeros for VAT and surcharge.
            // Both halves return the same aliases so AgruparFacturas can sum them together. The
            // currency base comes from basediv for type 1 and from bimpodiv for type 2, and both
            // are aliased bimpodiv.
            return $"SELECT numfra AS factura, siiframod AS foriginal,fecha AS fecha, fechaoper AS fechaoper, " +
                $"bimpo as bimpo, iva AS iva, recargo AS recargo, {(cTipo == "1" ? "basediv" : "bimpodiv ") }" +
                $" as bimpodiv, ivadiv AS ivadiv, recdiv AS recdiv, empresa AS empresa, cuenta AS cuenta, " +
                $"Day(fecha) As ___DAY_fecha, Month(fecha) As ___MONTH_fecha, Year(fecha) As ___YEAR_fecha " +
                $" FROM [multiples_ejercicios].dbo.{tcTabla} WHERE empresa = {DB.SQLString(cEmpresa, 0)} AND cuenta = {DB.SQLString(tcCuenta, 0)} " +
                $"AND divisa = {DB.SQLString(cMoneda, 0)}" +
                $"{(cTipo == "2" ? " AND asiejepost = 0" : "")} " +  //Solo las que tienen asiento de la factura original
                $"UNION ALL SELECT iva_exen.factura AS factura,iva_exen.siiframod AS foriginal, iva_exen.fecha AS fecha, iva_exen.fechaoper AS fechaoper, " +
                $"iva_exen.importe as bimpo, 0 AS iva, 0 AS recargo, iva_exen.importediv as bimpodiv, 0 AS ivadiv, 0 AS recdiv, " +
                $"iva_exen.empresa AS empresa, iva_exen.cuenta AS cuenta, Day(iva_exen.fecha) As ___DAY_fecha, Month(iva_exen.fecha) As ___MONTH_fecha, Year(iva_exen.fecha) As ___YEAR_fecha " +
                $" FROM [multiples_ejercicios].dbo.iva_exen " +
                $"  INNER JOIN [multiples_ejercicios].dbo.asientos ON iva_exen.asi = asientos.asi and iva_exen.factura = asientos.factura " +
                $" WHERE iva_exen.empresa = {DB.SQLString(cEmpresa, 0)} AND iva_exen.cuenta = {DB.SQLString(tcCuenta, 0)} AND asiejepost = 0 " +  //Solo las que tienen asiento de la factura original
                $" AND iva_exen.tipo = {cTipo} AND asientos.divisa = {DB.SQLString(cMoneda, 0)} "; //Añadido este bloque para tener en cuenta el IVA exento
        }

        /// <summary>
        /// Fills the table and account by priority. Explicit query properties win only when no
        /// entry is loaded. Otherwise, the first input-VAT line with a VAT type gives ivasopor,
        /// then the first output-VAT line gives ivareper, and then exempt data of type 2 or type 1
        /// gives ivareper or ivasopor. If nothing matches, both arguments are left as passed in,
        /// which is empty in DatatablePersonalizado, so no query is run.
        /// </summary>
        private void BuscarTablaCuenta(ref string tcTabla, ref string tcCuenta)
        {
            if (_Asiento == null && !string.IsNullOrWhiteSpace(_cTabla) && !string.IsNullOrWhiteSpace(_cCuenta))
            {
                tcTabla = _cTabla;
                tcCuenta = _cCuenta;
                return;
            }

            if (_Asiento == null)
            {
                return;
            }

            // An entry whose lines carry both input and output VAT is treated as input VAT,
            // because that search runs first.
            IAsientosLinea loLinea = null;
            var lIVASOPORLineIvas = _Asiento._Lineas.Where(iva => (iva._DatosIva != null) && (iva._TipoLinea == eTipoCuenta.IVASoportado) && (!string.IsNullOrWhiteSpace(iva._DatosIva._TipoIva)));
            if ((lIVASOPORLineIvas != null) && (lIVASOPORLineIvas.Count() > 0))
            {
                loLinea = lIVASOPORLineIvas.First();
                tcCuenta = loLinea._DatosIva._Cuenta;
                tcTabla = "ivasopor";

                return;
            }

            var lIVAPERLineIvas = _Asiento._Lineas.Where(iva => (iva._DatosIva != null) && (iva._TipoLinea == eTipoCuenta.IVARepercutido) && (!string.IsNullOrWhiteSpace(iva._DatosIva._TipoIva)));
            if ((lIVAPERLineIvas != null) && (lIVAPERLineIvas.Count() > 0))
            {
                loLinea = lIVAPERLineIvas.First();
                tcCuenta = loLinea._DatosIva._Cuenta;
                tcTabla = "ivareper";

                return;
            }

            //Miramos si hay Iva exento ya que no lo encontramos en los anteriores
            if (_Asiento._DatosIvaExento != null && !string.IsNullOrWhiteSpace(_Asiento._DatosIvaExento._Factura) && _Asiento._DatosIvaExento._Tipo == 2)
            {
                tcCuenta = CuentaLineaExento();
                tcTabla = "ivareper";

                return;
            }
            if (_Asiento._DatosIvaExento != null && !string.IsNullOrWhiteSpace(_Asiento._DatosIvaExento._Factura) && _Asiento._DatosIvaExento._Tipo == 1)
            {
                tcCuenta = CuentaLineaExento();
                tcTabla = "ivasopor";
            }
        }

        /// <summary>
        /// Prefers the account stored with the exempt data; if it is blank, it falls back to the
        /// entry's first line, so the entry needs at least one line in that case.
        /// </summary>
        private string CuentaLineaExento()
        {
            string cCuenta;

            //Miro cuenta de la tabla iva_exen y sino de la primera del asiento
            if (string.IsNullOrWhiteSpace(_Asiento._DatosIvaExento._Cuenta))
                cCuenta = _Asiento._Lineas[0]._Cuenta;
            else
                cCuenta = _Asiento._DatosIvaExento._Cuenta;

            return cCuenta;
        }


        /// <summary>
        /// Groups the rows per fiscal year and invoice number. Amounts are summed, and text, dates
        /// and date parts take their maximum. For example, two rows of invoice A in the same year
        /// with BIMPO 100 and 50 become one row with BIMPO 150.
        /// </summary>
        private DataTable AgruparFacturas(DataTable tdFacturas, string tcAnyAct)
        {
            string lcFactura = _oAsiento != null ? _oAsiento._Factura.Trim() : "";

            DataTable ldFacturasVista;
            // The current entry's invoice is dropped from the current year (tcAnyAct) only, so it
            // is not offered as its own original, while the same number of any earlier year stays.
            // With no entry loaded, lcFactura is empty and the filter only keeps rows whose
            // FACTURA is not blank after trimming, plus every row of earlier years. EJERCICIO is
            // not in the SELECT, yet every row must carry it here.
            var lcultimosAnyos = tdFacturas.AsEnumerable().Where(facturas => facturas.Field<string>("FACTURA").Trim() != lcFactura || facturas.Field<string>("EJERCICIO").Trim() != tcAnyAct);
            // The currency columns are only added in multi-currency mode, which keeps the grouped
            // table in step with the titles set in DatatablePersonalizado.
            if (_lMultidivisa)
            {
                ldFacturasVista = lcultimosAnyos.GroupBy(facturas => new { ejercicio = facturas.Field<string>("EJERCICIO"), factura = facturas.Field<string>("FACTURA") })
                                                .Select(afacturas => new
                                                {
                                                    EJERCICIO = afacturas.Key.ejercicio,
                                                    FACTURA = afacturas.Key.factura,
                                                    FORIGINAL = afacturas.Max(max => max.Field<string>("FORIGINAL")),
                                                    FECHA = afacturas.Max(max => max.Field<DateTime>("FECHA")),
                                                    FECHAOPER = afacturas.Max(max => max.Field<DateTime?>("FECHAOPER")),
                                                    BIMPO = afacturas.Sum(suma => suma.Field<decimal>("BIMPO")),
                                                    IVA = afacturas.Sum(suma => suma.Field<decimal>("IVA")),
                                                    RECARGO = afacturas.Sum(suma => suma.Field<decimal>("RECARGO")),
                                                    //Esta parte tiene que ver con el IVA en divisa
                                                    BIMPODIV = afacturas.Sum(suma => suma.Field<decimal>("BIMPODIV")),
                                                    IVADIV = afacturas.Sum(suma => suma.Field<decimal>("IVADIV")),
                                                    RECDIV = afacturas.Sum(suma => suma.Field<decimal>("RECDIV")),

                                                    DIANOTA = afacturas.Max(max => max.Field<int>("___DAY_fecha")),
                                                    MESNOTA = afacturas.Max(max => max.Field<int>("___MONTH_fecha")),
                                                    ANYNOTA = afacturas.Max(max => max.Field<int>("___YEAR_fecha"))
                                                }).__CopyToDataTable();
            }
            else
            {
                ldFacturasVista = lcultimosAnyos.GroupBy(facturas => new { ejercicio = facturas.Field<string>("EJERCICIO"), factura = facturas.Field<string>("FACTURA") })
                                                .Select(afacturas => new
                                                {
                                                    EJERCICIO = afacturas.Key.ejercicio,
                                                    FACTURA = afacturas.Key.factura,
                                                    FORIGINAL = afacturas.Max(max => max.Field<string>("FORIGINAL")),
                                                    FECHA = afacturas.Max(max => max.Field<DateTime>("FECHA")),
                                                    FECHAOPER = afacturas.Max(max => max.Field<DateTime?>("FECHAOPER")),
                                                    BIMPO = afacturas.Sum(suma => suma.Field<decimal>("BIMPO")),
                                                    IVA = afacturas.Sum(suma => suma.Field<decimal>("IVA")),
                                                    RECARGO = afacturas.Sum(suma => suma.Field<decimal>("RECARGO")),

                                                    DIANOTA = afacturas.Max(max => max.Field<int>("___DAY_fecha")),
                                                    MESNOTA = afacturas.Max(max => max.Field<int>("___MONTH_fecha")),
                                                    ANYNOTA = afacturas.Max(max => max.Field<int>("___YEAR_fecha"))
                                                }).__CopyToDataTable();
            }

            return ldFacturasVista;
        }

        /// <summary>
        /// The lcAnyAnt argument only matters on the first call. Later calls return the cached list
        /// even if wc_any or _NumeroEjerciciosAtras has changed since then. A failed query caches
        /// an empty list, so it is not retried.
        /// </summary>
        private List<string> _GetEjercicios(string lcAnyAnt)
        {
            DataTable ldtEjercicios = new DataTable();

            //la tabla EJERCICI no tiene cÑdigo o nombre compuesto para el propio ejercicio y aqui no tenemos campo asJOIN
            if (this._oEjercicios == null)
            {
                // Years come newest first, from lcAnyAnt upward. The value is inserted without
                // quotes, so it must be numeric text.
                if (DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("COMUNES", "EJERCICI")} WHERE [any] >= {lcAnyAnt} ORDER BY [any] DESC", ref ldtEjercicios) == true)
                {
                    this._oEjercicios = ldtEjercicios.AsEnumerable().Select(loRow => Convert.ToString(loRow["any"]).Trim()).ToList();
                }
                else
                {
                    this._oEjercicios = new List<string>();
                }
            }
            return this._oEjercicios;
        }

        #endregion

        /// <summary>
        /// With a current year N and the default of 4, the year floor is N - 4. An empty table,
        /// including the case where no VAT table was found, stores that empty table, optionally
        /// shows the message, and returns false. Otherwise it stores the grouped invoices and
        /// rebuilds the titles. If the query call leaves ldtDatos null, nothing is stored and the
        /// method still returns true.
        /// </summary>
        protected bool DatatablePersonalizado(bool tlMensajes = true) //18895 - Panel de Rectificación Errores
        {

            string lcEJERCICIApresent = Convert.ToString(Convert.ToInt32(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) - this._nNumeroEjerciciosAtras);
            string tcTabla = string.Empty;
            string tcCuenta = string.Empty;
            DataTable ldtDatos = new DataTable();

            BuscarTablaCuenta(ref tcTabla, ref tcCuenta);

            if (!string.IsNullOrWhiteSpace(tcTabla))
            {
                // Runs the same query in every listed year; the rows must carry an EJERCICIO value
                // for AgruparFacturas to group by year.
                DB.SQLExecEjer(this.Consulta(tcTabla, tcCuenta), ref ldtDatos, _GetEjercicios(lcEJERCICIApresent).ToArray());
            }


            if (ldtDatos != null)
            {
                if (ldtDatos.Rows.Count == 0)
                {
                    if (tlMensajes == true)
                    {
                        FUNCTIONS._MessageBox("No se han encontrado facturas disponibles.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.No, true, "");
                    }

                    this._DatatablePersonalizado = ldtDatos;
                    return false;
                }
                else
                {
                    // Passes the current year so the entry's own invoice is dropped from that year
                    // only.
                    this._DatatablePersonalizado = AgruparFacturas(ldtDatos, Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim());
                    string lciva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
                    // The titles are rebuilt from this fixed prefix on every call, so the suffixes
                    // added below are not stacked on earlier ones.
                    this._Titulos_Campos = $"Ejercicio,Factura,Factura original,Fecha,Fecha operación,Base ";

                    // Currency titles are added only when messages are on. A silent call from
                    // _ObtenerResultados gets the plain titles, even though the grouped table then
                    // still holds the currency columns.
                    if (_lMultidivisa && tlMensajes)
                    {
                        string lcDivisaEJE = $" ({EW_GLOBAL._Moneda._ObtenerSimboloDivisa()})";
                        string lcMonedaPROYECTO = " ("+ _Asiento._oDivisa._ObtenerSimboloDivisa()+")";
                        // The first three amount titles carry the company currency symbol, for
                        // BIMPO, IVA and RECARGO. The last three carry the entry's currency
                        // symbol, for BIMPODIV, IVADIV and RECDIV.
                        this._Titulos_Campos += lciva + lcDivisaEJE + "," + lciva + lcDivisaEJE + ",Recargo " + lcDivisaEJE + ", Base " + lciva + lcMonedaPROYECTO + "," + lciva + lcMonedaPROYECTO + ",Recargo " + lcMonedaPROYECTO; 
                    }
                    else
                    {
                        this._Titulos_Campos += lciva + "," + lciva + ",Recargo"; 
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Runs the lookup without messages and returns whatever table was stored, which is an
        /// empty table when nothing was found.
        /// </summary>
        public DataTable _ObtenerResultados()
        {
            DatatablePersonalizado(false);
            return this._DatatablePersonalizado;
        }
    }
}
