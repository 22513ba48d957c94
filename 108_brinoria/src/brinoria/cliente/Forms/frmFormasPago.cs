/*
 * Maintains payment-method records on a FormaDePago held in _ewMante, and can run background jobs
 * that copy a method's draft days (giros) to clients and/or suppliers. The constructor hides or
 * moves field panels based on global variables. _Binding ties each control to a record property,
 * and _BloquearControles enables or locks them according to the record's state. Context-menu items
 * start an UpdateGirosAsync job keyed by the record code in _dicProcesos. Whenever the shown
 * record changes, _BloquearControles reattaches the progress display to that code's running job,
 * if one exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.enumerations;
using brinoria.txtbox.UserControls;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.ewbase;

namespace brinoria.cliente.Forms
{
    public partial class frmFormasPago : FormMante
    {
        /// <summary>
        /// Read once per form instance from the global "wl_torbetro", before the constructor body
        /// runs. _BloquearControles uses it to keep the giros grid read-only and to disable the
        /// surcharge, cash and direct-debit controls even while editing.
        /// </summary>
        bool _torbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        /// <summary>
        /// The job whose progress this form is currently listening to. After the user moves to
        /// another record, it can belong to a code other than the one being shown.
        /// </summary>
        private FormaDePago.UpdateGirosAsync _oProcesoActual;
        /// <summary>
        /// Holds one running job per payment-method code. An entry is added when a job starts and
        /// removed in _Evento_UpdateCompleted, so a second job for the same code cannot be started
        /// while one is running.
        /// </summary>
        private Dictionary<string, FormaDePago.UpdateGirosAsync> _dicProcesos = new Dictionary<string, FormaDePago.UpdateGirosAsync>();

        #region _Constructor

        public frmFormasPago() : base()
        {
            InitializeComponent();
            this._Relleno = '0';
            // The event handlers and OnLoad cast _ewMante to FormaDePago, so it must stay that
            // type.
            this._ewMante = new FormaDePago();
            ewpanelRecFinan.Visible = !_Torbetro;
            bool MostrarCamposDias = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_FPAGDIAS"));
            //G/ Resituar los controles
            if (!DesignMode && _Torbetro)
            {
                if (MostrarCamposDias)
                {
                    // When the surcharge panel is hidden, the risk-days panel takes over its
                    // position so the row has no leading gap.
                    ewpanelDiasRiesgo.Location = ewpanelRecFinan.Location;
                }
            }
            ewpanelDiasRiesgo.Visible = MostrarCamposDias;
            if (!DesignMode && _Torbetro && !MostrarCamposDias)
            {
                // With both inner panels hidden, the whole row is hidden so the flow layout closes
                // up the space.
                ewpanelRecargoFinancieroYDiasDeRiesgo.Visible = false;
            }
            int wn_AsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
            // The Facturae row shows only when the company uses e-invoicing and either
            // wn_AsesorContable is 0, or it is positive and wl_ConceptosFacturables is true. For
            // example, 2 with the flag false hides it, and so does any negative value.
            lblFacturae.Visible = EW_GLOBAL._Empresa._EFactura && (wn_AsesorContable == 0 || (wn_AsesorContable > 0 && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables"))));
            txtFacturae.Visible = EW_GLOBAL._Empresa._EFactura && (wn_AsesorContable == 0 || (wn_AsesorContable > 0 && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables"))));
            ewPanelFacturaE.Visible = EW_GLOBAL._Empresa._EFactura && (wn_AsesorContable == 0 || (wn_AsesorContable > 0 && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables"))));
            lblDiasRiesgo.Visible = MostrarCamposDias;
            txtDiasRiesgo.Visible = MostrarCamposDias;

            #region Memoria - _SuscribirEventos
            if (!DesignMode)
            {
                if (!EW_GLOBAL._EdicionPerfiles)
                {
                    // Removing a handler that was never added does nothing, so cancelling first
                    // guarantees each handler is attached just once. The subscription is skipped
                    // in the designer and while profiles are being edited.
                    _Cancelar_Suscripcion_Eventos();
                    _Suscripcion_Eventos();
                }
            }
            #endregion
        }
        #endregion

        #region Evento Actualizar los giros de los clientes/proveedores
        protected override void _PrepararMenu(ewcontextmenustrip toMenuStrip)
        {
            base._PrepararMenu(toMenuStrip);
            ToolStripMenuItem item1 = new ToolStripMenuItem();
            item1.Name = "Actualizar giros de clientes";
            item1.Text = "Días de giros de clientes";
            item1.Tag = "Clientes";
            item1.Click += (object a, EventArgs b) => Evento_ActualizarGiros(FormaDePago.FPagoGiro.eActualizarGiros.Clientes);
            ToolStripMenuItem item2 = new ToolStripMenuItem();
            item2.Name = "Actualizar giros de proveedores";
            item2.Text = "Días de giros de proveedores";
            item2.Tag = "Proveedores";
            item2.Click += (object a, EventArgs b) => Evento_ActualizarGiros(FormaDePago.FPagoGiro.eActualizarGiros.Proveedores);
            ToolStripMenuItem item3 = new ToolStripMenuItem();
            item3.Name = "Actualizar todos";
            item3.Text = "Todos";
            item3.Tag = "Todos";
            item3.Click += (object a, EventArgs b) => Evento_ActualizarGiros(FormaDePago.FPagoGiro.eActualizarGiros.Todos);
            toMenuStrip.Items.Add("Actualizar datos");
            // The item added by text is renamed so it can then be found by name, and the three
            // mode sub-items are hung beneath it.
            toMenuStrip.Items[toMenuStrip.Items.Count - 1].Name = "Actualizargiros";
            (toMenuStrip.Items["Actualizargiros"] as ToolStripMenuItem).DropDownItems.AddRange(new ToolStripItem[] { item1, item2, item3 });
        }
        #endregion



        #region Eventos
        private void _Suscripcion_Eventos()
        {
            ckDomiciliacion.CheckedChanged += new EventHandler(ckDomiciliacion_CheckedChanged);
            ckFormaPagoEfectivo.CheckedChanged += new EventHandler(ckFormaPagoEfectivo_CheckedChanged);
        }
        private void ckFormaPagoEfectivo_CheckedChanged(object sender, EventArgs e)
        {
            // Cash and direct debit cannot both be set. The other flag is cleared on the record,
            // and ReadValue pulls that value back into its checkbox. The resulting CheckedChanged
            // no longer finds both checked, so it stops there.
            if (ckDomiciliacion.Checked && ckFormaPagoEfectivo.Checked)
            {
                ((FormaDePago)_ewMante)._DomiciliacionBancaria = false;
                if (ckDomiciliacion.DataBindings.Count > 0)
                    ckDomiciliacion.DataBindings[0].ReadValue();
            }
        }
        private void ckDomiciliacion_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the cash handler: when direct debit is checked alongside cash, cash is
            // cleared on the record and its checkbox is refreshed.
            if (ckDomiciliacion.Checked && ckFormaPagoEfectivo.Checked)
            {
                ((FormaDePago)_ewMante)._Efectivo = false;
                if (ckFormaPagoEfectivo.DataBindings.Count > 0)
                    ckFormaPagoEfectivo.DataBindings[0].ReadValue();
            }
        }

        private void _Cancelar_Suscripcion_Eventos()
        {
            ckDomiciliacion.CheckedChanged -= new EventHandler(ckDomiciliacion_CheckedChanged);
            ckFormaPagoEfectivo.CheckedChanged -= new EventHandler(ckFormaPagoEfectivo_CheckedChanged);
        }
        #endregion

        #region Sobrecargas

        protected override void _Binding()
        {
            base._Binding();
            // Actualiza la propiedad cuando se cambia el control
            txtRecargoFinanciero.DataBindings.Clear();
            txtRecargoFinanciero.DataBindings.Add("Text", _ewMante, "_Recargo");

            txtDiasRiesgo.DataBindings.Clear();
            txtDiasRiesgo.DataBindings.Add("Text", _ewMante, "_DiasRiesgo");

            txtInformacionAdicional.DataBindings.Clear();
            txtInformacionAdicional.DataBindings.Add("Text", _ewMante, "_Info_adi");

            ckDomiciliacion.DataBindings.Clear();
            ckDomiciliacion.DataBindings.Add("Checked", _ewMante, "_DomiciliacionBancaria");

            ckFormaPagoEfectivo.DataBindings.Clear();
            ckFormaPagoEfectivo.DataBindings.Add("Checked", _ewMante, "_Efectivo");

            txtFacturae.DataBindings.Clear();
            txtFacturae.DataBindings.Add("_Codigo", _ewMante, "_FraeFPag");

            ewTipoOrdenSEPA.DataBindings.Clear();
            // The radio group's selected index is stored directly as _TipoOrdenSEPA; the designer
            // starts it at 1, the Transferencia option.
            ewTipoOrdenSEPA.DataBindings.Add("_SelectedItemIndex", _ewMante, "_TipoOrdenSEPA");
            if (_oGridGiros != null)
            {
                _oGridGiros._CheckMeses.DataBindings.Clear();
                _oGridGiros._CheckMeses.DataBindings.Add("Checked", _ewMante, "_GirosMesesCompletos");
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_ewMante != null)
            {
                // Connects the record's giros collection to the grid's inner ManteGrid, but only
                // if no grid is assigned yet, so an existing link is kept.
                GirosFPag _oGirosFPAg = ((FormaDePago)_ewMante)._GirosFPag;
                if (_oGirosFPAg._Grid == null)
                {
                    _oGirosFPAg._Grid = _oGridGiros._ManteGrid;
                }
            }
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // Every time controls are re-locked for the current record, the progress display is
            // switched to that record's running job, or cleared if it has none.
            _Suscripcion_progreso(_ewMante._Codigo);

            bool control;
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    control = true;
                    break;
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                case ewMante._EstadosMantenimiento.SinRegistro:
                default:
                    control = false;
                    break;
            }

            // The giros grid stays read-only under _torbetro even in edit mode; only the new and
            // editing states unlock any control.
            _oGridGiros._ReadOnly = _torbetro || !control;
            txtRecargoFinanciero.Enabled = !_torbetro && control;
            txtDiasRiesgo._ReadOnly = !control;
            txtInformacionAdicional.Enabled = control;
            ckFormaPagoEfectivo.Enabled = !_torbetro && control;
            ckDomiciliacion.Enabled = !_torbetro && control;
            txtFacturae._ReadOnly = !control;

            if (EW_GLOBAL._Empresa._EFactura && EW_GLOBAL._Empresa._EFFormat == "1")
            {
                // Under Facturae format "1" the browser lists only codes up to '15'. The quotes
                // make this a text comparison, so '09' is listed and '16' is not.
                txtFacturae._Browser_Condicion = " CODIGO <= '15' ";
            }
            ewTipoOrdenSEPA.Enabled = control;
        }
        #endregion

        #region EventosGiros

        private void Evento_ActualizarGiros(FormaDePago.FPagoGiro.eActualizarGiros teModo)
        {           
            // Does nothing if a job for this code is already running. This relies on the
            // completion handler removing the code from _dicProcesos.
            if (!_dicProcesos.ContainsKey(_ewMante._Codigo))
            {
                if (_ReadOnly || _ewMante._Validar_Solo_Lectura())
                {
                    _MessageBox("Operación no disponible en modo de sólo lectura.",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error,
                                        MessageBoxDefaultButton.Button1,
                                        DialogResult.OK);
                    return;
                }

                string telTexto = teModo.ToString();
                if (teModo == FormaDePago.FPagoGiro.eActualizarGiros.Todos)
                    telTexto = "clientes y proveedores";
                string tcTexto = "Los días de giros asignados a " + telTexto + " que tengan esta forma de pago, se cambiarán por los actuales. " + Environment.NewLine + Environment.NewLine + "¿Desea continuar?";
                if (DialogResult.OK == _MessageBox(tcTexto,
                                                    "Actualizar días de giros",
                                                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                                                    MessageBoxDefaultButton.Button1))
                {                    
                    // The job receives the record's current giros and full-months flag when it is
                    // created. It is registered in _dicProcesos before _Suscripcion_progreso is
                    // called, so that method can find and attach to it, and only then is it
                    // started.
                    _oProcesoActual = new FormaDePago.UpdateGirosAsync(_ewMante._Codigo, ((FormaDePago)_ewMante)._Giros, ((FormaDePago)_ewMante)._GirosMesesCompletos, teModo);
                    _dicProcesos.Add(_ewMante._Codigo, _oProcesoActual);
                    _Suscripcion_progreso(_ewMante._Codigo);
                    _oProcesoActual._UpdateGirosAsync();
                }                
            }
        }

        private void _Suscripcion_progreso(string tcCodigo)
        {
            // Resets the progress display and drops the progress handler from both the previous
            // current job and this code's job. The handler is then added back only if this code
            // has a running job.
            _Restablecer_Progreso();
            _Cancelar_Suscripcion_progreso();
            _Cancelar_Suscripcion_progreso(tcCodigo);
            if (_dicProcesos.ContainsKey(tcCodigo))
            {
                // mostrar mientras tanto
                _Iniciar_Progreso("Preparando proceso ", true, false);
                _oProcesoActual = _dicProcesos[tcCodigo];
                _oProcesoActual._ProgressChanged += new FormaDePago.UpdateGirosAsync._ProgressChangedEventHandler(_Evento_ProgressChanged);
                _oProcesoActual._Completed += new FormaDePago.UpdateGirosAsync._CompletedEventHandler(_Evento_UpdateCompleted);
            }
        }

        private void _Cancelar_Suscripcion_progreso()
        {
            if (_oProcesoActual != null)
                _oProcesoActual._ProgressChanged -= new FormaDePago.UpdateGirosAsync._ProgressChangedEventHandler(_Evento_ProgressChanged);
        }

        private void _Cancelar_Suscripcion_progreso(string tcCodigo)
        {
            if (_dicProcesos.ContainsKey(tcCodigo))
                _dicProcesos[tcCodigo]._ProgressChanged -= new FormaDePago.UpdateGirosAsync._ProgressChangedEventHandler(_Evento_ProgressChanged);
        }

        private void _Cancelar_Suscripcion_Completo(string tcCodigo)
        {
            if (_dicProcesos.ContainsKey(tcCodigo))
                _dicProcesos[tcCodigo]._Completed -= new FormaDePago.UpdateGirosAsync._CompletedEventHandler(_Evento_UpdateCompleted);
        }

        private void _Evento_UpdateCompleted(object sender, EwAsyncCompletedEventArgs e)
        {
            // A failed run rethrows its error from _Clave and _NumeroOperaciones, so its code is
            // taken from the process that ended and the error is shown instead of the count.
            string lcClave = _dicProcesos.First(p => p.Value == sender).Key;
            // The job that finished is identified by sender, not by the shown record, because the
            // user may have navigated elsewhere while it ran.
            _Cancelar_Suscripcion_progreso(lcClave);
            _Cancelar_Suscripcion_Completo(lcClave);
            // The progress display is reset only if it belongs to the record on screen; otherwise
            // it may be showing another job.
            if (lcClave == _ewMante._Codigo)
                _Restablecer_Progreso();
            // Removing the entry frees this code for a new run; this happens whether the job
            // succeeded or failed.
            _dicProcesos.Remove(lcClave);
            if (e.Error != null)
            {
                _MessageBox(e.Error.Message, "Actualizar días de giros", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            _MessageBox("Se han actualizado " + e._NumeroOperaciones.ToString() + " registros para la forma de pago " + lcClave + ".",
                                    "Actualizar días de giros",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information,
                                    MessageBoxDefaultButton.Button1);
        }

        private void _Evento_ProgressChanged(EwAsyncProgressChangedEventArgs e)
        {
            // Passes the job's percentage and current-operation text to the base form's progress
            // display.
            _Establecer_Progeso("Procesando ", e.ProgressPercentage, e._Operacion);
        }

       
    }
    #endregion
}
