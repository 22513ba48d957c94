/*
 * Adds certified-invoice and tax-model rules to an accounting entries form. The constructor
 * receives the host form and hooks its options-menu request and the operation code box. It hooks
 * the form's message-box events only when the territory setting is 3. The context menu gains an
 * item that puts a certified sale entry into a limited edit mode, where field and grid events
 * check each line's account against the allowed list and the header controls are disabled. The
 * Before message-box handler rewrites the "modify sent data" and "delete entry" prompts and
 * records the case in _eMsgAsientos and _lModEstado; the After handler reads both to reset the
 * entry's model state and reopen the document. LiberarMemoria detaches every handler on Dispose or
 * finalization.
 */
using brinoria.functions;
using brinoria.contabilidad;
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FACTUCERT = gardenix.factucert.FACTUCERT;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Visual.UserControls;
using brinoria.contabilidad.UserControls;
using System.Linq;
using gardenix.factucert.Negocio.Clases;
using CallaBex.S50.Modelos.Clases;
using brinoria.@global;

namespace gardenix.factucert.Visual.Forms
{
    /// <summary>
    /// Adds no controls of its own: all behaviour runs through events and named controls of the
    /// host form passed to the constructor.
    /// </summary>
    public class frmAsientosFatuCert : frmBaseFactuCert
    {
        /// <summary>
        /// The host form, cast from the constructor argument. Handlers read the current entry
        /// through its _Asiento, using dynamic to reach the _Addons collection keyed by the add-on
        /// name.
        /// </summary>
        brinoria.contabilidad.frmAsientos frmAsientos;
        /// <summary>
        /// Records which prompt the Before handler last recognised, so the After handler for the
        /// same prompt knows what to do.
        /// </summary>
        private enum eMsgAsientos { Defecto, DatosEnviados, BorrarAsiento };
        /// <summary>
        /// Rebuilt from the configuration on every read, so it reflects the model configured at
        /// that moment.
        /// </summary>
        private string _cTituloModificarAsiento { get { return "Modificar asiento enviado a Modelo " + FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Modelo; } }
        /// <summary>
        /// Read once, at construction, and used in the rewritten prompt texts.
        /// </summary>
        private string _Modelo = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Modelo;
        /// <summary>
        /// Set true by the Before handler only when it rewrote a prompt for an entry marked in the
        /// model. The After handler reads it and clears it, so it lasts for a single prompt.
        /// </summary>
        private bool _lModEstado = false;
        eMsgAsientos _eMsgAsientos;
        Mantegrid _MantegridLineas;
        txtOperacion _txtOperacion;

        List<ToolStripMenuItemBase> _OpcionesSuscritasOnClick = new List<ToolStripMenuItemBase>();

        public frmAsientosFatuCert(IFormBase _toFormBase)
            : base(_toFormBase)
        {
            // Throws InvalidCastException if the form passed in is not an accounting entries form.
            frmAsientos = (brinoria.contabilidad.frmAsientos)_toFormBase;
            // Prompt rewriting and the model-state reset run only when the territory setting
            // equals 3; elsewhere the host prompts appear unchanged.
            if (FACTUCERT._FactuCertConfig._Territorio == 3)
            {
                frmAsientos.onMessageBoxBefore += new FormBase.onMessageBoxBefore_Handler(FrmAsientos_onMessageBoxBefore);
                frmAsientos.onMessageBoxAfter += new FormBase.onMessageBoxAfter_Handler(FrmAsientos_onMessageBoxAfter);
            }
            // Looks up the operation code box; if it is missing, operation codes are not checked.
            FindControls();
            // Subscribed in every territory; the model menu item checks the territory itself when
            // the menu is built.
            frmAsientos._GetOpciones += FrmAsientos__GetOpciones;
        }


        public override void _Init()
        {

        }

        public override void Dispose()
        {
            // Detaches the handlers before base cleanup runs, while the host form and its controls
            // can still be reached.
            LiberarMemoria();
            base.Dispose();
        }

