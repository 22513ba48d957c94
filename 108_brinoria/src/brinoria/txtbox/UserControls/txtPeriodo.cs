/*
 * Lookup box for periods loaded through PeriodosIva instead of a database table. On property load,
 * when wl_designmode is false, CargarDataTable turns the periods from _Periodos into a text table
 * of codes with start and end dates and hands it to the browser. Before each code change, a
 * handler refuses a typed value that is missing from that table. _Periodos labels each period and
 * keeps those inside the wd_periodoini to wd_periodofin window.
 */
using brinoria.contabilidad.Clases;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using System;
using System.Data;
using System.Linq;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// txtPeriodo
    /// </summary>
    public class txtPeriodo : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public txtPeriodo()
        {
            _Mostrar_Browser = true;
            _Mostrar_Mante = false;
            _Mostrar_Mensaje = true;

            if (!DesignMode)
            {
                // Validation is attached to the before-change event so a bad value can be refused
                // through tlOk.
                _Codigo_Cambiado_Before += new Delegar_Codigo_Cambiado_Before(TxtPeriodo__Codigo_Cambiado_Before);
            }
        }

        /// <summary>
        /// Crear datatable de errores de validación
        /// </summary>
        private void CargarDataTable()
        {
            // Split-year labels such as 24/12 take five characters. This runs after
            // _Cargar_Propiedades sets _Len to 2, so the 5 wins.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti")))
                _Len = 5;

            #region Creación del datatable del browser y asignación a la variable universal

            // Built only once; later property loads keep the existing table.
            if (_DataTable == null)
            {
                // generar el from del datatable
                DataTable dt = new DataTable();
                // All three columns are strings, so the dates are stored already formatted with
                // EW_GLOBAL._CustomFormatDate.
                dt.Columns.Add(new DataColumn("periodo", Type.GetType("System.String")));
                dt.Columns.Add(new DataColumn("fechaIni", Type.GetType("System.String")));
                dt.Columns.Add(new DataColumn("fechaFin", Type.GetType("System.String")));

                // generar las filas
                foreach (DataRow row in _Periodos().Rows)
                {
                    DataRow dr = dt.NewRow();
                    dr["periodo"] = Convert.ToString(row["periodo"]).Trim();
                    dr["fechaIni"] = Convert.ToDateTime(row["fechaIni"]).ToString(EW_GLOBAL._CustomFormatDate);
                    dr["fechaFin"] = Convert.ToDateTime(row["fechaFin"]).ToString(EW_GLOBAL._CustomFormatDate);
                    dt.Rows.Add(dr);
                }
                _DataTable = dt;
                _Browser_Datatable_Personalizado = _DataTable;
                _PrimeraVez = true;
                // Llamamos a la funcion refresh para que refresque los campos y carguen lo prefijado                  
                _Refresh();
            }

            #endregion
        }

        private void TxtPeriodo__Codigo_Cambiado_Before(ref bool tlOk)
        {
            string lcValor = ewtextbox.Text;

            if (!string.IsNullOrWhiteSpace(lcValor) && lcValor != "Todos" && _Browser_Datatable_Personalizado != null)
            {
                DataRow[] rows;

                // An empty period table means none are defined, so any typed value is refused with
                // a message that uses the wc_iva setting.
                if (_Browser_Datatable_Personalizado != null && _Browser_Datatable_Personalizado.Rows.Count == 0)
                {
                    string lcIVA = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
                    FUNCTIONS._MessageBox("No hay periodos de " + lcIVA + " definidos." + Environment.NewLine + "Por favor defina antes los periodos de " + lcIVA + Environment.NewLine + "en la opción de periodos de " + lcIVA + " en el menú" + Environment.NewLine + "archivos de contabilidad.");
                    tlOk = false;
                    return;
                }

                // Exact match on the periodo column, with single quotes doubled so the value stays
                // one literal.
                rows = _Browser_Datatable_Personalizado.Select("periodo = '" + lcValor.Replace("'", "''") + "'");

                if (rows != null && rows.Count() == 0)
                {
                    FUNCTIONS._MessageBox("El periodo " + lcValor + " no existe.", "Validar periodo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    tlOk = false;
                }
            }
        }

        /// <summary>
        /// Virtual, so a subclass can supply a different period list.
        /// </summary>
        protected virtual DataTable _Periodos()
        {
            var Ejercicio = new PeriodosIva(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
            Ejercicio._Load();
            bool lEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));

            // In a split year the label is the last two digits of the start year, a slash and the
            // period number: a start year ending in 24 with period 3 gives 24/3. Otherwise the
            // label is just the number. Dates use the Sopor pair, falling back to Reper wherever a
            // Sopor value is null.
            var Periodos = Ejercicio._Items.Select(iva => new op<string, DateTime?, DateTime?>(
                                     lEjercicioPartido ?
                                        iva._FechaIniSopor != null ?
                                            iva._FechaIniSopor.Value.Year.ToString().Substring(2) + "/" + iva._Periodo.ToString()
                                            : iva._FechaIniReper.Value.Year.ToString().Substring(2) + "/" + iva._Periodo.ToString()
                                     : iva._Periodo.ToString(),
                                     iva._FechaIniSopor != null ? iva._FechaIniSopor : iva._FechaIniReper,
                                     iva._FechaFinalSopor != null ? iva._FechaFinalSopor : iva._FechaFinalReper));

            // Window bounds come from global variables and default to today when unset.
            DateTime _PeridoIni = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini", DateTime.Today);
            DateTime _PeridoFin = (DateTime)EW_GLOBAL._GetVariable("wd_periodofin", DateTime.Today);
            // A period is kept when its start lies in [ini, fin). Split years also keep a period
            // that starts on or before ini and ends after it.
            return Periodos.Where(R => lEjercicioPartido ?
                                (R.fechaIni >= _PeridoIni && R.fechaIni < _PeridoFin) ||
                                (R.fechaIni <= _PeridoIni && R.fechaFin > _PeridoIni) :
                                (R.fechaIni >= _PeridoIni && R.fechaIni < _PeridoFin)).__CopyToDataTable();
        }

        /// <summary>
        /// Central de propiedades
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            _Clave = "codigo";
            // Two characters hold period numbers up to 99; CargarDataTable may raise this to 5.
            _Len = 2;
            _Expandir = false;
            _Mensaje_No_Existe = "El periodo no existe";
            _Mostrar_Mante = false;
            _Esconder_Label = false;
            _Browser_Clave = "periodo";
            _Browser_Campo_Predet = "periodo";
            _Browser_Campos = "periodo,fechaIni,fechaFin";
            _Browser_Titulos_Campos = "Código,Fecha inicial,Fecha final";
            _Browser_Titulo = "Listado de periodos";
            _TooltipBrowser = "Consultar periodos";
            _PermitirFiltradoAutomaticoTextoParcial = false;
            // The table is built only when wl_designmode is explicitly false; an unset variable
            // defaults to true and skips loading.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
                CargarDataTable();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
