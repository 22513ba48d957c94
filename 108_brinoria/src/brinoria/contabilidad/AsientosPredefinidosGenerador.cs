using log4net;
using brinoria.ewbase;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.db;
using brinoria.docscompra;
using brinoria.empresa;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FUNCTIONS = brinoria.functions.FUNCTIONS;
using System.ComponentModel;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Callers set _Codigo, which loads the template, fill _Fecha, the invoice fields and the
    /// options, and then call _GenerarAsientos. Failures are reported through _Error_Message, which
    /// raises PropertyChanged. Results come back through _AsientoGenerado or AsientosGenerados.
    /// </summary>
    public class AsientosPredefinidosGenerador : INotifyPropertyChanged, IDualShowMode, IAsientoPredefinidoOperacionesConVariables
    {
        private AsientoPredefinidoGestorDeEjecuciones postGenerationManager;

        /// <summary>
        /// Created on first use with this generator as its owner. _GenerarAsientos calls Init
        /// before the groups and AddOperacionEjecutada after each group with that group's lines and
        /// entry. It calls Execute with dicNumFraAutomatico once all groups are done, so the
        /// manager sees the automatic invoice numbers of the whole run.
        /// </summary>
        private AsientoPredefinidoGestorDeEjecuciones PostGenerationManager
        {
            get
            {
                if (postGenerationManager == null)
                {
                    postGenerationManager = new AsientoPredefinidoGestorDeEjecuciones(this);
                }
                return postGenerationManager;
            }
            set { }
        }

        #region Definición de variables
        /// <summary>
        /// Mask for total amounts. CantidadDeDecimalesCorrecta compares decimal places with its
        /// _Num_Decimales. Its _Mascara_Net formats the computed amount and base of balancing lines
        /// and the expected amounts in analytic split messages.
        /// </summary>
        private ewMascara _oMascaraImport;

        private IAsientoPredefinidoGestorDeVariables _oGestorDeVariables;
        /// <summary>
        /// Created on first use with this generator as owner. Every public _Obtener... and
        /// _Establecer... method below only forwards to it, and TodasLasVariablesInformadas asks it
        /// which variable-type names are still pending.
        /// </summary>
        private IAsientoPredefinidoGestorDeVariables Variables
        {
            get
            {
                if (_oGestorDeVariables == null)
                {
                    _oGestorDeVariables = new AsientoPredefinidoGestorDeVariablesImpl(this);
                }
                return _oGestorDeVariables;
            }
            set { _oGestorDeVariables = value; }
        }

        /// <summary>
        /// Read once when the generator is built. While false, every analytic check (definition,
        /// breakdown, allowed assignment, split and amounts) returns true without looking at the
        /// lines.
        /// </summary>
        private readonly bool trabajaConPlanesAnaliticos;

        /// <summary>
        /// True only when a company is loaded and its _ImputarPor is 0. It changes no check; it
        /// only picks the word "códigos" instead of "niveles" in analytic error messages.
        /// </summary>
        private bool _lPlanAnaliticoCompleto
        {
            get
            {
                return global.EW_GLOBAL._Empresa != null && global.EW_GLOBAL._Empresa._ImputarPor == 0;
            }
        }

        /// <summary>
        /// Set per group by EvaluarGeneracionNumeroFactura. When true and no invoice number is
        /// known, GenerarAsientosPredefinidos builds one from _SerieFactura plus the next sales
        /// number of that series.
        /// </summary>
        private bool _generarNumeroFactura = false;

        private string _cCodigo;
        private string _cFactura;
        private string _cSerieFactura;
        private string _cNumeroFactura;
        private DateTime _dFecha;
        private DateTime? _dFechaFactura;
        private bool _lRecc;
        /// <summary>
        /// Written only as a side effect of _DebeContenerInformacionDeFactura and read by
        /// ObtenerNuevoAsiento. A new entry therefore gets invoice number, invoice date and RECC
        /// only if the last lines passed to that method needed invoice information.
        /// _GenerarAsientos calls it for each group right before generating that group.
        /// </summary>
        private bool _lUsarInfoFactura;

        /// <summary>
        /// Read from the global variables on every access, so a change while the generator is alive
        /// takes effect at the next check or generation.
        /// </summary>
        private bool TrabajaConSeriesDeFactura
        {
            get
            {
                return Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_serfact"));
            }
        }

        /// <summary>
        /// Required account length. Accounts and counterparts are compared with it after TrimEnd,
        /// so with 8 digits "4300001 " (7 characters after trimming) is rejected.
        /// </summary>
        private readonly int _nLongCuenta;
        private readonly string _cNombreImpuesto;
        /// <summary>
        /// Default invoice series, used for sales groups generated without the invoice check when
        /// no series was given. EjecutarPredefinido and TodaLaInformacionDeFacturaPresente read the
        /// same variable again instead of this field.
        /// </summary>
        private readonly string _cSerieFacturaDefecto;

        /// <summary>
        /// _wl_Recc lets sales VAT accounts count in _UsaRECC.
        /// </summary>
        private readonly bool _wl_Recc;
        private readonly bool _trabajaConProrrata;

        /// <summary>
        /// Static, so it is shared by every generator. EjecutarPredefinido sets it just before
        /// reopening the generator form. _Show and _ShowDialog hand it to the form as _FormAsiento
        /// and reset it to false, so it affects a single showing.
        /// </summary>
        private static bool llamadaDesdeFormularioDeAsientos;

        /// <summary>
        /// Working lines shown and edited by the forms. _RefreshLines fills this list with the
        /// template's own line objects, so generation changes them in place: PreProcesarAsiento
        /// writes or removes the balancing line, and RestablecerDefinicionesLineas rewrites
        /// definitions and references.
        /// </summary>
        private BindingList<AsientoPredefinido.LineaAsientoPredefinido> _lisLineasAsientoPredefinido;

        /// <summary>
        /// Entries produced by the last _GenerarAsientos, newest on top. A failed group pushes
        /// null, so the stack keeps one slot per generated or failed group.
        /// </summary>
        private Stack<IAsientos> _oAsientoGenerados;
        #endregion

        // Constructors written from their callers: an empty generator, or one loaded with the
        // predefined entry of the given code (setting _Codigo loads it). The company settings are
        // read as the generator's screen reads them (frmAsientosPredefinidosGenerador).
        public AsientosPredefinidosGenerador()
        {
            // Every company setting below is read once here. The globals read later through
            // properties and helpers (series, bank, prorrata) are read again on each use.
            _oMascaraImport = new ewMascara(global.Diccionarios.KeyDiccionarioMascara.wc_total);
            trabajaConPlanesAnaliticos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
            _nLongCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            _cNombreImpuesto = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            _cSerieFacturaDefecto = Convert.ToString(EW_GLOBAL._GetVariable("wc_letra"));
            _wl_Recc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
            _trabajaConProrrata = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
            _lisLineasAsientoPredefinido = new BindingList<AsientoPredefinido.LineaAsientoPredefinido>();
            _oAsientoGenerados = new Stack<IAsientos>();
            // Created here because ReemplazoMultipleParaTipoCuenta_Init only clears it.
            cuentasRelacionadas = new Dictionary<string, HashSet<AsientoPredefinido.LineaAsientoPredefinido>>();
        }

        public AsientosPredefinidosGenerador(string tcCodigo) : this()
        {
            // Assigning the code runs _Load through the property setter. A null code leaves the
            // generator empty, because the setter sees no change.
            _Codigo = tcCodigo;
        }

        #region Accesos Publicos
        #region Campos principales
        /// <summary>
        /// The setter reloads only when the code changes. Setting the same code again keeps the
        /// current lines, including edits and filled balancing lines, and does not call _Load.
        /// </summary>
        public string _Codigo
        {
            get
            {
                return _cCodigo;
            }
            set
            {
                if (_cCodigo != value)
                {
                    _cCodigo = value;
                    _Load();
                }
            }
        }

        /// <summary>
        /// Invoice number used for the generated entries. TratarValoresCampoFactura may overwrite
        /// it from a line's _Relacion. GenerarAsientosPredefinidos may fill it with an automatic
        /// number and clear it again, and a failed invoice generation clears it.
        /// </summary>
        public string _Factura
        {
            get
            {
                return _cFactura;
            }
            set
            {
                _cFactura = value;
            }
        }

        public string _SerieFactura
        {
            get
            {
                return _cSerieFactura;
            }
            set
            {
                _cSerieFactura = value;
            }
        }

        public string _NumeroFactura
        {
            get
            {
                return _cNumeroFactura;
            }
            set
            {
                _cNumeroFactura = value;
            }
        }

        public DateTime _Fecha
        {
            get
            {
                return _dFecha;
            }
            set
            {
                _dFecha = value;
            }
        }

        /// <summary>
        /// Null means no invoice date was given. TodaLaInformacionDeFacturaPresente and
        /// EjecutarPredefinido may default it to today. ValidacionesCorrectas checks it against the
        /// active year only when it is set.
        /// </summary>
        public DateTime? _FechaFactura
        {
            get
            {
                return _dFechaFactura;
            }
            set
            {
                _dFechaFactura = value;
            }
        }

        /// <summary>
        /// Copied to new entries by ObtenerNuevoAsiento only while _lUsarInfoFactura is true.
        /// </summary>
        public bool _RECC
        {
            get
            {
                return _lRecc;
            }
            set
            {
                _lRecc = value;
            }
        }

        /// <summary>
        /// Validation and generation all read this list, so replacing it changes what is checked
        /// and generated without touching the loaded template.
        /// </summary>
        public BindingList<AsientoPredefinido.LineaAsientoPredefinido> _LineasAsientoPredefinido
        {
            get
            {
                return _lisLineasAsientoPredefinido;
            }
            set { _lisLineasAsientoPredefinido = value; }
        }

        /// <summary>
        /// Reads the top of the stack and pushes on write, so assigning never replaces an earlier
        /// result. Example: a first group saved as A and a second group failing leave null on top
        /// of A; this property returns null, while AsientosGenerados returns A and then null.
        /// </summary>
        public IAsientos _AsientoGenerado
        {
            get
            {
                if (_oAsientoGenerados.Count == 0)
                {
                    return null;
                }
                else
                {
                    return _oAsientoGenerados.Peek();
                }

            }
            set
            {
                _oAsientoGenerados.Push(value);
            }
        }
        #endregion

        #region Controles para la generación
        /// <summary>
        /// When true, the invoice generators are told not to present due dates or the bank date for
        /// the collection or payment.
        /// </summary>
        public bool _Automatico { get; set; }

        private bool _lAplicarProrrata;
        /// <summary>
        /// Prorrata and non-deductible operation exclude each other. Setting this true sets
        /// _OperacionNoDeducible to false, whose setter calls
        /// LimpirarAplicarProrrataEnFuncionDe(false), which does nothing, so the chain stops after
        /// one step. Setting false leaves the other flag as it is.
        /// </summary>
        public bool _AplicarProrrata
        {
            get
            {
                return _lAplicarProrrata;
            }
            set
            {
                _lAplicarProrrata = value;
                LimpirarOperacionNoDeducibleEnFuncionDe(_lAplicarProrrata);
            }
        }

        private void LimpirarOperacionNoDeducibleEnFuncionDe(bool tlAplicarProrrata)
        {
            if (tlAplicarProrrata)
            {
                _OperacionNoDeducible = false;
            }
        }

        private bool _lOperacionNoDeducible;
        /// <summary>
        /// Mirror of _AplicarProrrata: setting this true clears prorrata. Both values are passed to
        /// the purchase invoice generator.
        /// </summary>
        public bool _OperacionNoDeducible
        {
            get
            {
                return _lOperacionNoDeducible;
            }
            set
            {
                _lOperacionNoDeducible = value;
                LimpirarAplicarProrrataEnFuncionDe(_lOperacionNoDeducible);
            }
        }

        private void LimpirarAplicarProrrataEnFuncionDe(bool tlOperacionNoDeducible)
        {
            if (tlOperacionNoDeducible)
            {
                _AplicarProrrata = false;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised only from the _Error_Message setter.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        private String _cErrorMessage;
        /// <summary>
        /// PropertyChanged fires only when the text changes to a non-blank value. Assigning the
        /// same message again, or clearing it, raises nothing.
        /// </summary>
        public string _Error_Message
        {
            get { return _cErrorMessage; }
            set
            {
                if (_cErrorMessage != value)
                {
                    _cErrorMessage = value;
                    if (!string.IsNullOrWhiteSpace(_cErrorMessage))
                        NotifyPropertyChanged("_Error_Message");
                }
            }
        }


        /// <summary>
        /// When true, groups that are a customer or supplier invoice go to the invoice generators.
        /// At most one withholding line per entry is then allowed, and payroll entries create
        /// provisions for the worker.
        /// </summary>
        public bool _GenerarPrevisiones { get; set; }
        /// <summary>
        /// When true, the invoice generators also post the collection or payment through a bank
        /// line of the group, and payroll provisions are paid through ResolverElBanco.
        /// ValidacionesCorrectas then requires a bank that can be resolved.
        /// </summary>
        public bool _ContabilizarCobro { get; set; }
        #endregion
        #endregion

        #region IAsientos
        private IAsientos _oAsiento;
        /// <summary>
        /// Created on first use, but ObtenerNuevoAsiento replaces it with a fresh Asientos for
        /// every entry, so it holds the entry built most recently.
        /// </summary>
        private IAsientos _IAsiento
        {
            get
            {
                if (_oAsiento == null)
                {
                    _oAsiento = new Asientos();
                }
                return _oAsiento;
            }
            set { _oAsiento = value; }
        }
        #endregion

        #region Implementacion getion asiento predefinido
        private AsientoPredefinido _oAsientoPredef;
        /// <summary>
        /// Builds the template from _cCodigo and copies its lines into _LineasAsientoPredefinido. A
        /// blank code changes nothing and keeps any template already loaded. The result is always
        /// true.
        /// </summary>
        public bool _Load()
        {
            bool lResultado = true;

            if (!string.IsNullOrWhiteSpace(_cCodigo))
            {
                _oAsientoPredef = new AsientoPredefinido(_cCodigo);
                // Removing before adding keeps at most one subscription of this handler on the
                // template, so each template error sets _Error_Message once.
                _oAsientoPredef._Error_Message_After -= new ewEntidad._Error_Message_After_Handler(_oAsientoPredef__Error_Message_After);
                _oAsientoPredef._Error_Message_After += new ewEntidad._Error_Message_After_Handler(_oAsientoPredef__Error_Message_After);
                _RefreshLines();
            }

            return lResultado;
        }

        /// <summary>
        /// Forwards template errors to _Error_Message, which raises PropertyChanged for the forms.
        /// </summary>
        private void _oAsientoPredef__Error_Message_After(string tcMissatge)
        {
            _Error_Message = tcMissatge;
        }

        /// <summary>
        /// Replaces the bound list with the template's current line objects. If the template has no
        /// line collection, the bound list is left untouched; an empty collection leaves it
        /// cleared.
        /// </summary>
        public void _RefreshLines()
        {
            if (_oAsientoPredef._Lineas != null)
            {
                _LineasAsientoPredefinido.Clear();
                if (_oAsientoPredef._Lineas._Items.Count > 0)
                {
                    foreach (AsientoPredefinido.LineaAsientoPredefinido Linia in _oAsientoPredef._Lineas)
                    {
                        _LineasAsientoPredefinido.Add(Linia);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the generator form non-modally, passing the static flag and then resetting it. It
        /// reports true whatever the user does.
        /// </summary>
        public virtual bool _Show()
        {
            frmAsientosPredefinidosGenerador formFinanciacio = new frmAsientosPredefinidosGenerador(this);
            formFinanciacio._FormAsiento = llamadaDesdeFormularioDeAsientos;
            formFinanciacio._Show();
            llamadaDesdeFormularioDeAsientos = false;

            return true;
        }

        /// <summary>
        /// Same as _Show but modal. It returns true only when the form closes with DialogResult.OK,
        /// which EjecutarPredefinido takes as an entry generated from the form.
        /// </summary>
        public virtual bool _ShowDialog()
        {
            bool result = false;

            frmAsientosPredefinidosGenerador formFinanciacio = new frmAsientosPredefinidosGenerador(this);
            formFinanciacio._FormAsiento = llamadaDesdeFormularioDeAsientos;

            formFinanciacio._ShowDialog();
            if (formFinanciacio.DialogResult == DialogResult.OK)
            {
                result = true;
            }

            llamadaDesdeFormularioDeAsientos = false;
            return result;
        }

        /// <summary>
        /// Runs the whole generation. The checks stop at the first failing group of rules and set a
        /// message. Each distinct _Asiento number is then generated on its own, and every group is
        /// tried even after one fails. Returns true only if every group succeeded; with
        /// tlComprobarFactura false the invoice-information check is skipped.
        /// </summary>
        public bool _GenerarAsientos(bool tlComprobarFactura = true)
        {
            #region validaciones generales
            // The "wl_normal" variable must be true; otherwise the consolidated-company message is
            // set and nothing is generated.
            if (!Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_normal")))
            {
                _Error_Message =
                    "En una empresa consolidada no se puede entrar asientos contables.";
                return false;
            }

            // A template without lines cannot be generated.
            if (_LineasAsientoPredefinido == null || _LineasAsientoPredefinido.Count == 0)
            {
                _Error_Message =
                    "No se puede generar el asiento. " + Environment.NewLine + Environment.NewLine +
                    "El asiento predefinido no tiene líneas.";

                return false;
            }

            // Payroll templates (a worker account plus a salary account) do not need an invoice
            // number. The final value of this flag decides whether entry lines require the number.
            bool tlRequerirNumeroFactura = !EsUnaPlantillaDeNominas(_LineasAsientoPredefinido);
            // The flag is passed by ref, and TodaLaInformacionDeFacturaPresente may clear it when
            // the invoice data make the number unnecessary.
            if (tlComprobarFactura && !TodaLaInformacionDeFacturaPresente(ref tlRequerirNumeroFactura))
            {
                _Error_Message =
                    "No se puede generar el asiento. " + Environment.NewLine + Environment.NewLine +
                    "No se ha informado el número de factura.";

                return false;
            }

            // An unbalanced template is accepted only if some line is marked as balancing line;
            // PreProcesarAsiento fills that line later. This branch appends to any existing
            // message instead of replacing it.
            if (!NoHayDescuadreDebeHaber() && !ContieneLineaDeCuadre(_lisLineasAsientoPredefinido))
            {
                _Error_Message +=
                    "No se puede generar el asiento. " + Environment.NewLine + Environment.NewLine +
                    "Hay descuadre en los importes de las columnas Debe y Haber.";

                return false;
            }

            string errorValidacion;
            // ValidacionesCorrectas gathers every failing rule into one text, one rule per line,
            // before generation starts.
            if (!ValidacionesCorrectas(out errorValidacion))
            {
                _Error_Message =
                    "No se puede generar el asiento. " + Environment.NewLine + Environment.NewLine + errorValidacion;

                return false;
            }
            #endregion

            string errorMessage;
            // Must run after the validations, which require balancing lines to have no amounts. It
            // must also run before grouping, because it may remove a balancing line or write its
            // debit or credit.
            if (!PreProcesarAsiento(out errorMessage))
            {
                _Error_Message = errorMessage;
                return false;
            }

            // Resetting the post-generation manager, the automatic-number map and the result stack
            // here makes each call start fresh; results of an earlier call are discarded.
            PostGenerationManager.Init();

            this.dicNumFraAutomatico.Clear();

            _oAsientoGenerados.Clear();

            // Entry numbers come in order of first appearance in the bound list, because Distinct
            // keeps that order. The lines inside each group are sorted by _Asiento and then
            // _Orden. Lines whose entry numbers are 2, 1, 2 give group 2 first, then group 1.
            List<int> numeroDeAsientos = _LineasAsientoPredefinido.Select(linea => linea._Asiento).Distinct().ToList();
            List<AsientoPredefinido.LineaAsientoPredefinido> lineasOrdenadas = _LineasAsientoPredefinido.OrderBy(loEle => loEle._Asiento).ThenBy(loEle => loEle._Orden).ToList();
            bool allOK = true;
            foreach (int numeroDeAsiento in numeroDeAsientos)
            {
                List<AsientoPredefinido.LineaAsientoPredefinido> lineasParaElAsiento
                    = lineasOrdenadas.Where(lolinea => lolinea._Asiento == numeroDeAsiento).ToList();

                if (lineasParaElAsiento.Any())
                {
                    bool loOk = false;
                    bool debeContenerInformacionDeFactura = this._DebeContenerInformacionDeFactura(lineasParaElAsiento);
                    // The invoice-generator route is taken only when the group needs invoice
                    // information and provisions are requested; otherwise the group is generated
                    // as a plain entry.
                    if (debeContenerInformacionDeFactura && _GenerarPrevisiones)
                    {
                        bool esCanditoFacturaCompra = _EsFacturaCompra(lineasParaElAsiento) && ContieneProveedor(lineasParaElAsiento);
                        bool esCandidoFacturaVenta = _EsFacturaVenta(lineasParaElAsiento) && ContieneCliente(lineasParaElAsiento);
                        bool esUnaPlantillaDeNominas = EsUnaPlantillaDeNominas(lineasParaElAsiento);

                        // Example: a group with a supplier VAT account and a supplier account is a
                        // purchase candidate. If it also has a worker account and a salary
                        // account, it counts as payroll and stays on the plain route.
                        bool esAsientoDeDeudas = (esCanditoFacturaCompra || esCandidoFacturaVenta) && !esUnaPlantillaDeNominas;

                        if (esAsientoDeDeudas)
                        {
                            // Purchase is decided by the presence of a supplier VAT account, even
                            // if the group also qualifies as a sale.
                            if (_EsFacturaCompra(lineasParaElAsiento))
                            {
                                loOk = GenerarAsientosConGeneradorFacturasCompra(lineasParaElAsiento);
                            }
                            else
                            {
                                // Without the invoice check no series may have been asked for, so
                                // sales fall back to the company default series. The value stays
                                // set for later groups.
                                if (!tlComprobarFactura && string.IsNullOrWhiteSpace(this._SerieFactura))
                                {
                                    this._SerieFactura = this._cSerieFacturaDefecto;
                                }
                                loOk = GenerarAsientosConGeneradorFacturasVenta(lineasParaElAsiento);
                            }
                        }
                        else
                        {
                            // Groups on this route skip EvaluarGeneracionNumeroFactura, so
                            // _generarNumeroFactura keeps whatever value the last evaluated group
                            // left.
                            loOk = GenerarAsientosPredefinidos(tlComprobarFactura, tlRequerirNumeroFactura, lineasParaElAsiento);
                        }
                    }
                    else
                    {
                        // Decides whether this group takes an automatic sales number before the
                        // plain generation reads the flag.
                        EvaluarGeneracionNumeroFactura(lineasParaElAsiento, debeContenerInformacionDeFactura);
                        loOk = GenerarAsientosPredefinidos(tlComprobarFactura, tlRequerirNumeroFactura, lineasParaElAsiento);
                    }

                    // Runs even when the group failed; with the resulting null entry the overload
                    // changes nothing.
                    RestablecerDefinicionesLineas(lineasParaElAsiento, _AsientoGenerado, this.dicNumFraAutomatico);
                    allOK = allOK && loOk;

                    // Each group is registered with the entry it produced, or with null, for the
                    // manager's run after the loop.
                    PostGenerationManager.AddOperacionEjecutada(lineasParaElAsiento, _AsientoGenerado);
                }
            }

            // Executed once after all groups, with the automatic invoice numbers collected during
            // the run.
            PostGenerationManager.Execute(this.dicNumFraAutomatico);

            return allOK;
        }

        /// <summary>
        /// Recomputes _generarNumeroFactura when the group needs invoice information or the flag is
        /// already true. Example: with series on, a group with a customer line marked not subject
        /// sets it true. A next group without invoice information enters because the flag was true,
        /// resets it and leaves it false. If neither condition holds, the flag stays false.
        /// </summary>
        private void EvaluarGeneracionNumeroFactura(List<AsientoPredefinido.LineaAsientoPredefinido> lineasDelAsiento, bool debeContenerInformacionFactura)
        {
            if ((debeContenerInformacionFactura) || _generarNumeroFactura)
            {
                _generarNumeroFactura = false;
                if (TrabajaConSeriesDeFactura)
                {
                    if (_EsFacturaVenta(lineasDelAsiento)
                        ||
                        lineasDelAsiento.Any(l => l._IvaNoSujeto.Equals(true)
                                                    && CONTABILIDAD._EsCliente(l._Cuenta)))
                    {
                        _generarNumeroFactura = true;
                    }
                }
            }
        }

        /// <summary>
        /// Overload that takes the generated entry. With a null entry, which a failed group
        /// produces, it returns without changing anything.
        /// </summary>
        internal static void RestablecerDefinicionesLineas(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineasParaElAsiento
                                    , IAsientos asiento
                                    , Dictionary<string, string> dicNumFraAutomatico)
        {
            if (asiento != null)
            {
                RestablecerDefinicionesLineas(lineasParaElAsiento, asiento._Lineas, dicNumFraAutomatico);
            }
        }

        /// <summary>
        /// Copies the template's texts onto the saved entry lines. First, each automatic-number
        /// literal in dicNumFraAutomatico is replaced in the group's template definitions and
        /// references by the number in brackets: a key K mapped to " 123 " becomes "[123]". These
        /// are the shared template line objects, so the change persists. Then each entry line is
        /// matched with a template line that has the same account.
        /// </summary>
        internal static void RestablecerDefinicionesLineas(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineasParaElAsiento
                            , IEnumerable<IAsientosLinea> lineasDelAsiento
                            , Dictionary<string, string> dicNumFraAutomatico)
        {


            if (dicNumFraAutomatico != null && dicNumFraAutomatico.Keys.Count > 0)
            {
                foreach (KeyValuePair<string, string> dkvp in dicNumFraAutomatico)
                {
                    foreach (AsientoPredefinido.LineaAsientoPredefinido loLinea in lineasParaElAsiento)
                    {
                        loLinea._Definicion = loLinea._Definicion.Replace(dkvp.Key, "[" + dkvp.Value.Trim() + "]");
                        loLinea._Referencia = loLinea._Referencia.Replace(dkvp.Key, "[" + dkvp.Value.Trim() + "]");
                    }
                }
            }

            if (lineasDelAsiento != null && lineasDelAsiento.Any())
            {
                List<AsientoPredefinido.LineaAsientoPredefinido> lineasRestantes = 
                    new List<AsientoPredefinido.LineaAsientoPredefinido>(lineasParaElAsiento);

                bool variablesReferenciaDeAsiento = lineasRestantes.Count(l => !string.IsNullOrWhiteSpace(l._Referencia)) > 0;

                foreach (var lineaAsiento in lineasDelAsiento)
                {
                    // Matching uses the account alone. Each matched template line is removed from
                    // lineasRestantes, so two entry lines with the same account pair with two
                    // different template lines.
                    List<AsientoPredefinido.LineaAsientoPredefinido> lineasConIgualCuenta = lineasRestantes.Where(lolinea => lolinea._Cuenta == lineaAsiento._Cuenta).ToList();
                    if (lineasConIgualCuenta.Any())
                    {
                        AsientoPredefinido.LineaAsientoPredefinido predefinido;

                        // With several candidates, the template line whose debit plus credit
                        // equals the entry line's amount wins, else the first one. Example:
                        // template lines on account A with 100 and 21, and an entry line of 21 on
                        // A, pick the 21 line.
                        if (lineasConIgualCuenta.Count > 1)
                        {
                            decimal importeLineaAsiento = lineaAsiento._Debe + lineaAsiento._Haber;
                            predefinido =
                                lineasConIgualCuenta.FirstOrDefault(x => x.GetImporteLinea().CompareTo(importeLineaAsiento) == 0)
                                    ?? lineasConIgualCuenta.First();
                        }
                        else
                        {
                            predefinido = lineasConIgualCuenta.First();
                        }

                        lineaAsiento._Definicion = predefinido._Definicion;
                        // The counterpart is copied only where the entry line has none and the
                        // template line has one.
                        if (string.IsNullOrWhiteSpace(lineaAsiento._ContrapartidaAsiento) && !string.IsNullOrWhiteSpace(predefinido._Cta))
                        {
                            lineaAsiento._ContrapartidaAsiento = predefinido._Cta;
                        }
                        // References are copied only if some template line of the group has a
                        // reference; otherwise the entry keeps the reference it was generated
                        // with.
                        if (variablesReferenciaDeAsiento)
                        {
                            lineaAsiento._Referencia = predefinido._Referencia;
                        }
                        // Each changed entry line is saved on its own.
                        lineaAsiento._Save();

                        lineasRestantes.Remove(predefinido);
                    }
                }
            }
        }

        #region Validaciones
        /// <summary>
        /// Subset of ValidacionesCorrectas that EjecutarPredefinido runs before any pending value
        /// is asked for. Every rule is checked, and each failure adds one line to the message.
        /// </summary>
        internal bool ValidacionesCriticasCorrectas(out string tcMensajeError)
        {
            bool lResultado = true;
            tcMensajeError = "";

            if (!TodasLasCuentasSinDebeHaberSimultaneo(_LineasAsientoPredefinido))
            {
                tcMensajeError += "Hay cuentas con importe en el debe y en el haber simultáneamente." + Environment.NewLine;
                lResultado = false;
            }

            if (!CantidadDeRegistrosDeRetencionValida(_lisLineasAsientoPredefinido))
            {
                tcMensajeError += "Se ha informado más de una retención por asiento." + Environment.NewLine;
                lResultado = false;
            }

            if (!TodasLasCuentasDeRetencionConTipoInformado(_lisLineasAsientoPredefinido))
            {
                tcMensajeError += "No se ha informado el tipo en las cuentas de retención." + Environment.NewLine;
                lResultado = false;
            }

            if (!TodasLasCuentasDeIvaConTipoInformado(_lisLineasAsientoPredefinido))
            {
                tcMensajeError += "No se ha informado el tipo en las cuentas de " + _cNombreImpuesto + "." + Environment.NewLine;
                lResultado = false;
            }

            if (!LineaMarcadaComoNoSujetaConTipoDeIvaInformado(_lisLineasAsientoPredefinido))
            {
                tcMensajeError += "No se ha informado el tipo de " + _cNombreImpuesto + " en la línea marcada como " + _cNombreImpuesto + " no sujeto." + Environment.NewLine;
                lResultado = false;
            }

            if (!TodasLasSecundariasDefinidasSegunPlan(_lisLineasAsientoPredefinido))
            {
                // The PrimerError method gives the text for the first failing line. If it returns
                // blank, a generic sentence with "códigos" or "niveles" is used instead.
                string textoMensaje = PrimerErrorSecundariasDefinidasSegunPlan(_lisLineasAsientoPredefinido);
                if (String.IsNullOrWhiteSpace(textoMensaje))
                {
                    string frase = _lPlanAnaliticoCompleto ? "códigos" : "niveles";
                    tcMensajeError += "Hay " + frase + " analíticos que no estan definidos en su correspondiente plan." + Environment.NewLine;
                }
                else
                {
                    tcMensajeError += textoMensaje + Environment.NewLine;
                }
                
                lResultado = false;
            }

            if (!TodasLasSecundariasCumplenAsignacionDePlanesPermitida(_lisLineasAsientoPredefinido))
            {
                string textoMensaje = PrimerErrorSecundariasCumplenAsignacionDePlanesPermitida(_lisLineasAsientoPredefinido);
                if (String.IsNullOrWhiteSpace(textoMensaje))
                {
                    string frase = _lPlanAnaliticoCompleto ? "códigos" : "niveles";
                    tcMensajeError += "Hay " + frase + " analíticos asignados en cuentas que no lo permiten." + Environment.NewLine;
                }
                else
                {
                    tcMensajeError += textoMensaje + Environment.NewLine;
                }
                
                lResultado = false;
            }

            return lResultado;
        }

        /// <summary>
        /// True unless analytic plans are in use and some line with plans fails
        /// ValidarFlagAsignarAnaliticaEnTodasLasCuentas. Lines without plans are skipped.
        /// </summary>
        private bool TodasLasSecundariasCumplenAsignacionDePlanesPermitida(BindingList<AsientoPredefinido.LineaAsientoPredefinido> lisLineasAsientoPredefinido)
        {
            bool lResultado = true;

            if (this.trabajaConPlanesAnaliticos)
            {
                List<AsientoPredefinido.LineaAsientoPredefinido> lisLineasConPlan = lisLineasAsientoPredefinido.Where(l => l._PlanesAnaliticos != null).ToList();
                if (lisLineasConPlan.Any())
                {
                    lResultado = lisLineasConPlan.All(l => l._PlanesAnaliticos.ValidarFlagAsignarAnaliticaEnTodasLasCuentas());
                }
            }

            return lResultado;
        }

        /// <summary>
        /// Returns the message for the first line that fails the same check, or blank when plans
        /// are off or no line has plans.
        /// </summary>
        private string PrimerErrorSecundariasCumplenAsignacionDePlanesPermitida(BindingList<AsientoPredefinido.LineaAsientoPredefinido> lisLineasAsientoPredefinido)
        {
            if (this.trabajaConPlanesAnaliticos)
            {
                List<AsientoPredefinido.LineaAsientoPredefinido> lisLineasConPlan = lisLineasAsientoPredefinido.Where(l => l._PlanesAnaliticos != null).ToList();
                if (lisLineasConPlan.Any())
                {
                    var lineaError = lisLineasConPlan.First(l => !l._PlanesAnaliticos.ValidarFlagAsignarAnaliticaEnTodasLasCuentas());
                    if (lineaError != null)
                    {
                        return "La cuenta " + lineaError._Cuenta + " tiene asignada información analítica.";
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Checks each line with plans through NivelesDefinidosCorrectos(false, false). Without
        /// analytic plans, or without lines that carry plans, it is true.
        /// </summary>
        private bool TodasLasSecundariasDefinidasSegunPlan(BindingList<AsientoPredefinido.LineaAsientoPredefinido> lisLineasAsientoPredefinido)
        {
            bool lResultado = true;

            if (this.trabajaConPlanesAnaliticos)
            {
                List<AsientoPredefinido.LineaAsientoPredefinido> lisLineasConPlan = lisLineasAsientoPredefinido.Where(l => l._PlanesAnaliticos != null).ToList();
                if (lisLineasConPlan.Any())
                {
                    lResultado = lisLineasConPlan.All(l => l._PlanesAnaliticos.NivelesDefinidosCorrectos(false, false));
                }
            }

            return lResultado;
        }

        /// <summary>
        /// Takes the first line that fails NivelesDefinidosCorrectos and returns its detailed text
        /// only if MensajePrimerNivelDefinidoIncorrecto provides one; otherwise it returns blank.
        /// </summary>
        private string PrimerErrorSecundariasDefinidasSegunPlan(BindingList<AsientoPredefinido.LineaAsientoPredefinido> lisLineasAsientoPredefinido)
        {
            if (this.trabajaConPlanesAnaliticos)
            {
                List<AsientoPredefinido.LineaAsientoPredefinido> lisLineasConPlan = lisLineasAsientoPredefinido.Where(l => l._PlanesAnaliticos != null).ToList();
                if (lisLineasConPlan.Any())
                {
                    string textoMensaje;
                    var lineaError = lisLineasConPlan.First(l => !l._PlanesAnaliticos.NivelesDefinidosCorrectos(false, false));
                    if (lineaError._PlanesAnaliticos.MensajePrimerNivelDefinidoIncorrecto(out textoMensaje))
                    {
                        return textoMensaje;
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Every line with plans must pass
        /// SecundariasSinNivel2InformadoDesinformadoSimultaneamente. Its message output is
        /// discarded here and fetched again by the PrimerError method.
        /// </summary>
        private bool TodasLasSecundariasSinNivel2InfomadoNivel2VacioSimultaneo(BindingList<AsientoPredefinido.LineaAsientoPredefinido> lisLineasAsientoPredefinido)
        {
            bool lResultado = true;

            if (this.trabajaConPlanesAnaliticos)
            {
                List<AsientoPredefinido.LineaAsientoPredefinido> lisLineasConPlan = lisLineasAsientoPredefinido.Where(l => l._PlanesAnaliticos != null).ToList();
                if (lisLineasConPlan.Any())
                {
                    lResultado = lisLineasConPlan.All(l =>
                    {
                        string lineaError;
                        return l._PlanesAnaliticos.SecundariasSinNivel2InformadoDesinformadoSimultaneamente(out lineaError); 
                    });
                }
            }

            return lResultado;
        }

        /// <summary>
        /// Calls the check a second time on the first failing line to get its message, and prefixes
        /// the line's account: "Detalle analítico de la cuenta A: ...".
        /// </summary>
        private string PrimerErrorSecundariasSinNivel2InfomadoNivel2VacioSimultaneo(BindingList<AsientoPredefinido.LineaAsientoPredefinido> lisLineasAsientoPredefinido)
        {
            if (this.trabajaConPlanesAnaliticos)
            {
                List<AsientoPredefinido.LineaAsientoPredefinido> lisLineasConPlan = lisLineasAsientoPredefinido.Where(l => l._PlanesAnaliticos != null).ToList();
                if (lisLineasConPlan.Any())
                {
                    var lineaError = lisLineasConPlan.First(l =>
                    {
                        string errorMensaje;
                        return !l._PlanesAnaliticos.SecundariasSinNivel2InformadoDesinformadoSimultaneamente(out errorMensaje);
                    });
                    if (lineaError != null)
                    {
                        string textoMensaje;
                        lineaError._PlanesAnaliticos.SecundariasSinNivel2InformadoDesinformadoSimultaneamente(out textoMensaje);
                        textoMensaje = "Detalle analítico de la cuenta " + lineaError._Cuenta + ": " + textoMensaje;

                        return textoMensaje;
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Stops calling ValidarImportes after the first line that fails, because &amp;&amp;
        /// short-circuits. True when analytic plans are off.
        /// </summary>
        internal bool ImportesDeAnaliticaCorrectos()
        {
            bool lResultado = true;

            if (this.trabajaConPlanesAnaliticos)
            {

                foreach (AsientoPredefinido.LineaAsientoPredefinido l in this._LineasAsientoPredefinido)
                {
                    lResultado = lResultado && l._PlanesAnaliticos.ValidarImportes();
                }
            }

            return lResultado;
        }


        /// <summary>
        /// Full validation before generation. Every rule runs and each failing one adds a line to
        /// tcMensajeError, so all problems are reported at once. The result is false if any rule
        /// failed.
        /// </summary>
        internal bool ValidacionesCorrectas(out string tcMensajeError)
        {
            bool lResultado = true;
            tcMensajeError = "";

            // Accounts must have exactly _nLongCuenta characters after TrimEnd; longer accounts
            // fail as well.
            if (!TodasLasCuentasInformadas(_LineasAsientoPredefinido))
            {
                tcMensajeError += "Una o más líneas tienen un código de cuenta de longitud inferior a " + _nLongCuenta.ToString() + " dígitos." + Environment.NewLine;
                lResultado = false;
            }

            if (!TodasLasDefinicionesInformadas(_LineasAsientoPredefinido))
            {
                tcMensajeError += "Una o más líneas tienen la definición sin informar." + Environment.NewLine;
                lResultado = false;
            }

            if (!TodasLasCuentasAsignacionInformadas(_LineasAsientoPredefinido))
            {
                tcMensajeError += "Hay líneas con la contrapartida sin informar." + Environment.NewLine;
                lResultado = false;
            }

            if (!TodasLasCuentasDeIvaConImporteTienenBase())
            {
                tcMensajeError += "Hay cuentas de " + _cNombreImpuesto + " con importe pero sin base imponible." + Environment.NewLine;
                lResultado = false;
            }

            if (!TodasLasCuentasDeRetencionConImporteTienenBase())
            {
                tcMensajeError += "Hay cuentas de retención con importe pero sin base imponible." + Environment.NewLine;
                lResultado = false;
            }

            if (!TodasLasVariablesInformadas())
            {
                tcMensajeError += "Hay variables que no han sido informadas." + Environment.NewLine;
                lResultado = false;
            }

            if (!TodasLasCuentasSinDebeHaberSimultaneo(_LineasAsientoPredefinido))
            {
                tcMensajeError += "Hay cuentas con importe en el debe y en el haber simultáneamente." + Environment.NewLine;
                lResultado = false;
            }

            // Debit, credit and base must each have no more decimal places than _oMascaraImport
            // allows.
            if (!CantidadDeDecimalesCorrecta(_LineasAsientoPredefinido, this._oMascaraImport))
            {
                tcMensajeError += "Hay importes con más decimales de los permitidos por su moneda." + Environment.NewLine;
                lResultado = false;
            }

            if (!CantidadDeRegistrosDeRetencionValida(_lisLineasAsientoPredefinido))
            {
                tcMensajeError += "Se ha informado más de una retención por asiento." + Environment.NewLine;
                lResultado = false;
            }

            if (!TodasLasCuentasDeRetencionConTipoInformado(_lisLineasAsientoPredefinido))
            {
                tcMensajeError += "No se ha informado el tipo en las cuentas de retención." + Environment.NewLine;
                lResultado = false;
            }

            if (!TodasLasCuentasDeIvaConTipoInformado(_lisLineasAsientoPredefinido))
            {
                tcMensajeError += "No se ha informado el tipo en las cuentas de " + _cNombreImpuesto + "." + Environment.NewLine;
                lResultado = false;
            }

            if (!LineaMarcadaComoNoSujetaConTipoDeIvaInformado(_lisLineasAsientoPredefinido))
            {
                tcMensajeError += "No se ha informado el tipo de " + _cNombreImpuesto + " en la línea marcada como " + _cNombreImpuesto + " no sujeto." + Environment.NewLine;
                lResultado = false;
            }

            // More than one invoice per entry is rejected; EsUnaPlantillaMultifactura explains how
            // purchase templates with provisions also compare counterparts.
            if (EsUnaPlantillaMultifactura(_lisLineasAsientoPredefinido))
            {
                tcMensajeError += "Se ha informado más de una factura por asiento." + Environment.NewLine;
                lResultado = false;
            }

            // Checked only when collection or payment is requested.
            if (_ContabilizarCobro && !PuedoResolverElBanco(_lisLineasAsientoPredefinido))
            {
                tcMensajeError += "La opción de 'Contabilizar cobro/pago' no podrá resolver el banco a utilizar. Desmarque la opción o bien configure un valor por defecto." + Environment.NewLine;
                lResultado = false;
            }

            if (ContienMultiplesLineasDeCuadrePorAsiento(_lisLineasAsientoPredefinido))
            {
                tcMensajeError += "Se ha informado más de una línea de cuadre por asiento." + Environment.NewLine;
                lResultado = false;
            }

            if (LaLineaDeCuadreContieneDatosIncorrectos(_lisLineasAsientoPredefinido))
            {
                tcMensajeError += "La línea marcada para cuadre de asiento contiene valores inválidos." + Environment.NewLine +
                                 "No debe contener importes debe o haber. ";
                lResultado = false;
            }

            if (SerieFacturaSinSerieConOpcionesNoCompatibles(_lisLineasAsientoPredefinido))
            {
                tcMensajeError += "Está activado trabajar con series de factura y se ha elegido no informar la serie. " + 
                    "Esta elección requiere también que se informe manualmente el número de factura a utilizar. " + Environment.NewLine;
                lResultado = false;
            }

            string textoMensaje;
            // The split check runs only with analytic plans, and its message lists each wrong line
            // with its expected amount.
            if (this.trabajaConPlanesAnaliticos && !RepartoImporteSecundariasCorrecto(_lisLineasAsientoPredefinido, out textoMensaje))
            {
                string frase = this._lPlanAnaliticoCompleto ? "códigos" : "niveles"; 
                tcMensajeError += "El reparto de importe de los " + frase + " analíticos no es correcto" + Environment.NewLine +
                                  textoMensaje + Environment.NewLine;
                lResultado = false;
            }

            if (!TodasLasSecundariasDefinidasSegunPlan(_lisLineasAsientoPredefinido))
            {
                 string textoError = PrimerErrorSecundariasDefinidasSegunPlan(_lisLineasAsientoPredefinido);
                if (String.IsNullOrWhiteSpace(textoError))
                {
                    string frase = this._lPlanAnaliticoCompleto ? "códigos" : "niveles"; 
                    tcMensajeError += "Hay " + frase + " analíticos que no estan definidos en su correspondiente plan." + Environment.NewLine;
                }
                else
                {
                    tcMensajeError += textoError + Environment.NewLine;
                }
                
                lResultado = false;
            }

            if (!TodasLasSecundariasSinNivel2InfomadoNivel2VacioSimultaneo(_lisLineasAsientoPredefinido))
            {
                string textoError = PrimerErrorSecundariasSinNivel2InfomadoNivel2VacioSimultaneo(_lisLineasAsientoPredefinido);
                if (String.IsNullOrWhiteSpace(textoError))
                {
                    string frase = this._lPlanAnaliticoCompleto ? "códigos" : "niveles";
                    tcMensajeError += "Hay " + frase + " analíticos que no cumplen con las reglas del plan sobre desglose." + Environment.NewLine;
                }
                else
                {
                    tcMensajeError += textoError + Environment.NewLine;
                }

                lResultado = false;
            }

            if (!TodasLasSecundariasCumplenAsignacionDePlanesPermitida(_lisLineasAsientoPredefinido))
            {
                string textoError = PrimerErrorSecundariasCumplenAsignacionDePlanesPermitida(_lisLineasAsientoPredefinido);
                if (String.IsNullOrWhiteSpace(textoError))
                {
                    string frase = this._lPlanAnaliticoCompleto ? "códigos" : "niveles";
                    tcMensajeError += "Hay " + frase + " analíticos asignados en cuentas que no lo permiten." + Environment.NewLine;
                }
                else
                {
                    tcMensajeError += textoError + Environment.NewLine;
                }

                lResultado = false;
            }

            string mensajeError;
            // _Fecha_FueraEjercicio returns true when the date falls outside the active year. The
            // entry date is checked with 0 as fourth argument; the invoice date, only when given,
            // is checked with 1.
            if (FUNCTIONS._Fecha_FueraEjercicio(_Fecha, false, false, 0, out mensajeError))
            {
                tcMensajeError += "La fecha del asiento no se corresponde al ejercicio activo." + Environment.NewLine;
                lResultado = false;
            }
            if (_FechaFactura != null)
            {
                if (FUNCTIONS._Fecha_FueraEjercicio((DateTime)_FechaFactura, false, false, 1, out mensajeError))
                {
                    tcMensajeError += "La fecha de factura no se corresponde al ejercicio activo." + Environment.NewLine;
                    lResultado = false;
                }
            }

            return lResultado;
        }

        /// <summary>
        /// Enumerating the stack starts at the newest entry, so reversing the list gives generation
        /// order, nulls for failed groups included.
        /// </summary>
        internal IEnumerable<IAsientos> AsientosGenerados()
        {
            List<IAsientos> lista = _oAsientoGenerados.ToList();
            lista.Reverse();
            return lista;
        }

        /// <summary>
        /// Fills balancing lines before generation. It runs only if some line is a balancing line
        /// and some entry is unbalanced. For each entry it either drops an unneeded balancing line
        /// or writes the missing amount; for VAT or withholding accounts it also sets their type
        /// and base. It returns false with a message when a base cannot be derived.
        /// </summary>
        private bool PreProcesarAsiento(out string errorMessage)
        {
            errorMessage = "";
            if (ContieneLineaDeCuadre(_lisLineasAsientoPredefinido) && !NoHayDescuadreDebeHaber())
            {
                // Each entry number is processed; entries without a balancing line are left as
                // they are.
                List<int> numeroDeAsientosParaProcesar = _LineasAsientoPredefinido.Select(linea => linea._Asiento).Distinct().ToList();

                foreach (int numeroAsiento in numeroDeAsientosParaProcesar)
                {
                    IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineasParaElAsiento = GetLineasPorAsiento(numeroAsiento);
                    AsientoPredefinido.LineaAsientoPredefinido lineaCuadre = lineasParaElAsiento.Where(lolinea => lolinea._Cuadre.Equals(true)).FirstOrDefault();
                    if (lineaCuadre != null)
                    {
                        // tieneOtrasCuentas is true when the balancing account is not a VAT
                        // account, and tieneRetenciones when it is not a withholding account. Both
                        // true means an ordinary account, which needs no tax base.
                        var tieneOtrasCuentas = AsientoPredefinido.NoEsCuentaDeIVA(lineaCuadre._Cuenta);
                        var tieneRetenciones = AsientoPredefinido.NoEsCuentaDeRetencion(lineaCuadre._Cuenta);
                        var solicitarBase = tieneOtrasCuentas && tieneRetenciones;

                        // A balanced entry whose balancing line is an ordinary account no longer
                        // needs it, so the line is removed from the bound list. A balanced entry
                        // with a tax balancing line goes on with amount 0, which the base
                        // calculations reject unless a base was typed.
                        if (NoHayDescuadreDebeHaber(lineasParaElAsiento) && solicitarBase)
                        {
                            _LineasAsientoPredefinido.Remove(lineaCuadre);
                        }
                        else
                        {
                            if (lineasParaElAsiento.Any())
                            {
                                var primeraLinea = lineasParaElAsiento.First();
                                decimal totalDebe = primeraLinea._DeTextoADecimal(TotalDebe(lineasParaElAsiento));
                                decimal totalHaber = primeraLinea._DeTextoADecimal(TotalHaber(lineasParaElAsiento));
                                // Worked example: debit 121 and credit 100 give descuadre 21, so
                                // the balancing line gets 21 in the credit column. Debit 100 and
                                // credit 121 give -21, so it gets 21 in the debit column. If
                                // either total is negative, the amount written is negated.
                                decimal descuadre = Math.Abs(totalDebe) - Math.Abs(totalHaber);
                                decimal multiplicador = (totalDebe < 0 || totalHaber < 0) ? -1 : 1;

                                var importeLinea = multiplicador * Math.Abs(descuadre);
                                // Formatted with the total mask so the line holds text, like every
                                // other amount.
                                string importeTexto = importeLinea.ToString(this._oMascaraImport._Mascara_Net);

                                if (!solicitarBase)
                                {
                                    // Here the account is a VAT or withholding account.
                                    // tieneRetenciones true means it is not a withholding account,
                                    // so it is a VAT account and the VAT base is computed;
                                    // otherwise the withholding base is taken from the group.
                                    if (tieneRetenciones)
                                    {
                                        string errorIva;
                                        if (!CalcularLineaDeCuadreDeIva(ref lineaCuadre, multiplicador * Math.Abs(descuadre), out errorIva))
                                        {
                                            errorMessage = errorIva;
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        string errorRetencion;
                                        if (!CalcularLineaDeCuadreDeRetencion(ref lineaCuadre, lineasParaElAsiento, multiplicador * Math.Abs(descuadre), out errorRetencion))
                                        {
                                            errorMessage = errorRetencion;
                                            return false;
                                        }
                                    }
                                }

                                // A zero descuadre writes the zero amount into the debit column.
                                if (descuadre > 0)
                                {
                                    lineaCuadre._Haber = importeTexto;
                                }
                                else
                                {
                                    lineaCuadre._Debe = importeTexto;
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Completes a VAT balancing line. Without a VAT type, the type is looked up by account and
        /// must be unique; with one, the typed code is used. Without a base, the base is amount ×
        /// 100 / percentage, using the surcharge percentage for surcharge accounts. Example: 21 at
        /// 21 % gives 100, and 5.20 at 5.2 % gives 100. A zero amount or a zero percentage returns
        /// an error asking for a manual base.
        /// </summary>
        private bool CalcularLineaDeCuadreDeIva(ref AsientoPredefinido.LineaAsientoPredefinido lineaDeCuadre, decimal importeLinea, out string errorMessage)
        {
            errorMessage = string.Empty;
            bool cuentaSinTipoRetencion = string.IsNullOrWhiteSpace(lineaDeCuadre._Tipo_Iva);
            bool cuentaRetencionSinBase = string.IsNullOrWhiteSpace(lineaDeCuadre._BaseImp);

            TipoIVA tipoIva = null;
            if (cuentaSinTipoRetencion)
            {
                IEnumerable<TipoIVA> resultado = BuscarTipoIvaPorCuenta(lineaDeCuadre._Cuenta);
                if (resultado == null || !resultado.Any())
                {
                    errorMessage = "La cuenta " + lineaDeCuadre._Cuenta + " no esta asignada a ningún tipo de " + this._cNombreImpuesto + " y no es válida para esta operación.";
                    return false;
                }

                if (resultado.Count() > 1)
                {
                    errorMessage = "Dado que la cuenta " + lineaDeCuadre._Cuenta + " esta asignada en varios tipos de " + this._cNombreImpuesto + " debe especificar cual se debe utilizar.";
                    return false;
                }
                else
                {
                    tipoIva = resultado.First();
                    lineaDeCuadre._Tipo_Iva = tipoIva._Codigo;
                }
            }
            else
            {
                tipoIva = new TipoIVA() { _Codigo = lineaDeCuadre._Tipo_Iva };
            }

            if (cuentaRetencionSinBase)
            {
                if (importeLinea.Equals(0))
                {
                    errorMessage = "Para poder usar una línea de cuadre cuyo importe es 0 la base se debe informar manualmente.";
                    return false;
                }

                tipoIva._Load();
                var tipoCuenta = CONTABILIDAD._Tipo_Cuenta(lineaDeCuadre._Cuenta);
                var porcentajeAplicar = tipoCuenta == eTipoCuenta.RecargoRepercutido || tipoCuenta == eTipoCuenta.RecargoSoportado  
                                            ? tipoIva._Recargo 
                                            : tipoIva._IVA;
                
                if (porcentajeAplicar.Equals(0))
                {
                    errorMessage = "Para poder usar una línea de cuadre cuyo porcentaje de " + this._cNombreImpuesto + " es 0 la base se debe informar manualmente.";
                    return false;
                }

                var baseImponible = importeLinea * 100 / porcentajeAplicar;
                lineaDeCuadre._BaseImp = baseImponible.ToString(this._oMascaraImport._Mascara_Net);
            }
            return true;
        }

        /// <summary>
        /// Returns the VAT type codes whose cta_iv_sop, cta_iv_rep, cta_re_sop or cta_re_rep column
        /// matches the account, read from the GESTION database. Quotes in the account are doubled
        /// before being placed in the SQL text. A blank account, a failed query or no rows give an
        /// empty list. Codes are trimmed at the end.
        /// </summary>
        private IEnumerable<TipoIVA> BuscarTipoIvaPorCuenta(string cuenta)
        {
            List<TipoIVA> lis = new List<TipoIVA>();
            if (!string.IsNullOrWhiteSpace(cuenta))
            {
                DataTable loDtTmp = new DataTable();

                string cuentaSql = cuenta.Replace("'", "''");
                FUNCTIONS._TipoIVA _TablaIva = new FUNCTIONS._TipoIVA();
                string lcSql = "SELECT codigo" +
                                " FROM " + DB.SQLDatabase("GESTION", _TablaIva._Table) +
                                " WHERE" +
                                " cta_iv_sop = '" + cuentaSql + "' OR cta_iv_rep = '" + cuentaSql + "'" +
                                " OR cta_re_sop = '" + cuentaSql + "' OR cta_re_rep = '" + cuentaSql + "' ";
                if (DB.SQLExec(lcSql, ref loDtTmp) && loDtTmp.Rows.Count > 0)
                {
                    foreach (DataRow loDrTmp in loDtTmp.Rows)
                    {
                        string clave = Convert.ToString(loDrTmp["codigo"]).TrimEnd();
                        TipoIVA elemento = new TipoIVA()
                        {
                            _Codigo = clave
                        };

                        lis.Add(elemento);
                    }
                }
            }

            return lis;
        }

        /// <summary>
        /// Completes a withholding balancing line. The type comes from the line or from a unique
        /// TipoRetencion.BuscarPorCuenta match. When no base is given, the amount and the type's
        /// percentage must be non-zero. The base is then copied from the single line of the group
        /// that has a VAT type or is a surcharge account; zero or several such lines return an
        /// error asking for the base.
        /// </summary>
        private bool CalcularLineaDeCuadreDeRetencion(ref AsientoPredefinido.LineaAsientoPredefinido lineaDeCuadre, IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineasParaElAsiento, decimal importeLinea, out string errorMessage)
        {
            errorMessage = string.Empty;
            bool cuentaSinTipoRetencion = string.IsNullOrWhiteSpace(lineaDeCuadre._Tipo_Ret);
            bool cuentaRetencionSinBase = string.IsNullOrWhiteSpace(lineaDeCuadre._BaseImp);

            TipoRetencion tipoRetencion = null;
            if (cuentaSinTipoRetencion)
            {
                IEnumerable<TipoRetencion> resultTipoRetencion = TipoRetencion.BuscarPorCuenta(lineaDeCuadre._Cuenta);
                if (resultTipoRetencion == null || !resultTipoRetencion.Any())
                {
                    errorMessage = "La cuenta " + lineaDeCuadre._Cuenta + " no esta asignada a ningún tipo de retención y no es válida para esta operación.";
                    return false;
                }

                if (resultTipoRetencion.Count() > 1)
                {
                    errorMessage = "Dado que la cuenta " + lineaDeCuadre._Cuenta + " esta asignada en varios tipos de retención debe especificar cual se debe utilizar.";
                    return false;
                }
                else
                {
                    tipoRetencion = resultTipoRetencion.First();
                    lineaDeCuadre._Tipo_Ret = tipoRetencion._Codigo;
                }
            }
            else
            {
                tipoRetencion = new TipoRetencion(lineaDeCuadre._Tipo_Ret);
            }

            if (cuentaRetencionSinBase)
            {
                if (importeLinea.Equals(decimal.Zero))
                {
                    errorMessage = "Para poder usar una línea de cuadre cuyo importe es 0 la base se debe informar manualmente.";
                    return false;
                }

                tipoRetencion._Load();
                var porcentajeRetencionAplicar = tipoRetencion._Retencion;
                if (porcentajeRetencionAplicar.Equals(decimal.Zero))
                {
                    errorMessage = "Para poder usar una línea de cuadre cuyo porcentaje de retención es 0 la base se debe informar manualmente.";
                    return false;
                }

                List<AsientoPredefinido.LineaAsientoPredefinido> lineasConIva =
                    lineasParaElAsiento.Where(lolinea => !string.IsNullOrWhiteSpace(lolinea._Tipo_Iva) ||
                                                            CONTABILIDAD._EsCuentaRecargoIva(lolinea._Cuenta)).ToList();
                if (lineasConIva != null && lineasConIva.Count == 1)
                {
                    lineaDeCuadre._BaseImp = lineasConIva.First()._BaseImp;
                }
                else
                {
                    errorMessage = "No se puede determinar la base imponible para la línea de cuadre, por favor informela antes de continuar.";
                    return false;
                }
            }

            return true;

        }

        /// <summary>
        /// Lazy: the filter runs over the live bound list each time the result is enumerated, so it
        /// reflects removals made in between.
        /// </summary>
        private IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> GetLineasPorAsiento(int numeroAsiento)
        {
            IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lista = _LineasAsientoPredefinido.Where(lolinea => lolinea._Asiento == numeroAsiento);
            foreach (AsientoPredefinido.LineaAsientoPredefinido loLinea in lista)
            {
                yield return loLinea;
            }
        }
        #endregion
        #endregion

        #region IDualShowMode
        /// <summary>
        /// Shows the form that asks for all pending values, and returns true only when that form
        /// closes with OK.
        /// </summary>
        internal bool _SolicitarVariables(bool tlIncluirInfoFactura = false)
        {
            frmAsientosPredefinidosSolicitarTodo frmVariables = new frmAsientosPredefinidosSolicitarTodo(this);
            frmVariables._ShowDialog();
            if (DialogResult.OK == frmVariables.DialogResult)
            {
                return true;
            }

            return false;
        }

        #endregion

        internal AsientoPredefinido GetAsientoPredefinido()
        {
            return this._oAsientoPredef;
        }

        /// <summary>
        /// A template counts as concatenated when its _Concatenar text is non-blank. The result is
        /// false when no template is loaded.
        /// </summary>
        internal bool TienePredefinidoConcatenado()
        {
            bool lResultado = false;

            if (this._oAsientoPredef != null)
            {
                lResultado = !String.IsNullOrWhiteSpace(this._oAsientoPredef._Concatenar);
            }

            return lResultado;
        }

        internal string GetPredefinidoConcatenado()
        {
            string lcResultado = "";

            if (this._oAsientoPredef != null)
            {
                lcResultado = _oAsientoPredef._Concatenar;
            }

            return lcResultado;
        }

        /// <summary>
        /// Returns null for a blank or missing code. Otherwise it loads the template through the
        /// _Codigo initializer and runs EjecutarPredefinido. This overload does not set _Fecha.
        /// </summary>
        public static IAsientos _CargarPredefinidoEnAsiento(string tcCodigoPredefinido)
        {
            if (
                String.IsNullOrWhiteSpace(tcCodigoPredefinido) 
                || 
                !ewMante._ExisteRegistro<AsientoPredefinido>(tcCodigoPredefinido)
               )
            {
                return null;
            }

            return AsientosPredefinidosGenerador.EjecutarPredefinido(
                new AsientosPredefinidosGenerador()
                {
                    _Codigo = tcCodigoPredefinido
                }
            );
        }

        /// <summary>
        /// Same as the previous overload, but the entry date is also set, after the code has loaded
        /// the template.
        /// </summary>
        public static IAsientos _CargarPredefinidoEnAsiento(string tcCodigoPredefinido, DateTime tdFecha)
        {
            if (
                String.IsNullOrWhiteSpace(tcCodigoPredefinido) 
                || 
                !ewMante._ExisteRegistro<AsientoPredefinido>(tcCodigoPredefinido)
               )
            {
                return null;
            }

            return AsientosPredefinidosGenerador.EjecutarPredefinido(
                new AsientosPredefinidosGenerador()
                {
                    _Codigo = tcCodigoPredefinido
                    ,
                    _Fecha = tdFecha
                }
            ); 
        }


        /// <summary>
        /// Interactive run: critical checks, the dialog for pending values, the series check, then
        /// generation. On failure the error is shown; if the template needed an invoice, variables
        /// or accounts before the dialog, the user may reopen the generator form, and an OK result
        /// returns the entry generated there. Any other outcome returns null.
        /// </summary>
        private static IAsientos EjecutarPredefinido(AsientosPredefinidosGenerador predefinido)
        {
            string errorMensaje;
            if (!predefinido.ValidacionesCriticasCorrectas(out errorMensaje))
            {
                errorMensaje = "El predefinido seleccionado no es apto para esta operación, se ha detectado que: " + Environment.NewLine + Environment.NewLine + errorMensaje;
                brinoria.functions.FUNCTIONS._MessageBox(errorMensaje);
                return null;
            }

            // These three values are taken before the dialog, so they describe the template as
            // stored, not what the user filled in afterwards.
            bool requiereFactura = predefinido.NecesitoQueElUsuarioMeInformeLaFactura();
            bool requiresVariables = !predefinido.TodasLasVariablesInformadas();
            bool faltanCuentas = !predefinido.TodasLasCuentasInformadas(predefinido._LineasAsientoPredefinido);

            const bool completarInfoFacturaParaCompra = true;
            // When the user is not asked for an invoice but the template needs invoice
            // information, a non-purchase gets the default series, and every such case gets today
            // as invoice date before the dialog shows them.
            if (!requiereFactura && predefinido._DebeContenerInformacionDeFactura() && completarInfoFacturaParaCompra)
            {
                if (!predefinido._EsFacturaCompra())
                {
                    predefinido._SerieFactura = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_letra"));
                }

                predefinido._FechaFactura = DateTime.Today;
            }

            const bool requierePantallaPreviaGeneracion = true;
            if (!predefinido._SolicitarVariables(requierePantallaPreviaGeneracion))
            {
                return null;
            }

            if (predefinido.SerieFacturaSinSerieConOpcionesNoCompatibles(predefinido._LineasAsientoPredefinido))
            {
                brinoria.functions.FUNCTIONS._MessageBox(
                    "No se puede generar el asiento. " + Environment.NewLine + Environment.NewLine +
                    "Está activado trabajar con series de factura y se ha elegido no informar la serie. Esta elección requiere también que se informe manualmente el número de factura a utilizar. "
                );

                return null;
            }

            const bool comprobarFactura = true;
            // On success the result is the last entry pushed, so for a template with several
            // entries only the last group's entry is returned.
            if (predefinido._GenerarAsientos(comprobarFactura))
            {
                return predefinido._AsientoGenerado;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(predefinido._Error_Message))
                {
                    brinoria.functions.FUNCTIONS._MessageBox(predefinido._Error_Message);
                }

                bool loPartPared = (requiereFactura || requiresVariables || faltanCuentas);
                if (loPartPared && brinoria.functions.FUNCTIONS._MessageBox("La generación no ha sido posible. " + Environment.NewLine + " ¿Desea revisar los valores utilizados?", "Asientos predefinidos", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Tells the reopened form which path opened it; _ShowDialog resets the flag
                    // afterwards.
                    llamadaDesdeFormularioDeAsientos = true;
                    if (predefinido._ShowDialog())
                    {
                        return predefinido._AsientoGenerado;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sends a sales invoice group to CONTABILIDAD._GenerarFacturaVenta. The parameters come
        /// from the template lines and are completed with generator state: due-date presentation,
        /// bank collection, invoice number and series, and invoice and entry dates. A true result
        /// from the generator counts as success: the entry is stored, its automatic number recorded
        /// and the analytic data copied. A false result records the failure. The method returns
        /// that same value.
        /// </summary>
        private bool GenerarAsientosConGeneradorFacturasVenta(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineasParaElAsiento)
        {
            bool hayErrores = false;
            ParamGenFactVenta parametros = _oAsientoPredef.ToParamGenFactVenta(lineasParaElAsiento);
            if (parametros == null)
            {
                // A null parameter set pushes a null result, so the group still occupies a slot in
                // the stack.
                _AsientoGenerado = null;
                return false;
            }

            parametros._PresentarVencimientos = !_Automatico;

            if (_ContabilizarCobro)
            {
                parametros._ContabilizarCobro = _ContabilizarCobro;
                var lineaBanco = this.ObtenerPrimeraLineaDeBanco(lineasParaElAsiento);
                // The bank account is the first bank line of the group, or blank when there is
                // none.
                parametros._CuentaBancoCobro = lineaBanco != null ? lineaBanco._Cuenta : "";
                parametros._PresentarFechaBancoCobro = !_Automatico;
            }

            // May replace _Factura from the group's _Relacion. It returns the automatic-number
            // literal, if any, which is recorded after generation.
            string literalAutomatico = TratarValoresCampoFactura(lineasParaElAsiento);
            if (!string.IsNullOrWhiteSpace(this._Factura))
            {
                if (TrabajaConSeriesDeFactura)
                {
                    // With series on, a number shorter than 10 characters after trimming is passed
                    // through VariableDeFacturaVentaEnAsientoPredefinido together with the series,
                    // and its _Valor replaces _Factura. Longer texts are used as they are.
                    if (!string.IsNullOrWhiteSpace(this._SerieFactura) && this._Factura.Trim().Length < 10)
                    {

                        VariableDeFacturaVentaEnAsientoPredefinido vt = new VariableDeFacturaVentaEnAsientoPredefinido("VariableVirtual", this._Factura, this._SerieFactura);
                        this._Factura = vt._Valor;
                    }
                    parametros._SerieFra = this._SerieFactura;
                }
                parametros._Factura = this._Factura;
            }
            else
            {
                // With no number, only the series goes to the generator.
                parametros._SerieFra = this._SerieFactura;
            }

            if (_FechaFactura != null)
            {
                parametros._FechaFactura = (DateTime)_FechaFactura;

            }

            parametros._FechaAsiento = _Fecha;

            if (parametros != null)
            {
                // hayErrores holds the generator's result; the code below treats true as success.
                hayErrores = CONTABILIDAD._GenerarFacturaVenta(parametros);
            }

            if (!hayErrores)
            {
                FinalizarConGeneracionFallida(lineasParaElAsiento);
            }
            else
            {
                _AsientoGenerado = parametros._AsientoGenerado;
                TratarValoresCampoFacturaPostGeneracion(literalAutomatico, _AsientoGenerado);
                TratamientoDePlanesAnaliticos(parametros._AsientoGenerado, lineasParaElAsiento);
            }
            return hayErrores;
        }

        /// <summary>
        /// Copies analytic data from template lines onto the saved entry lines. Lines are matched
        /// by account and, among equal accounts, by amount, exactly as in
        /// RestablecerDefinicionesLineas. Each matched entry line is saved.
        /// </summary>
        private void TratamientoDePlanesAnaliticos(IAsientos asiento, IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineasParaElAsiento)
        {
            if (asiento != null && asiento._Lineas.Any() && lineasParaElAsiento.Any())
            {
                BindingList<IAsientosLinea> lineasDelAsiento = asiento._Lineas;
                List<AsientoPredefinido.LineaAsientoPredefinido> lineasRestantes = new List<AsientoPredefinido.LineaAsientoPredefinido>(lineasParaElAsiento);

                foreach (var lineaAsiento in lineasDelAsiento)
                {

                    List<AsientoPredefinido.LineaAsientoPredefinido> lineasConIgualCuenta = lineasRestantes.Where(lolinea => lolinea._Cuenta == lineaAsiento._Cuenta).ToList();
                    if (lineasConIgualCuenta.Any())
                    {
                        AsientoPredefinido.LineaAsientoPredefinido predefinido;
                        if (lineasConIgualCuenta.Count > 1)
                        {
                            decimal importeLineaAsiento = lineaAsiento._Debe + lineaAsiento._Haber;
                            predefinido = lineasConIgualCuenta.FirstOrDefault(x => x.GetImporteLinea().CompareTo(importeLineaAsiento) == 0) ?? lineasConIgualCuenta.First();
                        }
                        else
                        {
                            predefinido = lineasConIgualCuenta.First();
                        }

                        predefinido._PlanesAnaliticos._ToAsientoAnalitica(lineaAsiento);

                        lineaAsiento._Save();

                        lineasRestantes.Remove(predefinido);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first line whose account CONTABILIDAD._EsBanco accepts, or null.
        /// </summary>
        private AsientoPredefinido.LineaAsientoPredefinido ObtenerPrimeraLineaDeBanco(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineasParaElAsiento)
        {
            return lineasParaElAsiento.FirstOrDefault(linea => CONTABILIDAD._EsBanco(linea._Cuenta).Equals(true));
        }

        /// <summary>
        /// Records a failed invoice generation. It pushes null and clears _Factura so the next
        /// group does not reuse the number. The message is CONTABILIDAD's last error, or else a
        /// generic text naming the template code and entry number of the first line. Needs at least
        /// one line.
        /// </summary>
        private void FinalizarConGeneracionFallida(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineasParaElAsiento)
        {
            _AsientoGenerado = null;
            _Factura = "";
            string codigoPreAsiento = lineasParaElAsiento.First()._Codigo.ToString();
            string codigoAsiento = lineasParaElAsiento.First()._Asiento.ToString();
            if (!String.IsNullOrWhiteSpace(CONTABILIDAD._Error_Message))
            {
                _Error_Message = CONTABILIDAD._Error_Message;
            }
            else
            {
                _Error_Message = "Error en la generación de la factura del predefinido " + codigoPreAsiento + " asiento " + codigoAsiento + " ";
            }
        }

        /// <summary>
        /// Maps each automatic-number literal found in a _Relacion to the invoice number that the
        /// first entry using it received. It is cleared at the start of each run. Later groups with
        /// the same literal reuse that number, and RestablecerDefinicionesLineas writes it into the
        /// template texts.
        /// </summary>
        Dictionary<string, string> dicNumFraAutomatico = new Dictionary<string, string>();
        /// <summary>
        /// Only the first non-blank _Relacion of the group counts. A value not starting with
        /// "&lt;&lt;NúmeroAutomático" is the invoice number itself and goes to _Factura. An
        /// automatic literal is returned instead, and if an earlier group already got a number for
        /// it, that number becomes _Factura. Without any relation, _Factura is left as it was and
        /// blank is returned.
        /// </summary>
        private string TratarValoresCampoFactura(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineasParaElAsiento)
        {
            string literal = "";
            if (lineasParaElAsiento.Any(lolinea => !string.IsNullOrWhiteSpace(lolinea._Relacion)))
            {
                string valorFactura = lineasParaElAsiento.
                                        Where(lolinea => !string.IsNullOrWhiteSpace(lolinea._Relacion)).
                                        Select(lolinea => lolinea._Relacion).ToList().First();

                if (!valorFactura.StartsWith("<<NúmeroAutomático"))
                {
                    _Factura = valorFactura;
                }
                else
                {
                    literal = valorFactura;
                    if (dicNumFraAutomatico.Keys.Contains(literal))
                    {
                        this._Factura = dicNumFraAutomatico[literal];
                    }
                }
            }
            return literal;
        }

        /// <summary>
        /// Records the entry's invoice number under the literal only the first time, so later
        /// groups reuse it rather than overwrite it. Nothing happens for a null entry or a blank
        /// literal.
        /// </summary>
        private void TratarValoresCampoFacturaPostGeneracion(string tcLiteralAutomatico, IAsientos toAsiento)
        {
            if (toAsiento == null)
            {
                return;
            }
            if (!string.IsNullOrWhiteSpace(tcLiteralAutomatico) && !dicNumFraAutomatico.Keys.Contains(tcLiteralAutomatico))
            {
                dicNumFraAutomatico.Add(tcLiteralAutomatico, toAsiento._Factura);
            }
        }

        /// <summary>
        /// Purchase counterpart of the sales path. The steps are the same, plus the prorrata and
        /// non-deductible flags; payment replaces collection, and the invoice number is passed as
        /// it is, without series handling.
        /// </summary>
        private bool GenerarAsientosConGeneradorFacturasCompra(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineasParaElAsiento)
        {

            bool hayErrores = false;
            ParamGenFactCompra parametros = _oAsientoPredef.ToParamGenFactCompra(lineasParaElAsiento);
            if (parametros == null)
            {
                _AsientoGenerado = null;
                return false;
            }

            parametros._PresentarVencimientos = !_Automatico;
            if (_ContabilizarCobro)
            {
                parametros._ContabilizarPago = _ContabilizarCobro;
                var lineaBanco = this.ObtenerPrimeraLineaDeBanco(lineasParaElAsiento);
                parametros._CuentaBancoPago = lineaBanco != null ? lineaBanco._Cuenta : "";
                parametros._PresentarFechaBancoPago = !_Automatico;
            }

            parametros._ProrrataRegEspAplicar = this._AplicarProrrata;
            parametros._ProrrataRegEspOperNoDeducible = this._OperacionNoDeducible;

            string literalAutomatico = TratarValoresCampoFactura(lineasParaElAsiento);

            parametros._Factura = this._Factura;

            if (_FechaFactura != null)
            {
                parametros._FechaFactura = (DateTime)_FechaFactura;
            }

            parametros._FechaAsiento = _Fecha;

            if (parametros != null)
            {
                hayErrores = CONTABILIDAD._GenerarFacturaCompra(parametros);
            }

            if (!hayErrores)
            {
                FinalizarConGeneracionFallida(lineasParaElAsiento);
            }
            else
            {
                _AsientoGenerado = parametros._AsientoGenerado;
                TratarValoresCampoFacturaPostGeneracion(literalAutomatico, _AsientoGenerado);
                TratamientoDePlanesAnaliticos(parametros._AsientoGenerado, lineasParaElAsiento);
            }
            return hayErrores;
        }

        /// <summary>
        /// Builds and saves a plain entry from the group's lines. Each line becomes an entry line
        /// with the current invoice number and either the invoice date or the entry date; lines
        /// marked not subject also get exempt VAT data. After the lines, an automatic sales number
        /// may be assigned, then the entry is saved. For payroll with provisions, the worker's
        /// withholding line drives the provisions and, when requested, their payment. The method
        /// pushes the entry or null and returns whether the save succeeded.
        /// </summary>
        private bool GenerarAsientosPredefinidos(bool tlComprobarFactura, bool numeroFacturaRequerido, IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineasParaElAsiento)
        {
            IAsientos loAsiento = null;
            int loNumeroAsiento = 0;
            bool loOk = false;

            // Remembers that no invoice number was given, so any number set during this group is
            // cleared at the end and the next group starts without it.
            bool loSustVirtual = string.IsNullOrWhiteSpace(this._Factura);

            bool esUnAsientoDeNomina = EsUnaPlantillaDeNominas(lineasParaElAsiento);
            string literalAutomatico = TratarValoresCampoFactura(lineasParaElAsiento);

            foreach (AsientoPredefinido.LineaAsientoPredefinido linea in lineasParaElAsiento.OrderBy(loEle => loEle._Asiento).ThenBy(loEle => loEle._Orden))
            {
                // A group has a single entry number, so the new entry is opened at the first line.
                // _GrabarAsiento of the still-null previous entry returns true.
                if (linea._Asiento != loNumeroAsiento)
                {
                    if (!_GrabarAsiento(loAsiento))
                    {
                        return false;
                    }

                    // Each entry gets a new _IAsiento instance, reset by _New, so earlier
                    // returned references keep pointing to their own entry.
                    loAsiento = ObtenerNuevoAsiento();
                    loNumeroAsiento = linea._Asiento;
                }

                // The same decision applies to every line of the group; see
                // EvaluarUsoDeFechaFactura.
                bool usarFechaFactura = EvaluarUsoDeFechaFactura(tlComprobarFactura, numeroFacturaRequerido,
                                                                 esUnAsientoDeNomina);
                // The third argument tells the line conversion whether an invoice number is
                // required. That holds only when the invoice is checked and the template is not
                // exempt from the number.
                IAsientosLinea loLinea = linea._ToAsientoLinea(_Factura, usarFechaFactura ? _FechaFactura : _Fecha,
                                                               tlComprobarFactura && numeroFacturaRequerido);
                loAsiento._AddLinea(loLinea);
                // Lines marked not subject carry their counterpart account, date, base (as both
                // amount and currency amount) and VAT type in the exempt data. The date falls back
                // to _Fecha when the invoice date is missing.
                if (linea._IvaNoSujeto)
                {
                    loLinea._DatosIvaExento._Cuenta = linea._Cta;
                    loLinea._DatosIvaExento._Fecha = usarFechaFactura && _FechaFactura != null ? (DateTime)_FechaFactura : _Fecha;
                    loLinea._DatosIvaExento._Importe = loLinea._DatosIvaExento._ImporteDiv =
                                                       linea._DeTextoADecimal(linea._BaseImp);
                    loLinea._DatosIvaExento._TipoIva = linea._Tipo_Iva;
                }
            }

            // Example: series "A" and a result of 57 from _Suma_Numero_Factura_Venta give "A57".
            // Nothing happens when a number is already known.
            if (_generarNumeroFactura && string.IsNullOrWhiteSpace(_Factura))
            {
                _Factura = _SerieFactura +
                           CONTABILIDAD._Suma_Numero_Factura_Venta(loAsiento._Empresa, _SerieFactura, 0);
            }

            if (!string.IsNullOrWhiteSpace(_Factura))
            {
                loAsiento._Factura = _Factura;
            }


            // The save result decides the group's outcome; the provision step below can set
            // _Error_Message without making the group fail.
            loOk = _GrabarAsiento(loAsiento);
            if (loOk)
            {
                TratarValoresCampoFacturaPostGeneracion(literalAutomatico, loAsiento);
                TratamientoDePlanesAnaliticos(loAsiento, lineasParaElAsiento);

                if (esUnAsientoDeNomina && _GenerarPrevisiones)
                {
                    // Provisions need a withholding line whose withholding account is the first
                    // worker line's account. The provision uses that withholding's invoice and is
                    // generated as a purchase invoice entry.
                    List<IAsientosLinea> lasLineasDeTrabajador = loAsiento._Lineas.Where(l => CONTABILIDAD._EsTrabajador(l._Cuenta)).ToList();
                    List<IAsientosLinea> lasLineasConRetencion = loAsiento._Lineas.Where(l => l._DatosRetencion != null).ToList();
                    if (lasLineasConRetencion.Any())
                    {
                        IAsientosLinea aQuienCorrespondeLaRetencion = lasLineasDeTrabajador.First();
                        string cuentaTrabajador = aQuienCorrespondeLaRetencion._Cuenta;

                        IAsientosLinea laLineaCorrespondiente = lasLineasConRetencion.FirstOrDefault(l => l._DatosRetencion._Cuenta == cuentaTrabajador);
                        if (laLineaCorrespondiente != null)
                        {
                            string factura = laLineaCorrespondiente._DatosRetencion._Factura;

                            bool todoOk = loAsiento._GenerarPrevisiones(laLineaCorrespondiente._DatosRetencion._Factura,
                                                                        cuentaTrabajador,
                                                                        eTipoAsiento.AsientoFacturaCompra);
                            // Payment of the provisions is attempted only after they were created,
                            // and its result does not change loOk.
                            if (todoOk && _ContabilizarCobro)
                            {
                                string banco = ResolverElBanco(lineasParaElAsiento);
                                ContabilizarPago(loAsiento._Empresa, cuentaTrabajador, factura, _Fecha, banco);
                            }

                        }
                        else
                        {
                            _Error_Message = "La cuenta " + lasLineasConRetencion.FirstOrDefault()._DatosRetencion._Cuenta + " no corresponde a un trabajador. " + Environment.NewLine +
                                "No se creará la previsión para el asiento generado.";
                        }
                    }
                }

                _AsientoGenerado = loAsiento;
            }
            else
            {
                _AsientoGenerado = null;
            }

            // Clears the number this group filled in when none had been given, so it does not
            // carry over to the next group.
            if (loSustVirtual && !string.IsNullOrWhiteSpace(_Factura))
            {
                _Factura = "";
            }
            return loOk;
        }

        /// <summary>
        /// True when the invoice is checked and the number is required, or for payroll; otherwise
        /// true only when an invoice date exists. The conditional operator binds last, so this
        /// reads ((a &amp;&amp; b) || c) ? true : date given.
        /// </summary>
        private bool EvaluarUsoDeFechaFactura(bool comprobarFactura, bool numeroFacturaRequerido, bool esUnAsientoDeNomina)
        {
            return (comprobarFactura && numeroFacturaRequerido) || esUnAsientoDeNomina ? true : _FechaFactura != null;
        }

        /// <summary>
        /// Pays every provision of the worker's invoice through the bank. The provision is looked
        /// up by company, account, invoice and the year read from "wc_any". If the loaded record
        /// does not match those keys, there is nothing to pay and the result is true. Otherwise
        /// each provision is posted for its full amount on the given date; every posting is
        /// attempted and the result is the AND of all of them.
        /// </summary>
        private bool ContabilizarPago(string empresa, string cuenta, string factura, DateTime fechaPago, string banco)
        {
            bool loOk = false;
            int anyoActivo = Convert.ToInt32(global.EW_GLOBAL._GetVariable("wc_any"));
            PrevisionPago previsiones = new PrevisionPago(empresa, cuenta, factura, 1, 0, anyoActivo, "");
            if (previsiones._Empresa != empresa || previsiones._Proveedor != cuenta || previsiones._Factura != factura)
            {
                return true;
            }

            List<PrevisionPago> previsionesTodos = previsiones._Lista_Previsiones(PrevisionPago.EstadoPrevisiones.Todas);
            loOk = true;
            foreach (PrevisionPago loP in previsionesTodos)
            {
                loOk &= loP._Contabilizar(banco, fechaPago, loP._Importe);
            }

            return loOk;
        }

        /// <summary>
        /// Payroll means at least one worker account and at least one salary account among the
        /// lines.
        /// </summary>
        private bool EsUnaPlantillaDeNominas(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineas)
        {
            bool contieneTrabajador = lineas.Any(l => CONTABILIDAD._EsTrabajador(l._Cuenta));
            bool contieneSueldoSalario = lineas.Any(l => CONTABILIDAD._EsSueldoSalario(l._Cuenta));

            return contieneSueldoSalario && contieneTrabajador;
        }

        /// <summary>
        /// A null entry, or one with no lines, counts as saved without touching the database. On a
        /// failed save, the entry's message moves to _Error_Message and is cleared on the entry.
        /// </summary>
        private bool _GrabarAsiento(IAsientos loAsiento)
        {
            bool loResultado = true;
            if (loAsiento != null && loAsiento._Lineas.Count > 0)
            {
                loResultado = loAsiento._Save();
                if (!loResultado && !string.IsNullOrWhiteSpace(loAsiento._Mensaje_Error))
                {
                    _Error_Message = loAsiento._Mensaje_Error;
                    loAsiento._Mensaje_Error = "";
                }
            }
            return loResultado;
        }

        /// <summary>
        /// Each call replaces _IAsiento. Invoice number, invoice date (as provision date) and RECC
        /// are copied only when _lUsarInfoFactura is true, which depends on the last
        /// _DebeContenerInformacionDeFactura call. _Factura may still change later;
        /// GenerarAsientosPredefinidos sets it on the entry again before saving.
        /// </summary>
        private IAsientos ObtenerNuevoAsiento()
        {
            _IAsiento = new Asientos();
            _IAsiento._New(eTipoOrigenAsiento.GeneradorPredefinidos);
            _IAsiento._Fecha = _Fecha;
            if (_lUsarInfoFactura)
            {
                _IAsiento._Factura = _Factura;
                _IAsiento._FechaGenerarPrevision = _FechaFactura;
                _IAsiento._Recc = _RECC;
            }

            return _IAsiento;
        }
        #region AsientoPredefinido

        /// <summary>
        /// Null or empty lists pass. Example with 8 digits: any line whose trimmed account is not
        /// exactly 8 characters makes the whole list fail.
        /// </summary>
        private bool TodasLasCuentasInformadas(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> toLista)
        {
            bool lResultado = true;

            if (toLista != null && toLista.Count() > 0)
            {
                lResultado = toLista.Count(
                        loEle => loEle._Cuenta.TrimEnd().Length != _nLongCuenta
                        ) == 0;
            }
            return lResultado;
        }

        /// <summary>
        /// Every line needs a non-blank definition; null or empty lists pass.
        /// </summary>
        private bool TodasLasDefinicionesInformadas(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> toLista)
        {
            bool lResultado = true;

            if (toLista != null && toLista.Count() > 0)
            {
                lResultado = toLista.Count(
                        loEle => string.IsNullOrWhiteSpace(loEle._Definicion)
                        ) == 0;
            }
            return lResultado;
        }

        /// <summary>
        /// Same length rule as TodasLasCuentasInformadas, but it returns the failing lines for the
        /// forms.
        /// </summary>
        internal List<AsientoPredefinido.LineaAsientoPredefinido> ObtenerLasCuentasNoInformadas()
        {
            return _LineasAsientoPredefinido.Where(
                loEle => loEle._Cuenta.TrimEnd().Length != _nLongCuenta
                ).ToList();
        }

        /// <summary>
        /// Returns the lines that have a VAT or withholding type but whose counterpart does not
        /// have the required length.
        /// </summary>
        internal List<AsientoPredefinido.LineaAsientoPredefinido> ObtenerLasCuentasAsignacionNoInformadas()
        {
            return _LineasAsientoPredefinido.Where(
                                    loEle => (!string.IsNullOrWhiteSpace(loEle._Tipo_Iva) 
                                                || !string.IsNullOrWhiteSpace(loEle._Tipo_Ret)) 
                                                && loEle._Cta.TrimEnd().Length != _nLongCuenta
                                    ).ToList();
        }

        /// <summary>
        /// Returns the lines where _FaltaInformarCuenta or _FaltaInformarCtaAsignacion reports a
        /// value still to fill. The shared-replacement feature below starts from these lines.
        /// </summary>
        internal List<AsientoPredefinido.LineaAsientoPredefinido> ObtenerLasLineasConTipoCuentasNoInformadas()
        {
            return _LineasAsientoPredefinido.Where(
                                    loEle => loEle._FaltaInformarCuenta() || loEle._FaltaInformarCtaAsignacion()
                                    ).ToList();
        }

        /// <summary>
        /// Sets up shared editing: lines that still need an account and carry the same value are
        /// linked, so changing the value on one line changes it on all of them. The three steps
        /// must run in this order: clear, collect, subscribe.
        /// </summary>
        internal void UsarReemplazoMultipleParaTipoCuenta()
        {
            ReemplazoMultipleParaTipoCuenta_Init();
            ReemplazoMultipleParaTipoCuenta_ObtenerLineas();
            ReemplazoMultipleParaTipoCuenta_ActivarCambioEnLineas();
        }

        /// <summary>
        /// Removing before adding keeps one subscription per line, even when this runs more than
        /// once.
        /// </summary>
        private void ReemplazoMultipleParaTipoCuenta_ActivarCambioEnLineas()
        {
            foreach (var kvp in cuentasRelacionadas.Values.ToList())
                foreach (var linea in kvp)
                {
                    linea.CuentaCambiada -= this.Linea_CuentaCambiada;
                    linea.CuentaCambiada += this.Linea_CuentaCambiada;
                }
        }

        /// <summary>
        /// Collects lines under the value of the account column, the counterpart column, or both,
        /// depending on which still needs filling; the HashSet keeps a line once under a given key.
        /// Keys with a single line are dropped, since there is nothing to share.
        /// </summary>
        private void ReemplazoMultipleParaTipoCuenta_ObtenerLineas()
        {
            foreach (AsientoPredefinido.LineaAsientoPredefinido lineaPredefinido in ObtenerLasLineasConTipoCuentasNoInformadas())
            {
                if (lineaPredefinido._FaltaInformarCuenta() && !string.IsNullOrWhiteSpace(lineaPredefinido._Cuenta))
                {
                    AddLineaRelacionada(lineaPredefinido._Cuenta, lineaPredefinido);
                }
                if (lineaPredefinido._FaltaInformarCtaAsignacion() && !string.IsNullOrWhiteSpace(lineaPredefinido._Cta))
                {
                    AddLineaRelacionada(lineaPredefinido._Cta, lineaPredefinido);
                }
            }
            cuentasRelacionadas.Where(kvp => kvp.Value.Count == 1).Select(kvp => kvp.Key).ToList().ForEach((claveUnica) => { cuentasRelacionadas.Remove(claveUnica); });
        }

        /// <summary>
        /// Maps a shared value to the lines that carry it. UsarReemplazoMultipleParaTipoCuenta
        /// rebuilds it.
        /// </summary>
        private Dictionary<string, HashSet<AsientoPredefinido.LineaAsientoPredefinido>> cuentasRelacionadas;
        /// <summary>
        /// Re-entry guard for Linea_CuentaCambiada.
        /// </summary>
        private bool cambiadoCuentas;

        private void ReemplazoMultipleParaTipoCuenta_Init()
        {
            this.cuentasRelacionadas.Clear();
            this.cambiadoCuentas = false;
        }

        /// <summary>
        /// When a linked line changes from OldVal to NewVal, every line listed under OldVal whose
        /// pending column still holds OldVal takes NewVal. Those assignments raise CuentaCambiada
        /// again; the guard makes the nested calls return at once. Example: three lines with
        /// account X; the user sets one to 43000001 and the other two follow. The map keeps the key
        /// X.
        /// </summary>
        private void Linea_CuentaCambiada(object sender, PropertyChangedLineaAsientoPredefinidoEventArgs e)
        {
            if (!this.cambiadoCuentas)
            {
                this.cambiadoCuentas = true;
                if (this.cuentasRelacionadas.ContainsKey(e.OldVal))
                {

                    this.ReemplazarMultiplesValoresTipoCuenta(e.OldVal, e.NewVal, cuentasRelacionadas[e.OldVal].ToList());

                }
                this.cambiadoCuentas = false;
            }
        }

        private void AddLineaRelacionada(string clave, AsientoPredefinido.LineaAsientoPredefinido linea)
        {
            if (cuentasRelacionadas.ContainsKey(clave))
            {
                cuentasRelacionadas[clave].Add(linea);
            }
            else
            {
                this.cuentasRelacionadas.Add(clave, new HashSet<AsientoPredefinido.LineaAsientoPredefinido>() { linea });
            }
        }

        /// <summary>
        /// Replaces the value only in columns that still need filling and still equal the key.
        /// Lines already changed or filled by hand are left alone.
        /// </summary>
        internal void ReemplazarMultiplesValoresTipoCuenta(string tcClave,
                                                           string tcValor,
                                                           List<AsientoPredefinido.LineaAsientoPredefinido> tlisLineas)
        {
            tlisLineas.Where(loEle => loEle._FaltaInformarCuenta() && loEle._Cuenta == tcClave)
                       .ToList()
                       .ForEach((linea) => { linea._Cuenta = tcValor; });

            tlisLineas.Where(loEle => loEle._FaltaInformarCtaAsignacion() && loEle._Cta == tcClave)
                       .ToList()
                       .ForEach((linea) => { linea._Cta = tcValor; });
        }

        /// <summary>
        /// Counterpart rules are applied in this order and stop at the first failure: VAT
        /// counterparts, withholding counterparts, counterparts of lines marked not subject, and
        /// finally any non-blank counterpart must have the full length.
        /// </summary>
        private bool TodasLasCuentasAsignacionInformadas(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> toLista)
        {
            bool lResultado = true;

            lResultado = lResultado && TodasLasCuentasAsignacionDeIvaInformadas(toLista);
            lResultado = lResultado && TodasLasCuentasAsignacionDeRetencionInformadas(toLista);
            lResultado = lResultado && TodasLasCuentasAsignacionParaIvaNoSujetoInformadas(toLista);
            lResultado = lResultado && toLista.Count(loEle => loEle._Cta.TrimEnd().Length != _nLongCuenta
                                                             && loEle._Cta.TrimEnd().Length != 0) == 0;
            return lResultado;
        }

        /// <summary>
        /// Every line marked not subject needs a non-blank counterpart of full length; without such
        /// lines the rule passes.
        /// </summary>
        private bool TodasLasCuentasAsignacionParaIvaNoSujetoInformadas(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> toLista)
        {
            return !toLista.Any(l => l._IvaNoSujeto.Equals(true))
                   ||
                   toLista
                   .Count(loEle => loEle._IvaNoSujeto.Equals(true) &&
                                    (string.IsNullOrWhiteSpace(loEle._Cta) ||
                                        loEle._Cta.TrimEnd().Length != _nLongCuenta)) == 0;

        }

        /// <summary>
        /// Applies only when the lines need invoice information: each VAT account that is not a
        /// surcharge account then needs a full-length counterpart.
        /// </summary>
        private bool TodasLasCuentasAsignacionDeIvaInformadas(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> toLista)
        {
            if (!this._DebeContenerInformacionDeFactura(toLista))
            {
                return true;
            }

            return toLista.Count(loEle => AsientoPredefinido.EsCuentaDeIVA(loEle._Cuenta) && !CONTABILIDAD._EsCuentaRecargoIva(loEle._Cuenta) &&
                                    (string.IsNullOrWhiteSpace(loEle._Cta) ||
                                        loEle._Cta.TrimEnd().Length != _nLongCuenta)) == 0;
        }

        /// <summary>
        /// Reads the generator's own line list rather than toLista: any line with a withholding
        /// type needs a full-length counterpart.
        /// </summary>
        private bool TodasLasCuentasAsignacionDeRetencionInformadas(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> toLista)
        {
            bool lResultado = true;

            if (_LineasAsientoPredefinido.Where(linea => !string.IsNullOrWhiteSpace(linea._Tipo_Ret) &&
                                                      (string.IsNullOrWhiteSpace(linea._Cta) ||
                                                        linea._Cta.TrimEnd().Length != _nLongCuenta)).Any())
            {
                return false;
            }

            return lResultado;
        }

        /// <summary>
        /// Lines with a VAT type and a non-zero amount must have a base that converts to a non-zero
        /// value. Example: debit 21 with a VAT type and base 0 fails.
        /// </summary>
        private bool TodasLasCuentasDeIvaConImporteTienenBase()
        {
            var lista = _LineasAsientoPredefinido.Where(linea => !string.IsNullOrWhiteSpace(linea._Tipo_Iva) && GetImporteLinea(linea) != 0).ToList();
            if (lista.Any())
            {
                return lista.TrueForAll(linea => linea._DeTextoADecimal(linea._BaseImp).CompareTo(0) != 0);
            }

            return true;
        }

        /// <summary>
        /// Same rule for lines with a withholding type.
        /// </summary>
        private bool TodasLasCuentasDeRetencionConImporteTienenBase()
        {

            var lista = _LineasAsientoPredefinido.Where(linea => !string.IsNullOrWhiteSpace(linea._Tipo_Ret) && GetImporteLinea(linea) != 0).ToList();
            if (lista.Any())
            {
                return lista.TrueForAll(linea => linea._DeTextoADecimal(linea._BaseImp).CompareTo(0) != 0);
            }

            return true;
        }

        /// <summary>
        /// Debit plus credit. Since the validations forbid both on one line, this is the line's
        /// amount in whichever column holds it.
        /// </summary>
        private decimal GetImporteLinea(AsientoPredefinido.LineaAsientoPredefinido toLinea)
        {
            return toLinea._DeTextoADecimal(toLinea._Debe) + toLinea._DeTextoADecimal(toLinea._Haber);
        }

        /// <summary>
        /// A line fails when both texts are non-blank, even if one of them is "0".
        /// </summary>
        private bool TodasLasCuentasSinDebeHaberSimultaneo(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> toLista)
        {
            return toLista.Count(loEle => !string.IsNullOrWhiteSpace(loEle._Debe) && !string.IsNullOrWhiteSpace(loEle._Haber)) == 0;
        }

        /// <summary>
        /// Each of debit, credit and base, when present, must have no more decimal places than the
        /// mask. Example: with 2 decimals, 10.125 has 3 and fails. All lines are checked.
        /// </summary>
        private bool CantidadDeDecimalesCorrecta(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> toLista, ewMascara mascara)
        {
            bool lResultado = true;

            foreach (var elemento in toLista)
            {
                bool loElementoCorrecto = true;
                if (!string.IsNullOrWhiteSpace(elemento._Debe))
                {
                    int loCantidadDecimalesEnDebe = elemento._GetDecimalPlaces(elemento._DeTextoADecimal(elemento._Debe));
                    loElementoCorrecto = loElementoCorrecto && (mascara._Num_Decimales >= loCantidadDecimalesEnDebe);
                }

                if (!string.IsNullOrWhiteSpace(elemento._Haber))
                {
                    int loCantidadDecimalesEnHaber = elemento._GetDecimalPlaces(elemento._DeTextoADecimal(elemento._Haber));
                    loElementoCorrecto = loElementoCorrecto && (mascara._Num_Decimales >= loCantidadDecimalesEnHaber);
                }

                if (!string.IsNullOrWhiteSpace(elemento._BaseImp))
                {
                    int loCantidadDecimalesEnbase = elemento._GetDecimalPlaces(elemento._DeTextoADecimal(elemento._BaseImp));
                    loElementoCorrecto = loElementoCorrecto && (mascara._Num_Decimales >= loCantidadDecimalesEnbase);
                }

                lResultado = lResultado && loElementoCorrecto;
            }

            return lResultado;
        }

        /// <summary>
        /// Applies only with provisions, outside payroll, and when invoice information is needed:
        /// each entry number may then have at most one line with a withholding type. Example: two
        /// withholding-typed lines under entry 1 fail; one under entry 1 and one under entry 2
        /// pass.
        /// </summary>
        private bool CantidadDeRegistrosDeRetencionValida(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lisLineasAsientoPredefinido)
        {

            bool plantillaDeNominas = this.EsUnaPlantillaDeNominas(lisLineasAsientoPredefinido);
            if (_GenerarPrevisiones && !(plantillaDeNominas) && _DebeContenerInformacionDeFactura(lisLineasAsientoPredefinido))
            {
                var lineasConTipoDeRetencion =
                                lisLineasAsientoPredefinido.Where(lolinea => !string.IsNullOrWhiteSpace(lolinea._Tipo_Ret));

                if (lineasConTipoDeRetencion.Any())
                {
                    var lineasCTipoRetAgrupadasPorAsiento = lineasConTipoDeRetencion.GroupBy(linea => linea._Asiento).ToList();
                    return (!lineasCTipoRetAgrupadasPorAsiento.Where(grp => grp.Count() > 1).Any());

                }
            }
            return true;
        }

        /// <summary>
        /// True when any entry number has more than one balancing line.
        /// </summary>
        private bool ContienMultiplesLineasDeCuadrePorAsiento(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lisLineasAsientoPredefinido)
        {
            var lineasCriticasParaCuadre = lisLineasAsientoPredefinido.Where(lolinea => lolinea._Cuadre.Equals(true));
            if (lineasCriticasParaCuadre.Any())
            {
                return
                    lineasCriticasParaCuadre.GroupBy(linea => linea._Asiento)
                            .Where(grp => grp.Count() > 1).Any();
            }

            return false;
        }

        /// <summary>
        /// True when some balancing line fails its own EsValidaParaCuadreDeAsiento;
        /// ValidacionesCorrectas reports this as a balancing line holding debit or credit amounts.
        /// </summary>
        private bool LaLineaDeCuadreContieneDatosIncorrectos(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lisLineasAsientoPredefinido)
        {
            var lineasCriticasParaCuadre = lisLineasAsientoPredefinido.Where(lolinea => lolinea._Cuadre.Equals(true));
            if (lineasCriticasParaCuadre.Any())
            {
                return lineasCriticasParaCuadre.Any(l => l.EsValidaParaCuadreDeAsiento().Equals(false));
            }

            return false;
        }

        /// <summary>
        /// Applies only with series on. It is true when no series was chosen for a sales template
        /// that either uses automatic numbering in its first relation or has no relation at all;
        /// EjecutarPredefinido and ValidacionesCorrectas reject both combinations with the message
        /// asking for a manual number.
        /// </summary>
        private bool SerieFacturaSinSerieConOpcionesNoCompatibles(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineas)
        {
            if (!this.TrabajaConSeriesDeFactura)
            {
                return false;
            }

            bool elegidaOpcionFacturasConjuntasYNumeraciónAutomatica
                = ElegirSinSerieParaFacturasConjuntamenteConNumeracionAutomatica(lineas);

            bool elegidaOpcionNumeroDeFacturaNoInformado
                = ElegirSinSerieParaFacturasSinInformarNumero(lineas);

            return elegidaOpcionFacturasConjuntasYNumeraciónAutomatica || elegidaOpcionNumeroDeFacturaNoInformado;
        }

        /// <summary>
        /// For lines with plans and a first or second plan account set, checks that the analytic
        /// split matches the line amount. Every failing line adds " Asiento A línea O importe
        /// esperado X" to the message, with X formatted by the total mask.
        /// </summary>
        private bool RepartoImporteSecundariasCorrecto(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineas, out string mensaje)
        {
            mensaje = String.Empty;
            bool lResultado = true;
            foreach (var linea in lineas)
            {
                if (linea._PlanesAnaliticos != null)
                {
                    if (!String.IsNullOrWhiteSpace(linea._PlanContable1) || !String.IsNullOrWhiteSpace(linea._PlanContable2))
                    {
                        var importeLinea = this.GetImporteLinea(linea);
                        if (!linea._PlanesAnaliticos.ImporteSecundariasCorrecto(importeLinea, true))
                        {
                            mensaje += String.Format(" Asiento {0} línea {1} importe esperado {2}"
                                                         , linea._Asiento
                                                         , linea._Orden
                                                         , importeLinea.ToString(this._oMascaraImport._Mascara_Net)) + Environment.NewLine;

                            lResultado = false;
                        }
                    }
                }
            }
            return lResultado;
        }

        /// <summary>
        /// Both series checks require series on, a blank _SerieFactura and a sales template. This
        /// one looks only at the first non-blank relation.
        /// </summary>
        private bool ElegirSinSerieParaFacturasConjuntamenteConNumeracionAutomatica(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineas)
        {
            if (this.TrabajaConSeriesDeFactura && String.IsNullOrWhiteSpace(_SerieFactura) && _EsFacturaVenta(lineas))
            {
                var relaciones = lineas.Where(lolinea => !string.IsNullOrWhiteSpace(lolinea._Relacion))
                        .Select(lolinea => lolinea._Relacion).ToList();
                if (relaciones.Any() && relaciones.First().StartsWith("<<NúmeroAutomático"))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True only when no line has a relation.
        /// </summary>
        private bool ElegirSinSerieParaFacturasSinInformarNumero(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineas)
        {
            return this.TrabajaConSeriesDeFactura && String.IsNullOrWhiteSpace(_SerieFactura) && 
                    _EsFacturaVenta(lineas) && lineas.All(lolinea => string.IsNullOrWhiteSpace(lolinea._Relacion));
        }

        private bool ContieneLineaDeCuadre(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lisLineasAsientoPredefinido)
        {
            if (lisLineasAsientoPredefinido.Where(lolinea => lolinea._Cuadre.Equals(true)).Any())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Withholding accounts other than balancing lines need a withholding type, but only when
        /// the lines need invoice information.
        /// </summary>
        private bool TodasLasCuentasDeRetencionConTipoInformado(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lisLineasAsientoPredefinido)
        {
            if (lisLineasAsientoPredefinido.Where(
                                lolinea => CONTABILIDAD._EsRetencion(lolinea._Cuenta) &&
                                           !lolinea._Cuadre &&
                                           string.IsNullOrWhiteSpace(lolinea._Tipo_Ret)).ToList().Any()
                && _DebeContenerInformacionDeFactura(lisLineasAsientoPredefinido))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// VAT accounts other than balancing lines always need a VAT type, whatever the invoice
        /// information. Balancing lines are exempt because CalcularLineaDeCuadreDeIva can look the
        /// type up.
        /// </summary>
        private bool TodasLasCuentasDeIvaConTipoInformado(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lisLineasAsientoPredefinido)
        {
            return !lisLineasAsientoPredefinido.Where(
                                loEle => string.IsNullOrWhiteSpace(loEle._Tipo_Iva) &&
                                           !loEle._Cuadre &&
                                           AsientoPredefinido.EsCuentaDeIVA(loEle._Cuenta)
                                ).Any();
        }

        /// <summary>
        /// A line marked not subject must carry a VAT type, which ends up in its exempt data.
        /// </summary>
        private bool LineaMarcadaComoNoSujetaConTipoDeIvaInformado(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lisLineasAsientoPredefinido)
        {
            return !lisLineasAsientoPredefinido.Where(
                                loEle => loEle._IvaNoSujeto.Equals(true) &&
                                        string.IsNullOrWhiteSpace(loEle._Tipo_Iva)
                                ).Any();
        }

        /// <summary>
        /// Either the "wc_ctacobroefec" or the "wc_banco" company variable is enough; otherwise the
        /// template must contain a bank line.
        /// </summary>
        private bool PuedoResolverElBanco(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lisLineasAsientoPredefinido)
        {
            string vcBancoEnEmpresa = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_banco"));
            if (!String.IsNullOrWhiteSpace(Convert.ToString(global.EW_GLOBAL._GetVariable("wc_ctacobroefec")))
                 || !String.IsNullOrWhiteSpace(vcBancoEnEmpresa))
            {
                return true;
            }

            if (lisLineasAsientoPredefinido != null && lisLineasAsientoPredefinido.Count() > 0)
            {
                var lineaEnasientoPredefinido = ObtenerPrimeraLineaDeBanco(lisLineasAsientoPredefinido);
                return lineaEnasientoPredefinido != null;
            }

            return false;
        }

        /// <summary>
        /// Order of preference: the first bank line of the given lines, then "wc_banco", then
        /// "wc_ctacobroefec", else blank. The first step is skipped when the generator's own list
        /// is empty.
        /// </summary>
        private string ResolverElBanco(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineasPredefinido)
        {
            if (_LineasAsientoPredefinido != null && _LineasAsientoPredefinido.Count > 0)
            {
                var lineaDeBanco = ObtenerPrimeraLineaDeBanco(lineasPredefinido);
                if (lineaDeBanco != null)
                {
                    return lineaDeBanco._Cuenta;
                }
            }

            string vcBancoEnEmpresa = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_banco"));
            if (!string.IsNullOrWhiteSpace(vcBancoEnEmpresa))
            {
                return vcBancoEnEmpresa;
            }

            string vcBancoResultado = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_ctacobroefec"));
            if (!string.IsNullOrWhiteSpace(vcBancoResultado))
            {
                return vcBancoResultado;
            }

            return "";
        }

        /// <summary>
        /// For each entry with relations: in purchase templates with provisions, more than one
        /// distinct relation+counterpart pair means several invoices; otherwise more than one
        /// distinct relation does. Example: relation F1 with counterpart A and relation F1 with
        /// counterpart B in one entry count as two invoices under a purchase with provisions, and
        /// as one otherwise. The purchase test looks at the whole template, not at the entry.
        /// </summary>
        private bool EsUnaPlantillaMultifactura(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lisLineasAsientoPredefinido)
        {

            if (lisLineasAsientoPredefinido != null && lisLineasAsientoPredefinido.Count() > 0)
            {
                List<AsientoPredefinido.LineaAsientoPredefinido> primeraLineaDeCadaFactura = lisLineasAsientoPredefinido.Where(lolinea => !string.IsNullOrWhiteSpace(lolinea._Relacion)).ToList();
                if (primeraLineaDeCadaFactura.Any())
                {
                    List<int> numeroDeAsientos = primeraLineaDeCadaFactura.Select(linea => linea._Asiento).Distinct().ToList();
                    foreach (int numeroAsiento in numeroDeAsientos)
                    {
                        if (_EsFacturaCompra(lisLineasAsientoPredefinido) && _GenerarPrevisiones)
                        {
                            List<string> contrapartidasPorFactura = primeraLineaDeCadaFactura
                                                                        .Where(f => f._Asiento == numeroAsiento)
                                                                        .Select(linea => linea._Relacion + linea._Cta).Distinct().ToList();
                            if (contrapartidasPorFactura.Any() && contrapartidasPorFactura.Count() > 1)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            List<string> facturasPorAsiento = primeraLineaDeCadaFactura
                                                                        .Where(f => f._Asiento == numeroAsiento)
                                                                        .Select(linea => linea._Relacion).Distinct().ToList();
                            if (facturasPorAsiento.Any() && facturasPorAsiento.Count() > 1)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// True when every entry balances within the 0.01 tolerance of the overload below. No lines
        /// counts as balanced.
        /// </summary>
        private bool NoHayDescuadreDebeHaber()
        {
            bool lResultado = true;
            if (_LineasAsientoPredefinido.Count > 0)
            {
                List<int> numeroDeAsientosParaProcesar = _LineasAsientoPredefinido.Select(linea => linea._Asiento).Distinct().ToList();

                foreach (int numeroAsiento in numeroDeAsientosParaProcesar)
                {

                    IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineasParaElAsiento = GetLineasPorAsiento(numeroAsiento);
                    if (lineasParaElAsiento.Any())
                    {
                        lResultado = lResultado && NoHayDescuadreDebeHaber(lineasParaElAsiento);
                    }
                }
            }
            return lResultado;
        }

        /// <summary>
        /// Totals are taken as text from the template and converted back. The entry balances when
        /// the absolute totals differ by less than 0.01. Example: 100.00 against 100.005 balances;
        /// 100.00 against 100.01 does not. Needs at least one line.
        /// </summary>
        private bool NoHayDescuadreDebeHaber(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineas)
        {
            var primeraLinea = lineas.First();
            decimal totalDebe = primeraLinea._DeTextoADecimal(TotalDebe(lineas));
            decimal totalHaber = primeraLinea._DeTextoADecimal(TotalHaber(lineas));
            decimal descuadre = Math.Abs(Math.Abs(totalDebe) - Math.Abs(totalHaber));
            return (descuadre.CompareTo(new decimal(0.01)) < 0);
        }

        /// <summary>
        /// Checks that the invoice data the template needs are present, and may fill defaults.
        /// Without invoice information nothing is needed and the number requirement is cleared.
        /// Without a number: if the user is not asked for one and no date exists, today is used,
        /// plus the default series outside purchases. Purchase and RetencionRepercutida templates
        /// then need a date when "wl_factucom" is true, else a relation or payroll; other templates
        /// need a date. With a number, a date is required.
        /// </summary>
        private bool TodaLaInformacionDeFacturaPresente(ref bool tlRequerirFactura)
        {
            if (!this._DebeContenerInformacionDeFactura())
            {
                tlRequerirFactura = false;
                return true;
            }

            if (string.IsNullOrWhiteSpace(_Factura))
            {
                const bool usarFechaDelDiaParaFacturaDelAsientoLibre = true;
                if (_FechaFactura == null && !(this.NecesitoQueElUsuarioMeInformeLaFactura()) && usarFechaDelDiaParaFacturaDelAsientoLibre)
                {
                    if (!_EsFacturaCompra())
                    {
                        _SerieFactura = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_letra"));
                    }
                    _FechaFactura = DateTime.Today;
                }
                bool lFechaCorrecta = _FechaFactura != null;

                bool lResultado = true;
                if (_EsFacturaCompra() || this._EsFacturaRetencionRepercutida())
                {
                    if (Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_factucom")))
                    {
                        if (lFechaCorrecta)
                        {
                            tlRequerirFactura = false;
                        }
                        else
                        {
                            lResultado = false;
                        }
                    }
                    else
                    {
                        // With "wl_factucom" false, the number must come from a relation or the
                        // template must be payroll; the number requirement stays as it was.
                        bool loConRelaciones = this._LineasAsientoPredefinido.Any(lolinea => !string.IsNullOrWhiteSpace(lolinea._Relacion));
                        bool loEsNomina = this.EsUnaPlantillaDeNominas(_LineasAsientoPredefinido);
                        lResultado = lResultado && (loConRelaciones || loEsNomina);
                    }
                    return lResultado;
                }
                else if (lFechaCorrecta)
                {
                    tlRequerirFactura = false;
                }
                else
                {
                    lResultado = false;
                }
                return lResultado;
            }
            else if (!string.IsNullOrWhiteSpace(_Factura))
            {
                return _FechaFactura != null;
            }

            return false;
        }

        /// <summary>
        /// With provisions requested, every entry must be a purchase invoice with a supplier, a
        /// sales invoice with a customer, or payroll. The result is true when provisions are off.
        /// </summary>
        public bool GestionDePrevisionesViable()
        {
            if (this._GenerarPrevisiones)
            {
                List<int> numeroDeAsientosParaProcesar = _LineasAsientoPredefinido.Select(linea => linea._Asiento).Distinct().ToList();
                List<AsientoPredefinido.LineaAsientoPredefinido> lineasOrdenadas = _LineasAsientoPredefinido.OrderBy(loEle => loEle._Asiento).ThenBy(loEle => loEle._Orden).ToList();
                bool loOk = true;
                foreach (int numeroDeAsiento in numeroDeAsientosParaProcesar)
                {
                    List<AsientoPredefinido.LineaAsientoPredefinido> lineasParaElAsiento
                        = lineasOrdenadas.Where(lolinea => lolinea._Asiento == numeroDeAsiento).ToList();
                    if (lineasParaElAsiento.Any())
                    {
                        bool debeContenerInformacionDeFactura = this._DebeContenerInformacionDeFactura(lineasParaElAsiento);

                        bool esCanditoFacturaCompra = debeContenerInformacionDeFactura 
                                                        && _EsFacturaCompra(lineasParaElAsiento) 
                                                        && ContieneProveedor(lineasParaElAsiento);
                        bool esCandidoFacturaVenta = debeContenerInformacionDeFactura
                                                        && _EsFacturaVenta(lineasParaElAsiento) 
                                                        && ContieneCliente(lineasParaElAsiento);
                        bool esUnaPlantillaDeNominas = EsUnaPlantillaDeNominas(lineasParaElAsiento);

                        loOk = loOk && (esCanditoFacturaCompra || esCandidoFacturaVenta || esUnaPlantillaDeNominas);
                    }
                }
                return loOk;
            }

            return true;
        }

        /// <summary>
        /// True when the variables manager lists no variable-type names; the manager decides what
        /// counts as pending.
        /// </summary>
        private bool TodasLasVariablesInformadas()
        {
            return this.Variables._ObtenerNombresDeVariablesDeTipoVariable().Count() == 0;
        }

        /// <summary>
        /// True only when invoice information is needed, the template is a purchase or
        /// RetencionRepercutida template, and "wl_factucom" is false.
        /// </summary>
        internal bool NecesitoQueElUsuarioMeInformeLaFactura()
        {
            if (!this._DebeContenerInformacionDeFactura())
            {
                return false;
            }

            if (_EsFacturaCompra() || this._EsFacturaRetencionRepercutida())
            {
                if (!Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_factucom")))
                {
                    return true;
                }
            }
            else
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Looks for a later entry that posts the same invoice through a bank while collection or
        /// payment is also requested. Entries are visited in order of first appearance. Invoice
        /// entries add their first relation to a list; a non-invoice entry whose first relation is
        /// already listed, and which has a bank line, returns true. Example: entry 1 is an invoice
        /// with relation F7, and entry 2 has a bank line and relation F7.
        /// </summary>
        internal bool ContieneUnPosibleDobleAsientoDeCobro()
        {
            bool lResultado = false;
            if (this._ContabilizarCobro)
            {
                List<int> numeroDeAsientosParaProcesar = _LineasAsientoPredefinido.Select(linea => linea._Asiento).Distinct().ToList();
                if (numeroDeAsientosParaProcesar != null && numeroDeAsientosParaProcesar.Count > 1)
                {
                    List<AsientoPredefinido.LineaAsientoPredefinido> lineasOrdenadas = _LineasAsientoPredefinido.OrderBy(loEle => loEle._Asiento).ThenBy(loEle => loEle._Orden).ToList();
                    List<string> contrapartidasPorFactura = new List<string>();
                    foreach (int numeroDeAsiento in numeroDeAsientosParaProcesar)
                    {
                        bool debeContenerInformacionDeFactura = false;
                        List<AsientoPredefinido.LineaAsientoPredefinido> lineasParaElAsiento
                            = lineasOrdenadas.Where(lolinea => lolinea._Asiento == numeroDeAsiento).ToList();
                        if (lineasParaElAsiento.Any())
                        {
                            debeContenerInformacionDeFactura = _DebeContenerInformacionDeFactura(lineasParaElAsiento);
                        }

                        if (lineasParaElAsiento.Any(lolinea => !string.IsNullOrWhiteSpace(lolinea._Relacion)))
                        {
                            if (debeContenerInformacionDeFactura)
                            {
                                string valorFactura = lineasParaElAsiento.
                                        Where(lolinea => !string.IsNullOrWhiteSpace(lolinea._Relacion)).
                                        Select(lolinea => lolinea._Relacion).ToList().First();

                                contrapartidasPorFactura.Add(valorFactura);
                            }
                            else
                            {
                                string valorFactura = lineasParaElAsiento.
                                        Where(lolinea => !string.IsNullOrWhiteSpace(lolinea._Relacion)).
                                        Select(lolinea => lolinea._Relacion).ToList().First();
                                if (contrapartidasPorFactura.Contains(valorFactura))
                                {
                                    if (lineasParaElAsiento.Any(l => CONTABILIDAD._EsBanco(l._Cuenta)))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return lResultado;
        }

        /// <summary>
        /// Decides whether the lines need invoice information, and stores the answer in
        /// _lUsarInfoFactura. The lines need some VAT or withholding account plus some customer,
        /// supplier, worker, debt or bank account; a bank account counts only if no
        /// RetencionRepercutida account exists. Payroll-invoice templates (RetencionRepercutida
        /// with a worker) return false. The field is set before that payroll test, which changes
        /// only the returned value. A null source means all lines.
        /// </summary>
        public bool _DebeContenerInformacionDeFactura(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source = null)
        {
            this._lUsarInfoFactura = false;
            if (source == null)
            {
                source = this._LineasAsientoPredefinido;
            }

            if (source != null && source.Count() > 0)
            {
                this._lUsarInfoFactura =
                    source.Any(loEle => !(AsientoPredefinido.NoEsCuentaDeIVA(loEle._Cuenta) && AsientoPredefinido.NoEsCuentaDeRetencion(loEle._Cuenta)));

                var contieneRetencionRepercutida = source.Any(loEle => CONTABILIDAD._Tipo_Cuenta(loEle._Cuenta) == eTipoCuenta.RetencionRepercutida);
                this._lUsarInfoFactura = this._lUsarInfoFactura && source.Any(linea => !(!CONTABILIDAD._EsCliente(linea._Cuenta) && !CONTABILIDAD._EsProveedor(linea._Cuenta) && !CONTABILIDAD._EsTrabajador(linea._Cuenta) && (!CONTABILIDAD._EsBanco(linea._Cuenta) || contieneRetencionRepercutida) && !CONTABILIDAD._EsUnaDeuda(linea._Cuenta)));

            }

            bool cuentasDeTrabajador = _EsFacturaNominas(source);

            return this._lUsarInfoFactura && !cuentasDeTrabajador;
        }

        /// <summary>
        /// Prorrata options are shown only when prorrata applies and the regime is special.
        /// </summary>
        public static bool _MostrarOpcionesDeProrrata()
        {
            return TrabajarConProrrata() && TrabajaConProrrataEspecial();
        }

        private static bool TrabajarConProrrata()
        {
            return Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
        }

        /// <summary>
        /// Operative only for purchase templates, when CONTABILIDAD._ProrrataAplicar accepts the
        /// date and the regime is special.
        /// </summary>
        public bool _OpcionesDeProrrataOperativas(DateTime fecha)
        {
            if (!this._EsFacturaCompra())
            { return false; }

            return CONTABILIDAD._ProrrataAplicar(fecha) && TrabajaConProrrataEspecial();
        }

        /// <summary>
        /// Returns 0 when prorrata is off or the date falls inside its validity. It returns -1 with
        /// a message when the date is before the start date, and 1 with a message when deactivation
        /// is set and the date is on or after the end date. Example: a date one day before the
        /// start gives -1; the end date itself gives 1.
        /// </summary>
        public int ValidarFechaProrrataAplicable(DateTime fechaAsiento, out string mensaje)
        {
            mensaje = String.Empty;
            int result = 0;
            if (!TrabajarConProrrata() || !TrabajaConProrrataEspecial())
            {
                return result;
            }
            DateTime? varProrrataFini = (DateTime?)global.EW_GLOBAL._GetVariable("wd_prorrata_fini");
            DateTime? varProrrataFfin = (DateTime?)global.EW_GLOBAL._GetVariable("wd_prorrata_ffin");
            bool varProrrataBaja = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_prorrata_baja"));

            if (varProrrataFini != null && fechaAsiento < varProrrataFini)
            {
                DateTime lfini = Convert.ToDateTime(varProrrataFini);
                mensaje =
                    "No se puede aplicar la regla de prorrata en esta factura puesto que la fecha de asiento de la factura (" +
                    fechaAsiento.ToString(global.EW_GLOBAL._CustomFormatDate) +
                    ") es anterior a la fecha de activación de la regla de prorrata (" +
                    lfini.ToString(global.EW_GLOBAL._CustomFormatDate) + ").";

                result = -1;
                return result;
            }



            if (varProrrataBaja && varProrrataFfin != null && fechaAsiento >= varProrrataFfin)
            {
                DateTime lffin = Convert.ToDateTime(varProrrataFfin);
                mensaje =
                    "No se puede aplicar la regla de prorrata en esta factura puesto que la fecha de asiento de la factura (" +
                    fechaAsiento.ToString(global.EW_GLOBAL._CustomFormatDate) +
                    ") es igual o superior a la fecha de desactivación de la regla de prorrata (" +
                    lffin.ToString(global.EW_GLOBAL._CustomFormatDate) + ").";
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// Converts the integer variable to the regime enum and compares it with Especial.
        /// </summary>
        private static bool TrabajaConProrrataEspecial()
        {
            empresa.Empresa.ProrrataTipoRegimen v = (empresa.Empresa.ProrrataTipoRegimen)Enum.ToObject(typeof(empresa.Empresa.ProrrataTipoRegimen), Convert.ToInt32(global.EW_GLOBAL._GetVariable("wn_prorrata_regimen")));
            return v == empresa.Empresa.ProrrataTipoRegimen.Especial;
        }

        /// <summary>
        /// Purchase mode covers supplier VAT templates and RetencionRepercutida templates.
        /// </summary>
        public bool _ModoCompras(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source = null)
        {
            return _EsFacturaCompra(source) || _EsFacturaRetencionRepercutida(source);
        }

        /// <summary>
        /// Any IVASoportado account makes the lines a purchase invoice; a null source means all
        /// lines.
        /// </summary>
        internal bool _EsFacturaCompra(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source = null)
        {
            return EvaluarSiContieneCuentasDeTipo(eTipoCuenta.IVASoportado, source);
        }

        /// <summary>
        /// A payroll invoice is a RetencionRepercutida account plus a worker account.
        /// </summary>
        internal bool _EsFacturaNominas(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source = null)
        {
            bool loResult = false;
            if (source == null)
            {
                source = this._LineasAsientoPredefinido;
            }
            if (EvaluarSiContieneCuentasDeTipo(eTipoCuenta.RetencionRepercutida, source))
                loResult = source.Any(linea => CONTABILIDAD._EsTrabajador(linea._Cuenta));
            return loResult;
        }

        /// <summary>
        /// A supplier VAT or supported withholding account, plus a debt account.
        /// </summary>
        internal bool _EsFacturaDeudas(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source = null)
        {
            bool loResult = false;
            if (EvaluarSiContieneCuentasDeTipo(eTipoCuenta.IVASoportado, source) || EvaluarSiContieneCuentasDeTipo(eTipoCuenta.RetencionSoportada, source))
                loResult = source.Any(linea => CONTABILIDAD._EsUnaDeuda(linea._Cuenta));
            return loResult;
        }

        private bool ContieneProveedor(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source = null)
        {
            if (source == null)
                source = _LineasAsientoPredefinido;

            return source.Any(linea => CONTABILIDAD._EsProveedor(linea._Cuenta));
        }

        /// <summary>
        /// Any IVARepercutido account makes the lines a sales invoice.
        /// </summary>
        internal bool _EsFacturaVenta(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source = null)
        {
            return EvaluarSiContieneCuentasDeTipo(eTipoCuenta.IVARepercutido, source);
        }

        private bool ContieneCliente(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source = null)
        {
            if (source == null)
                source = _LineasAsientoPredefinido;

            return source.Any(linea => CONTABILIDAD._EsCliente(linea._Cuenta));
        }

        private bool _EsFacturaRetencionRepercutida(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source = null)
        {
            return EvaluarSiContieneCuentasDeTipo(eTipoCuenta.RetencionRepercutida, source);
        }

        private bool _EsFacturaRetencionSoportado(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source = null)
        {
            return EvaluarSiContieneCuentasDeTipo(eTipoCuenta.RetencionSoportada, source);
        }

        /// <summary>
        /// Shared test: whether any line's account type from CONTABILIDAD._Tipo_Cuenta equals the
        /// one sought. A null source means all lines; an empty source gives false.
        /// </summary>
        private bool EvaluarSiContieneCuentasDeTipo(eTipoCuenta teTipoBuscado, IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source = null)
        {
            bool loResult = false;
            if (source == null)
            {
                source = this._LineasAsientoPredefinido;
            }

            if (source != null && source.Count() > 0)
            {
                loResult = source.Any(loEle => CONTABILIDAD._Tipo_Cuenta(loEle._Cuenta) == teTipoBuscado);
            }
            return loResult;
        }

        /// <summary>
        /// RECC applies with a supplier VAT account, or with a sales VAT account when the company
        /// flag read at construction is set.
        /// </summary>
        public bool _UsaRECC()
        {
            bool loResult = false;

            if (this._LineasAsientoPredefinido != null && this._LineasAsientoPredefinido.Count > 0)
            {
                loResult = this._LineasAsientoPredefinido.Any(loEle => CONTABILIDAD._Tipo_Cuenta(loEle._Cuenta) == eTipoCuenta.IVASoportado);
                loResult = loResult || (this._LineasAsientoPredefinido.Any(loEle => CONTABILIDAD._Tipo_Cuenta(loEle._Cuenta) == eTipoCuenta.IVARepercutido) && this._wl_Recc);
            }

            return loResult;
        }
        #endregion IAsientoPredefinido
        /// <summary>
        /// Adding and deleting change the loaded template; the bound list is refilled only by
        /// _RefreshLines.
        /// </summary>
        public void _AddLinea()
        {
            this._oAsientoPredef._AddLinea();
        }
        public void _RemoveLinea(AsientoPredefinido.LineaAsientoPredefinido toLinea)
        {
            this._oAsientoPredef._Lineas._DeleteItem(toLinea);
        }

        /// <summary>
        /// The variable operations below forward to the lazily created manager.
        /// </summary>
        public IEnumerable<String> _ObtenerNombresDeVariablesTodos()
        {
            return this.Variables._ObtenerNombresDeVariablesTodos();
        }

        public IEnumerable<String> _ObtenerNombresDeVariablesColumnaCuenta()
        {
            return this.Variables._ObtenerNombresDeVariablesColumnaCuenta();
        }

        public IEnumerable<String> _ObtenerNombresDeVariablesColumnaCuentaAsignacion()
        {
            return this.Variables._ObtenerNombresDeVariablesColumnaCuentaAsignacion();
        }

        public IEnumerable<String> _ObtenerNombresDeVariablesColumnaRelacion()
        {
            return this.Variables._ObtenerNombresDeVariablesColumnaRelacion();
        }

        public IEnumerable<String> _ObtenerNombresDeVariablesDeTipoCuenta()
        {
            return this.Variables._ObtenerNombresDeVariablesDeTipoCuenta();
        }

        public IEnumerable<String> _ObtenerNombresDeVariablesDeTipoVariable()
        {
            return this.Variables._ObtenerNombresDeVariablesDeTipoVariable();
        }

        public IEnumerable<String> _ObtenerNombresDeVariablesDebeHaber()
        {
            return this.Variables._ObtenerNombresDeVariablesDebeHaber();
        }

        public void _EstablecerVariables(Dictionary<string, string> tdicValores)
        {
            this.Variables._EstablecerVariables(tdicValores);
        }

        public void _EstablecerVariablesDebeHaber(Dictionary<string, string> tdicValores)
        {
            this.Variables._EstablecerVariablesDebeHaber(tdicValores);
        }

        public IEnumerable<IAsientoPredefinidoVarible> _ObtenerVariablesDeTipoCuenta()
        {
            return this.Variables._ObtenerVariablesDeTipoCuenta();
        }

        public IEnumerable<IAsientoPredefinidoVarible> _ObtenerVariablesDeTipoVariable()
        {
            return this.Variables._ObtenerVariablesDeTipoVariable();
        }

        public IEnumerable<IAsientoPredefinidoVarible> _ObtenerVariablesColumnaRelacion()
        {
            return this.Variables._ObtenerVariablesColumnaRelacion();
        }

        public IEnumerable<IAsientoPredefinidoVarible> _ObtenerVariablesColumnaCuentaAsignacion()
        {
            return this.Variables._ObtenerVariablesColumnaCuentaAsignacion();
        }

        public IEnumerable<IAsientoPredefinidoVarible> _ObtenerVariablesColumnaDebeHaber()
        {
            return this.Variables._ObtenerVariablesColumnaDebeHaber();
        }

        /// <summary>
        /// Totals come from the template as text, and are blank when no template or code is loaded.
        /// The balance checks convert them back with _DeTextoADecimal.
        /// </summary>
        public string TotalDebe(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source = null)
        {
            if (this._oAsientoPredef != null && !string.IsNullOrWhiteSpace(this._oAsientoPredef._Codigo))
                return _oAsientoPredef.TotalDebe(source);

            return "";
        }

        public string TotalHaber(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> source = null)
        {
            if (this._oAsientoPredef != null && !string.IsNullOrWhiteSpace(this._oAsientoPredef._Codigo))
                return _oAsientoPredef.TotalHaber(source);

            return "";

        }
    }
}