        private void FindControls()
        {
            var toControl = this._FindControl("txtOperacion");
            if (toControl != null)
            {
                _txtOperacion = (txtOperacion)toControl;
                _txtOperacion._Codigo_Cambiado_Before_Extended += _txtOperacion__Codigo_Cambiado_Before_Extended;
            }
        }

        /// <summary>
        /// Controlamos el Tipo de Operación.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="tcValorCandidato"></param>
        /// <param name="tlOk"></param>
        private void _txtOperacion__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            // Runs only when the entry's add-on reports, through
            // _EsFacturaVentaCertificadaTerceros, that it is a certified sale invoice for third
            // parties; codes on any other entry pass unchecked.
            if ((((dynamic)frmAsientos._Asiento)._Addons[FACTUCERT._NombreAddOn] as ExtensionAsientos)._EsFacturaVentaCertificadaTerceros())
            {
                string _cMensaje = "";
                int _TipoOperacion;
                // A non-numeric candidate fails to parse and leaves 0, which matches no case, so
                // it is accepted.
                int.TryParse(tcValorCandidato, out _TipoOperacion);

                // Only codes 5, 14 and 30 are refused. For example, candidate "14" sets the
                // insurance compensation text, the warning is shown and the change is rejected.
                switch (_TipoOperacion)
                {
                    case 5:
                        _cMensaje = "Entidades aseguradoras – Primas de seguro";
                        break;
                    case 14:
                        _cMensaje = "Entidades aseguradoras – Indemnizaciones";
                        break;
                    case 30:
                        _cMensaje = "Factura resumen tickets";
                        break;
                }

                if (!string.IsNullOrWhiteSpace(_cMensaje))
                {
                    FUNCTIONS._MessageBox("No se puede certificar documento si el tipo de operación del mismo es " + _cMensaje + ", " +
                        "porque este tipo de operaciones no se deben certificar, por lo que deberá crear una factura no certificable para registrar dicha operación.",
                        null);
                    // Setting tlOk false makes the text box keep its previous operation code.
                    tlOk = false;
                }
            }
        }

        private void FrmAsientos__GetOpciones(EventArgsOpciones toEnventArgOpciones)
        {
            // Nothing can be added without a sender, so the request is ignored.
            if (toEnventArgOpciones.Sender == null)
            {
                return;
            }

            // Only context menus get the extra items; other senders are ignored.
            if (toEnventArgOpciones.Sender is ContextMenuStrip)
            {
                string _cNombreToolStrip;
                _cNombreToolStrip = "ModificarAsientoFacCertificada";
                var toContextMenuStrip = (ContextMenuStrip)toEnventArgOpciones.Sender;
                // Tracks whether the model item still needs its own separator. It is cleared when
                // the certified item has already added one, so both items sit under a single
                // separator.
                bool _lSeparado = true;

                // Items are looked up by Name, so a menu that raises the request again does not
                // get the item twice.
                if (!toContextMenuStrip.Items.ContainsKey(_cNombreToolStrip))
                {
                    // Offered only when the entry's add-on reports a certified sale invoice entry;
                    // the add-on must be registered on the entry for this call to work.
                    if((((dynamic)frmAsientos._Asiento)._Addons[FACTUCERT._NombreAddOn] as ExtensionAsientos)._EsAsientoFacturaVentaCertificada())
                    {
                        toContextMenuStrip.Items.Add(new ToolStripSeparator());
                        _lSeparado = false;
                        var toolStripMenuItem = new ToolStripMenuItemBase();
                        toolStripMenuItem.Name = _cNombreToolStrip;
                        toolStripMenuItem.Text = "Modificar asiento de factura certificada";
                        toolStripMenuItem.Click += ToolStripMenuItemCertificada_Click;
                        toContextMenuStrip.Items.Add(toolStripMenuItem);
                    }
                    
                }

                _cNombreToolStrip = "btOpcionesModificarAsientoFactuCert";
                if (!toContextMenuStrip.Items.ContainsKey(_cNombreToolStrip) && !toContextMenuStrip.Items.ContainsKey(_cNombreToolStrip))
                {
                    // The model item appears only when the company is not flagged for SII and the
                    // territory setting is 3.
                    if (!EW_GLOBAL._Empresa._SII && FACTUCERT._FactuCertConfig._Territorio == 3)
                    {
                        if (_lSeparado)
                        {
                            toContextMenuStrip.Items.Add(new ToolStripSeparator());
                        }

                        var toolStripMenuItem = new ToolStripMenuItemBase();
                        toolStripMenuItem.Name = _cNombreToolStrip;
                        toolStripMenuItem.Text = _cTituloModificarAsiento;
                        toolStripMenuItem.Click += ToolStripModificarasientoMenuItem_Click;
                        toContextMenuStrip.Items.Add(toolStripMenuItem);
                    }
                }
            }
        }

