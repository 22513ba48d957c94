/*
 * Data-entry and viewing form for accounting entries, built as a partial class on a document-form
 * base and centred on the `_oAsiento` entry object. The constructors create an empty entry, set
 * its date and origin, and then initialise the form. `_Init`, the reference box and `_Refresh`
 * load entries by number. `LoadAsiento(IAsientos)` swaps in an entry object that is already built.
 * After a load, `RefrescarEstadoDocumento` moves the form into a state, sets the navigation key,
 * focuses the lines grid and locks controls. Helpers decide which grid columns and which stamp
 * overlays are shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using brinoria.botones;
using brinoria.contabilidad.UserControls;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    public partial class frmAsientos : FormBaseDocumento
    {
        #region "Declaraciones"

        /// <summary>
        /// Entry being edited; the form, the refresh helpers and `_oDocumento` all work on this
        /// object. It is replaced only in `LoadAsiento(IAsientos)`.
        /// </summary>
        private IAsientos _oAsiento;

        // ------------------------------------------------------------------
        // 1. Custom Controls

        private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
        /// <summary>
        /// Mask for foreign-currency amounts with a fixed format, whereas the local-amount mask
        /// above comes from the global mask dictionary.
        /// </summary>
        private ewMascara _oMascaraImportDivisa = new ewMascara("9,999,999.99");
        private btBrowCuenta _btBrowCuenta = new btBrowCuenta();
        private btManteCuentas _btManteCuentas = new btManteCuentas();
        protected btBrowPlanes _btBrowPlan = new btBrowPlanes();
        protected btMantePlanes _btMantePlan = new btMantePlanes();
        private btBrowDes_Asi _btBrowDes_Asi = new btBrowDes_Asi();
        private btManteDes_Asi _btManteDes_Asi = new btManteDes_Asi();

        // ------------------------------------------------------------------
        // 2. Variables Globales

        private bool cambiandoCuentas;
        /// <summary>
        /// Value of the "Cuenta" cell in the row that `FocusGridLineas` selected last, kept so a
        /// later edit can be compared against it.
        /// </summary>
        private object valorAnteriorCelda;
        private bool _lProximaColumna = true;
        private bool _lShowRelacionado = false;
        private bool _lSecundar = true;
        private bool _lColNivel2Visible = true;
        /// <summary>
        /// Read once from the global settings when the form is built. `FechaAsientoInicial` can
        /// switch it on later; it then makes new entries start on the last entry's date.
        /// </summary>
        private bool _lFechaAsiento = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_f_asi"));
        int producto = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_TipoProd"));
        private bool llSoloFactu = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu"));
        private bool _lProrrataAplicar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
        private bool _lProrrataBaja = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_baja"));
        private string _cIva = "IVA";
        private string _cText = string.Empty;
        private int _nAnchoCodigoAnaliticoCompleto = 5;
        private int _nDecimales;
        private bool _lDivisaConta;
        private bool _lPatronesAsientos;
        private bool _lShown;
        private bool _lValidatedFormClosing;
        private bool llBorrarDocumento;
        private bool llBorrandoLinea;
        private bool llLineaBorrada;
        private DateTime? _dFechaUltimoAsiento;
        private Keys _oLastKey;
        private bool _disposed;

        private List<Mensaje> _lstMensajes = new List<Mensaje>();

        // ------------------------------------------------------------------
        // 3- Objetos diverso

        private ewSelloApertura _oSelloApertura;
        private ewSelloLiquidacion _oSelloLiquidacion;
        private ewSelloCierre _oSelloCierre;
        private ewSelloAplicacionResultados _oSelloAplicacionResultados;
        private ewSelloRegularizacion _oSelloRegularizacion;
        private ewSelloMesCerrado _oSelloMesCerrado;
        private ewSelloConciliado _oSelloConciliado;
        private ewSelloISV _oSelloISV;
        private ewSelloRegularizacionProrrata _oSelloRegularizacionProrrata;
        private ewSelloRegularizacionProrrataBi _oSelloRegularizacionProrrataBienesInversion;
        private ewSelloDiferenciasCobro _oSelloDiferenciasCobro;
        private ewSelloDiferenciasPago _oSelloDiferenciasPago;
        private ewSelloDiferenciasCierre _oSelloDiferenciasCierre;
        private ewSelloDiferenciasBancoCaja _oSelloDiferenciasBancoCaja;
        private ewSelloGrupo8y9 _oSelloGrupo8y9;
        private ewSelloExpenses _oSelloExpenses;

        // ------------------------------------------------------------------
        // 4- Controles del formulario

        private System.ComponentModel.IContainer components;
        private ewlabel ewlabelNumero;
        private ewtextbox ewtextboxSaldo;
        private ewlabel ewlabelSaldo;
        private ewtextbox ewtextboxNombre;
        private ewlabel ewlabelNombre;
        private brinoria.contabilidad.txtNumAsiento txtNumero;
        private ewtextbox ewtextboxDescuadre;
        private ewlabel ewlabelDescuadre;
        private ewpanel ewpanelSecundarias;
        private ewpanel ewpanelTotales;
        private ewtablelayoutpanel ewtablelayoutpanelTotales;
        private ewtextbox ewtextboxTotalDebe;
        private ewtextbox ewtextboxTotalHaber;
        private ewpanel ewpanelGridIva;
        private brinoria.contabilidad.gridIvaAsientos gridIvaAsientos;
        private ewbutton ewbtPagos;
        private ewbutton ewbtCobros;
        private ewbutton ewbtCompras;
        private ewbutton ewbtVentas;
        private ewbutton ewbtPredefinidos;
        private ewFlowLayoutPanel ewFlowLayoutPanelBotonCabecera;
        private brinoria.txtbox.UserControls.txtOperacion txtOperacion;
        private ewlabel ewlblOperacion;
        private ewlabel ewlblReferencia;
        private brinoria.contabilidad.txtReferenciaAsiento txtReferenciaAsiento;
        private ewbutton ewbtBusquedaImportes;
        private ewbutton ewbtExtracto;
        private brinoria.botones.buttonTelefonosCtaContable buttonTelefonosCtaContable;
        private ewbutton ewbtOpciones;
        private brinoria.contabilidad.UserControls.gridSecundariasAsiento gridSecundariasAsiento;
        private ewtablelayoutpanel ewtablelayoutpanelOperacion;
        private ewbutton ewbtReferenciaMod347i;
        private brinoria.contabilidad.UserControls.ucDocumentoAsociado ucDocumentoAsociado;
        private ewlabel ewlabelDocumento;
        private ewbutton ewbtPrevisiones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSecundarias;
        private brinoria.objetos.lblEstadoSII lblEstadoSII;
        private brinoria.objetos.UserControls.DivisaDocumentos divisaDocumentos;
        private ewcheckbox ewchkCuadrar;
        private ewlabel ewlabelImporteDivisa;
        private brinoria.objetos.AsientoBloqueadoFacturas AsientoBloqueadoFacturas;
        private ewlabel lblPredefinido;
        private brinoria.txtbox.UserControls.txtAsientoPredefinido txtAsientoPredefinido1;
        private ewFlowLayoutPanel ewFlowPredefinidos;
        private brinoria.botones.btBrowAsientos btBrowAsientos1;
        private brinoria.contabilidad.UserControls.MensajeAsiento mensajeAsiento;
        private ewErrorToolTip ewErrorToolTip1;
        private ewcheckbox chkUltimaFecha;
        private ewbutton ewbtDuplicar;

        #endregion

        #region "Constructores y Miembros compartidos"

        /// <summary>
        /// Default constructor for a new, empty entry. It stops after `InitializeComponent` in the
        /// designer, or when `ConstructorPrivado` refuses because the company is consolidated; only
        /// otherwise does `_Inicializar_Form` run, with no entry passed in.
        /// </summary>
        public frmAsientos()
        {
            // This call is required by the Microsoft Designer
            InitializeComponent();

            if (DesignMode)
            {
                return;
            }

            if (!ConstructorPrivado())
            {
                return;
            }
            _Inicializar_Form(null);
        }

        /// <summary>
        /// Same sequence as the default constructor, but the given entry is handed to
        /// `_Inicializar_Form`.
        /// </summary>
        public frmAsientos(IAsientos toAsiento)
        {
            // This call is required by the Microsoft Designer
            InitializeComponent();

            if (DesignMode)
            {
                return;
            }

            if (!ConstructorPrivado())
            {
                return;
            }
            _Inicializar_Form(toAsiento);
        }

        #endregion

        #region "Propiedades"

        /// <summary>
        /// Classifies the current entry for account changes. The checks run in a fixed order, so an
        /// entry that is both payroll and a sales invoice reports `Nomina`. A null entry gives
        /// `Otro`. The cast to the concrete `Asientos` class throws `InvalidCastException` for any
        /// other `IAsientos` implementation.
        /// </summary>
        private TipoAsientoCambioCuentas _TipoAsientoCambioCuentas
        {
            get
            {
                if (_oAsiento == null)
                {
                    return TipoAsientoCambioCuentas.Otro;
                }

                var a = ((Asientos)_oAsiento);
                if (a._EsAsientoDeNomina)
                {
                    return TipoAsientoCambioCuentas.Nomina;
                }
                if (a._EsAsientoAnticipoDeNomina)
                {
                    return TipoAsientoCambioCuentas.AnticipoNomina;
                }
                if (a._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
                {
                    return TipoAsientoCambioCuentas.FacturaVenta;
                }
                if (a._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                {
                    return TipoAsientoCambioCuentas.FacturaCompra;
                }
                return TipoAsientoCambioCuentas.Otro;
            }
        }

        /// <summary>
        /// True only when an entry exists and is flagged multi-currency.
        /// `ConfigurarVisibilidadColumnasGrid` uses it to show the currency debit and credit
        /// columns.
        /// </summary>
        private bool _lAsientoMultidivisa
        {
            get
            {
                if (_oAsiento == null)
                {
                    return false;
                }
                return ((Asientos)_oAsiento)._Multidivisa;
            }
        }

        /// <summary>
        /// Reads `_ImputarPor` from the global company through `dynamic`, so the member is resolved
        /// at run time; a value of 0 means the complete analytic plan.
        /// </summary>
        private bool _lPlanAnaliticoCompleto
        {
            get { return (EW_GLOBAL._Empresa as dynamic)._ImputarPor == 0; }
        }

        #endregion

        #region "Funciones Compartidas"

        /// <summary>
        /// Exposes the entry as `object`. The setter converts the value to `IAsientos` at run time
        /// through `dynamic`, so a value of another type fails only when it is assigned.
        /// </summary>
        public object _Asiento
        {
            get { return _oAsiento; }
            set { _oAsiento = (dynamic)value; }
        }

        /// <summary>
        /// Reloads the form from the entry with the given number through `LoadAsiento(int)`.
        /// </summary>
        public void _Refresh(int tnNumero)
        {
            ReloadAsiento(tnNumero);
        }

        #endregion

        #region "Métodos Privados"

        private bool _lTodacuen;

        private bool _lDocRelacionado;

        private bool _lRefrescarIva;

        private bool _lSaveLinea;

        private bool _lRefrescarCuenta;

        private bool _lRefrescandoImagenes;

        private bool _lSecFocus;

        private bool _lSecManual;

        private bool _lSecRepAutomatico;

        private bool _lSecRepPorcentaje;

        /// <summary>
        /// Returns false, so the form is not painted, when the company is not a normal one.
        /// Otherwise the first parameter is read as a number: a positive value loads that entry,
        /// for example {"125"} loads entry 125. A negative value only generates an automatic
        /// number, and only when no document is loaded. Zero leaves the form untouched and also
        /// skips the column set-up. A non-numeric first parameter makes `Convert.ToInt32` throw
        /// `FormatException`.
        /// </summary>
        public override bool _Init(object[] taParams)
        {
            //Retorna False o True:
            //Si retorna false no pinta el formulario.

            int nNumero;

            string cTipoAsiento;

            if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")) == false)
            {
                return false;
            }

            if (taParams != null)
            {
                if (taParams.Length > 0)
                {
                    cTipoAsiento = taParams[0].ToString().ToUpper().Trim();

                    nNumero = System.Convert.ToInt32(taParams[0]);

                    if (nNumero != 0)
                    {
                        if (nNumero > 0)
                        {
                            LoadAsiento(nNumero);
                        }
                        else if ((nNumero < 0) && this._EstadoDocumento == brinoria.formul.EstadosDocumento.NoHayDocumento)
                        {
                            this.txtNumero._GenerarNumeroAutomatico();
                        }

                        ConfigurarVisibilidadColumnasGrid();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Shared set-up for both constructors. In a consolidated company it shows a message,
        /// closes the form and returns false, so the caller skips initialisation. Otherwise it
        /// creates a fresh entry with a back-reference to this form, sets the entry's starting date
        /// and marks its origin as manual entry.
        /// </summary>
        private bool ConstructorPrivado()
        {

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")) == false)
            {
                FUNCTIONS._MessageBox("En una empresa consolidada no se puede entrar asientos contables." + Environment.NewLine + Environment.NewLine + "Opción no disponible.", "Asientos contable");
                Close();
                return false;
            }

            _oAsiento = new Asientos();
            _oAsiento._oForm = this;

            FechaAsientoInicial();
            ValidateOrigenAsiento();

            return true;
        }

        /// <summary>
        /// Picks the starting date. When the "use last date" setting is off and the last entry's
        /// date is not today, the setting is forced on and the checkbox is ticked. The handler is
        /// detached while the box is ticked, so its `CheckedChanged` logic does not run. With the
        /// setting on, the date box shows the last entry's date in both its value and its old
        /// value. The entry object receives that date whether or not the setting is on.
        /// </summary>
        private void FechaAsientoInicial()
        {
            if (!_lFechaAsiento && System.Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_fechaultimoasiento")) != DateTime.Today)
            {
                chkUltimaFecha.CheckedChanged -= new EventHandler(chkUltimaFecha_CheckedChanged);
                this._lFechaAsiento = true;
                chkUltimaFecha.Checked = true;
                chkUltimaFecha.CheckedChanged += new EventHandler(chkUltimaFecha_CheckedChanged);
            }
            if (_lFechaAsiento)
            {
                txtFecha._OldValue = txtFecha.Value = ObtenerFechaUltimoAsiento();
            }

            _oAsiento._Fecha = ObtenerFechaUltimoAsiento();
        }

        private void AssignTooltips()
        {
            ewbtReferenciaMod347i._Tooltip = "Referencias catastrales del modelo 347";
            buttonTelefonosCtaContable._Tooltip = "Teléfonos de la cuenta";
            _ToolTip.SetToolTip(this.txtOperacion._GetComboBox(), "Es posible indicar un tipo de operación cuando en el asiento se contabiliza una única factura");
        }

        private void AssignImages()
        {
            ewbtPredefinidos.Image = brinoria.images.Properties.Resources.accounting_entry_preset;
            ewbtVentas.Image = brinoria.images.Properties.Resources.doc_sales;
            ewbtCompras.Image = brinoria.images.Properties.Resources.doc_last_buys;
            ewbtCobros.Image = brinoria.images.Properties.Resources.sales;
            ewbtPagos.Image = brinoria.images.Properties.Resources.pay_invoices;
            ewbtBusquedaImportes.Image = brinoria.images.Properties.Resources.cash_count_search;
            ewbtExtracto.Image = brinoria.images.Properties.Resources.extract;
            ewbtPrevisiones.Image = brinoria.images.Properties.Resources.prevision;
            ewbtDuplicar.Image = brinoria.images.Properties.Resources.Copy_Add;
            ewbtOpciones.Image = brinoria.images.Properties.Resources.settings;
            ewbtReferenciaMod347i.Image = brinoria.images.Properties.Resources.home_16;
        }
        private void TeclasRapidasAsiento()
        {
            //Si ponemos un Texto fijo en el Tooltip no respeta el idioma.
            ewbtVentas._TeclaRapida = brinoria.formul.TeclasRapidas.Control_T;
            ewbtVentas._Tooltip = "Generador de ventas (Ctrl+T)";

            ewbtCompras._TeclaRapida = brinoria.formul.TeclasRapidas.Control_M;
            ewbtCompras._Tooltip = "Generador de compras (Ctrl+M)";

            ewbtCobros._TeclaRapida = brinoria.formul.TeclasRapidas.Control_R;
            ewbtCobros._Tooltip = "Generador de cobros (Ctrl+R)";

            ewbtPagos._TeclaRapida = brinoria.formul.TeclasRapidas.Control_G;
            ewbtPagos._Tooltip = "Generador de pagos (Ctrl+G)";

            ewbtPredefinidos._TeclaRapida = brinoria.formul.TeclasRapidas.Control_D;
            ewbtPredefinidos._Tooltip = "Generador de asientos predefinidos (Ctrl+D)";

            ewbtBusquedaImportes._TeclaRapida = brinoria.formul.TeclasRapidas.Control_Q;
            ewbtBusquedaImportes._Tooltip = "Búsqueda de asientos (Ctrl+Q)";

            ewbtExtracto._TeclaRapida = brinoria.formul.TeclasRapidas.Control_E;
            ewbtExtracto._Tooltip = "Ver extracto (Ctrl+E)";

            ewbtPrevisiones._TeclaRapida = brinoria.formul.TeclasRapidas.Control_O;

            ewbtPrevisiones._Tooltip = "Gestión de previsiones (Ctrl+L)";

            ewbtDuplicar._TeclaRapida = brinoria.formul.TeclasRapidas.Control_U;
            ewbtDuplicar._Tooltip = "Duplicar asiento (Ctrl+U)";

            ewbtOpciones._TeclaRapida = brinoria.formul.TeclasRapidas.Control_O;
            ewbtOpciones._Tooltip = "Opciones (Ctrl+O)";
        }

        /// <summary>
        /// Shows each stamp overlay that matches the entry and hides the rest. Most stamps follow
        /// the movement type. The prorate stamp needs `_Tipo` "6" or "7" together with `_Tipo_mov`
        /// 0. The investment-goods prorate stamp needs `_Tipo_mov` 18 or 19. The expenses stamp
        /// needs both the global expenses setting and the entry's own flag. The month-closed stamp
        /// is not changed here.
        /// </summary>
        private void RefrescarSellos()
        {
            eTipoMovimientoAsiento tipoMovimientoAsiento = _oAsiento._TipoMovimientoAsiento;

            RefrescoSello(_oSelloApertura, tipoMovimientoAsiento == eTipoMovimientoAsiento.Apertura);
            RefrescoSello(_oSelloCierre, tipoMovimientoAsiento == eTipoMovimientoAsiento.Cierre);
            RefrescoSello(_oSelloLiquidacion, tipoMovimientoAsiento == eTipoMovimientoAsiento.Liquidacion || tipoMovimientoAsiento == eTipoMovimientoAsiento.LiquidacionRet);
            RefrescoSello(_oSelloRegularizacion, tipoMovimientoAsiento == eTipoMovimientoAsiento.Regularizacion);
            RefrescoSello(_oSelloAplicacionResultados, tipoMovimientoAsiento == eTipoMovimientoAsiento.CierreAplicacionResultados);
            RefrescoSello(_oSelloRegularizacionProrrata, (_oAsiento._Tipo == "6" || _oAsiento._Tipo == "7") && _oAsiento._Tipo_mov == 0);
            RefrescoSello(_oSelloRegularizacionProrrataBienesInversion, _oAsiento._Tipo_mov == 18 || _oAsiento._Tipo_mov == 19);
            RefrescoSello(_oSelloDiferenciasCobro, tipoMovimientoAsiento == eTipoMovimientoAsiento.DiferenciasCambioClientesCobros);
            RefrescoSello(_oSelloDiferenciasPago, tipoMovimientoAsiento == eTipoMovimientoAsiento.DiferenciasCambioProveedoresPagos);
            RefrescoSello(_oSelloDiferenciasCierre, tipoMovimientoAsiento == eTipoMovimientoAsiento.DiferenciasCambioCierre);
            RefrescoSello(_oSelloDiferenciasBancoCaja, tipoMovimientoAsiento == eTipoMovimientoAsiento.DiferenciasCambioBancoCaja);
            RefrescoSello(_oSelloConciliado, _oAsiento._Conciliado);
            RefrescoSello(_oSelloISV, _oAsiento._ISV);
            RefrescoSello(_oSelloGrupo8y9, tipoMovimientoAsiento == eTipoMovimientoAsiento.CierreGrupos8y9);
            RefrescoSello(_oSelloExpenses, Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_expenses")) && _oAsiento._Expenses);
        }

        /// <summary>
        /// Writes `Visible` only when the value actually differs, so stamps already in the right
        /// state are not touched.
        /// </summary>
        private void RefrescoSello(ewSello toSello, bool tlVisible)
        {
            if (toSello.Visible != tlVisible)
            {
                toSello.Visible = tlVisible;
            }
        }

        /// <summary>
        /// Goes over every stamp, including the month-closed one, and re-enables those that are
        /// visible but disabled; hidden stamps are left as they are.
        /// </summary>
        private void EstadoSellos()
        {
            EstadoSello(_oSelloApertura);
            EstadoSello(_oSelloCierre);
            EstadoSello(_oSelloLiquidacion);
            EstadoSello(_oSelloRegularizacion);
            EstadoSello(_oSelloAplicacionResultados);
            EstadoSello(_oSelloMesCerrado);
            EstadoSello(_oSelloRegularizacionProrrata);
            EstadoSello(_oSelloRegularizacionProrrataBienesInversion);
            EstadoSello(_oSelloDiferenciasCobro);
            EstadoSello(_oSelloDiferenciasPago);
            EstadoSello(_oSelloDiferenciasCierre);
            EstadoSello(_oSelloDiferenciasBancoCaja);
            EstadoSello(_oSelloConciliado);
            EstadoSello(_oSelloISV);
            EstadoSello(_oSelloGrupo8y9);
            EstadoSello(_oSelloExpenses);
        }

        /// <summary>
        /// Only ever turns `Enabled` on; it never disables a stamp.
        /// </summary>
        private void EstadoSello(ewSello toSello)
        {
            if (toSello.Visible && !toSello.Enabled)
            {
                toSello.Enabled = true;
            }
        }

        #region "Eventos de Objetos del Asiento"

        /// <summary>
        /// Handler for the reference box. After it finds an entry, the form loads that entry by
        /// number.
        /// </summary>
        private void txtReferenciaAsiento__Load_Asiento_After(int tnNumero)
        {
            LoadAsiento(tnNumero);
        }

        /// <summary>
        /// Adopts an entry object that is already built. If the current entry has a number, its
        /// data is unloaded first. The swap happens only if the current entry then reports number 0
        /// and the incoming one has a positive number. In that case the form re-subscribes to the
        /// entry's events, forces the manual-entry origin, locks the document, points the base
        /// document at it, refreshes to `HayDocumento`, binds, focuses row 0 and locks controls.
        /// Otherwise only the related-document flag is cleared.
        /// </summary>
        private void LoadAsiento(IAsientos toAsiento)
        {

            if (_oAsiento._Numero > 0)
            {
                _oAsiento._DescargarDatos();
            }

            if ((_oAsiento._Numero == 0) && toAsiento._Numero > 0)
            {
                _oAsiento = toAsiento;
                _oAsiento._oForm = this;
                SuscripcionEventosObjetoAsiento();
                ValidateOrigenAsiento();

                _oAsiento._Bloquear_Documento(true);
                _oDocumento = _oAsiento;
                RefrescarEstadoDocumento(EstadosDocumento.HayDocumento);
                _Binding();
                FocusGridLineas(0, false);
                _Bloquear_Controles();
            }

            _lDocRelacionado = false;
        }

        /// <summary>
        /// Loads an entry by number into the existing entry object. The row-change handler is
        /// detached first, so row changes raised while the old entry is dropped and the new one
        /// loads do not reach it. An entry with a number or any lines is offered for abandoning,
        /// and its data is unloaded only when `_Abandonar_Documento` returns false.
        /// </summary>
        private void LoadAsiento(int tnNumero)
        {
            mantegridLinies._RowChange -= _MantegridLinies__RowChange;
            if (_oAsiento._Numero > 0 || _oAsiento._Lineas.Count > 0)
            {
                if (!_oAsiento._Abandonar_Documento(false, false))
                {
                    _oAsiento._DescargarDatos();
                }
            }

            _oAsiento._Numero = tnNumero;
            _oAsiento._Load();
            // Removing before adding leaves exactly one row-change subscription, even if the
            // handler was still attached.
            mantegridLinies._RowChange -= _MantegridLinies__RowChange;
            mantegridLinies._RowChange += _MantegridLinies__RowChange;

            // A load that leaves the number at 0 or below keeps the current form state instead of
            // switching to `HayDocumento`.
            if (_oAsiento._Numero > 0)
            {
                RefrescarEstadoDocumento(EstadosDocumento.HayDocumento);
            }

            _lDocRelacionado = false;
        }

        #endregion

        #region "Métodos de refresco del estado"

        /// <summary>
        /// Grid columns work as a whitelist: any column whose name is not in the list is hidden,
        /// and matching is exact and case-sensitive.
        /// </summary>
        private void ConfigurarVisibilidadColumnasGrid()
        {
            List<string> columnasVisibles = new List<string>()
            {
                 "Cuenta", "Definicion",
                 "Debe","Haber", "Punteo", "Observaciones",
                 "DocRelacionado", "Suplido", "Referencia", "ContrapartidaAsiento"
            };

            // The secondary and first plan columns appear only when secondary accounts are on. The
            // second plan level also needs `_lColNivel2Visible`, so it never shows without the
            // first.
            if (_lSecundar)
            {
                columnasVisibles.Add("Secundaria");
                columnasVisibles.Add("PlanContable1");
                if (_lColNivel2Visible)
                {
                    columnasVisibles.Add("PlanContable2");
                }
            }

            if (_lAsientoMultidivisa)
            {
                columnasVisibles.Add("DebeDiv");
                columnasVisibles.Add("HaberDiv");
            }

            if (EW_GLOBAL._Empresa._TrabajaEOS)
            {
                columnasVisibles.Add("EOS");
            }
            foreach (DataGridViewColumn columna in mantegridLinies._Grid.Columns)
            {
                columna.Visible = columnasVisibles.Contains(columna.Name);
            }
        }

        /// <summary>
        /// Puts the form into `HayDocumento`, shows the first line's account, or clears the account
        /// display when the entry has no lines, and then focuses grid row 0.
        /// </summary>
        private void RefrescarEstadoHayDocumento()
        {
            this._EstadoDocumento = EstadosDocumento.HayDocumento;

            //Seleccionamos la línea 0
            if (this._oAsiento._Lineas.Count > 0)
            {
                RefrescarCuenta(_oAsiento._Lineas[0]);
            }
            else
            {
                RefrescarCuenta(null);
            }

            FocusGridLineas(0);
        }

        /// <summary>
        /// Applies a document state. For any state other than `NoHayDocumento`, the reference box
        /// drops out of the tab order while the state changes and focus moves to the grid. It is
        /// put back afterwards, so it always ends up as a tab stop. `HayDocumento` also moves
        /// navigation to this entry. `EntrandoNuevo` adds a new grid row and focuses row 0. A value
        /// not listed leaves `_EstadoDocumento` unchanged. Controls are re-locked in every case.
        /// </summary>
        private void RefrescarEstadoDocumento(EstadosDocumento tnEstadoAsiento)
        {
            if (tnEstadoAsiento != EstadosDocumento.NoHayDocumento)
            {
                txtReferenciaAsiento.TabStop = false;
            }

            switch (tnEstadoAsiento)
            {
                case EstadosDocumento.NoHayDocumento:
                    this._EstadoDocumento = EstadosDocumento.NoHayDocumento;
                    break;
                case EstadosDocumento.HayDocumento:
                    AsignarClaveNavegacion();
                    RefrescarEstadoHayDocumento();
                    break;

                case EstadosDocumento.EntrandoNuevo:
                    this._EstadoDocumento = EstadosDocumento.EntrandoNuevo;
                    mantegridLinies._Fila_New();
                    FocusGridLineas(0);
                    break;
            }

            // Refrescar controles
            if (!txtReferenciaAsiento.TabStop)
            {
                txtReferenciaAsiento.TabStop = true;
            }

            _Bloquear_Controles();
        }

        /// <summary>
        /// Does nothing while no document is loaded. Otherwise it chooses a row: the current row
        /// when `tlCurrentRow` is true and a current row exists, else `tnIndiceRow` if it is
        /// positive, else row 0. For example, (3, false) selects row 3. An index at or past the row
        /// count makes the `Rows` indexer throw. The grid gets focus even when it has no rows.
        /// </summary>
        private void FocusGridLineas(int tnIndiceRow = 0, bool tlCurrentRow = false)
        {
            if (_EstadoDocumento != EstadosDocumento.NoHayDocumento)
            {
                if (mantegridLinies._Grid.Rows.Count > 0)
                {
                    int nRowIndex = 0;
                    if (tlCurrentRow && mantegridLinies._Grid.CurrentRow != null && mantegridLinies._Grid.CurrentRow.Index > -1)
                    {
                        nRowIndex = mantegridLinies._Grid.CurrentRow.Index;
                    }
                    else if (tnIndiceRow > 0)
                    {
                        nRowIndex = tnIndiceRow;
                    }
                    mantegridLinies._Grid.Rows[nRowIndex].Cells["Cuenta"].Selected = true;
                    // Stores the account value seen when the cell is selected, giving the
                    // reference point for detecting a change later.
                    valorAnteriorCelda = mantegridLinies._Grid.Rows[nRowIndex].Cells["Cuenta"].Value;
                }
                mantegridLinies._Grid.Focus();
            }
        }

        /// <summary>
        /// Positions the navigation object on this entry using the company and entry number as the
        /// key.
        /// </summary>
        private void AsignarClaveNavegacion()
        {
            var loClave = new Dictionary<string, object>();
            loClave.Add("EMPRESA", _cEmpresa);
            loClave.Add("NUMERO", _oAsiento._Numero);

            _oAsiento._Navegacion._GoTo(loClave);
        }

        /// <summary>
        /// Whatever origin an entry carries, once it is handled by this form its origin is set to
        /// manual entry.
        /// </summary>
        private void ValidateOrigenAsiento()
        {
            if (_oAsiento._OrigenAsiento != eTipoOrigenAsiento.EntradaAsientos)
            {
                _oAsiento._OrigenAsiento = eTipoOrigenAsiento.EntradaAsientos;
            }
        }

        #endregion

        #endregion
    }
}
