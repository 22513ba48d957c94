/*
 * Drives a dialog that generates the accounting entry for an invoice through an
 * IAsientosFacturasGenerador object, which the form listens to through PropertyChanged. Settings
 * read from the global variable store when the form is built decide which features are active,
 * such as analytic (secondary) accounts, withholding and surcharge. While the user moves through
 * the counterpart grid, the analytic grid is rebound to the current line and its title is rebuilt.
 * After generation, the generated entry can be checked for balance and, when enabled, a collection
 * or payment is posted after asking for a bank and a date. Cancelling rolls the form back to its
 * initial editing state.
 */
using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox;
using static brinoria.contabilidad.CONTABILIDAD;
using static brinoria.@global.EW_GLOBAL;
using static brinoria.txtbox.UserControls.txtCuenta;
using Microsoft.CSharp.RuntimeBinder;
using static brinoria.contabilidad.AsientosFacturasGenerador;
using brinoria.global.Diccionarios;



namespace brinoria.contabilidad.Form
{
    public partial class frmAsientosFacturasGenerador : FormDialog
    {
        /// <summary>
        /// Set by ProcessCmdKey for every key before any handling, so it holds the last key the
        /// form saw, whether or not that key was consumed.
        /// </summary>
        protected Keys _oLastKey;
        protected bool _lProximaColumna = true;

        protected bool _llDivisa;
        /// <summary>
        /// These initializers run once per form instance, so each setting is fixed when the form is
        /// created; later changes to the global variables are not seen by an open form.
        /// </summary>
        protected string _lcCuentaPro = Convert.ToString(_GetVariable("wc_proveed"));
        protected string _lcCuentaAcr = Convert.ToString(_GetVariable("wc_acreed"));
        protected string _lcCuentaCli = Convert.ToString(_GetVariable("wc_cliente"));
        protected bool _llCompAsi = Convert.ToBoolean(_GetVariable("wL_compasi"));
        protected btBrowTipoIva _btBrowTipoIva = new btBrowTipoIva();
        protected btManteTipoIva _btManteTipoIva = new btManteTipoIva();
        protected btBrowCuenta _btBrowCuenta = new btBrowCuenta();
        protected btManteCuentas _btManteCuentas = new btManteCuentas();
        protected btBrowPlanes _btBrowPlan = new btBrowPlanes();
        protected btMantePlanes _btMantePlan = new btMantePlanes();