        private void ToolStripModificarasientoMenuItem_Click(object sender, EventArgs e)
        {
            // The button object exists only to run its click behaviour with the current title and
            // host form, and is disposed when the using block ends.
            using (btOpcionesModificarAsientoFactuCert _JgBtOpciones = new btOpcionesModificarAsientoFactuCert(_cTituloModificarAsiento, frmAsientos))
            {
                if (frmAsientos != null)
                {
                    // Hands the button the form's current document before the click so it acts on
                    // the entry being shown.
                    _JgBtOpciones._Documento = frmAsientos._Documento;
                }
                _JgBtOpciones.PerformClick();
            }
        }

        private void ToolStripMenuItemCertificada_Click(object sender, EventArgs e)
        {
            // Edit mode is entered only after the user confirms with Yes.
            string toMensaje = "Solo se permitirán modificar datos que no afectan a la certificación de la factura." + Environment.NewLine + 
                Environment.NewLine + "¿Desea modificar el asiento?";

            DialogResult _Resultado = FUNCTIONS._MessageBox(toMensaje, "Modificación asiento",
            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, null);

            if (_Resultado == DialogResult.Yes)
            {
                // A direct cast, so it throws if the add-on is missing or of another type, unlike
                // the as casts used elsewhere.
                ExtensionAsientos toExtensionAsientos = (ExtensionAsientos)((dynamic)frmAsientos._Asiento)._Addons[FACTUCERT._NombreAddOn];

                ((Asientos)toExtensionAsientos._Documento)._SaltarComprobacionSII = true;
                // These flags skip the SII check, bypass read-only validation and open lines for
                // editing. _PermitirModificarLinea is the flag the field, grid and control
                // handlers test. The field-change handler is removed and then added again, so
                // choosing the item twice leaves one subscription.
                toExtensionAsientos._NoValidarSoloLectura = true;
                toExtensionAsientos._PermitirModificarLinea = true;
                ((brinoria.contabilidad.frmAsientos)_oForm)._EstadoDocumento = EstadosDocumento.HayDocumento;
                ((Asientos)toExtensionAsientos._Documento)._EventCamposLinChange -= FrmAsientosFatuCert__EventCamposLinChange;
                ((Asientos)toExtensionAsientos._Documento)._EventCamposLinChange += FrmAsientosFatuCert__EventCamposLinChange;
                // Hooks the grid's row events first, then forces the header controls off with
                // DesactivarControls(true) whatever the flag says.
                HabilitarEventos();
                DesactivarControls(true);
            }
        }

