/*
 * Displays a tile with the amount of receivables still pending collection, for a date window
 * chosen by a periodicity text. The periodicity, day count and arrears flag each recompute
 * _dFechaIni/_dFechaFin when set. _Obtener_Resultado passes the dates it receives to an
 * AutoCartera query configured for widget use. It then adds the pending total to the pending
 * remittance and promissory-note amounts. _Saving and _Loading persist the three custom settings
 * as strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos.Widgets;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.objetos
{
    public class EtiquetaPendienteCobro : EtiquetaBase
    {
        eTipoCalculo          _oTipoCalculo;
        string                _cPeriodicidad = "Hoy";
        int                   _nDias;
        bool                  _lAtrasos;
        private IContainer    components;

        public EtiquetaPendienteCobro()
        {
            InitializeComponent();

            // Defaults apply only at run time, leaving designer instances untouched. Both dates
            // start as today, matching the Hoy periodicity.
            if (!DesignMode)
            {
                //Valores por defecto
                _Titulo = "Pendiente de cobro";
                _Comentario = "Importe total de previsiones pendientes de cobro";
                _dFechaIni = DateTime.Now.Date;
                _dFechaFin = DateTime.Now.Date;
                _TiempoMaximo = 30;
            }
        }

        /// <summary>
        /// Overridden to hide the calculation type from the grid; the range logic in this tile does
        /// not read it.
        /// </summary>
        [Category("Personalizado")]
        [DisplayName("Tipo de cálculo")]
        [DefaultValue(typeof(eTipoCalculo), "Anual")]
        [Description("Indica el tipo de cálculo para el resultado")]
        [Browsable(false)]
        public override eTipoCalculo _TipoCalculo
        {
            get => _oTipoCalculo;
            set { _oTipoCalculo = value; }
        }

        [Category("Personalizado")]
        [DisplayName("Tipo de importe pendiente")]
        [TypeConverter(typeof(cmb_PeridicidadVencimientos))]
        [DefaultValue("Hoy")]
        [Description("Indica el tipo de periodicidad del vencimiento para el resultado")]
        [RefreshProperties(RefreshProperties.All)]
        [Browsable(true)]
        public string _Periodicidad
        {
            get
            {
                // While editing, every read also syncs whether _Dias is visible, so the grid shows
                // it only for Personalizado.
                if (_Editando)
                {
                    bool diasBrowsable = (_cPeriodicidad.Trim() == "Personalizado") ? true : false;
                    this.__ChangeBrowsableProperty(nameof(_Dias), diasBrowsable);
                }

                return _cPeriodicidad;
            }
            set
            {
                _cPeriodicidad = value;
                if (_Editando)
                {
                    bool diasBrowsable = (value.Trim() == "Personalizado") ? true : false;
                    this.__ChangeBrowsableProperty(nameof(_Dias), diasBrowsable);

                    // Leaving Personalizado while editing clears the day count, so an offset that
                    // no longer applies is not kept or saved.
                    if (!diasBrowsable && _nDias != 0)
                        _nDias = 0;

                }

                // The range is recomputed on every set, whether or not editing is active.
                CalcularIntervaloFechas();
            }
        }

        [Category("Personalizado")]
        [DisplayName("Días")]
        [DefaultValue(0)]
        [Description("Indica el número de días de periodicidad para el resultado")]
        [Browsable(true), ReadOnly(false)]
        public int _Dias
        {
            get
            {
                return _nDias;
            }
            set
            {
                // No validation is done, so a negative count puts the Personalizado day in the
                // past.
                _nDias = value;
                CalcularIntervaloFechas();
            }
        }

        /// <summary>
        /// Setting the flag recomputes the range straight away; see the arrears step at the end of
        /// CalcularIntervaloFechas.
        /// </summary>
        [Category("Personalizado")]
        [DisplayName("Incluir atrasos")]
        [Description("Indica si deben incluirse las previsiones pendientes anteriores al tipo de importe pendiente seleccionado")]
        [DefaultValue(false)]
        public bool _Atrasos
        {
            get
            {
                return _lAtrasos;
            }
            set
            {
                _lAtrasos = value;
                CalcularIntervaloFechas();
            }
        }

        /// <summary>
        /// Personalizado is a single day offset from today, not a span: _nDias of 5 gives the day
        /// five days ahead as both start and end. The switch compares exact text, so Hoy and any
        /// unrecognised text share the default branch.
        /// </summary>
        protected internal void CalcularIntervaloFechas()
        {
            switch (_cPeriodicidad)
            {
                case "Mañana":
                    _dFechaIni = DateTime.Now.AddDays(1).Date;
                    _dFechaFin = _dFechaIni;
                    break;
                case "Siguientes 7 días":
                    _dFechaIni = DateTime.Now.Date;
                    _dFechaFin = DateTime.Now.AddDays(7).Date;
                    break;
                case "Siguientes 30 días":
                    _dFechaIni = DateTime.Now.Date;
                    _dFechaFin = DateTime.Now.AddDays(30).Date;
                    break;
                case "Personalizado":
                    _dFechaIni = DateTime.Now.AddDays(_nDias).Date;
                    _dFechaFin = _dFechaIni;
                    break;
                default: // Hoy
                    _dFechaIni = DateTime.Now.Date;
                    _dFechaFin = _dFechaIni;
                    break;
            }

            // With arrears, the end stays as computed but the start moves to ten years before the
            // global wd_PeriodoIni. Earlier pending items are then included.
            if (_lAtrasos)
            {
                _dFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_PeriodoIni")).AddYears(-10);
            }
        }

        /// <summary>
        /// Ignores the periodicity argument; the range comes only from this tile's own settings.
        /// </summary>
        public override void _CalcularIntervaloFechas(eTipoPeriodicidad toPeriodicidad)
        {
            CalcularIntervaloFechas();
        }

        /// <summary>
        /// The colour is always red, whatever the configuration.
        /// </summary>
        public override String _Obtener_Resultado(DateTime tdFechaIni, DateTime tdFechaFin, out Color toColorEtiqueta, out String tcComentario)
        {
            toColorEtiqueta = Color.Red;
            tcComentario = _Comentario;
            ewMascara oMascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal));
            _TotalResultado = 0;

            AutoCartera loCartera = new AutoCartera();
            // SetOpcionesWidget clears _Opciones, so the two options added after it must stay
            // after that call.
            SetOpcionesWidget(loCartera);
            loCartera._Filtros.Add("FechaDesde", tdFechaIni);
            loCartera._Filtros.Add("FechaHasta", tdFechaFin);
            loCartera._Opciones.Add("lNoasignadasenpagar", true);
            loCartera._Opciones.Add("nNormalesImpagadas", 2);
            DataTable loDatos = loCartera._DataTable();
            if (loCartera != null && loDatos.Rows.Count > 0)
            {
                // Remittance and promissory-note pending amounts are summed only over rows with a
                // non-empty cliente. They are then added to the pendientes value of the last row.
                // For example, a last-row pendientes of 1000 with remesa_pen 200 and 50 and
                // pagare_pen 100 gives 1350.
                decimal lnRemesa = loDatos.AsEnumerable().Where(row => !string.IsNullOrEmpty(row.Field<string>("cliente"))).Sum(row => row.Field<decimal>("remesa_pen"));
                decimal lnPagare = loDatos.AsEnumerable().Where(row => !string.IsNullOrEmpty(row.Field<string>("cliente"))).Sum(row => row.Field<decimal>("pagare_pen"));
                _TotalResultado = Convert.ToDecimal(loDatos.Rows[loDatos.Rows.Count - 1]["pendientes"]) + lnRemesa + lnPagare;
            }
            // With no rows, the total stays 0 and is still formatted with the mask and euro sign.
            string lcResultado = _TotalResultado.ToString(oMascara._Mascara_Net) + " €";
            FUNCTIONS._DisposeDatatable(loDatos);
            loCartera.Dispose();
            loCartera = null;
            oMascara = null;
            return lcResultado;
        }

        /// <summary>
        /// Uses Add, so these three keys must not already be present in the base output.
        /// </summary>
        public override Dictionary<string, string> _Saving()
        {
            var loConfiguracion = base._Saving();
            //Se añaden propiedades particulares
            loConfiguracion.Add("atrasos", _lAtrasos.ToString());
            loConfiguracion.Add("dias", _nDias.ToString());
            loConfiguracion.Add("periodicidad", _cPeriodicidad);
            return loConfiguracion;
        }

        public override Boolean _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            // Periodicidad is applied before dias because the _Periodicidad setter may zero _nDias
            // while editing. Each setter recomputes the range, and the last one leaves the final
            // dates.
            if (base._Loading(tdictPersonalizado))
            {
                //lee propietades particulares del widget
                if (_Configuracion.ContainsKey("atrasos"))
                    _Atrasos = Convert.ToBoolean(_Configuracion["atrasos"]);

                if (_Configuracion.ContainsKey("periodicidad"))
                    _Periodicidad = Convert.ToString(_Configuracion["periodicidad"]);

                if (_Configuracion.ContainsKey("dias"))
                    _Dias = Convert.ToInt32(_Configuracion["dias"]);

                return true;
            }
            return false;
        }
        /// <summary>
        /// Clears any earlier options, then enables the due-date, normal, unpaid, pending,
        /// promissory-note, remittance, free-forecast and pending-collection selections, and flags
        /// widget use.
        /// </summary>
        private void SetOpcionesWidget(AutoCartera toAutoCartera)
        {
            toAutoCartera._Opciones.Clear();
            toAutoCartera._Opciones.Add("nFechas", 1);
            toAutoCartera._Opciones.Add("lVencimiento", true);
            toAutoCartera._Opciones.Add("lNormales", true);
            toAutoCartera._Opciones.Add("lImpagadas", true);
            toAutoCartera._Opciones.Add("lPendientes", true);
            toAutoCartera._Opciones.Add("lEnPagare", true);
            toAutoCartera._Opciones.Add("lEnRemesa", true);
            toAutoCartera._Opciones.Add("lPrevisionesLibres", true);
            toAutoCartera._Opciones.Add("lPendientesdecobro", true);
            toAutoCartera.EnWidget = true;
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
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
