/*
 * Handles events on the certified-invoicing configuration control: per-terminal selection of the
 * record a cancellation would rest on, and the checkboxes for deactivation, certificate origin and
 * representative presentation. The handlers change each other's checkboxes in code, and each
 * change raises that box's CheckedChanged again, so they rely on guards: _semaforoCheckBaja,
 * isFirstPaintUserControl, and a check of stored flag against checkbox state. Values chosen here
 * go straight into the configuration through _FactuCerConfig and ExtensionMante. Dialogs collect
 * the user's choice and then drive the changes. Editability depends on the maintenance state of
 * the owning Empresa: EditandoRegistro or EntrandoNuevo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.objetos;
using gardenix.factucert.Negocio.Clases;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.images;
using CallaBex.Verifactu;
using CallaBex.TicketBAI;
using brinoria.empresa;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using CallaBex.ERP.SignXAdES;
using gardenix.factucert.Visual.Forms;
using DataTable = System.Data.DataTable;
using Newtonsoft.Json;


namespace gardenix.factucert.Visual.UserControls
{
    public partial class FactuCerUserControlConfig : UserControlConfig
    {
        #region Certificados Primera Vez

        /// <summary>
        /// Sorts the current company's terminals into two outputs. Terminals with a sendable record
        /// go into the dictionary, keyed by terminal, with the table of the chosen record.
        /// Terminals with neither a certified, accepted, non-annulled invoice nor a certified,
        /// accepted ticket go into the list. Both outputs are created before any early return, so
        /// callers always get empty collections rather than null. A terminal name repeated in
        /// lstTerminales would make Dictionary.Add throw.
        /// </summary>
        void terminalesEnvioBaja(out Dictionary<string, DataTable> toDicTerminalesPuedeEnviarBaja, out List<string> tlstTerminalesNoPuedeEnviarBaja)
        {
            toDicTerminalesPuedeEnviarBaja = new Dictionary<string, DataTable>();
            tlstTerminalesNoPuedeEnviarBaja = new List<string>();
            EnviosBajaTerminalesVerifactu _objDatos = new EnviosBajaTerminalesVerifactu();
            // The company code is read through dynamic, so the _Codigo member is resolved at run
            // time.
            List<string> lstTerminales = _objDatos._TerminalesConRegistrosCertificadosEnSistemaVerifactu(((dynamic)EW_GLOBAL._Empresa)._Codigo);
            if (lstTerminales.Count == 0)
            {
                return;
            }
            foreach (string Terminal in lstTerminales)
            {
                DataTable dtPuedeEnviarBaja;
                // Each query reports through its bool whether a record exists, and returns that
                // record through its out table. Row 0 of the table is taken as the record to
                // compare below.
                Boolean lfPuedeEnviarBaja = _objDatos._ExisteFacturaCertificadaNoAnuladaEnviadaAceptadaEnTerminal(Terminal, ((dynamic)EW_GLOBAL._Empresa)._Codigo, out dtPuedeEnviarBaja);
                DataTable dtTicketCertEnviado;
                Boolean lfPuedeEnviarBajaAnulacionTicket = _objDatos._ExisteTicketCertificadoEnviadoAceptadoEnTerminal(Terminal, ((dynamic)EW_GLOBAL._Empresa)._Codigo, out dtTicketCertEnviado);

                // Exactly one of the four combinations of the two flags is handled in each branch.
                // Only the both-true case falls through to the date comparison.
                if (!lfPuedeEnviarBaja && !lfPuedeEnviarBajaAnulacionTicket)
                {
                    tlstTerminalesNoPuedeEnviarBaja.Add(Terminal);
                    continue;
                }

                if (lfPuedeEnviarBaja && !lfPuedeEnviarBajaAnulacionTicket)
                {
                    toDicTerminalesPuedeEnviarBaja.Add(Terminal, dtPuedeEnviarBaja);
                    continue;
                }

                if (!lfPuedeEnviarBaja && lfPuedeEnviarBajaAnulacionTicket)
                {
                    toDicTerminalesPuedeEnviarBaja.Add(Terminal, dtTicketCertEnviado);
                    continue;
                }

                //Si llegamos aquí es que hay factura y ticket
                Boolean lfMasRecienteLaFactura = false;
                // Both tables must hold at least one row here, since both flags were true.
                DateTime ldtFecTicket = Convert.ToDateTime(dtTicketCertEnviado.Rows[0]["fecha"]);
                DateTime ldtFecFactura = Convert.ToDateTime(dtPuedeEnviarBaja.Rows[0]["fecha"]);
                // The "fecha" values decide first; "created" only breaks an exact tie. Example:
                // equal fecha and the invoice created later gives the invoice. Equal fecha and
                // equal created leaves lfMasRecienteLaFactura false, so the ticket wins.
                if(ldtFecFactura== ldtFecTicket)
                {
                    DateTime ldtFecCreTicket = Convert.ToDateTime(dtTicketCertEnviado.Rows[0]["created"]);
                    DateTime ldtFecCreFactura = Convert.ToDateTime(dtPuedeEnviarBaja.Rows[0]["created"]);
                    if (ldtFecCreFactura > ldtFecCreTicket)
                    {
                        lfMasRecienteLaFactura = true;
                    }
                }
                else if (ldtFecFactura > ldtFecTicket)
                {
                    lfMasRecienteLaFactura = true;
                }


                if (lfMasRecienteLaFactura)
                {
                    toDicTerminalesPuedeEnviarBaja.Add(Terminal, dtPuedeEnviarBaja);
                    continue;
                }
                else
                {
                    toDicTerminalesPuedeEnviarBaja.Add(Terminal, dtTicketCertEnviado);
                }
            }
        }

        #endregion

        #region VeriFactu

        /// <summary>
        /// Toggles deactivation of certified invoicing for the company shown, with confirmation
        /// dialogs in both directions.
        /// </summary>
        private void ewcheckboxBajaNV_CheckedChanged(object sender, EventArgs e)
        {
            // This handler sets ewcheckboxBajaNV.Checked itself in several branches, and each set
            // re-raises this event. The flag makes those nested calls return at once.
            if (_semaforoCheckBaja)
            {
                return;
            }

            // Skips the event raised when the control first loads an already deactivated
            // configuration, so no dialog appears. The first-paint flag is cleared so later real
            // clicks are handled.
            if (ewcheckboxBajaNV.Enabled && ewcheckboxBajaNV.Checked && isFirstPaintUserControl && _FactuCerConfig._BajaNV)
            {
                isFirstPaintUserControl = false;
                return;
            }
            else if (ewcheckboxBajaNV.Enabled)
            {
                _semaforoCheckBaja = true;
                // Only the company currently active in EW_GLOBAL may be changed. Otherwise the box
                // is reverted while the guard is still set.
                if (EW_GLOBAL._Empresa._Codigo != this._FactuCerConfig._Empresa)
                {
                    ((FormMante)_FormMante)._MessageBox("Solo se permite desactivar la facturación certificada en la empresa activa.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    this.ewcheckboxBajaNV.Checked = false;
                    _semaforoCheckBaja = false;
                    return;
                }

                if (this.ewcheckboxBajaNV.Checked == true)
                {
                    // An unsaved change of certification system blocks deactivation.
                    // ComprobarCambioCombo has already restored the old system and shown the
                    // message.
                    if (ComprobarCambioCombo())
                    {
                        this.ewcheckboxBajaNV.Checked = false;
                        _semaforoCheckBaja = false;
                        return;
                    }

                    frmOpcionesEmpresaBaja _frmOpcionesEmpresa = new frmOpcionesEmpresaBaja(this._FactuCerConfig);
                    _frmOpcionesEmpresa._ShowDialog();
               
                    if (DialogResult.Cancel == _frmOpcionesEmpresa.DialogResult)
                    {
                        ewcheckboxBajaNV.Checked = false;
                        _FactuCerConfig._Fec_Baja_NV = null;
                    }
                    else
                    {
                        // Locks the rest of the form but leaves this checkbox enabled, so the
                        // deactivation can still be undone.
                        _BloquearControles(true);
                        ewcheckboxBajaNV.Enabled = true;

                        // Reuses an existing "Value" binding by re-reading it, because adding a
                        // second binding for the same property would throw. Otherwise it creates
                        // the binding with formatting enabled.
                        if (ewdatetimeFec_BajaNV.DataBindings["Value"] != null)
                        {
                            ewdatetimeFec_BajaNV.DataBindings[0].ReadValue();
                        }
                        else
                        {
                            ewdatetimeFec_BajaNV.DataBindings.Add("Value", _FactuCerConfig, "_Fec_Baja_NV", true);
                        }
                        bindearControlPropiedadMante(ewcomboboxSistema_Baja, ExtensionMante, "SelectedValue", "_NSistema");
                    }
                }
                else
                {
                    // A false result keeps deactivation in place: the box is re-checked and the
                    // handler leaves without asking anything.
                    if (!ControlEmpresaBajaSII(true))
                    {
                        ewcheckboxBajaNV.Checked = true;
                        _semaforoCheckBaja = false;
                        return;
                    }
                    string mensaje;
                    mensaje = "Al desmarcar baja en " + _TituloTBaiVeriFactu + " activará de nuevo la facturación certificada."+Environment.NewLine+Environment.NewLine+"¿Desea activar de nuevo la facturación certificada?";
                  // Answering No re-checks the box. Yes clears the deactivation date and resets
                  // the activation fields, system number and reason, then recomputes the dependent
                  // controls.
                  if (DialogResult.No ==((FormMante)_FormMante)._MessageBox(mensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK))
                    {
                        ewcheckboxBajaNV.Checked = true;
                    }
                    else
                    {
                        _FactuCerConfig._Fec_Baja_NV = null;
                        if (ewdatetimeFec_BajaNV.DataBindings["Value"] != null)
                        {
                            ewdatetimeFec_BajaNV.DataBindings[0].ReadValue();
                        }
                        else
                        {
                            ewdatetimeFec_BajaNV.DataBindings.Add("Value", _FactuCerConfig, "_Fec_Baja_NV", true);
                        }

                        ewcomboboxSistema_Baja.SelectedIndex = 0;
                        bindearControlPropiedadMante(ewcomboboxSistema_Baja, ExtensionMante, "SelectedValue", "_NSistema");
                        ewcomboboxSistema_Baja.Visible = false;
                        ewlabelSistema_Baja.Visible = false;
                        ewcomboboxSistema.Enabled = true;
                        _FactuCerConfig._Activar = false;
                        _FactuCerConfig._ActivarAFuturo = false;
                        _FactuCerConfig._MotivoNoFu = string.Empty;
                        _FactuCerConfig._NSistema = 0;
                        _FactuCerConfig._BajaNV = false;
                        VisibilidadControlesVerifactu(_FactuCerConfig._Sistema);
              
                        ewcheckboxActivarticketbai.Enabled = true;
                        NoSistemaTicketbai = true;
                        // NoSistemaTicketbai and _lCheckDesmarcandoBaja are true only while
                        // ewcheckboxActivarticketbai.Checked is assigned. Any handler that
                        // assignment raises sees them set.
                        _lCheckDesmarcandoBaja = true;
                        ewcheckboxActivarticketbai.Checked = ((ConfigFactuCert)ExtensionMante)._Activar || ((ConfigFactuCert)ExtensionMante)._ActivarAFuturo;
                        _lCheckDesmarcandoBaja = false;
                        NoSistemaTicketbai = false;
                    }
                }
                // The guard is released before visibility is updated. Every path that keeps
                // running ends here.
                _semaforoCheckBaja = false;
                ewdatetimeFec_Bajave.Refresh();

                // The deactivation-system combo is shown only while deactivation is checked, and
                // always read-only.
                ewlabelSistema_Baja.Visible = ewcheckboxBajaNV.Checked;
                ewcomboboxSistema_Baja.Visible = ewcheckboxBajaNV.Checked;
                ewcomboboxSistema_Baja.Enabled = false;
            }
        }

        /// <summary>
        /// Returns true, and also restores the previous system in both the config and the combo,
        /// when the system combo holds a value other than the remembered one during editing. A null
        /// _valorSistemaAnterior means no value is remembered, so nothing is restored and false is
        /// returned.
        /// </summary>
        private Boolean ComprobarCambioCombo()
        {
            // The comparison applies only while an existing record is being edited. In any other
            // state false is returned.
            if (((Empresa)((_ExtensionMante)_FactuCerConfig)._Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                if (ewcomboboxSistema.SelectedValue is int lintValorOriginalTicketBAI)
                {
                    if (_valorSistemaAnterior != null && _valorSistemaAnterior != lintValorOriginalTicketBAI)
                    {
                        // The configuration and the combo are both set back, so the pending system
                        // change is dropped from the two places that hold it.
                        _FactuCerConfig._Sistema = _valorSistemaAnterior.Value;
                        ewcomboboxSistema.SelectedValue = _valorSistemaAnterior;
                        String msj = "Se ha modificado el sistema de certificación y no se ha guardado dicho cambio."+ Environment.NewLine + 
                            "Ha de aceptar el mantenimiento de empresa para cambiar previamente el sistema de certificación antes de seleccionar la baja en el sistema.";
                        ((FormMante)_FormMante)._MessageBox(msj, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return true;
                    }
                }
            }
            return false;
        }

        private void linkLabelSoftwareAcceso_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Marks the link as visited so it is drawn in the visited colour. Process.Start with
            // an address opens it through the shell's default handler.
            linkLabelSoftwareAcceso.LinkVisited = true;
            // Navigate to a URL.
            System.Diagnostics.Process.Start("https://www.software-vendor.example/es-es/confianza-seguridad/certificaciones/");
        }

        /// <summary>
        /// Choosing the company's own certificate clears the other certificate option and
        /// presentation by a representative, along with the representative's NIF and name.
        /// </summary>
        private void ewcheckboxCert_Emp_CheckedChanged(object sender, EventArgs e)
        {
            if (ewcheckboxCert_Emp.Checked)
            {
                ((ConfigFactuCert)ExtensionMante)._CertEmp = true;
                // Unchecking the other certificate box raises its handler here. If its flag was
                // true, that handler also clears presentation and stores a "not accepted"
                // contract. Only then is the flag cleared on the next line.
                ewcheckboxCert_Sage.Checked = false;
                ((ConfigFactuCert)ExtensionMante)._CertSage = false;
                // This raises ewcheckboxPresent_Ase_CheckedChanged, which clears the
                // representative fields as well.
                ewcheckboxPresent_Ase.Checked = false;
                ((ConfigFactuCert)ExtensionMante)._PresentAse = false;
                ewcheckboxPresent_Ase.Enabled = false;
                btManteDatosRepre.Enabled = false;
                this._FactuCerConfig._NIFReprese = string.Empty;
                this._FactuCerConfig._NRepresen = string.Empty;
            }
            else
            {
                ((ConfigFactuCert)ExtensionMante)._CertEmp = false;
            }
        }

        /// <summary>
        /// Acts only when the checkbox differs from the stored flag. Code that sets the box to
        /// match the flag, including the uncheck in the "No" case, causes no second dialog.
        /// </summary>
        private void ewcheckboxCert_Sage_CheckedChanged(object sender, EventArgs e)
        {
            if (((ConfigFactuCert)ExtensionMante)._CertSage != ewcheckboxCert_Sage.Checked)
            {
                if (ewcheckboxCert_Sage.Checked)
                {
                    frmCertificadoSage _frmCertSage = new frmCertificadoSage();
                    _frmCertSage._ShowDialog();
                    // The dialog reports "Si" or "No". Any other value changes neither the flag
                    // nor the contract.
                    switch (_frmCertSage._Acciones)
                    {
                        case "Si":
                            ((ConfigFactuCert)ExtensionMante)._CertSage = true;
                            ewcheckboxCert_Emp.Checked = false;
                            ((ConfigFactuCert)ExtensionMante)._CertEmp = false;
                            Boolean isEnMantenimiento;
                            // Presentation by a representative can be enabled only while the
                            // company record is being edited or created.
                            isEnMantenimiento = ((Empresa)_FactuCerConfig._Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || ((Empresa)_FactuCerConfig._Mante)._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo;
                            ewcheckboxPresent_Ase.Enabled = isEnMantenimiento;
                            // The contract is kept as a JSON string of ContratoDetalle produced by
                            // JavaScriptSerializer. The case arms differ only in
                            // AceptadoUsoCertificadoSageSerie.
                            ContratoDetalle _ContratoJSonAceptaVeriFactuSerie = new ContratoDetalle() { AceptadoUsoCertificadoSageSerie = true };
                            ((ConfigFactuCert)ExtensionMante)._Contrato = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(_ContratoJSonAceptaVeriFactuSerie);
                            break;
                        case "No":
                            ewcheckboxCert_Sage.Checked = false;
                            ((ConfigFactuCert)ExtensionMante)._CertSage = false;
                            ContratoDetalle _ContratoJSonNoAceptaVeriFactuSerie = new ContratoDetalle() { AceptadoUsoCertificadoSageSerie = false };
                            ((ConfigFactuCert)ExtensionMante)._Contrato = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(_ContratoJSonNoAceptaVeriFactuSerie);
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    ((ConfigFactuCert)ExtensionMante)._CertSage = false;
                    // Unchecking the box drops presentation by a representative and its data, and
                    // records the contract as not accepted.
                    ewcheckboxPresent_Ase.Checked = false;
                    ((ConfigFactuCert)ExtensionMante)._PresentAse = false;
                    ewcheckboxPresent_Ase.Enabled = false;
                    this._FactuCerConfig._NIFReprese = string.Empty;
                    this._FactuCerConfig._NRepresen = string.Empty;
                    ContratoDetalle _ContratoJSonNoAceptaVeriFactuSerie = new ContratoDetalle() { AceptadoUsoCertificadoSageSerie = false };
                    ((ConfigFactuCert)ExtensionMante)._Contrato = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(_ContratoJSonNoAceptaVeriFactuSerie);
                }
            }
        }

        /// <summary>
        /// Enables the representative-data button only while presentation is checked. Unchecking
        /// clears the stored representative NIF and name.
        /// </summary>
        private void ewcheckboxPresent_Ase_CheckedChanged(object sender, EventArgs e)
        {
            if (ewcheckboxPresent_Ase.Checked)
            {
                ((ConfigFactuCert)ExtensionMante)._PresentAse = true;
                btManteDatosRepre.Enabled = true;
            }
            else
            {
                ((ConfigFactuCert)ExtensionMante)._PresentAse = false;
                btManteDatosRepre.Enabled = false;
                this._FactuCerConfig._NIFReprese = string.Empty;
                this._FactuCerConfig._NRepresen = string.Empty;
            }
        }

        private void btManteDatosRepre_Click(object sender, EventArgs e)
        {
            Empresa empresa = (Empresa)_FactuCerConfig._Mante;

            // The representative dialog opens read-only unless the company record is in
            // EditandoRegistro or EntrandoNuevo, the same states that enable presentation above.
            frmDatosRepresentante _frmDatosRepre = new frmDatosRepresentante(this._FactuCerConfig) { _ReadOnly = !(((Empresa)_FactuCerConfig._Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || ((Empresa)_FactuCerConfig._Mante)._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo) };
            _frmDatosRepre._ShowDialog();
        }

        #endregion
    }
}