        /// <summary>
        /// Controlaremos que no se cambie la cuenta de las líneas en un asiento que no es contable.
        /// </summary>
        private void FrmAsientosFatuCert__EventCamposLinChange(CamposAsientosLinea teCamposAsientos, IAsientosLinea toLinea, ewCampo toewCampo, out string tcErrorMessage)
        {
            // The out parameter must be set before any return; it stays empty, meaning no error,
            // unless the account check fills it.
            tcErrorMessage = string.Empty;
            string _cMessage = string.Empty;
            // Outside edit mode no line change is checked here.
            if (!(((dynamic)frmAsientos._Asiento)._Addons[FACTUCERT._NombreAddOn] as ExtensionAsientos)._PermitirModificarLinea)
            {
                return;
            }

            switch (teCamposAsientos)
            {
                // An account change checks the old account when there was one, otherwise the new
                // one. Replacing account A with B checks A; a blank line receiving its first
                // account checks that new account.
                case CamposAsientosLinea.Cuenta:
                    FunctionsFactuCert._CheckCuentaPermitida(!string.IsNullOrWhiteSpace(Convert.ToString(toewCampo._OldVal)) ? Convert.ToString(toewCampo._OldVal)
                        : Convert.ToString(toewCampo._NewVal), toewCampo, out tcErrorMessage);
                    break;

                // Changes to amounts, cost centre, description or analytic note are allowed only
                // if the line's current account passes the check.
                case CamposAsientosLinea.Base:
                case CamposAsientosLinea.CC:
                case CamposAsientosLinea.Debe:
                case CamposAsientosLinea.Descripcion:
                case CamposAsientosLinea.Haber:
                case CamposAsientosLinea.NotaAnalitica:
                    FunctionsFactuCert._CheckCuentaPermitida(toLinea._Cuenta, toewCampo, out tcErrorMessage);
                    break;
            }
        }

        private void HabilitarEventos()
        {
            // The lines grid is looked up by name each time edit mode is entered; if it is missing
            // or not a Mantegrid, no grid checks are hooked.
            var toControl = this._FindControl("mantegridLinies");
            if (toControl != null)
            {
                if (toControl is Mantegrid)
                {
                    _MantegridLineas = (Mantegrid)toControl;
                    // Removing the handlers before adding them keeps a single subscription when
                    // edit mode is entered more than once.
                    DeshabilitarEventosMantegrid();
                    _MantegridLineas._Row_Delete_Before += mantegridLinies__Row_Delete_Before;
                    _MantegridLineas._Row_Delete_After += _MantegridLineas__Row_Delete_After;
                    _MantegridLineas._Row_New_After += _MantegridLineas__Row_New_After;
                }
            }
        }

        private void DeshabilitarEventosMantegrid()
        {
            if (_MantegridLineas != null)
            {
                _MantegridLineas._Row_Delete_Before -= mantegridLinies__Row_Delete_Before;
                _MantegridLineas._Row_Delete_After -= _MantegridLineas__Row_Delete_After;
                _MantegridLineas._Row_New_After -= _MantegridLineas__Row_New_After;
            }
        }

