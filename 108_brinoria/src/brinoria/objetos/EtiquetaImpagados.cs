/*
 * Displays a dashboard tile with either the count or the summed amount of unpaid receivable
 * forecasts for the current company. The figures come from the PREVI_CL table of the COMUNES
 * database, filtered by issue date. The chosen unpaid-type text is mapped back to a private enum,
 * and that enum picks both the SQL aggregate and the output format. The calculation type and day
 * count set the _dFechaIni/_dFechaFin range. Property-grid converters fill the editable combos
 * from enum descriptions, and _Saving/_Loading persist the three custom settings as dictionary
 * entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos.Widgets;
using DT = System.Data.DataTable;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.objetos
{
    /// <summary>
    /// The result depends on two groups of settings: _TipoImpago decides what is aggregated, while
    /// _TipoCalculo and _Dias decide the stored date range.
    /// </summary>
    public class EtiquetaImpagados : EtiquetaBase
    {
        private IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public EtiquetaImpagados()
        {
            InitializeComponent();

            //Valores por defecto
            _Titulo = "Impagados pendientes de cobro";
            _Comentario = "";
        }

        /// <summary>
        /// The colour and comment out values are simply the tile's configured background and
        /// comment. The query uses the dates passed in, not the stored range. When no unpaid type
        /// is selected, it returns an empty string without querying.
        /// </summary>
        public override String _Obtener_Resultado(DateTime tdFechaIni, DateTime tdFechaFin, out Color toColorEtiqueta, out String tcComentario)
        {
            toColorEtiqueta = _ColorFondoEtiqueta;
            tcComentario = _Comentario;
            // Reset first because the value read below is added with +=, so a previous call's
            // total would otherwise carry over.
            _TotalResultado = 0;

            ewMascara oMascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal));
            string lcResultado = "";

            if (string.IsNullOrWhiteSpace(_TipoImpago))
                return lcResultado;

            //Se construye consulta
            string lcSql = "";
            // The company code from the global variable wc_empresa restricts the query to that
            // company's rows.
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            DT loDatos = new DT();

            //OBTENER NÚMERO IMPAGADOS
            var loTipoImpago = FUNCTIONS._GetEnumFromDescription<eTipoImpago>(_TipoImpago, eTipoImpago.ImpagadosTotal);
            switch (loTipoImpago)
            {
                case eTipoImpago.ImpagadosNumero:
                    // Both queries share one filter: an empty banco, impago equal to 'S', impagado
                    // equal to 0, and emision between the two dates inclusive. COUNT(*) always
                    // yields one row, so an empty period reports 0.
                    lcSql = " select COUNT(*) as total " +
                        " from " + DB.SQLDatabase("COMUNES", "PREVI_CL") +
                        " where EMPRESA=" + DB.SQLString(lcEmpresa) + " AND banco='' AND impago='S' AND impagado=0 AND " +
                        "        emision BETWEEN " + DB.SQLString(tdFechaIni) + " AND " + DB.SQLString(tdFechaFin);
                    break;
                //IMPORTE IMPAGADOS
                case eTipoImpago.ImpagadosTotal:
                    // COALESCE turns the NULL that SUM gives over no rows into 0.
                    // Convert.ToDecimal below therefore receives a number rather than DBNull.
                    lcSql = " select COALESCE(SUM(IMPORTE), 0) as total " +
                        " from " + DB.SQLDatabase("COMUNES", "PREVI_CL") +
                        " where EMPRESA=" + DB.SQLString(lcEmpresa) + " AND banco='' AND impago='S' AND impagado=0 AND " +
                        "        emision BETWEEN " + DB.SQLString(tdFechaIni) + " AND " + DB.SQLString(tdFechaFin);
                    break;
            }

            DB.SQLExec(lcSql, ref loDatos);
            if (loDatos != null && loDatos.Rows.Count > 0)
            {
                _TotalResultado += Convert.ToDecimal(loDatos.Rows[0]["total"]);
            }

            // The count is shown as a plain number, so 3 forecasts give "3". The amount uses the
            // grand-total mask from the global mask dictionary, followed by a euro sign.
            switch (loTipoImpago)
            {
                case eTipoImpago.ImpagadosNumero:
                    lcResultado = _TotalResultado.ToString();
                    break;
                //IMPORTE IMPAGADOS
                case eTipoImpago.ImpagadosTotal:
                    lcResultado = _TotalResultado.ToString(oMascara._Mascara_Net) + " €";
                    break;
            }
            FUNCTIONS._DisposeDatatable(loDatos);
            return lcResultado;
        }

        /// <summary>
        /// In the grid this is a combo filled by cmb_TiposImpago, and the value kept is an
        /// eTipoImpago description text.
        /// </summary>
        [Category("Personalizado")]
        [DisplayName("Tipo de impago")]
        [TypeConverter(typeof(cmb_TiposImpago))]
        [Description("Obtiene o establece el tipo de impago para el resultado")]
        [RefreshProperties(RefreshProperties.All)]
        [Browsable(true)]
        public String _TipoImpago
        {
            get
            {
                return lTipoImpago;
            }
            set
            {
                _lstImpagos = new Dictionary<string, string>();
                lTipoImpago = value;
            }
        }
        String lTipoImpago = String.Empty;

        /// <summary>
        /// Only the Personalizado member name makes _Dias browsable, and every set recomputes the
        /// date range.
        /// </summary>
        [Category("Personalizado")]
        [DisplayName("Tipo de cálculo")]
        [TypeConverter(typeof(cmb_TipoCalculo))]
        [Description("Indica el tipo de cálculo para el resultado")]
        [RefreshProperties(RefreshProperties.All)]
        [Browsable(true)]
        public string _TipoCalculo
        {
            get => _oTipoCalculo;
            set
            {
                _oTipoCalculo = value;
                if (_oTipoCalculo == eTipoCalculoAmpliado.Personalizado.ToString())
                    this.__ChangeBrowsableProperty(nameof(_Dias), true);
                else
                    this.__ChangeBrowsableProperty(nameof(_Dias), false);

                CalcularIntervaloFechas();
            }
        }

        /// <summary>
        /// Returns the description of every eTipoImpago member in declaration order, built fresh on
        /// each read, for use as combo items.
        /// </summary>
        [Browsable(false)]
        public List<string> _TiposImpagos
        {
            get
            {
                var loLista = new List<string>();
                var loTipos = Enum.GetValues(typeof(eTipoImpago)).Cast<eTipoImpago>();
                foreach (eTipoImpago loTipo in loTipos)
                {
                    loLista.Add(loTipo._GetEnumDescription());
                }
                return loLista;
            }
        }
        Dictionary<string, string> _lstImpagos = new Dictionary<string, string>();
        string _oTipoCalculo = string.Empty;

        /// <summary>
        /// Same as _TiposImpagos but for eTipoCalculoAmpliado, feeding the calculation-type combo.
        /// </summary>
        [Browsable(false)]
        public List<string> _TiposCalculos
        {
            get
            {
                var loLista = new List<string>();
                var loTipos = Enum.GetValues(typeof(eTipoCalculoAmpliado)).Cast<eTipoCalculoAmpliado>();
                foreach (eTipoCalculoAmpliado loTipo in loTipos)
                {
                    loLista.Add(loTipo._GetEnumDescription());
                }
                return loLista;
            }
        }

        /// <summary>
        /// Zero is coerced to 1, and the range is recomputed only when the value actually changes.
        /// </summary>
        [Category("Personalizado")]
        [DisplayName("Días")]
        [DefaultValue(1)]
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
                if (value == 0)
                    value = 1;

                if (_nDias != value)
                {
                    _nDias = value;
                    CalcularIntervaloFechas();
                }
            }
        }
        int _nDias = 1;

        /// <summary>
        /// Dictionary.Add throws if the key already exists, so the base output must not already
        /// contain tipoimpago or dias.
        /// </summary>
        public override Dictionary<string, string> _Saving()
        {
            var loConfiguracion = base._Saving();
            //Se añaden propiedades particulares
            loConfiguracion.Add("tipoimpago", _TipoImpago);
            // The base already saved its own "tipocalculo"; this tile's type replaces it.
            loConfiguracion["tipocalculo"] = _TipoCalculo;
            loConfiguracion.Add("dias", _Dias.ToString());
            return loConfiguracion;
        }

        /// <summary>
        /// Returns false without applying this tile's settings when base loading fails. Missing
        /// keys keep their current values, and a non-integer dias entry is ignored. Dias is applied
        /// before tipocalculo, so the range computed by the _TipoCalculo setter already uses the
        /// loaded day count.
        /// </summary>
        public override Boolean _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            if (base._Loading(tdictPersonalizado))
            {
                if (tdictPersonalizado.ContainsKey("tipoimpago"))
                {
                    _TipoImpago = tdictPersonalizado["tipoimpago"];
                }
                if (tdictPersonalizado.ContainsKey("dias") && int.TryParse(tdictPersonalizado["dias"], out int lnDias))
                {
                    _Dias = lnDias;
                }
                if (tdictPersonalizado.ContainsKey("tipocalculo"))
                {
                    _TipoCalculo = tdictPersonalizado["tipocalculo"];
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The base computation runs first. The local CalcularIntervaloFechas then assigns both
        /// dates in every branch, so its range is the one that remains.
        /// </summary>
        public override void _CalcularIntervaloFechas(eTipoPeriodicidad toPeriodicidad)
        {
            base._CalcularIntervaloFechas(toPeriodicidad);
            CalcularIntervaloFechas();
        }

        /// <summary>
        /// Ranges end today and start a fixed number of days back: 365, 30, or _nDias for
        /// Personalizado. For example, 10 days gives ten days ago through today. Text matching no
        /// description falls back to Ultimos365Dias, and any other member of the type gives a
        /// single-day range of today.
        /// </summary>
        protected internal void CalcularIntervaloFechas()
        {
            switch (_TipoCalculo._GetEnumFromDescription(eTipoCalculoAmpliado.Ultimos365Dias))
            {
                case eTipoCalculoAmpliado.Ultimos365Dias:
                    _dFechaFin = DateTime.Now.Date;
                    _dFechaIni = DateTime.Now.AddDays(-365).Date;
                    break;
                case eTipoCalculoAmpliado.UltimoMes:
                    _dFechaFin = DateTime.Now.Date;
                    _dFechaIni = DateTime.Now.AddDays(-30).Date;
                    break;
                case eTipoCalculoAmpliado.Personalizado:
                    _dFechaFin = DateTime.Now.Date;
                    _dFechaIni = DateTime.Now.AddDays(_nDias * -1).Date;
                    break;
                default:
                    _dFechaIni = DateTime.Now.Date;
                    _dFechaFin = _dFechaIni;
                    break;
            }
        }

        /// <summary>
        /// Disposes the designer container before handing over to the base control's disposal.
        /// </summary>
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
        /// Combo source for _TipoImpago. It casts the edited instance to EtiquetaImpagados and
        /// returns its _TiposImpagos, deferring to the base list when the context lacks an instance
        /// or property.
        /// </summary>
        public class cmb_TiposImpago : cmb_List
        {
            public override List<string> _CargarDatos(ITypeDescriptorContext context)
            {
                if (context != null && context.Instance != null && context.PropertyDescriptor != null)
                {
                    var loWidget = (EtiquetaImpagados)context.Instance;
                    var loLista = new List<string>();

                    return loWidget._TiposImpagos;
                }
                else
                    return base._CargarDatos(context);
            }
        }

        /// <summary>
        /// Combo source for _TipoCalculo. It works like cmb_TiposImpago but returns _TiposCalculos.
        /// </summary>
        public class cmb_TipoCalculo : cmb_List
        {
            public override List<string> _CargarDatos(ITypeDescriptorContext context)
            {
                if (context != null && context.Instance != null && context.PropertyDescriptor != null)
                {
                    var loWidget = (EtiquetaImpagados)context.Instance;
                    var loLista = new List<string>();

                    return loWidget._TiposCalculos;
                }
                else
                    return base._CargarDatos(context);
            }
        }
        #endregion

        #region ENUMERADOS
        /// <summary>
        /// These Description texts are the values stored in _TipoImpago and matched back in
        /// _Obtener_Resultado. Changing one stops previously saved text from matching.
        /// </summary>
        private enum eTipoImpago
        {
            [Description("Nº impagados pendiente cobro")]
            ImpagadosNumero,
            [Description("Total impagados pendiente cobro")]
            ImpagadosTotal
        }

        #endregion
    }

    /// <summary>
    /// Combo items for EtiquetaPendienteCobro._Periodicidad. Each text must equal a case label in
    /// that class's CalcularIntervaloFechas, which treats anything else as Hoy.
    /// </summary>
    public class cmb_PeridicidadVencimientos : cmb_List
    {
        public override List<string> _CargarDatos(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null && context.PropertyDescriptor != null)
            {
                var loLista = new List<string>();
                loLista.Add("Hoy");
                loLista.Add("Mañana");
                loLista.Add("Siguientes 7 días");
                loLista.Add("Siguientes 30 días");
                loLista.Add("Personalizado");
                return loLista;
            }
            else
                return base._CargarDatos(context);
        }
    }
}