        /// <summary>
        /// Field lengths come from the length dictionary rather than the variable store, and are
        /// converted to int here.
        /// </summary>
        protected int _lnDigitos = Convert.ToInt32(_GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
        protected int _lnAnchoSecundarias = Convert.ToInt32(_GetLenCampo(KeyDiccionarioLenCampos.wn_secundarias));
        protected string _lcLetraDefecto = Convert.ToString(_GetVariable("wc_letra"));
        protected string _lcEmpresa = Convert.ToString(_GetVariable("wc_empresa"));
        protected bool _llSerFact = Convert.ToBoolean(_GetVariable("wl_serfact"));
        protected int _lnDecimales = Convert.ToInt32(_GetVariable("wn_decimales"));
        protected string _lcMonedaEmpresa = Convert.ToString(_GetVariable("wc_moneda"));
        protected bool _llSecundar = Convert.ToBoolean(_GetVariable("wl_secundar"));
        protected bool _llSecuManual = Convert.ToBoolean(_GetVariable("wl_secman"));
        protected bool _llSecuRepAuto = Convert.ToBoolean(_GetVariable("wl_repasi"));
        protected bool _llSecuRepAutoPrc = Convert.ToBoolean(_GetVariable("wl_distsec"));
        protected bool _llTodacuen = Convert.ToBoolean(_GetVariable("wl_todacuen"));
        protected bool _llRecc = Convert.ToBoolean(_GetVariable("wl_recc"));
        protected bool _llIgic = Convert.ToBoolean(_GetVariable("wl_igic"));
        protected string _cIva = Convert.ToString(_GetVariable("wc_iva"));
        protected internal bool _lNumAsiRef = Convert.ToBoolean(_GetVariable("wl_numasiref"));

        protected bool _llEntFac;
        protected EstadosEdicion _eEstadoEdicion;
        protected Divisa _oDivisaEmpresa;
        protected ewcontextmenustrip _oMenuContext_Opciones;

        private bool _lModoCuadrarFactura;
        private IAsientos _oAsientoGenerado;

        /// <summary>
        /// Several methods cast this field to the concrete Asientos type to read the company's
        /// analytic plan settings, so assigning any other IAsientos implementation would make those
        /// casts throw.
        /// </summary>
        private IAsientos _oAsiento = new Asientos();
        protected IAsientosFacturasGenerador _oAsiFactGen;

        private IContainer components;
        protected ewPanelTitulo ewPanelTituloTipoBorrado;
        protected ewcheckbox ewchkContabilizarCobroPago;
        protected ewcheckbox ewchkPresentarAsiento;
        protected ewPanelTitulo ewPanelTituloDatosFactura;
        protected ewpanel ewpanelAsocDatosFactura;
        protected ewFlowLayoutPanel ewFlowPanelDatosFactura;
        protected ewpanel ewpanelLinea1DatosFactura;
        protected ewpanel ewpanelFechaAsiento;
        protected ewlabel ewlblFechaAsiento;
        protected ewdateAsiento ewdateFechaAsiento;
        protected ewpanel ewpanelCliPro;
        protected ewpanel ewpanelLinea2DatosFactura;
        protected ewpanel ewpanelFechaFactura;
        protected ewdatetime ewdateFechaFactura;
        protected ewlabel ewlblFechaFactura;
        protected ewpanel ewpanelFactura;
        protected ewlabel ewlblFactura;
        protected ewpanel ewpanelLinea4DatosFactura;
        protected ewpanel ewpanelDefiDebe;
        protected ewlabel ewlblDefinDebe;
        protected ewtextbox ewtxtDefinDebe;
        protected ewpanel ewpanelDefiHaber;
        protected ewlabel ewlblDefinHaber;
        protected ewtextbox ewtxtDefinHaber;
        protected ewPanelTitulo ewPanelTituloTiposIva;
        protected ewpanel ewPanelAsocTiposIva;
        protected Mantegrid mtgTiposIva;
        protected ewPanelTitulo ewPanelTituloDatosPie;
        protected ewPanelTitulo ewPanelTituloContrapartidas;
        protected ewpanel ewpanelAsocContrapartidas;
        protected Mantegrid mtgContrapartidas;
        protected ewPanelTitulo ewPanelTituloSecundarias;
        protected ewpanel ewpanelAsocSecund;
        protected ewpanel ewpanelDivisa;
        protected ewlabel ewlblTotalFacturaCalculado;
        protected ewbutton cmdGenerar;
        protected ewradiobutton ewRdbRetenBase;
        protected ewradiobutton ewRdbRetenFra;
        protected ewtextbox ewnumTotalAsiento;
        protected ewtextbox ewnumTotalContrapartidas;
        protected ewpanel ewpanelRetencion;
        protected ewcheckbox ewchkReten;
        protected ewradiobutton ewRdbRetenSobreBase;
        protected ewradiobutton ewRdbRetenSobreFra;
        protected ewnumericupdown ewnumPrcReten;
        protected ewlabel ewlblPrcReten;
        protected ewtextbox ewnumTotalReten;
        protected ewpanel ewpanelDtoPP;
        protected ewlabel ewLblDtoPp;
        protected ewnumericupdown ewnumPrcDtoPP;
        protected ewlabel ewLblPrcPP;
        protected ewtextbox ewnumTotalDtoPP;
        protected ewpanel ewpanelLineaDatosPie;
        protected ewlabel ewlblTotalContrapartidas;
        protected DivisaDocumentos divisaGenerador;
        protected ewlabel ewlblTotalFacTeorico;
        protected txtImporte ewnumTotalFac;
        protected ewpanel ewpanelTotalFactura;
        protected ewlabel ewlblDivisa;
        protected ewpanel ewpanelRecc;
        protected ewcheckbox ewchkRecc;
        protected ewbutton ewbtCifNomVarios;
        protected txtbox.UserControls.txtCuenta txtCliPro;
        protected ewlabel ewLblCliPro;
        protected ewpanel ewpanelFechaRegistro;
        protected ewlabel ewllbFechaRegistro;
        protected ewdatetime ewdateFechaRegistro;
        protected ewpanel ewpanelLinea3DatosFactura;
        protected ewlabel ewlblReferencia;
        protected ewtextbox txtReferencia;
        protected ewpanel ewpanelReferencia;
        private UserControls.gridSecundariasAsiento gridSecundariasAsientoGen;
        protected ewpanel ewpanelContrapartidaAsiento;
        protected ewlabel ewlblContrapartidaAsiento;
        protected txtbox.UserControls.txtCuenta txtContrapartidaAsiento;
        protected ewcheckbox ewchkGenerarPrevisiones;

        /// <summary>
        /// True when the company imputes by complete analytic code (_ImputarPor equal to 0);
        /// ConfigurarPropiedadesColumnaAnalitica tests the same condition directly against
        /// _Empresa.
        /// </summary>
        protected bool _lPlanAnaliticoCompleto => _Empresa._ImputarPor == 0;

        protected bool DosPlanesAnaliticos()
        {
            // The two branches exclude each other: in level mode the global CONTABILIDAD check
            // decides, while in complete-code mode a non-blank second plan name on the entry does.
            // The Trim call needs _EmpresaPlanAnalitico2 to be non-null.
            return (!_lPlanAnaliticoCompleto && CONTABILIDAD._DosPlanesAnaliticos()) ||
                   (_lPlanAnaliticoCompleto && !string.IsNullOrWhiteSpace(((Asientos)_oAsiento)._EmpresaPlanAnalitico2.Trim()));
        }

        public bool _ModoCuadrarFactura
        {
            get { return _lModoCuadrarFactura; }
            set { _lModoCuadrarFactura = value; }
        }

        public IAsientos _AsientoGenerado
        {
            get { return _oAsientoGenerado; }
            set { _oAsientoGenerado = value; }
        }

        public IAsientosFacturasGenerador _AsientosFacturasGenerador
        {
            get { return _oAsiFactGen; }
            // The value is stored even when it is null, but the handler is only attached for a
            // non-null value; removing before adding keeps a single subscription if the same
            // generator is assigned twice.
            set
            {
                _oAsiFactGen = value;
                if (value != null)
                {
                    _oAsiFactGen.PropertyChanged -= _oAsiFactGen_PropertyChanged;
                    _oAsiFactGen.PropertyChanged += _oAsiFactGen_PropertyChanged;
                }
            }
        }

        public frmAsientosFacturasGenerador()
        {
            InitializeComponent();
            // Skipped in the designer, where the global currency is not available; at run time the
            // form works on a clone of _Moneda.
            if (!DesignMode)
            {
                _oDivisaEmpresa = _Moneda._Clonar();
            }

            _messageBoxAutomatic = true;
        }

        /// <summary>
        /// The order matters: the invoice counter hook runs first, then the generator's data is
        /// unloaded, then the form goes back to the Inicial state, the analytic grid is rebound
        /// (when analytic accounts are on), and both dates are reinitialised before focus returns
        /// to the entry date. _oAsiFactGen must already be assigned.
        /// </summary>
        protected void CancelarEdicion_Reiniciar()
        {
            FrmGenerar_Retroceso_Contador_Facturas();
            _oAsiFactGen._DescargarDatos(false);
            CambiarEstadoEdicion(EstadosEdicion.Inicial);
            if (_llSecundar)
            {
                Enlazar_Grid_Secundarias();
            }

            ewdateFechaAsiento.Initialize();
            ewdateFechaFactura.Initialize();
            ewdateFechaAsiento.Focus();
        }

        /// <summary>
        /// Empty here; derived forms can override it to roll back an invoice counter, and
        /// CancelarEdicion_Reiniciar calls it before anything else is reset.
        /// </summary>
        protected virtual void FrmGenerar_Retroceso_Contador_Facturas()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            // Form configuration waits until load and is skipped in the designer, so controls are
            // configured only once they exist at run time.
            base.OnLoad(e);
            if (!DesignMode)
            {
                Configurar_Formulario();
                ewdateFechaAsiento.Focus();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            _oLastKey = keyData;
            // Right arrow on the _Plan2 column of the counterpart grid moves focus into the
            // analytic grid when the line is analytic and has a plan 1 code. Returning true
            // consumes the key so the grid does not move its own cell; every other key goes to the
            // base handling.
            if (ActiveControl == mtgContrapartidas && _llSecundar && keyData == Keys.Right)
            {
                if (ColumnaActualGridLineas() == "_Plan2")
                {
                    IAsientosLinea linea = ObtenerContrapartidaActual()._AsientoLinea;
                    if (linea._Secundaria && !string.IsNullOrWhiteSpace(linea._PlanContable1))
                    { gridSecundariasAsientoGen._Focus(); return true; }
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Re-reads the first binding of each definition box from its data source so that the shown
        /// text follows changes made elsewhere; a box with no bindings is skipped.
        /// </summary>
        protected void Refrescar_Definiciones(object sender, EventArgs e)
        {
            if (ewtxtDefinDebe.DataBindings.Count > 0)
            {
                ewtxtDefinDebe.DataBindings[0].ReadValue();
            }

            if (ewtxtDefinHaber.DataBindings.Count > 0)
            {
                ewtxtDefinHaber.DataBindings[0].ReadValue();
            }
        }

        /// <summary>
        /// Binds the analytic grid to the entry and the current counterpart line, then chooses
        /// which plan to show from the current column. On _Plan1 or _Plan2 the matching plan is
        /// used directly. On any other column, plan 1 is chosen when the line has a plan 1 code,
        /// else plan 2; for example a line with _PlanContable1 "A1" selects plan 1 and takes its
        /// code from the grid row's _Plan1.
        /// </summary>
        protected void Enlazar_Grid_Secundarias()
        {
            if (!_llSecundar)
            {
                return;
            }

            var llSecundarActivo = false;
            var linea = ObtenerContrapartidaActual();
            if (linea != null)
            {
                IAsientosLinea lineaAsiento = linea._AsientoLinea;
                gridSecundariasAsientoGen._Asiento = _oAsiento;
                gridSecundariasAsientoGen._AsientoLinea = lineaAsiento;
                if (ColumnaActualGridLineas() != "_Plan1" && ColumnaActualGridLineas() != "_Plan2")
                {
                    gridSecundariasAsientoGen._PlanAnalitico = !string.IsNullOrWhiteSpace(lineaAsiento._PlanContable1) ? 1 : 2;
                    // An empty column name means no current cell, so the plan code is cleared
                    // instead of being filled in.
                    if (!string.IsNullOrWhiteSpace(ColumnaActualGridLineas()))
                    {
                        gridSecundariasAsientoGen._PlanContable = !string.IsNullOrWhiteSpace(lineaAsiento._PlanContable1) ? linea._Plan1 : lineaAsiento._PlanContable2;
                    }
                    else
                    {
                        gridSecundariasAsientoGen._PlanContable = "";
                    }
                }
                else
                {
                    if (ColumnaActualGridLineas() == "_Plan1")
                    {
                        gridSecundariasAsientoGen._PlanAnalitico = 1;
                        gridSecundariasAsientoGen._PlanContable = lineaAsiento._PlanContable1;
                    }
                    else
                    {
                        gridSecundariasAsientoGen._PlanAnalitico = 2;
                        gridSecundariasAsientoGen._PlanContable = lineaAsiento._PlanContable2;
                    }
                }

                llSecundarActivo = linea != null && lineaAsiento._Secundaria;
                // The analytic rows are only recalculated for an analytic line when automatic
                // distribution, either by amount or by percentage, is switched on.
                if (llSecundarActivo && (_llSecuRepAuto || _llSecuRepAutoPrc))
                {
                    gridSecundariasAsientoGen._RefrescarSecundarias();
                }

                RefrescarDescripcionNivelAnalitico(lineaAsiento);
            }
            else
            {
                // With no current line the title falls back to a generic text that depends only on
                // whether the company uses complete analytic codes.
                gridSecundariasAsientoGen._PlanContable = "";
                ewPanelTituloSecundarias._Titulo = (((Asientos)_oAsiento)._EmpresaPlanAnaliticoCompleto ? "Códigos" : "Niveles") + " analíticos";
            }

            // Read-only when the form is, when the line is not analytic, or when no plan code was
            // resolved; with no current line the grid is therefore always read-only.
            gridSecundariasAsientoGen._ReadOnly = _ReadOnly || !llSecundarActivo || string.IsNullOrWhiteSpace(gridSecundariasAsientoGen._PlanContable);
            gridSecundariasAsientoGen._QuitarCeldaActiva();
        }

        /// <summary>
        /// Returns the ContraPartidaLinea bound to the row of the current cell, or null when there
        /// is no current row or cell; the cast throws if the row holds any other type.
        /// </summary>
        private ContraPartidaLinea ObtenerContrapartidaActual()
        {
            ContraPartidaLinea linea = null;
            if (mtgContrapartidas._Grid.CurrentRow != null)
            {
                var celda = mtgContrapartidas._Grid.CurrentCell;
                if (celda != null)
                {
                    linea = (ContraPartidaLinea)celda.OwningRow.DataBoundItem;
                }
            }

            return linea;
        }

        /// <summary>
        /// Returns the name of the current cell's column, or an empty string when there is no
        /// current row; callers compare it with "_Plan1" and "_Plan2".
        /// </summary>
        private string ColumnaActualGridLineas()
        {
            string lcColumna = string.Empty;
            if (mtgContrapartidas._Grid.CurrentRow != null)
            {
                var celda = mtgContrapartidas._Grid.CurrentCell;
                lcColumna = celda.OwningColumn.Name;
            }

            return lcColumna;
        }



        /// <summary>
        /// The title is shown only when a plan code is set. In complete-code mode the plan name
        /// comes from the company, otherwise from the line's plan definition. Manual analytic mode
        /// uses the short prefixes "CA" or "NA". For example, level mode, account 430 and
        /// definition "Zona" give "Niveles analíticos cta. 430, Zona".
        /// </summary>
        private void RefrescarDescripcionNivelAnalitico(IAsientosLinea toIAsientosLinea)
        {
            if (!string.IsNullOrWhiteSpace(gridSecundariasAsientoGen._PlanContable))
            {
                Asientos lvOAsiento = (Asientos)_oAsiento;
                ewPanelTituloSecundarias.Visible = true;
                var lcDefinicion = string.Empty;
                if (lvOAsiento._EmpresaPlanAnaliticoCompleto)
                {
                    lcDefinicion = gridSecundariasAsientoGen._PlanAnalitico == 1 ? lvOAsiento._EmpresaNombrePlanAnalitico1 : lvOAsiento._EmpresaNombrePlanAnalitico2;
                    ewPanelTituloSecundarias._Titulo = _llSecuManual ? $"CA cta. {toIAsientosLinea._Cuenta}, {lcDefinicion}" : $"Códigos analíticos cta. {toIAsientosLinea._Cuenta}, {lcDefinicion}";
                }
                else
                {
                    lcDefinicion = gridSecundariasAsientoGen._PlanAnalitico == 1 ? toIAsientosLinea._PlanContable1Definicion : toIAsientosLinea._PlanContable2Definicion;
                    ewPanelTituloSecundarias._Titulo = _llSecuManual ? $"NA cta. {toIAsientosLinea._Cuenta}, {lcDefinicion}" : $"Niveles analíticos cta. {toIAsientosLinea._Cuenta}, {lcDefinicion}";
                }
            }
            else
            {
                ewPanelTituloSecundarias.Visible = false;
            }
        }

        /// <summary>
        /// Fills the grid column settings for analytic level tnNivel through ref parameters, and
        /// the column name is "_Plan" followed by the level in both modes. In level mode the width
        /// is left as the caller passed it and input is limited to 2 characters.
        /// </summary>
        private void ConfigurarPropiedadesColumnaAnalitica(int tnNivel, ref string tcName, ref string tcDataPropertyName, ref string tcHeaderText, ref string tcToolTipText, ref int tnWidth, ref int tnMaxInput)
        {
            tcName = $"_Plan{tnNivel}";
            if (_Empresa._ImputarPor == 0)
            {
                tcDataPropertyName = $"_PlanCompleto{tnNivel}";
                string lcDescripcion = DescripcionPlanAnalitico(tnNivel);
                // In complete-code mode the input length comes from the field length dictionary,
                // and the width is measured from that many zeros in the grid font; a length of 6,
                // for example, measures "000000".
                tnMaxInput = Convert.ToInt16(_GetLenCampo(KeyDiccionarioLenCampos.wn_analiticocompleto));
                tcHeaderText = lcDescripcion;
                tcToolTipText = lcDescripcion;
                tnWidth = TextRenderer.MeasureText(new string('0', tnMaxInput), mtgContrapartidas._Grid.Font).Width;

            }
            else
            {
                tcDataPropertyName = $"_Plan{tnNivel}";
                tcHeaderText = $"Plan {tnNivel}";
                tcToolTipText = $"Código plan analítico {tnNivel}";
                tnMaxInput = 2;
            }
        }

        /// <summary>
        /// Level 1 takes the company's first plan name and any other level takes the second. The
        /// generic text is used outside complete-code mode or when that name is blank, so level 2
        /// with a blank name gives "Plan analítico 2".
        /// </summary>
        private string DescripcionPlanAnalitico(int tnNivelPlan)
        {
            var lcDescripcion = string.Empty;
            bool lvLPlanAnaliticoCompleto = ((Asientos)_oAsiento)._EmpresaPlanAnaliticoCompleto;
            if (lvLPlanAnaliticoCompleto)
            {
                lcDescripcion = tnNivelPlan == 1 ? ((Asientos)_oAsiento)._EmpresaNombrePlanAnalitico1.Trim() : ((Asientos)_oAsiento)._EmpresaNombrePlanAnalitico2.Trim();
            }

            if (!lvLPlanAnaliticoCompleto || string.IsNullOrWhiteSpace(lcDescripcion))
            {
                lcDescripcion = $"Plan analítico {tnNivelPlan}";
            }

            return lcDescripcion;
        }

        protected bool FrmGenerar_Asiento_Descuadrado()
        {
            bool llAnulado = false;

            // The entry counts as unbalanced only on an exact mismatch of total debit and credit,
            // for example 100.00 against 99.99. The message then says which follow-up step is
            // skipped: the collection or payment posting when that option is on, otherwise the
            // forecasts.
            if (_oAsiFactGen._AsientoGenerado._TotalDebe != _oAsiFactGen._AsientoGenerado._TotalHaber)
            {
                var toMessageBoxArguments = "El asiento generado para la factura " +
                                    _AsientosFacturasGenerador._Factura.Trim() +
                                    " está descuadrado." +
                                    Environment.NewLine + Environment.NewLine +
                                    (_oAsiFactGen._ContabilizarCobroPago ? "No se contabilizará el " : "No se generarán las previsiones de ") + (_oAsiFactGen._TipoGenerador == TipoGenerador.FacturasVenta ? "cobro" : "pago")  + "." +
                                    Environment.NewLine + Environment.NewLine +
                                    "Revise el asiento generado.";
                _MessageBox(toMessageBoxArguments, MessageBoxButtons.OK, MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            return llAnulado;
        }

        /// <summary>
        /// Returns false when posting is turned off or the user cancels, and true with no posting
        /// when the invoice total is zero. Otherwise it returns the posting result and shows a
        /// warning whenever the posting does not complete.
        /// </summary>
        protected bool FrmGenerar_Contabilizar_CobroPago()
        {
            if (!_oAsiFactGen._ContabilizarCobroPago)
            {
                return false;
            }

            if (_oAsiFactGen._TotalFacturaAsiento == decimal.Zero)
            {
                // No hay cobros previstos en la factura, no continuamos pues
                return true;
            }

            bool llResultado = false;
            string tcBanco = "";
            // This initial value is replaced, because _Preguntar_Fecha_Banco assigns both out
            // parameters.
            DateTime? tdFecha = DateTime.Today;
            // Before the question is asked, the generator is given defaults: the supplier's
            // invoice bank for purchases, which requires the generator to be an
            // AsientosFacturasCompraGenerador, a blank bank for sales, and the invoice date.
            _oAsiFactGen._ContabilizarCobroPago_Banco = _oAsiFactGen._TipoGenerador == TipoGenerador.FacturasCompra ? (_oAsiFactGen as AsientosFacturasCompraGenerador)._oProveedor._FactBanco : "";
            _oAsiFactGen._ContabilizarCobroPago_Fecha = _oAsiFactGen._Fecha_Factura;
            if (_Preguntar_Fecha_Banco(out tcBanco, out tdFecha, _oAsiFactGen) != DialogResult.OK)
            {
                return false;
            }

            // The answers replace the defaults on the generator, and the posting runs only if the
            // checks before it pass; a failed check leaves the result false and leads to the
            // warning below.
            _oAsiFactGen._ContabilizarCobroPago_Banco = tcBanco;
            _oAsiFactGen._ContabilizarCobroPago_Fecha = tdFecha;
            if (FrmGenerar_Comprobaciones_Previas_CobroPago())
            {
                llResultado = _oAsiFactGen._Contabilizar_CobroPago();
            }

            if (!llResultado)
            {
                var toMessageBoxArguments = "Se ha generado el asiento de factura pero no el " + (_oAsiFactGen._TipoGenerador == TipoGenerador.FacturasVenta ? "cobro" : "pago") + ".";
                _MessageBox(toMessageBoxArguments, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            return llResultado;
        }
        
    }
}