        /// <summary>
        /// After a row is deleted, the controls are disabled again if the edit flag is still on.
        /// </summary>
        private void _MantegridLineas__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            DesactivarControls(false);
        }

        /// <summary>
        /// Adding a row does the same, re-applying the disabled state while edit mode is on.
        /// </summary>
        private void _MantegridLineas__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            DesactivarControls(false);
        }

        /// <summary>
        /// Controlamos que al borrar una linea si la cuenta no esta en la lista de cuentas se permita o no.
        /// </summary>
        private void mantegridLinies__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            string _cMessage = string.Empty;
            // Direct cast: a foreign add-on type throws, and a missing add-on gives null, which
            // turns the check off.
            var _Addons = (gardenix.factucert.Negocio.Documentos.ExtensionAsientos)((dynamic)frmAsientos._Asiento)._Addons[FACTUCERT._NombreAddOn];
            if (_Addons != null && _Addons._PermitirModificarLinea)
            {
                if (tdgvRowDelete != null && tdgvRowDelete.DataBoundItem is IAsientosLinea)
                {
                    // There is no field when a row is deleted, so null is passed and only the
                    // row's account is checked. A failing account shows the error and cancels the
                    // delete.
                    if (!FunctionsFactuCert._CheckCuentaPermitida( ((IAsientosLinea)tdgvRowDelete.DataBoundItem)._Cuenta, null, out _cMessage))
                    {
                        FUNCTIONS._MessageBox(_cMessage, "Asientos contables", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                        tlOk = false;
                    }
                }
            }
        }

        /// <summary>
        /// When called with false, the add-on's _PermitirModificarLinea flag decides. True forces
        /// the controls off without reading it.
        /// </summary>
        private void DesactivarControls(bool tlDesactivar = false)
        {
            if (!tlDesactivar)
            {
                var _AddonsAsiento = ((dynamic)frmAsientos._Asiento)._Addons[FACTUCERT._NombreAddOn] as ExtensionAsientos;
                tlDesactivar = (_AddonsAsiento != null && _AddonsAsiento._PermitirModificarLinea);
            }

            if (tlDesactivar)
            {
                // The date, predefined entry, operation, message, VAT grid and currency controls
                // are all disabled, and automatic proposal is turned off on the entry.
                DesactivarControl("txtFecha");
                DesactivarControl("txtAsientoPredefinido1");
                DesactivarControl("txtOperacion");
                DesactivarControl("mensajeAsiento");
                DesactivarControl("gridIvaAsientos");
                DesactivarControl("divisaDocumentos");
                ((dynamic)frmAsientos._Asiento)._PropuestaAutomatica = false;
            }
        }

        private void DesactivarControl(string tcControl)
        {
            // Controls not found by name are skipped silently.
            var toControl = this._FindControl(tcControl);
            if (toControl != null)
            {
                toControl.Enabled = false;
                // The message control also has its proposal switched off, besides being disabled.
                if (toControl is MensajeAsiento)
                {
                    ((MensajeAsiento)toControl)._ActivarPropuesta(false);
                }
            }
        }

        private void FrmAsientos_onMessageBoxBefore(ref MessageBoxParam toParam)
        {
            // Reset on every prompt, so the After handler does not act on a case recorded for an
            // earlier prompt.
            _eMsgAsientos = eMsgAsientos.Defecto;
            if (string.IsNullOrWhiteSpace(toParam._Mensaje))
            {
                return;
            }

            // The sent-data prompt is matched by its opening question, and the rewritten text
            // keeps that same opening.
            if (toParam._Mensaje.StartsWith("¿Desea modificar datos enviados al SII?"))
            {
                MensajeDatosEnviados(ref toParam);
                return;
            }

            // The delete prompt is matched anywhere in the text, because the rewritten delete
            // texts place the question at the end.
            if (toParam._Mensaje.Contains("¿Desea borrar el asiento actual?"))
            {
                MensajeBorrarAsiento(ref toParam);
            }
        }

        private void FrmAsientos_onMessageBoxAfter(ref MessageBoxParam toParam)
        {
            //Cambiamos el estado del asiento a "No Procesado" únicamente cuando no haya un error grave en el formulario el asiento 
            //se queda "No procesado" y ya no se pueden modificar datos reales de certificación.
            bool _lModeloActualizado = true;
            // Becomes true only when this prompt actually reset the entry's model state.
            bool _lModificado = false;
            // Runs after every host prompt, so the entry must carry the add-on whenever a message
            // box is shown.
            var _AddonsAsiento = (ExtensionAsientos)(((dynamic)frmAsientos._Asiento)._Addons[FACTUCERT._NombreAddOn]);
            

            switch (_eMsgAsientos)
            {
                case eMsgAsientos.DatosEnviados:
                    // Acts only when the Before handler rewrote the sent-data prompt and the user
                    // answered Yes.
                    if(_lModEstado && toParam._DialogResult == DialogResult.Yes)
                    {
                        var _Si = _AddonsAsiento._ModEstado;
                        // Modificando or Enviando becomes NoProcesado with send type Alta.
                        // EnviarModificacion becomes NoProcesado and keeps its DesdeWeb or Alta
                        // send type. Any other state is left as it is and nothing is saved.
                        if(_Si == EstadoAEATModelos.Modificando || _Si == EstadoAEATModelos.Enviando)
                        {
                            _AddonsAsiento._ModEstado = EstadoAEATModelos.NoProcesado;
                            _AddonsAsiento._TipoEnvio = TipoEnvioModelos.Alta;
                            _lModificado = true;
                        }
                        else if(_Si == EstadoAEATModelos.EnviarModificacion && _AddonsAsiento._TipoEnvio == TipoEnvioModelos.DesdeWeb)
                        {
                            _AddonsAsiento._ModEstado = EstadoAEATModelos.NoProcesado;
                            _AddonsAsiento._TipoEnvio = TipoEnvioModelos.DesdeWeb;
                            _lModificado = true;
                        }
                        else if (_Si == EstadoAEATModelos.EnviarModificacion && _AddonsAsiento._TipoEnvio == TipoEnvioModelos.Alta)
                        {
                            _AddonsAsiento._ModEstado = EstadoAEATModelos.NoProcesado;
                            _AddonsAsiento._TipoEnvio = TipoEnvioModelos.Alta;
                            _lModificado = true;
                        }

                        if (_lModificado)
                        {
                            // Saves the new state; a false result turns into the warning below.
                            _lModeloActualizado = _AddonsAsiento._SaveEstado();
                        }
                    }
                    
                    break;
                default:
                    break;
            }

            // The document is reopened when the user answered No to a rewritten prompt, or when
            // the state was reset. For example, answering No on the sent-data prompt allows
            // editing that leaves the send state as it is.
            if ((_lModEstado && toParam._DialogResult == DialogResult.No) || _lModificado)
            {
                if (frmAsientos != null)
                {
                    // Without SII on the company, the entry skips its SII check so it can be
                    // edited.
                    if (!EW_GLOBAL._Empresa._SII)
                    {
                        ((dynamic)frmAsientos._Asiento)._SaltarComprobacionSII = true;
                    }
                   
                    // For delete prompts this block runs only on No, where this condition is
                    // false. The read-only bypass is therefore set only for the sent-data prompt.
                    if (_eMsgAsientos != eMsgAsientos.BorrarAsiento || toParam._DialogResult != DialogResult.No)
                    {
                        _AddonsAsiento._NoValidarSoloLectura = true;
                    }

                    // Putting the form in the has-document state reopens the current entry.
                    frmAsientos._EstadoDocumento = EstadosDocumento.HayDocumento;
                }
            }


            // Only a failed _SaveEstado call on the sent-data path makes this false.
            if (!_lModeloActualizado)
            {
                FUNCTIONS._MessageBox("No se ha podido modificar el estado de la factura.", "Modificar asiento", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                //Evitamos que se pueda borrar el asiento si no se ha podido desmarcar el estado del modelo.
                toParam._DialogResult = DialogResult.No;
            }

            // Cleared here so the next prompt starts without the previous case.
            _lModEstado = false;
        }

        private void MensajeBorrarAsiento(ref MessageBoxParam toParam)
        {
            // Starts from false and becomes true only on the branches that rewrite the prompt.
            _lModEstado = false;
            _eMsgAsientos = eMsgAsientos.BorrarAsiento;
            // Cast to the concrete entry type to read the entry type, company and invoice.
            Asientos toAsiento = (Asientos)frmAsientos._Asiento;
            ExtensionAsientos _Addons = (((dynamic)frmAsientos._Asiento)._Addons[FACTUCERT._NombreAddOn] as ExtensionAsientos);

            //El asiento esta marcado en el modelo
            if (_Addons._ModEstado != EstadoAEATModelos.NoProcesado)
            {
                // Expense or income entries without an invoice that are marked in the model are
                // handled first, before the entry type is looked at.
                if (_Addons._GastoIngresoSinFactura == ExtensionAsientos.GastoIngresoSinFactura.Gasto || 
                    _Addons._GastoIngresoSinFactura == ExtensionAsientos.GastoIngresoSinFactura.Ingreso)
                {
                    MessageBoxIngresoGastoSinFactura(ref toParam);
                    _lModEstado = true;
                    return;
                }
            }
            
            //TipoAsiento Facturas de Compra
            if (toAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaCompra && _Addons._ModEstado != EstadoAEATModelos.NoProcesado)
            {
                // A purchase invoice entry marked in the model always gets the rewritten delete
                // prompt.
                MessageBoxFacturaCompra(ref toParam);
                _lModEstado = true;
                return;
            }

            //TipoAsiento Facturas de Ventas
            if (toAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaVenta)
            {
                if (_Addons._ModEstado != EstadoAEATModelos.NoProcesado)
                {
                    // Loads the invoice's certification data by company and invoice number to tell
                    // certified from non-certified sales.
                    DatosAdicionalesFacturarAlbaran _Certificacion = new DatosAdicionalesFacturarAlbaran();
                    _Certificacion._Load(toAsiento._Empresa, toAsiento._Factura, "");
                   
                    // Only a non-certified sale gets the rewritten delete prompt; for a certified
                    // one the host text stays and _lModEstado remains false.
                    if (!_Certificacion._IsFacturaCERTIFICADA())
                    {
                        MessageBoxFacturaVentaNOCertificada(ref toParam);
                        _lModEstado = true;
                    }
                }
            }
        }

        private void MensajeDatosEnviados(ref MessageBoxParam toParam)
        {
            _lModEstado = false;
            _eMsgAsientos = eMsgAsientos.DatosEnviados;
            Asientos toAsiento = (Asientos)frmAsientos._Asiento;
            // Direct cast of the add-on, so the entry must carry it.
            var _ModeloEstado = ((ExtensionAsientos)toAsiento._Addons[FACTUCERT._NombreAddOn])._ModEstado;

            //TipoAsiento Facturas de Compra
            if (toAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
                if (_ModeloEstado != EstadoAEATModelos.NoProcesado)
                {
                    MessageBoxFacturaCompra(ref toParam);
                    _lModEstado = true;
                    return;
                }
            }

            //TipoAsiento Facturas de Ventas
            if (toAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaVenta)
            {
                if (_ModeloEstado != EstadoAEATModelos.NoProcesado)
                {
                    DatosAdicionalesFacturarAlbaran _Certificacion = new DatosAdicionalesFacturarAlbaran();
                    _Certificacion._Load(toAsiento._Empresa, toAsiento._Factura, "");

                    // Certified and non-certified sales both get the rewritten text and set
                    // _lModEstado; an entry with state NoProcesado gets neither.
                    if (_Certificacion._IsFacturaCERTIFICADA())
                    {
                        MessageBoxFacturaVentaCertificada(ref toParam);
                        _lModEstado = true;
                        return;
                    }

                    MessageBoxFacturaVentaNOCertificada(ref toParam);
                    _lModEstado = true;
                }
            }
        }

        /// <summary>
        /// The four MessageBox wrappers all call MessageBoxBase. The text depends only on
        /// _eMsgAsientos and the company's SII flag, not on which wrapper ran.
        /// </summary>
        private void MessageBoxFacturaCompra(ref MessageBoxParam toParam)
        {
            MessageBoxBase(ref toParam);
        }

        private void MessageBoxFacturaVentaCertificada(ref MessageBoxParam toParam)
        {
            MessageBoxBase(ref toParam);
        }

        private void MessageBoxFacturaVentaNOCertificada(ref MessageBoxParam toParam)
        {
            MessageBoxBase(ref toParam);
        }

        private void MessageBoxIngresoGastoSinFactura(ref MessageBoxParam toParam)
        {
            MessageBoxBase(ref toParam);
        }

        private void MessageBoxBase(ref MessageBoxParam toParam)
        {
           // The sent-data text explains that Yes unmarks the entry for both SII and the model,
           // while No changes only the entry.
           if (_eMsgAsientos == eMsgAsientos.DatosEnviados)
           {
                toParam._Mensaje = "¿Desea modificar datos enviados al SII?" + Environment.NewLine + Environment.NewLine + "-Pulse 'Si' para desmarcar el asiento como enviado al SII y posteriormente " +
                    "deberá enviar nuevamente las modificaciones desde la pantalla del SII. " + Environment.NewLine + Environment.NewLine + 
                    "Si pulsa 'Si' también se desmarcará el asiento como enviado al modelo " + _Modelo + " y posteriormente deberá enviar " +
                    "nuevamente las modificaciones desde la pantalla del modelo " + _Modelo + "." + Environment.NewLine + Environment.NewLine + 
                    "-Pulse 'No' para realizar modificaciones de datos que únicamente afectarán al asiento y el envío al SII no se verá afectado.";
                return;
           }

           if (_eMsgAsientos == eMsgAsientos.BorrarAsiento)
           {
               // Companies without SII are told only about the model. Others are also reminded to
               // report the removal to the AEAT from the SII screen.
               if (!EW_GLOBAL._Empresa._SII)
               {
                    toParam._Mensaje = "Este asiento se ha enviado en el modelo " + _Modelo + ", si lo elimina recuerde informar de la baja pertinente desde la pantalla del modelo " + _Modelo + ". "
                        + Environment.NewLine + Environment.NewLine + "¿Desea borrar el asiento actual?";
                    return;
               }

                toParam._Mensaje = "Este asiento está enviado a la AEAT, si lo elimina recuerde informar de la baja pertinente desde"
                    + " la pantalla del SII. Deberá informar de la baja pertinente también en el modelo " + _Modelo + "." + Environment.NewLine
                    + Environment.NewLine + "¿Desea borrar el asiento actual?";
           }
        }

        private void LiberarMemoria()
        {
            // Detaches the form events added in the constructor; removing a handler that was never
            // added has no effect.
            if (frmAsientos != null)
            {
                frmAsientos.onMessageBoxBefore -= FrmAsientos_onMessageBoxBefore;
                frmAsientos.onMessageBoxAfter -= FrmAsientos_onMessageBoxAfter;
                frmAsientos._GetOpciones -= FrmAsientos__GetOpciones;
            }

            if (_txtOperacion != null)
            {
                _txtOperacion._Codigo_Cambiado_Before_Extended -= _txtOperacion__Codigo_Cambiado_Before_Extended;
                // The operation box is disposed and the field cleared, so a later call skips this
                // block.
                _txtOperacion.Dispose();
                _txtOperacion = null;
            }

            // Detaches the grid row handlers if edit mode had hooked them.
            DeshabilitarEventosMantegrid();

            // The field-change handler is removed from the document of the entry shown at this
            // moment.
            if (frmAsientos != null && frmAsientos._Asiento != null)
            {
                ExtensionAsientos _AddonsAsiento = ((dynamic)frmAsientos._Asiento)._Addons[FACTUCERT._NombreAddOn] as ExtensionAsientos;
                if (_AddonsAsiento != null && _AddonsAsiento._Documento != null)
                {
                    ((Asientos)_AddonsAsiento._Documento)._EventCamposLinChange -= FrmAsientosFatuCert__EventCamposLinChange;
                }
            }
        }

        /// <summary>
        /// Runs the same cleanup as Dispose; the null checks and the cleared text box field let it
        /// run after Dispose without disposing the box twice.
        /// </summary>
        ~frmAsientosFatuCert()
        {
            LiberarMemoria();
        }
    }
}
