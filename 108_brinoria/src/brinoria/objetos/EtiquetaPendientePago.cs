/*
 * Displays a tile with the total amount of payable due dates in a window picked from the
 * TipoVencimientoImpago descriptions, optionally over a custom day span. The selected text drives
 * the date range and, while editing, whether the day-count property is visible. _UpdateProperties
 * ties these together and runs on every read and write of _TipoImpago and after loading. The
 * result sums the importe column of a Vencimientos listing built for the dates passed in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.listados;
using brinoria.objetos.Widgets;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.objetos
{
    public class EtiquetaPendientePago : EtiquetaBase
    {
        int _lDiasIntervalo;
        eTipoCalculo _oTipoCalculo;
        string _lTipoImpago = string.Empty;
        private IContainer components;

        public EtiquetaPendientePago()
        {
            InitializeComponent();
            // At run time the range is computed immediately. The empty type text resolves with Hoy
            // as the fallback, so a new tile starts on today.
            if (!DesignMode)
            {
                //Valores por defecto
                _Titulo = "Pendiente de pago";
                _Comentario = "Mostrará el importe total pendiente de pago";
                CalcularIntervaloFechas();
            }
        }

        /// <summary>
        /// In the grid this is a combo of TipoVencimientoImpago descriptions, and the stored value
        /// is the description text.
        /// </summary>
        [Category("Personalizado")]
        [DisplayName("Tipo de impago")]
        [TypeConverter(typeof(cmb_TipoVencimientoImpago))]
        [Browsable(true)]
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Indica la lista de tipos de vencimiento por impago que se pueden seleccionar para su visualización.")]
        public string _TipoImpago
        {
            get
            {
                // Even reading the property recalculates the range and, while editing, the
                // visibility of _DiasIntervalo.
                _UpdateProperties();
                return _lTipoImpago;
            }
            set
            {
                _lTipoImpago = value;
                _UpdateProperties();
                // Any type other than Personalizado drops the stored day count to 0, since those
                // types ignore it when building the range.
                if (_lTipoImpago != TipoVencimientoImpago.Personalizado._GetEnumDescription() && _DiasIntervalo != 0)
                    _lDiasIntervalo = 0;
            }
        }


        /// <summary>
        /// Hidden by default; _UpdateProperties makes it browsable only while editing with
        /// Personalizado selected. Setting it does not recompute the range by itself.
        /// </summary>
        [Category("Personalizado")]
        [DisplayName("Dias de intervalo")]
        [Browsable(false)]
        [DefaultValue("")]
        [Description("Indica el número de días de intervalo cuando el tipo de impago es personalizado.")]
        public int _DiasIntervalo
        {
            get
            {
                return _lDiasIntervalo;
            }
            set
            {
                _lDiasIntervalo = value;
            }
        }

        /// <summary>
        /// Overridden to hide the calculation type from the grid; the range logic here does not
        /// read it.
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

        /// <summary>
        /// Syncs the visibility of _DiasIntervalo when editing, then always recomputes the date
        /// range.
        /// </summary>
        private void _UpdateProperties()
        {
            if (_Editando)
            {
                if (_lTipoImpago == TipoVencimientoImpago.Personalizado._GetEnumDescription())
                    this.__ChangeBrowsableProperty(nameof(_DiasIntervalo), true);
                else
                    this.__ChangeBrowsableProperty(nameof(_DiasIntervalo), false);
            }
            CalcularIntervaloFechas();
        }

        /// <summary>
        /// Personalizado with a positive count spans forward from today, so 7 gives today through
        /// seven days ahead. Zero or a negative count spans back to today: -15 gives fifteen days
        /// ago through today, and 0 gives today only.
        /// </summary>
        protected internal void CalcularIntervaloFechas()
        {
            switch (_lTipoImpago._GetEnumFromDescription(TipoVencimientoImpago.Hoy))
            {
                case TipoVencimientoImpago.Manyana:
                    _dFechaIni = DateTime.Now.AddDays(1).Date;
                    _dFechaFin = _dFechaIni;
                    break;
                case TipoVencimientoImpago.SieteDias:
                    _dFechaIni = DateTime.Now.Date;
                    _dFechaFin = DateTime.Now.AddDays(7).Date;
                    break;
                case TipoVencimientoImpago.TreintaDias:
                    _dFechaIni = DateTime.Now.Date;
                    _dFechaFin = DateTime.Now.AddDays(30).Date;
                    break;
                case TipoVencimientoImpago.Personalizado:
                    if (_DiasIntervalo > 0)
                    {
                        _dFechaIni = DateTime.Now.Date;
                        _dFechaFin = DateTime.Now.AddDays(_DiasIntervalo).Date;
                    }
                    else
                    {
                        _dFechaIni = DateTime.Now.AddDays(_DiasIntervalo).Date;
                        _dFechaFin = DateTime.Now.Date;
                    }
                    break;
                default: // Hoy
                    _dFechaIni = DateTime.Now.Date;
                    _dFechaFin = _dFechaIni;
                    break;
            }
        }

        /// <summary>
        /// Options are cleared but filters are not, so this is called on a freshly created listing;
        /// adding FechaDesde twice would throw.
        /// </summary>
        private void SetOpcionesWidget(brinoria.listados.Listados.Vencimientos toVencimientos, DateTime tdFechaIni, DateTime tdFechaFin)
        {
            toVencimientos._Opciones.Clear();
            toVencimientos._Filtros.Add("FechaDesde", tdFechaIni);
            toVencimientos._Filtros.Add("FechaHasta", tdFechaFin);
            toVencimientos._Opciones.Add("nOpcion", 2);
            toVencimientos._Opciones.Add("nOrden", 1);
            toVencimientos.EnWidget = true;
        }

        /// <summary>
        /// The colour is fixed red. The result is the sum of importe over every returned row,
        /// formatted with the grand-total mask and a euro sign, or 0 formatted the same way when no
        /// rows come back.
        /// </summary>
        public override String _Obtener_Resultado(DateTime tdFechaIni, DateTime tdFechaFin, out Color toColorEtiqueta, out String tcComentario)
        {
            toColorEtiqueta = Color.Red;
            tcComentario = _Comentario;
            ewMascara oMascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal));
            _TotalResultado = 0;

            brinoria.listados.Listados.Vencimientos loVencimiento = new brinoria.listados.Listados.Vencimientos();
            SetOpcionesWidget(loVencimiento, tdFechaIni, tdFechaFin);
            DataTable loDatos = loVencimiento._DataTable();
            if (loVencimiento != null && loDatos.Rows.Count > 0)
            {
                _TotalResultado = Convert.ToDecimal(loDatos.Compute("Sum(importe)", ""));
            }
            string lcResultado = _TotalResultado.ToString(oMascara._Mascara_Net) + " €";
            FUNCTIONS._DisposeDatatable(loDatos);
            oMascara = null;
            loVencimiento.Dispose();
            loVencimiento = null;
            return lcResultado;
        }

        public override Dictionary<string, string> _Saving()
        {
            var loConfig = base._Saving();
            // Uses the indexer, so same-named keys from the base output are overwritten instead of
            // causing an error.
            loConfig["tipoimpago"] = _lTipoImpago;
            loConfig["diasintervalo"] = Convert.ToString(_lDiasIntervalo);
            return loConfig;
        }

        /// <summary>
        /// Fields are assigned directly, bypassing the setters, so a loaded day count is not zeroed
        /// by the order of keys. A single _UpdateProperties call then fixes visibility and
        /// recomputes the range. A non-numeric diasintervalo makes Convert.ToInt32 throw.
        /// </summary>
        public override Boolean _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            if (base._Loading(tdictPersonalizado))
            {
                if (tdictPersonalizado.ContainsKey("tipoimpago"))
                    _lTipoImpago = tdictPersonalizado["tipoimpago"];
                if (tdictPersonalizado.ContainsKey("diasintervalo"))
                    _lDiasIntervalo = Convert.ToInt32(tdictPersonalizado["diasintervalo"]);
                _UpdateProperties();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ignores the periodicity argument and rebuilds the range from the selected due-date type.
        /// </summary>
        public override void _CalcularIntervaloFechas(eTipoPeriodicidad toPeriodicidad)
        {
            CalcularIntervaloFechas();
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

        #region CLASES PARA COMBOBOX
        /// <summary>
        /// Lists the descriptions of all TipoVencimientoImpago members without reading the edited
        /// instance, and uses the base list when the context is incomplete.
        /// </summary>
        public class cmb_TipoVencimientoImpago : cmb_List
        {
            public override List<string> _CargarDatos(ITypeDescriptorContext context)
            {
                if (context != null && context.Instance != null && context.PropertyDescriptor != null)
                {
                    var loLista = new List<string>();
                    var loTipos = Enum.GetValues(typeof(TipoVencimientoImpago)).Cast<TipoVencimientoImpago>();
                    foreach (TipoVencimientoImpago loTipo in loTipos)
                    {
                        loLista.Add(loTipo._GetEnumDescription());
                    }
                    return loLista;
                }
                else
                    return base._CargarDatos(context);
            }
        }
        #endregion

        #region ENUMERADOS
        /// <summary>
        /// These Description texts are what _TipoImpago stores and saves, and
        /// CalcularIntervaloFechas maps them back to members.
        /// </summary>
        public enum TipoVencimientoImpago
        {
            [Description("Vencimiento de hoy")]
            Hoy,
            [Description("Vencimiento de mañana")]
            Manyana,
            [Description("Vencimiento en los próximos 7 días")]
            SieteDias,
            [Description("Vencimiento en los próximos 30 días")]
            TreintaDias,
            [Description("Vencimiento personalizado")]
            Personalizado
        }
        #endregion
    }
}
