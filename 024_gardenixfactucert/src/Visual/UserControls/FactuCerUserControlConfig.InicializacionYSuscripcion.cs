/*
 * Keeps the certified-invoicing configuration panel in step with the `_FactuCerConfig` object and
 * with the maintenance state of its owning company record. The activation-date handler switches
 * between immediate and deferred activation. `_BloquearControles` recomputes the enabled, visible
 * and read-only state of the controls from the read-only flag, system, territory and the company's
 * SII flags. `InicializarTabs` adds or removes tab pages to match the chosen system.
 * `SuscripcionEventos` and `CancelarSuscripcionEventos` attach and detach the control's own
 * handlers, and smaller helpers fill the software fields, the panel titles and the tab caption.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.botones.UserControls;
using brinoria.db;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Windows.Forms;
using static brinoria.ewbase._ExtensionMante;


namespace gardenix.factucert.Visual.UserControls
{
    public partial class FactuCerUserControlConfig : UserControlConfig
    {
        /// <summary>
        /// Decides again whether activation is immediate or deferred when the activation date
        /// changes, but only while a record is being created or edited. If neither `_Activar` nor
        /// `_ActivarAFuturo` is already set, the flags are left untouched.
        /// </summary>
        private void EwdatetimeFec_Alta_ValueChanged(object sender, EventArgs e)
        {
            if (((ewMante)_FactuCerConfig._Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((ewMante)_FactuCerConfig._Mante)._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                return;
            }

            // `_BloquearControles` disables this checkbox when the panel is read-only, so in that
            // case date changes leave the activation flags alone.
            if (!ewcheckboxActivarticketbai.Enabled)
            {
                return;
            }

            if (_FactuCerConfig._Activar || _FactuCerConfig._ActivarAFuturo)
            {
                // A date after today defers activation; for example, with `_Activar` true and
                // tomorrow picked, `_Activar` becomes false and `_ActivarAFuturo` true. Today or
                // an earlier date makes activation immediate.
                if (ewdatetimeFec_Alta.Value > DateTime.Today)
                {
                    _FactuCerConfig._Activar = false;
                    _FactuCerConfig._ActivarAFuturo = true;
                }
                else
                {
                    _FactuCerConfig._Activar = true;
                    _FactuCerConfig._ActivarAFuturo = false;
                }

                // Overrides the branch above: when no period can be derived from the chosen date
                // (blank or whitespace result), activation is forced into the deferred state even
                // for a past date.
                if (string.IsNullOrWhiteSpace(FunctionsFactuCert._GetPeriodoFromDate(Convert.ToDateTime(ewdatetimeFec_Alta.Value))))
                {
                    _FactuCerConfig._Activar = false;
                    _FactuCerConfig._ActivarAFuturo = true;
                }
            }
        }
        /// <summary>
        /// Applies the read-only state to the whole panel. Most inputs need both `!tlReadOnly` and
        /// certification active now or in the future, and several controls are set disabled
        /// whatever the flag. `tlReadOnly` is reassigned further down, so its original value is
        /// saved first for the configuration subcontrol.
        /// </summary>
        public override void _BloquearControles(bool tlReadOnly)
        {
            ewcheckboxActivarticketbai.Enabled = !tlReadOnly;
            // With certification neither active nor pending, only the activation checkbox and the
            // NV baja checkbox among these inputs follow the plain read-only flag; the rest become
            // disabled.
            ewdatetimeFec_Alta.Enabled = !tlReadOnly && _FactuCertActivadoAhoraOAFuturo;
            ewcomboboxSistema.Enabled = !tlReadOnly && _FactuCertActivadoAhoraOAFuturo;
            ewcheckboxNo_Certticketbai.Enabled = !tlReadOnly && _FactuCertActivadoAhoraOAFuturo;
            // Territory and the device checkbox stay disabled under VeriFactu even when the panel
            // is editable.
            ewcomboboxTerritorio.Enabled = !tlReadOnly && _FactuCertActivadoAhoraOAFuturo && (_FactuCerConfig._Sistema != (int)SistemasFacturacionCertificada.VeriFactu);
            ewcheckboxEncDipositivo.Enabled = !tlReadOnly && _FactuCertActivadoAhoraOAFuturo && (_FactuCerConfig._Sistema != (int)SistemasFacturacionCertificada.VeriFactu);
            Empresa loEmpresa = (Empresa)_FactuCerConfig._Mante;

            // The SII exclusion option needs a company with SII on and not dropped, plus territory
            // Guipuzcoa, Alava or Comun. The date field below additionally requires
            // `_FactuCerConfig._SII`.
            ewcheckboxNoIncSiiFactCert.Enabled = (!tlReadOnly && loEmpresa._SII && !loEmpresa._SIIBaja && _FactuCertActivadoAhoraOAFuturo && ((_FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa)) ||
                                                                                      _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Alava) ||
                                                                                      _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Comun)));
            ewdatetimeNoIncSiiFactCertDesde.Enabled = (!tlReadOnly && loEmpresa._SII && !loEmpresa._SIIBaja && _FactuCertActivadoAhoraOAFuturo && ((_FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa)) ||
                                                                                            _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Alava) ||
                                                                                            _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Comun)) && _FactuCerConfig._SII);

            // Only for Guipuzcoa and Alava does the exclusion date picker switch between a date
            // format and an empty display; for Comun its format is left as it was.
            if (loEmpresa._SII && !loEmpresa._SIIBaja)
            {
                if (_FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa) || _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Alava))
                {
                    if (_FactuCertActivadoAhoraOAFuturo && _FactuCerConfig._SII)
                    {
                        ewdatetimeNoIncSiiFactCertDesde.SetCustomFormat(ewdatetime.TypeFormat.DATE);
                    }
                    else
                    {
                        ewdatetimeNoIncSiiFactCertDesde.SetCustomFormatEmpty();
                    }
                }
            }
            // The alta-in-system date appears only for VeriFactu and Requerido, and is set
            // disabled further below, so it is display-only.
            ewlabelFec_Altsis.Visible = _FactuCertActivadoAhoraOAFuturo && ((_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu) || (_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido));
            ewdatetimeFec_Altsis.Visible = _FactuCertActivadoAhoraOAFuturo && ((_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu) || (_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido));
            // History and baja controls depend on `_Activar` alone, not on deferred activation, so
            // a configuration activated for the future shows none of them.
            ewbuttonHistorico.Visible = _FactuCerConfig._Activar && ((_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu) || (_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido));
            ewcheckboxBajave.Visible = _FactuCerConfig._Activar && _FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu;
            ewdatetimeFec_Bajave.Visible = _FactuCerConfig._Activar && _FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu;
            // The baja button shows for any system except TicketBai, while the checkbox and date
            // pairs are split: the `Bajave` pair for VeriFactu and the `BajaNV` pair for
            // Requerido.
            ewbuttonBajave.Visible = _FactuCerConfig._Activar && _FactuCerConfig._Sistema != (int)SistemasFacturacionCertificada.TicketBai;
            ewcheckboxBajaNV.Visible = _FactuCerConfig._Activar && _FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido;
            ewdatetimeFec_BajaNV.Visible = _FactuCerConfig._Activar && _FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido;
            // Hides all baja controls when activation is being switched on in this session: either
            // a new record with `_Activar` set, or an edited record whose previous activated value
            // `_valorActivadoAnterior` was false.
            if ((((ewMante)_FactuCerConfig._Mante)._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo && _FactuCerConfig._Activar) ||
                (((ewMante)_FactuCerConfig._Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro && _FactuCerConfig._Activar && _valorActivadoAnterior == false))
            {
                ewcheckboxBajave.Visible = false;
                ewdatetimeFec_Bajave.Visible = false;
                ewcheckboxBajaNV.Visible = false;
                ewdatetimeFec_BajaNV.Visible = false;
                ewbuttonBajave.Visible = false;
            }
            // The baja system combo is visible only after a baja of either kind and is never
            // editable here.
            ewlabelSistema_Baja.Visible = _FactuCerConfig._Baja || _FactuCerConfig._BajaNV;
            ewcomboboxSistema_Baja.Visible = _FactuCerConfig._Baja || _FactuCerConfig._BajaNV;
            ewcomboboxSistema_Baja.Enabled = false;
            ewdatetimeFec_Altsis.Enabled = false;
            // The non-certified letter box is editable only when the panel is editable, `_No_cert`
            // is set and certification is active now or in the future.
            txtLetra_Ncticketbai._ReadOnly = tlReadOnly || !_FactuCerConfig._No_cert || !_FactuCertActivadoAhoraOAFuturo;
            ewcomboboxTipo_Doc.Enabled = !tlReadOnly && _FactuCertActivadoAhoraOAFuturo;
            ewcheckboxBajave.Enabled = !tlReadOnly && _FactuCertActivadoAhoraOAFuturo;
            ewcheckboxBajaNV.Enabled = !tlReadOnly;
            ewdatetimeFec_Bajave.Enabled = false;
            ewdatetimeFec_BajaNV.Enabled = false;
            ewcheckboxEnv_Auto.Enabled = !tlReadOnly && _FactuCertActivadoAhoraOAFuturo;
            // Frequency and start date follow the automatic-sending value stored in the config,
            // not the current `Checked` state of the checkbox.
            ewcomboboxFre_Env.Enabled = !tlReadOnly && _FactuCerConfig._Env_Auto && _FactuCertActivadoAhoraOAFuturo;
            ewdatetimeFec_Ini.Enabled = !tlReadOnly && _FactuCerConfig._Env_Auto && _FactuCertActivadoAhoraOAFuturo;
            ewgridfc_cont_br.ReadOnly = (tlReadOnly || !_FactuCertActivadoAhoraOAFuturo);
            // The series name column stays read-only even when the grid itself is editable.
            ewgridfc_cont_br.Columns["_Nomserie"].ReadOnly = true;
            ewradiobuttonEnviarEnModelos140o240.Enabled = false;
            ewradiobuttonEnviarAlCertificar.Enabled = false;
            // The PRE/PRO step receives the caller's read-only flag and the company before
            // `tlReadOnly` is narrowed below.
            ActivacionPRE_PRO(tlReadOnly, loEmpresa);
            InicializarVeriFactuNoVerifactu();

            // From here `tlReadOnly` is narrowed for the model subcontrol only: it becomes
            // read-only unless certification is active and the system is TicketBai with territory
            // Vizcaya. For example, VeriFactu on an editable panel gives read-only models, while
            // `ewConfiguracion` still receives the saved original flag.
            bool lbReadOnlyVerificar = tlReadOnly;
            if (!tlReadOnly && !_FactuCertActivadoAhoraOAFuturo)
            {
                tlReadOnly = true;
            }


            if (!tlReadOnly && _FactuCertActivadoAhoraOAFuturo)
            {
                //Solo cuando estamos activados con ticketbai atlantentico
                if (_FactuCerConfig._Sistema != (int)SistemasFacturacionCertificada.TicketBai ||
                    (_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.TicketBai && _FactuCerConfig._Territorio != (int)TerritoriosFactuCert.Vizcaya))
                {
                    tlReadOnly = true;
                }
            }


            ewConfigModelo._BloquearControles(tlReadOnly);
            ewConfiguracion._BloquearControles(lbReadOnlyVerificar);

            // These certificate controls ignore `tlReadOnly` and use the maintenance state
            // instead, so they are enabled only while creating or editing.
            bool isNotEditionState = ((ewMante)_FactuCerConfig._Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo &&
                                     ((ewMante)_FactuCerConfig._Mante)._Estado != ewMante._EstadosMantenimiento.EditandoRegistro;

            ewcheckboxCert_Emp.Enabled = !isNotEditionState && _FactuCertActivadoAhoraOAFuturo;
            btInfoCert_Emp.Enabled = !isNotEditionState && _FactuCertActivadoAhoraOAFuturo;
            ewcheckboxCert_Sage.Enabled = !isNotEditionState && _FactuCertActivadoAhoraOAFuturo;
            btInfoCert_Sage.Enabled = !isNotEditionState && _FactuCertActivadoAhoraOAFuturo;
            // This checkbox also depends on the current `Checked` state of the preceding
            // certificate checkbox. The button after it depends on this checkbox and on
            // activation, but not on the edit state.
            ewcheckboxPresent_Ase.Enabled = !isNotEditionState && ewcheckboxCert_Sage.Checked && _FactuCertActivadoAhoraOAFuturo;
            btManteDatosRepre.Enabled = ewcheckboxPresent_Ase.Checked && _FactuCertActivadoAhoraOAFuturo;

            // Sets the tab caption again whenever the lock state is reapplied.
            RefrescarNombrePagina();
        }
        /// <summary>
        /// Copies the software identification from the config into the text boxes and rearranges
        /// the layout by system. For TicketBai the version is a fixed string, the identification
        /// and number rows are hidden and the access link moves up under the version box. Otherwise
        /// all rows are shown, filled from the config, and the link sits under the number box.
        /// </summary>
        private void IniciarSoftware()
        {
            ewtextboxSoftwareEmpresa.Text = _FactuCerConfig._SoftwareCertificadoEmpresa;
            ewtextboxSoftwareNIF.Text = _FactuCerConfig._SoftwareCertificadoNIF;
            ewtextboxSoftwareNombre.Text = _FactuCerConfig._SoftwareCertificadoNombre;
            
            if (_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.TicketBai)
            {
                ewtextboxSoftwareVersion.Text = "50.7730.0.0"; // No entendiendo donde se necesita, pero el modelo requiere esto (no debería de ser editable)
                linkLabelSoftwareAcceso.Top = ewtextboxSoftwareVersion.Top + 50;
                ewlabelSoftwareIdentificacion.Visible = false;
                ewtextboxSoftwareIdentificacion.Visible = false;
                ewlabelSoftwareNumero.Visible = false;
                ewtextboxSoftwareNumero.Visible = false;
            }
            else
            {
                ewtextboxSoftwareVersion.Text = _FactuCerConfig._SoftwareCertificadoVersion;
                ewlabelSoftwareIdentificacion.Visible = true;
                ewtextboxSoftwareIdentificacion.Visible = true;
                ewlabelSoftwareNumero.Visible = true;
                ewtextboxSoftwareNumero.Visible = true;
                linkLabelSoftwareAcceso.Top = ewtextboxSoftwareNumero.Top + 50;
                ewtextboxSoftwareIdentificacion.Text = _FactuCerConfig._SoftwareCertificadoIdentificacion;
                ewtextboxSoftwareNumero.Text = _FactuCerConfig._SoftwareCertificadoNumeroSistemaInformatico;
            }
        }
        /// <summary>
        /// Shows the SII exclusion controls only for a company with SII on and not dropped, in
        /// Guipuzcoa, Alava or Comun, and only when certification is not active or pending under
        /// VeriFactu or Requerido. For example, Comun with TicketBai active still shows them, while
        /// Comun with VeriFactu active hides them.
        /// </summary>
        private void VisibilidadControlesSII()
        {
            Empresa loEmpresa = (Empresa)_FactuCerConfig._Mante;
            bool sii = loEmpresa._SII && !loEmpresa._SIIBaja && ((_FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa)) ||
                                _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Alava) ||
                                _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Comun));

            bool activado = (_FactuCerConfig._Activar || _FactuCerConfig._ActivarAFuturo) && ((_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu) || (_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido));

            sii = sii && !activado;

            ewcheckboxNoIncSiiFactCert.Visible = sii;
            ewdatetimeNoIncSiiFactCertDesde.Visible = sii;
            btInfoNoIncSii.Visible = sii;
        }
        /// <summary>
        /// Disables the territory combo when the activation checkbox is unchecked; when it is
        /// checked, the combo's enabled state is left as it was.
        /// </summary>
        private void IniciarTerritorio()
        {
            if (ewcheckboxActivarticketbai != null && ewcheckboxActivarticketbai.Checked == false && ewcomboboxTerritorio != null)
            {
                ewcomboboxTerritorio.Enabled = false;
            }
        }
        /// <summary>
        /// Sets both panel titles for the given system, using the config's system when 0 is passed.
        /// Any other unmatched value leaves the titles unchanged.
        /// </summary>
        private void IniciarTituloCertificado(int sistema = 0)
        {
            if (sistema == 0)
            {
                sistema = _FactuCerConfig._Sistema;
            }
            if (sistema == (int)SistemasFacturacionCertificada.VeriFactu)
            {
                ewPanelTituloCertificado._Titulo = "Certificado para presentación";
                ewPanelTituloEnvioAutomatico._Titulo = "Envío automático de documentos certificados";
            }
            else if (sistema == (int)SistemasFacturacionCertificada.TicketBai)
            {
                ewPanelTituloCertificado._Titulo = "Certificado para firma y presentación";
                ewPanelTituloEnvioAutomatico._Titulo = "Envío automático de documentos certificados";
            }
            else if (sistema == (int)SistemasFacturacionCertificada.Requerido)
            {
                ewPanelTituloCertificado._Titulo = "Certificado para presentación";
                ewPanelTituloEnvioAutomatico._Titulo = "Envío requerido por la administración de documentos certificados";
            }
        }
        /// <summary>
        /// Handlers are attached only at run time, not in the designer. The general tab must exist
        /// under the key `tabPageGeneral`, since a missing key gives a null page and the `Paint`
        /// subscription would throw.
        /// </summary>
        private void SuscripcionEventos()
        {
            if (!DesignMode)
            {
                this.ParentChanged += new EventHandler(FactuCerUserControlConfig_ParentChanged);
                this.VisibleChanged += new EventHandler(FactuCerConfig_VisibleChanged);
                ewtabcontrolConfig.TabPages["tabPageGeneral"].Paint += FactuCerUserControlConfig_Paint;
                ewbuttonHistorico.Click += new EventHandler(ewbuttonHistorico_Click);
                lblDudas.Click += LblDudas_Click;
                lblAutorizacion.Click += lblAutorizacion_Click;
            }
        }

        /// <summary>
        /// Hands the help address to the operating system to open with its default handler.
        /// </summary>
        private void LblDudas_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://docs.example/comunicados/producto/S50/Mas-informacion-activacion-Verifactu.html");
        }

        private void lblAutorizacion_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://docs.example/comunicados/producto/Autorizacion-certificado.html");
        }

        /// <summary>
        /// Only clears `isFirstPaint` on the first paint of the general tab; later paints do
        /// nothing.
        /// </summary>
        private void FactuCerUserControlConfig_Paint(object sender, PaintEventArgs e)
        {
            if (isFirstPaint)
            {
                isFirstPaint = false;
            }
        }
        
        /// <summary>
        /// Detaches the handlers for the control, the general tab page and the history button.
        /// Removing with new delegate instances works because delegates compare equal by target and
        /// method.
        /// </summary>
        private void CancelarSuscripcionEventos()
        {
            this.ParentChanged -= new EventHandler(FactuCerUserControlConfig_ParentChanged);
            this.VisibleChanged -= new EventHandler(FactuCerConfig_VisibleChanged);
            ewtabcontrolConfig.TabPages["tabPageGeneral"].Paint -= FactuCerUserControlConfig_Paint;
            ewbuttonHistorico.Click -= new EventHandler(ewbuttonHistorico_Click);
        }
        /// <summary>
        /// Opens the change history for the config's company as a modal dialog, blocking until it
        /// is closed.
        /// </summary>
        private void ewbuttonHistorico_Click(object sender, EventArgs e)
        {
            gardenix.factucert.Visual.Forms.frmHistoricoCambios frm = new gardenix.factucert.Visual.Forms.frmHistoricoCambios(_FactuCerConfig._Empresa);
            frm.ShowDialog();
        }
        private void FactuCerUserControlConfig_ParentChanged(object sender, EventArgs e)
        {
            RefrescarNombrePagina();
        }
        /// <summary>
        /// Renames the hosting tab page, but only when the parent is a `TabPage` that is neither
        /// disposed nor being disposed.
        /// </summary>
        private void RefrescarNombrePagina()
        {
            if (Parent != null && Parent is TabPage && !Parent.IsDisposed && !Parent.Disposing)
            {
                string pagName = "Facturación certificada";

                Parent.Text = pagName;
            }
        }
        private void InicializarVeriFactuNoVerifactu()
        {
            var sistemaValue = ewcomboboxSistema.SelectedValue;
        }

        /// <summary>
        /// Shows the tab pages that fit the current system. VeriFactu and Requerido get
        /// Configuracion and Software while certification is active or pending (removed otherwise)
        /// and lose Modelos. TicketBai loses Configuracion, gets Software while active, and gets
        /// Modelos only for Vizcaya. Other system values leave the pages as they are, and each
        /// `Add` or `Remove` is guarded by `Contains` so repeated calls do not duplicate pages.
        /// </summary>
        private void InicializarTabs(int territorio, Empresa loEmpresa = null)
        {
            Empresa loEmp;
            if (loEmpresa == null)
            {
                loEmp = (Empresa)_FactuCerConfig._Mante;
            }
            else
            {
                loEmp = loEmpresa;
            }

            // Nothing happens unless the shared `ExtensionMante._Mante` is an `Empresa`. The
            // Vizcaya check uses the `territorio` argument rather than the config's territory.
            if (ExtensionMante._Mante is Empresa)
            {
                //Verificable
                bool lbVerificable = _FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu || _FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido;
                bool lbTicketbai = _FactuCerConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.TicketBai);

                bool lbVizcaya = lbTicketbai && territorio == Convert.ToInt32(TerritoriosFactuCert.Vizcaya);

                if (lbVerificable)
                {
                    if (_FactuCertActivadoAhoraOAFuturo)
                    {
                        if (!ewtabcontrolConfig.TabPages.Contains(this.tabPageConfiguracion))
                        {
                            this.ewtabcontrolConfig.TabPages.Add(this.tabPageConfiguracion);
                        }

                        if (!ewtabcontrolConfig.TabPages.Contains(this.tabPageSoftware))
                        {
                            this.ewtabcontrolConfig.TabPages.Add(this.tabPageSoftware);
                        }
                    }
                    else
                    {
                        if (ewtabcontrolConfig.TabPages.Contains(this.tabPageConfiguracion))
                        {
                            this.ewtabcontrolConfig.TabPages.Remove(this.tabPageConfiguracion);
                        }

                        if (ewtabcontrolConfig.TabPages.Contains(this.tabPageSoftware))
                        {
                            this.ewtabcontrolConfig.TabPages.Remove(this.tabPageSoftware);
                        }
                    }
                    

                    if (ewtabcontrolConfig.TabPages.Contains(this.tabPageModelos))
                    {
                        this.ewtabcontrolConfig.TabPages.Remove(this.tabPageModelos);
                    }
                }
                else
                {
                    if (lbTicketbai)
                    {
                        if (ewtabcontrolConfig.TabPages.Contains(this.tabPageConfiguracion))
                        {
                            this.ewtabcontrolConfig.TabPages.Remove(this.tabPageConfiguracion);
                        }

                        if (_FactuCertActivadoAhoraOAFuturo)
                        {
                            if (!ewtabcontrolConfig.TabPages.Contains(this.tabPageSoftware))
                            {
                                this.ewtabcontrolConfig.TabPages.Add(this.tabPageSoftware);
                            }
                        }
                        else
                        {
                            if (ewtabcontrolConfig.TabPages.Contains(this.tabPageSoftware))
                            {
                                this.ewtabcontrolConfig.TabPages.Remove(this.tabPageSoftware);
                            }
                        }

                        if (!lbVizcaya)
                        {
                            if (ewtabcontrolConfig.TabPages.Contains(this.tabPageModelos))
                            {
                                this.ewtabcontrolConfig.TabPages.Remove(this.tabPageModelos);
                            }
                        }
                        else
                        {

                            if (!ewtabcontrolConfig.TabPages.Contains(this.tabPageModelos))
                            {
                                this.ewtabcontrolConfig.TabPages.Add(this.tabPageModelos);
                            }
                        }
                    }
                }
                // When the chosen company is not being edited, selection resets to the first
                // remaining tab; while editing, the current tab is kept.
                if (loEmp._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
                {
                    ewtabcontrolConfig.SelectedTab = ewtabcontrolConfig.TabPages[0];
                }
            }
        }
    }
}
