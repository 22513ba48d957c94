/*
 * Drives the year-end regularization and closing screen. Each tab page holds one part control that
 * implements IUserControlAsientoCierreAsiento. Validation, reload wiring, generation and refresh
 * all walk ewtbcCierre.TabPages in tab order to reach those parts. On load an adjustment process
 * runs; on show the prorrata check runs and the reload events are wired. The Generar button
 * validates the selected parts, asks for confirmations and hands the accepted list to a
 * ProcessBar, whose _Result carries the outcome from _Procesar to _MostrarResultados; the form
 * then revalidates silently and either refreshes its tabs or closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.formul;
using brinoria.formul.Classes;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.@global;
using brinoria.contabilidad.Clases;
using brinoria.contabilidad.UserControls;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using CallaBex.S50.NuevoEjercicio;

namespace brinoria.contabilidad
{
	/// <summary>
	/// Descripción breve de frmAsientoCierre.
	/// </summary>
	public partial class frmAsientoCierre : brinoria.formul.Forms.FormSalir
    {
        private System.ComponentModel.IContainer components;
	    /// <summary>
	    /// The tab control is the only registry of parts. Every pass finds a part by looking at the
	    /// first control of each tab page, so a tab removed from this control is ignored
	    /// everywhere.
	    /// </summary>
	    private ewtabcontrol ewtbcCierre;
        protected ewtabcontrol _TabCierre {
            get {
                return ewtbcCierre;
            }
        }  
	    /// <summary>
	    /// Protected accessors like this one let derived forms reach the prorrata tab and its
	    /// control, which the base ConstructorPrivado removes from the tab control.
	    /// </summary>
	    protected TabPage _TabRegularizacionProrrata {
            get {
                return tpRegularizacionProrrata;
            }
        }
	    private TabPage tpRegularizacionProrrata;
        protected AsientoCierreAsientoRegularizacionProrrata _RegularizacionProrrata
	    {
		    get
		    {
			    return ucRegularizacionProrrata;
		    }
	    }
        private AsientoCierreAsientoRegularizacionProrrata ucRegularizacionProrrata;
        private ewpanel ewpanel;
        /// <summary>
        /// Acceso a la instancia del botón en la clase base
        /// </summary>
        public btDocAceptar _GenerarButton
        {
            get
            {
                return this.btGenerar;
            }
        }
        private btDocAceptar btGenerar;
        /// <summary>
        /// Checked by default in InitializeComponent. When checked, _MostrarResultados opens the
        /// generated entries instead of only reporting that they were created.
        /// </summary>
        protected ewcheckbox ewchkPresentarAsiento;
	    private TabPage tpRegularizacionExistencias;
	    private AsientoCierreAsientoRegularizacionExistenciasUC ucRegularizacionExistencias;
	    private TabPage tpRegularizacionCierre;
	    private AsientoCierreAsientoRegularizacion ucAsientoCierre;
	    private TabPage tpGrupos8y9;
	    private AsientoCierreAsientoRegularizacionGrupo89 uAsientoCierreAsientoRegularizacionGrupo89;
        /// <summary>
        /// Overridable text that _ConstructorPrivado shows when the global wl_normal flag is false,
        /// just before the form closes.
        /// </summary>
        protected virtual string _MensajeErrorConsolidada
        {
            get
            {
                return "No se puede realizar ni la regularización ni el cierre en una empresa consolidada.";
            }
        }
		/// <summary>
		/// Initialization runs only outside design mode, so the designer can build the form without
		/// reading global variables or querying the database.
		/// </summary>
		public frmAsientoCierre(){			
            InitializeComponent();
            if (this.DesignMode == false)
			{
			    this._ConstructorPrivado();
			}
		}
        /// <summary>
        /// Order matters here. The wl_normal check runs first; on failure it closes the form and
        /// returns before the virtual ConstructorPrivado runs and before the Generar and KeyPress
        /// handlers are attached.
        /// </summary>
        private bool _ConstructorPrivado()
        {
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")) == false)
            {
                FUNCTIONS._MessageBox(_MensajeErrorConsolidada, "Asientos contable", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
                return false;
            }
            //Desactivo el botón para el menú de acceso directo e ir a favoritos y su funcionalidad
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarAccesoFavoritos = false;
            this.ConstructorPrivado();

            this.btGenerar.Click += new EventHandler(BtGenerar_Click);            
            this.KeyPress += new KeyPressEventHandler(FrmAsientoCierre_KeyPress);
            return true;
        }

        /// <summary>
        /// Base setup that derived forms can override. It removes the prorrata tab, so no pass over
        /// the tab control validates or generates that part. It links the groups 8 and 9 control to
        /// the closing control, and closes the form when any remaining part fails validation, after
        /// showing that part's message.
        /// </summary>
        protected virtual bool ConstructorPrivado()
        {
            this._Pantalla = "ASIENTOCIERRE";

            this.ewtbcCierre.TabPages.Remove(this.tpRegularizacionProrrata);

            ((AsientoCierreRegularizacion)this.ucAsientoCierre._AsientoCierre)._ValidarDescuadreSaldoGrupos8y9 = false;

            this.ucAsientoCierre._UserControlRelacionados.Add(this.uAsientoCierreAsientoRegularizacionGrupo89);
                                   
            if (!_ValidarFormulario(true))
            {
                this.Close();
            }

            return true;
        }

        /// <summary>
        /// Stops at the first tab whose part fails _ValidarFormulario and returns false. Tabs
        /// without a part control are skipped, so a form with no parts returns true. With
        /// tbMostrarMensajes false, as used after generation, a failure shows no message.
        /// </summary>
        private bool _ValidarFormulario(bool tbMostrarMensajes)
        {            
            foreach (TabPage tp in this.ewtbcCierre.TabPages)
            {
                if (tp.Controls.Count > 0 && tp.Controls[0] is IUserControlAsientoCierreAsiento)
                {
                    var ac = ((IUserControlAsientoCierreAsiento)tp.Controls[0])._AsientoCierre;
                    if (!ac._ValidarFormulario())
                    {
                        if (tbMostrarMensajes == true)
                        {
                            this._MessageBox(ac._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                       
                        return false;
                    }                    
                }
            }
            return true;
        }

        /// <summary>
        /// Reloads the closing control; a null sender does nothing.
        /// </summary>
        private void UcRegularizacion_ReloadRequired(object sender, EventArgs e)
        {
            if (sender != null)
            {
                this.ucAsientoCierre._Reload();
            }
        }

        /// <summary>
        /// After _OnShow, subscribes ControlBase_ReloadRequired on every part derived from
        /// AsientoCierreAsientoBase that has an _AsientoCierre, and applies that part's visual
        /// validation. Parts that only implement the interface get neither.
        /// </summary>
        protected override void OnShown(EventArgs e)
	    {
		    base.OnShown(e);
            if (this.DesignMode == false)
            {
                this._OnShow();

                foreach (TabPage tp in this.ewtbcCierre.TabPages)
                {
                    if (tp.Controls.Count > 0 && tp.Controls[0] is IUserControlAsientoCierreAsiento)
                    {
                        var uc = (IUserControlAsientoCierreAsiento)tp.Controls[0];                        
                        var ucBase = uc is AsientoCierreAsientoBase ? (AsientoCierreAsientoBase)uc : null;
                        if (ucBase != null)
                        {
                            if (uc._AsientoCierre != null)
                            {
                                ucBase.ReloadRequired += new AsientoCierreAsientoBase.ReloadRequired_Handler(this.ControlBase_ReloadRequired);
                                ucBase._ValidacionVisual();
                            }
                        }
                    }
                }
            }
	    }
        /// <summary>
        /// This is only a warning. When the global prorrata flag is on, it queries this company's
        /// entries of either prorrata regularization type. If the query succeeds with zero rows,
        /// the user is told to run that regularization first. The form stays open either way, and a
        /// failed query shows nothing.
        /// </summary>
        protected virtual void _OnShow()
        {
            DataTable ldtb = new DataTable();
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar")) == true)
            {
                if (DB.SQLExec(string.Format("SELECT NUMERO FROM {0} WHERE EMPRESA = {1} AND ( TIPO = {2} OR TIPO = {3} )",
                DB.SQLDatabase("GESTION", "ASIENTOS"), DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")),
                Convert.ToInt32(eTipoMovimientoAsiento.RegularizacionProrrataIVA), Convert.ToInt32(eTipoMovimientoAsiento.RegularizacionProrrataIGIC)), ref ldtb, 0, false)
                && ldtb.Rows.Count == 0)
                {
                    this._MessageBox("Es necesario realizar la regularización de prorrata antes de iniciar el proceso de regularización y cierre de ejercicio." + Environment.NewLine + Environment.NewLine +
                        "Para ello, puede acceder al menú \"Asientos\", opción \"Regularización de prorrata\".", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
        }

        /// <summary>
        /// Needs two passes. First it collects the virtual lines of every part marked to generate;
        /// then each of those parts receives the full combined set, so each sees what the others
        /// would post. Only parts whose _CargarDatosVirtuales returns true are refreshed. The
        /// sender is ignored, so any part's request recomputes all of them. Example: with
        /// existencias and cierre selected, both parts receive the lines of both.
        /// </summary>
        private void ControlBase_ReloadRequired(AsientoCierreAsientoBase sender)
        {
            List<IAsientosLinea> laLineasVirtuales = new List<IAsientosLinea>();
            List<AsientoCierreAsientoBase> lstUiAsientoCierreBase = new List<AsientoCierreAsientoBase>();

            foreach (TabPage tp in this.ewtbcCierre.TabPages)
            {
                if (tp.Controls.Count > 0 && tp.Controls[0] is IUserControlAsientoCierreAsiento)
                {
                    var uc = (IUserControlAsientoCierreAsiento)tp.Controls[0];
                    var ucBase = uc is AsientoCierreAsientoBase ? (AsientoCierreAsientoBase)uc : null;
                    if (ucBase != null && ucBase._GenerarAsiento)
                    {
                        if (uc._AsientoCierre != null)
                        {
                            IAsientoCierre lo = ucBase._AsientoCierre;                              
                            
                            laLineasVirtuales.AddRange(lo._ObtenerLineasVirtuales());
                            lstUiAsientoCierreBase.Add(ucBase);
                        }
                    }
                }
            }
            foreach (AsientoCierreAsientoBase aBase in lstUiAsientoCierreBase)
            {
                if (aBase._AsientoCierre._CargarDatosVirtuales(laLineasVirtuales))
                {
                    aBase._Refresh();
                }
            }
        }

        /// <summary>
        /// The base load runs first. After _OnLoad, the exit button is resized to 109×44 to match
        /// Generar and its image is removed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (this.DesignMode)
			{
                return;
			}
			this._OnLoad();

            //Para que se ajuste el tamaño a los cambios realizados dentro del FormBase
			this.btSalir1.Size = new Size(109, 44);
			this.btSalir1.Image = null;
		}
        /// <summary>
        /// Runs ProcesosAjusteCierre on every load of the form, before it is shown.
        /// </summary>
        protected virtual void _OnLoad()
        {
            var oAjuste = new ProcesosAjusteCierre();
            oAjuste._Ejecutar();
        }

        private void FrmAsientoCierre_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape, which closes the form.
            if (e.KeyChar == (char)27)
            {
                this.Close();
            }
        }

        /// <summary>
        /// eventho del botón btGenerar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtGenerar_Click(object sender, EventArgs e)
        {
            // True only when the user chose to skip the existencias part. That part is then still
            // validated below but kept out of loListCierre.
            bool tbSeguirBucleEsDiferencia = false;

            // loListCierre collects the parts to generate. loListTodosLosAsientos holds every
            // selected part and only serves to detect that nothing was selected.
            // lstAsientoCierreConMensajesDeError holds parts that validated but left a message to
            // show.
            List<IAsientoCierre> loListCierre = new List<IAsientoCierre>();
            List<IAsientoCierre> loListTodosLosAsientos = new List<IAsientoCierre>();
            List<IAsientoCierre> lstAsientoCierreConMensajesDeError = new List<IAsientoCierre>();
            foreach (TabPage tp in this.ewtbcCierre.TabPages)
            {
                // Reset for each tab, so a skip chosen on the existencias tab does not carry over
                // to later tabs.
                tbSeguirBucleEsDiferencia = false;
                if (tp.Controls.Count > 0 && tp.Controls[0] is IUserControlAsientoCierreAsiento)
                {
                    var uc = (IUserControlAsientoCierreAsiento)tp.Controls[0];

                    var ucBase = uc is AsientoCierreAsientoBase ? (AsientoCierreAsientoBase)uc : null;
                    // Errors drawn by an earlier click are cleared on every part tab, selected or
                    // not.
                    if (uc is AsientoCierreAsientoBase)
                    {
                        ((AsientoCierreAsientoBase)uc)._ErrorsClear();
                    }

                    if (uc._GenerarAsiento)
                    {
                        IAsientoCierre lo = uc._AsientoCierre;
                        loListTodosLosAsientos.Add(lo);
                        // Related controls are checked first. A failure there empties the list and
                        // stops the loop, so nothing is generated. Example: with cierre selected,
                        // an invalid groups 8 and 9 control blocks the whole run.
                        if (_ValidaControlesRelacionados(uc))
                        {
                            // Messages are kept in _MensajeError rather than shown by the part, so
                            // this form decides when and how to show them.
                            lo._MostrarMensajes = false;
                            if (lo is AsientoCierreRegularizacionExistencias)
                            {
                                // Applies only when no regularization line has an amount
                                // difference. Answering Yes unticks the part and its checkbox, so
                                // it is not added to loListCierre.
                                if (!((AsientoCierreRegularizacionExistencias)lo)._lineasRegularizacion.Any(i => i.HayDiferenciaImporte()))
                                {
                                    tbSeguirBucleEsDiferencia = (FUNCTIONS._MessageBox("No se han detectado variaciones en las existencias. " +
                                        "¿Desea no generar asientos de regularización de existencias?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button1, DialogResult.No, true, "") == DialogResult.Yes);
                                    
                                    if (tbSeguirBucleEsDiferencia)
                                    {
                                        uc._GenerarAsiento = false;
                                        ucBase.chkGenerarAsientosCierre.Checked = false;
                                    }
                                    else
                                    {
                                        // Answering "No" keeps the part selected, so it is
                                        // validated and generated along with the other tabs.
                                        tbSeguirBucleEsDiferencia = false;
                                    }
                                }
                            }

                            // A failing part aborts the run. loListCierre is emptied, so parts
                            // already accepted are dropped as well. Its control errors are drawn
                            // on its tab, or the tab is selected when there are none. Its message
                            // is shown and the loop stops.
                            if (lo._Validar() == false)
                            {
                                loListCierre.Clear();

                                if (lo._ControlErrors.Count > 0 && uc is AsientoCierreAsientoBase)
                                {
                                    ((AsientoCierreAsientoBase)uc)._SetErrorMessage(lo._ControlErrors, tp);
                                }
                                else
                                {
                                    this.ewtbcCierre.SelectedTab = tp;
                                }

                                if (!string.IsNullOrEmpty(lo._MensajeError))
                                {
                                    this._MessageBox(lo._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                }                               
                                break;
                            }
                            else
                            {
                                // A valid part may still carry a warning; it is kept and shown
                                // after the loop, before generation starts.
                                if (!string.IsNullOrEmpty(lo._MensajeError))
                                {
                                    lstAsientoCierreConMensajesDeError.Add(lo);
                                }
                                if (tbSeguirBucleEsDiferencia == false)
                                {
                                    loListCierre.Add(lo);
                                }                                                              
                            }
                        }
                        else
                        {
                            loListCierre.Clear();
                            break;
                        }
                    }
                }
            }

            // An empty loListCierre means either a failed validation, already reported, or nothing
            // selected. Only the second case gets the message in the else branch.
            if (loListCierre.Count > 0)
            {
                if (lstAsientoCierreConMensajesDeError.Count > 0)
                {
                    DialogResult toResultado = DialogResult.Yes;

                    // Looks for the exact AsientoCierreRegularizacion type, not subclasses, whose
                    // warning asks to transfer accounts before the opening. That part gets its own
                    // dialog; the other warnings are listed together afterwards.
                    var loAsientoCierreRegularizacionConMensajesError = lstAsientoCierreConMensajesDeError
                        .Where(f => f.GetType() == typeof(AsientoCierreRegularizacion) && f._MensajeError.Contains(@"Antes de crear la apertura debe traspasar dichas cuentas en el ejercicio"))
                        .FirstOrDefault();
                    
                    if (loAsientoCierreRegularizacionConMensajesError != null)
                    {
                        // Repeats while the user picks Traspasar cuentas and a message remains.
                        // Each time, the assistant opens and the part is validated again. The loop
                        // ends on Continuar or once revalidation leaves the message empty.
                        while (DialogResult.Yes == toResultado && !string.IsNullOrEmpty(loAsientoCierreRegularizacionConMensajesError._MensajeError))
                        {
                            Dictionary<eBotonesMessagebox, string> lsModificarTextoBotones = new Dictionary<eBotonesMessagebox, string>
                            {
                                { eBotonesMessagebox.Yes, "Traspasar cuentas" },
                                { eBotonesMessagebox.No, "Continuar" }
                            };
                            toResultado = this._MessageBox(loAsientoCierreRegularizacionConMensajesError._MensajeError
                                 , MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                             DialogResult.OK, lsModificarTextoBotones);

                            if (toResultado == DialogResult.Yes)
                            {
                                new frmAsistente()._ShowDialog();
                                loAsientoCierreRegularizacionConMensajesError._Validar();
                            }
                        }
                        // Removed so its message is not repeated in the combined list below.
                        lstAsientoCierreConMensajesDeError.Remove(loAsientoCierreRegularizacionConMensajesError);
                    }
                    if (lstAsientoCierreConMensajesDeError.Count > 0)
                    {
                        // Joins the remaining messages one per line. The list is non-empty here,
                        // so Aggregate has at least one element to start from.
                        string lsMsg = lstAsientoCierreConMensajesDeError.Select(f => f._MensajeError).Aggregate((a, b) => a + Environment.NewLine + b);
                        this._MessageBox(lsMsg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }

                DialogResult loDialogResult = DialogResult.Yes;


                //Si ya existen asientos de cierre y regularización hay que confirmar
                //que se van a regenerar
                List<IAsientos> loAsientosGenerados = new List<IAsientos>();
                // Gathers entries created by earlier runs of every accepted part. If any exist,
                // the user must confirm that they will be deleted and regenerated. Only parts that
                // are AsientoCierre add text to the confirmation.
                loListCierre.ForEach(f => loAsientosGenerados.AddRange(f._AsientosGeneradosAnteriormente));
                if (loAsientosGenerados.Count > 0)
                {
                    string lsMsg = string.Format("Se han detectado los siguientes asientos:{0}{0}", Environment.NewLine);
                    foreach (IAsientoCierre lo in loListCierre)
                    {
                        if (lo is AsientoCierre)
                        {
                            lsMsg += ((AsientoCierre)lo)._ObtenerCadenaConfirmacion();
                        }
                    }
                    lsMsg += string.Format("{0}El proceso eliminará dichos asientos y los volverá a crear. ¿Desea continuar con la generación?",
                                                            Environment.NewLine);
                    loDialogResult = this._MessageBox(lsMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button1, DialogResult.Yes);                    
                }
                // Answering No to the confirmation ends the click without generating anything.
                if (loDialogResult == DialogResult.Yes)
                {
                    // The ProcessBar runs _Procesar as its work and _MostrarResultados when that
                    // work completes, with cancellation disabled. The two methods communicate only
                    // through _Result.
                    ProcessBar loProgress = new ProcessBar(true, this.Text);
                    loProgress._SleepTime = 250;
                    loProgress._Delegar_Work += delegate()
                    {
                        this._Procesar(loListCierre, loProgress);
                    };
                    loProgress._Delegar_OnCompleteWork += delegate ()
                    {
                        this._MostrarResultados(loProgress);
                    };
                    loProgress._CancelationAllowed = false;
                    loProgress._Start();
                }
            }
            else if (loListTodosLosAsientos.Count == 0)
            {
                this._MessageBox("No hay ninguna opción seleccionada.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        /// <summary>
        /// Generates each accepted part in tab order, with deletion of previously generated entries
        /// enabled. A failing part does not stop the others; its message is collected instead. The
        /// progress bar is attached to a part only while that part generates.
        /// </summary>
        private void _Procesar(List<IAsientoCierre> toListCierre, ProcessBar toProgress)
        {
            List<IAsientoCierreGenerado> loGenerados = new List<IAsientoCierreGenerado>();
            StringBuilder loStrMessageResult = new StringBuilder();
            foreach (IAsientoCierre lo in toListCierre)
            {
                lo._MostrarMensajes = false;
                lo._EliminarAsientosGeneradosAnteriormente = true;
                lo._ProcessBar = toProgress;
                if (lo._Generar(false) == true)
                {
                    loGenerados.AddRange(lo._AsientosGenerados);
                }
                else
                {
                    //si ha habido un error, se muestran los mensajes al final
                    if (!string.IsNullOrEmpty(lo._MensajeError))
                    {
                        loStrMessageResult.AppendLine(lo._MensajeError);
                    }
                }
                lo._ProcessBar = null;
            }
            // Order matters: _MostrarResultados reads the generated list with First() and the
            // messages with Last().
            toProgress._Result = new List<object>() { loGenerados, loStrMessageResult };
        }

        /// <summary>
        /// Does nothing when _Result is not the two-item list built by _Procesar, which also skips
        /// the refresh or close at the end.
        /// </summary>
        private void _MostrarResultados(ProcessBar toProgress)
        {
            List<IAsientoCierreGenerado> loGenerados = new List<IAsientoCierreGenerado>();
            StringBuilder loStrMessageResult = new StringBuilder();

            if (toProgress._Result is List<object>)
            {
                List<object> laResult = (List<object>)toProgress._Result;
                loGenerados = (List<IAsientoCierreGenerado>)laResult.First();
                loStrMessageResult = (StringBuilder)laResult.Last();

                if (loStrMessageResult.Length > 0)
                {
                    this._MessageBox(string.Format("Se han producido los siguientes errores:{0}{1}", Environment.NewLine, loStrMessageResult.ToString())
                        , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                // With Presentar asiento checked, several entries open a chooser and a single
                // entry opens directly. Zero entries fall through to the else branch and its "none
                // generated" message. Unchecked, only the summary message is shown.
                if (this.ewchkPresentarAsiento.Checked == true && loGenerados.Count > 0)
                {
                    if (loGenerados.Count > 1)
                    {
                        // ASI and EJERCICIO are hidden but kept, so the selected row can identify
                        // the entry to open.
                        System.Data.DataTable datasource = new System.Data.DataTable();
                        datasource.Columns.Add("NUMERO").Caption = "Número";
                        datasource.Columns.Add("DESCRIPCION").Caption = "Descripción";
                        datasource.Columns.Add("ASI").ExtendedProperties.Add("NoVisible", true);
                        datasource.Columns.Add("EJERCICIO").ExtendedProperties.Add("NoVisible", true);
                        foreach (var asiento in loGenerados)
                        {
                            DataRow loDr = datasource.NewRow();
                            loDr["NUMERO"] = asiento.Numero;
                            loDr["ASI"] = asiento.Asi;
                            loDr["DESCRIPCION"] = asiento.Descripcion;
                            loDr["EJERCICIO"] = asiento.Ejercicio;
                            datasource.Rows.Add(loDr);
                        }
                        Seleccionar loFormAsiento = this._GetFormAsientos(datasource);
                        // A new chooser is built after each visit. The user can open entries one
                        // by one until pressing Salir or leaving no row selected.
                        while (loFormAsiento.ShowDialog() == DialogResult.OK && loFormAsiento._DataRowSelect != null)
                        {
                            NavegarAsientoOp op = new NavegarAsientoOp(
                                Convert.ToString(loFormAsiento._DataRowSelect["EJERCICIO"]), Convert.ToString(loFormAsiento._DataRowSelect["ASI"]));
                            op._Execute();
                            loFormAsiento = this._GetFormAsientos(datasource);
                        }
                    }
                    else if (loGenerados.Count == 1)
                    {
                        // A single entry skips the chooser and opens through its own Navegar
                        // operation.
                        loGenerados.First().Navegar._Execute();
                    }
                }
                else
                {
                    string lsNoExistenAsientos = loGenerados.Count == 0 ? "No se ha generado ningún asiento." : "Asientos generados correctamente.";
                    this._MessageBox(lsNoExistenAsientos, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                // Silent revalidation after generation. If every part is still valid, the tabs are
                // refreshed; otherwise the form closes.
                if (this._ValidarFormulario(false))
                {
                    this._Refresh();
                }
                else
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Builds a read-only, fixed-size chooser over the given table. Each call returns a new
        /// instance, which the loop in _MostrarResultados relies on.
        /// </summary>
        private Seleccionar _GetFormAsientos(DataTable loDt)
        {
            Seleccionar loAsientos = new Seleccionar();
            loAsientos._Titulo = "Seleccione el asiento";
            loAsientos._Boto_Aceptar = true;
            loAsientos._Width = 580;
            loAsientos._Height = 300;
            loAsientos._Texto_Aceptar = "Ver asiento";
            loAsientos._Texto_Cancelar = "Salir";
            loAsientos._Solo_lectura = true;
            loAsientos._Redimensionable = false;
            loAsientos._DataTable = loDt;

            loAsientos._AfterLoadEvent += new Seleccionar._AfterLoad(LoFormAsientos__AfterLoadEvent);

            return loAsientos;
        }

        private void LoFormAsientos__AfterLoadEvent(object sender)
        {
            if (sender is Seleccionar)
            {
                Seleccionar form = (Seleccionar)sender;

                // Index 1 is DESCRIPCION in the table built by _MostrarResultados, so the
                // description column takes the spare width.
                if (form._Grid.Columns.Count > 0)
                {
                    form._Grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    form._Grid.ScrollBars = ScrollBars.Vertical;
                    form._Grid.AutoResizeColumns();
                }
            }
        }

        /// <summary>
        /// Refresca los controles de los userControl que los tengan (AsientoCierreAsientoBase)
        /// </summary>
        private void _Refresh()
        {
            // Base-derived parts get Refresh(), not the _Refresh used after loading virtual data,
            // and then their visual validation. Parts that only implement the interface are
            // reloaded through _Reload instead.
            foreach (TabPage tp in this.ewtbcCierre.TabPages)
            {
                if (tp.Controls.Count > 0 && tp.Controls[0] is IUserControlAsientoCierreAsiento)
                {
                    var uc = (IUserControlAsientoCierreAsiento)tp.Controls[0];
                    var ucBase = uc is AsientoCierreAsientoBase ? (AsientoCierreAsientoBase)uc : null;

                    if (ucBase != null)
                    {
                        ucBase.Refresh();
                    }
                    else
                    {
                        uc._Reload();
                    }
                    if (ucBase != null)
                    {
                        ucBase._ValidacionVisual();
                    }
                }
            }
        }

        /// <summary>
        /// Validates each related control in order and stops at the first failure, showing its
        /// message when it is not empty. A control with no related controls passes.
        /// </summary>
        private bool _ValidaControlesRelacionados(IUserControlAsientoCierreAsiento toControl)
        {
            if (toControl._UserControlRelacionados.Count > 0)
            {
                foreach (var uc in toControl._UserControlRelacionados)
                {
                    string lsMensajeError = "";
                    var llValidado = uc._Validar(ref lsMensajeError);
                    if (llValidado == false)
                    {
                        if (!string.IsNullOrEmpty(lsMensajeError))
                        {
                            this._MessageBox(lsMensajeError
                                , MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                        return false;
                    }
                }
            }
            return true;
        }

        #region Addons

        /// <summary>
        /// An addon part is placed on a new tab inserted at position 0 and selected, so every pass
        /// over the tab control handles it before the designer tabs. Any other control type is
        /// rejected with an exception.
        /// </summary>
        public override void _AddonsAddCustomObject(System.Windows.Forms.Control toControl)
        {

            if (toControl is IUserControlAsientoCierreAsiento)
            {
                TabPage loPagina = new TabPage();
                toControl.Location = new System.Drawing.Point(0, 0);
                toControl.Dock = DockStyle.Fill;
                toControl.TabIndex = 0;
                loPagina.Controls.Add(toControl);
                this.ewtbcCierre.TabPages.Insert(0, loPagina);
                this.ewtbcCierre.SelectedTab = loPagina;
            }
            else
            {
                throw new Exception("Se intenta añadir un objeto que no cumple la interfaz IUserControlAsientoCierreAsiento");
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer components before the base form's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Form code

        /// <summary>
        /// Designer layout. The tab order set here is existencias, prorrata, groups 8 and 9, then
        /// closing, and parts are validated and generated in that order. btGenerar has DialogResult
        /// OK, which WinForms copies to the form when the form is shown modally.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientoCierre));
            this.ewtbcCierre = new brinoria.objetos.ewtabcontrol();
            this.tpRegularizacionExistencias = new System.Windows.Forms.TabPage();
            this.ucRegularizacionExistencias = new brinoria.contabilidad.UserControls.AsientoCierreAsientoRegularizacionExistenciasUC();
            this.tpRegularizacionProrrata = new System.Windows.Forms.TabPage();
            this.ucRegularizacionProrrata = new brinoria.contabilidad.UserControls.AsientoCierreAsientoRegularizacionProrrata();
            this.tpGrupos8y9 = new System.Windows.Forms.TabPage();
            this.uAsientoCierreAsientoRegularizacionGrupo89 = new brinoria.contabilidad.UserControls.AsientoCierreAsientoRegularizacionGrupo89();
            this.tpRegularizacionCierre = new System.Windows.Forms.TabPage();
            this.ucAsientoCierre = new brinoria.contabilidad.UserControls.AsientoCierreAsientoRegularizacion();
            this.ewpanel = new brinoria.objetos.ewpanel();
            this.btGenerar = new brinoria.botones.btDocAceptar();
            this.ewchkPresentarAsiento = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtbcCierre.SuspendLayout();
            this.tpRegularizacionExistencias.SuspendLayout();
            this.tpRegularizacionProrrata.SuspendLayout();
            this.tpGrupos8y9.SuspendLayout();
            this.tpRegularizacionCierre.SuspendLayout();
            this.ewpanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(860, 599);
            this.btSalir1.Size = new System.Drawing.Size(109, 44);
            this.btSalir1.TabIndex = 4;
            this.btSalir1.Text = "&Cancelar";
            // 
            // ewtbcCierre
            // 
            this.ewtbcCierre._NavegacionTeclasEspeciales = false;
            this.ewtbcCierre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtbcCierre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtbcCierre.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtbcCierre.Controls.Add(this.tpRegularizacionExistencias);
            this.ewtbcCierre.Controls.Add(this.tpRegularizacionProrrata);
            this.ewtbcCierre.Controls.Add(this.tpGrupos8y9);
            this.ewtbcCierre.Controls.Add(this.tpRegularizacionCierre);
            this.ewtbcCierre.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtbcCierre.Location = new System.Drawing.Point(0, 0);
            this.ewtbcCierre.Margin = new System.Windows.Forms.Padding(0);
            this.ewtbcCierre.Name = "ewtbcCierre";
            this.ewtbcCierre.Padding = new System.Drawing.Point(0, 0);
            this.ewtbcCierre.SelectedIndex = 0;
            this.ewtbcCierre.Size = new System.Drawing.Size(969, 580);
            this.ewtbcCierre.TabIndex = 51;
            // 
            // tpRegularizacionExistencias
            // 
            this.tpRegularizacionExistencias.BackColor = System.Drawing.SystemColors.Control;
            this.tpRegularizacionExistencias.Controls.Add(this.ucRegularizacionExistencias);
            this.tpRegularizacionExistencias.Location = new System.Drawing.Point(4, 25);
            this.tpRegularizacionExistencias.Margin = new System.Windows.Forms.Padding(0);
            this.tpRegularizacionExistencias.Name = "tpRegularizacionExistencias";
            this.tpRegularizacionExistencias.Size = new System.Drawing.Size(961, 551);
            this.tpRegularizacionExistencias.TabIndex = 53;
            this.tpRegularizacionExistencias.Text = "Regularización existencias";
            // 
            // ucRegularizacionExistencias
            // 
            this.ucRegularizacionExistencias._Descripcion = "Generar asientos de regularización de existencias";            
            this.ucRegularizacionExistencias._Titulo = "Regularización de existencias";
            this.ucRegularizacionExistencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucRegularizacionExistencias.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucRegularizacionExistencias.Location = new System.Drawing.Point(0, 0);
            this.ucRegularizacionExistencias.MinimumSize = new System.Drawing.Size(900, 550);
            this.ucRegularizacionExistencias.Name = "ucRegularizacionExistencias";
            this.ucRegularizacionExistencias.Padding = new System.Windows.Forms.Padding(5);
            this.ucRegularizacionExistencias.Size = new System.Drawing.Size(961, 551);
            this.ucRegularizacionExistencias.TabIndex = 0;
            // 
            // tpRegularizacionProrrata
            // 
            this.tpRegularizacionProrrata.BackColor = System.Drawing.SystemColors.Control;
            this.tpRegularizacionProrrata.Controls.Add(this.ucRegularizacionProrrata);
            this.tpRegularizacionProrrata.Location = new System.Drawing.Point(4, 25);
            this.tpRegularizacionProrrata.Margin = new System.Windows.Forms.Padding(0);
            this.tpRegularizacionProrrata.Name = "tpRegularizacionProrrata";
            this.tpRegularizacionProrrata.Size = new System.Drawing.Size(961, 551);
            this.tpRegularizacionProrrata.TabIndex = 52;
            this.tpRegularizacionProrrata.Text = "Regularización prorrata";
            // 
            // ucRegularizacionProrrata
            // 
            this.ucRegularizacionProrrata._Descripcion = "Generar asientos de regularización";            
            this.ucRegularizacionProrrata._ReadOnly = false;
            this.ucRegularizacionProrrata._Titulo = "Regularización prorrata";            
            this.ucRegularizacionProrrata.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucRegularizacionProrrata.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucRegularizacionProrrata.Location = new System.Drawing.Point(0, 0);
            this.ucRegularizacionProrrata.Margin = new System.Windows.Forms.Padding(0);
            this.ucRegularizacionProrrata.MinimumSize = new System.Drawing.Size(900, 550);
            this.ucRegularizacionProrrata.Name = "ucRegularizacionProrrata";
            this.ucRegularizacionProrrata.Padding = new System.Windows.Forms.Padding(5);
            this.ucRegularizacionProrrata.Size = new System.Drawing.Size(961, 551);
            this.ucRegularizacionProrrata.TabIndex = 1;
            // 
            // tpGrupos8y9
            // 
            this.tpGrupos8y9.BackColor = System.Drawing.SystemColors.Control;
            this.tpGrupos8y9.Controls.Add(this.uAsientoCierreAsientoRegularizacionGrupo89);
            this.tpGrupos8y9.Location = new System.Drawing.Point(4, 25);
            this.tpGrupos8y9.Name = "tpGrupos8y9";
            this.tpGrupos8y9.Size = new System.Drawing.Size(961, 551);
            this.tpGrupos8y9.TabIndex = 55;
            this.tpGrupos8y9.Text = "Cierre grupos 8 y 9";
            // 
            // uAsientoCierreAsientoRegularizacionGrupo89
            // 
            this.uAsientoCierreAsientoRegularizacionGrupo89._Descripcion = "Generar asientos de cierre de grupos 8 y 9";        
            this.uAsientoCierreAsientoRegularizacionGrupo89._Titulo = "Regularización y cierre";
            this.uAsientoCierreAsientoRegularizacionGrupo89.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uAsientoCierreAsientoRegularizacionGrupo89.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uAsientoCierreAsientoRegularizacionGrupo89.Location = new System.Drawing.Point(0, 0);
            this.uAsientoCierreAsientoRegularizacionGrupo89.MinimumSize = new System.Drawing.Size(900, 550);
            this.uAsientoCierreAsientoRegularizacionGrupo89.Name = "uAsientoCierreAsientoRegularizacionGrupo89";
            this.uAsientoCierreAsientoRegularizacionGrupo89.Padding = new System.Windows.Forms.Padding(5);
            this.uAsientoCierreAsientoRegularizacionGrupo89.Size = new System.Drawing.Size(961, 551);
            this.uAsientoCierreAsientoRegularizacionGrupo89.TabIndex = 0;
            // 
            // tpRegularizacionCierre
            // 
            this.tpRegularizacionCierre.BackColor = System.Drawing.SystemColors.Control;
            this.tpRegularizacionCierre.Controls.Add(this.ucAsientoCierre);
            this.tpRegularizacionCierre.Location = new System.Drawing.Point(4, 25);
            this.tpRegularizacionCierre.Margin = new System.Windows.Forms.Padding(0);
            this.tpRegularizacionCierre.Name = "tpRegularizacionCierre";
            this.tpRegularizacionCierre.Size = new System.Drawing.Size(961, 551);
            this.tpRegularizacionCierre.TabIndex = 54;
            this.tpRegularizacionCierre.Text = "Regularización y cierre";
            // 
            // ucAsientoCierre
            // 
            this.ucAsientoCierre._Descripcion = "Generar asientos de regularización y cierre";            
            this.ucAsientoCierre._Titulo = "Regularización y cierre";
            this.ucAsientoCierre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucAsientoCierre.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucAsientoCierre.Location = new System.Drawing.Point(0, 0);
            this.ucAsientoCierre.MinimumSize = new System.Drawing.Size(900, 550);
            this.ucAsientoCierre.Name = "ucAsientoCierre";
            this.ucAsientoCierre.Padding = new System.Windows.Forms.Padding(5);
            this.ucAsientoCierre.Size = new System.Drawing.Size(961, 551);
            this.ucAsientoCierre.TabIndex = 0;            
            // 
            // ewpanel
            // 
            this.ewpanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanel.Controls.Add(this.ewtbcCierre);
            this.ewpanel.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanel.Location = new System.Drawing.Point(8, 11);
            this.ewpanel.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel.Name = "ewpanel";
            this.ewpanel.Size = new System.Drawing.Size(974, 584);
            this.ewpanel.TabIndex = 50;
            this.ewpanel.TabStop = true;
            // 
            // btGenerar
            // 
            this.btGenerar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btGenerar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btGenerar._Tooltip = "";
            this.btGenerar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btGenerar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btGenerar.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btGenerar.Image = ((System.Drawing.Image)(resources.GetObject("btGenerar.Image")));
            this.btGenerar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btGenerar.Location = new System.Drawing.Point(745, 599);
            this.btGenerar.Name = "btGenerar";
            this.btGenerar.Size = new System.Drawing.Size(109, 44);
            this.btGenerar.TabIndex = 3;
            this.btGenerar.Text = "&Generar";
            this.btGenerar.UseVisualStyleBackColor = true;
            // 
            // ewchkPresentarAsiento
            // 
            this.ewchkPresentarAsiento._GuardarEnSettings = false;
            this.ewchkPresentarAsiento._OpcionConfiguracion = "";
            this.ewchkPresentarAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkPresentarAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkPresentarAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewchkPresentarAsiento.AutoSize = true;
            this.ewchkPresentarAsiento.Checked = true;
            this.ewchkPresentarAsiento.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewchkPresentarAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewchkPresentarAsiento.Location = new System.Drawing.Point(12, 618);
            this.ewchkPresentarAsiento.Name = "ewchkPresentarAsiento";
            this.ewchkPresentarAsiento.Size = new System.Drawing.Size(128, 21);
            this.ewchkPresentarAsiento.TabIndex = 2;
            this.ewchkPresentarAsiento.Text = "Presentar asiento";
            this.ewchkPresentarAsiento.UseVisualStyleBackColor = true;
            // 
            // frmAsientoCierre
            // 
            this.ClientSize = new System.Drawing.Size(984, 651);
            this.Controls.Add(this.ewchkPresentarAsiento);
            this.Controls.Add(this.btGenerar);
            this.Controls.Add(this.ewpanel);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(950, 690);
            this.Name = "frmAsientoCierre";
            this.Text = "Asientos de regularización y cierre";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewpanel, 0);
            this.Controls.SetChildIndex(this.btGenerar, 0);
            this.Controls.SetChildIndex(this.ewchkPresentarAsiento, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtbcCierre.ResumeLayout(false);
            this.tpRegularizacionExistencias.ResumeLayout(false);
            this.tpRegularizacionProrrata.ResumeLayout(false);
            this.tpGrupos8y9.ResumeLayout(false);
            this.tpRegularizacionCierre.ResumeLayout(false);
            this.ewpanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
