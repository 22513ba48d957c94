/*
 * Event handlers and one helper for the certified-invoicing settings control, covering the system,
 * territory, SII exclusion, non-certified series, cancellation, automatic sending and the models
 * tab. Every handler reads and writes the shared _FactuCerConfig object directly, and compares it
 * with the control state to tell a real user change from a value that is only being displayed.
 * After writing a bound property from code, the handlers call ReadValue on the control's first
 * binding so that the screen shows the new value. The territory combo handler does most of the
 * work: it picks the send mode, sending environment, SII defaults and help texts, then rebuilds
 * the tabs. The Selecting handler only lets the models tab open for TicketBai in Vizcaya.
 */
#region

using System;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Enums;
using brinoria.botones;
using brinoria.botones.UserControls;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

#endregion

namespace gardenix.factucert.Visual.UserControls
{
  public partial class FactuCerUserControlConfig : UserControlConfig
  {
    #region Métodos

    /// <summary>
    /// Resets the system combo from the installed systems whenever the TicketBai activation box
    /// exists and is unchecked, and disables the territory combo in that case.
    /// </summary>
    private void RefrescarComboboxSistema()
    {
      if (ewcheckboxActivarticketbai != null && !ewcheckboxActivarticketbai.Checked)
      {
        if(ewcomboboxSistema != null && ewcomboboxSistema.SelectedValue != null)
          ewcomboboxSistema.SelectedValue = (int)(FACTUCERT._SistemasCertificacionInstalados == Negocio.Enums.SistemasCertificacionInstalados.TicketBai ? SistemasCertificacionInstalados.TicketBai
                                                  : (FACTUCERT._SistemasCertificacionInstalados == Negocio.Enums.SistemasCertificacionInstalados.VeriFactu ||
                                                     FACTUCERT._SistemasCertificacionInstalados == Negocio.Enums.SistemasCertificacionInstalados.TicketBaiYVerifactu) ? SistemasCertificacionInstalados.VeriFactu
                                                                                           : FACTUCERT._SistemasCertificacionInstalados);

        if(ewcomboboxTerritorio != null)
          ewcomboboxTerritorio.Enabled = false;
      }
    }
    #endregion

    #region Eventos

    /// <summary>
    /// Turns the SII exclusion on or off and keeps the date picker and _FechaSII in step with the
    /// checkbox.
    /// </summary>
    private void ewcheckboxNoIncSiiFactCert_Click(object sender, EventArgs e)
    {
      ewcheckbox _ewcheckbox = (ewcheckbox)sender;
      // Clicks on a disabled checkbox are ignored, so neither the config nor the picker changes.
      if (!_ewcheckbox.Enabled)
        return;

      ewdatetimeNoIncSiiFactCertDesde.Enabled = _ewcheckbox.Checked;

      if (_ewcheckbox.Checked)
      {
        ewdatetimeNoIncSiiFactCertDesde.Enabled = true;
        ewdatetimeNoIncSiiFactCertDesde.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);

        // The default start date is today, except for TicketBai in a territory other than
        // Guipuzcoa, which gets a fixed earlier date. For example, TicketBai with Alava shows the
        // fixed date, and TicketBai with Guipuzcoa shows today.
        DateTime fecha = DateTime.Now.Date;
        if(_FactuCerConfig._SistemaCertificacionVeriFactu)
          fecha = DateTime.Now.Date;
        else if (_FactuCerConfig._Sistema == (int)SistemasFacturacionCertificada.TicketBai)
          fecha = _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa) ? DateTime.Now.Date : new DateTime(2022, 12, 01);
        ewdatetimeNoIncSiiFactCertDesde.Value = fecha;
        // The date is stored in the config as well as in the picker, so both hold the same value
        // before the binding re-reads it.
        _FactuCerConfig._FechaSII = fecha;
      }
      else
      {
        ewdatetimeNoIncSiiFactCertDesde.Enabled = false;
        // Unchecking clears the stored date to null, and the picker is then shown blank instead of
        // showing a stale date.
        _FactuCerConfig._FechaSII = null;
        ewdatetimeNoIncSiiFactCertDesde.SetCustomFormatEmpty();
      }

      // Actualizar el control en su binding:
      if (this.ewdatetimeNoIncSiiFactCertDesde.DataBindings.Count > 0)
        this.ewdatetimeNoIncSiiFactCertDesde.DataBindings[0].ReadValue();
    }

    /// <summary>
    /// Handles the non-certified series option. Unchecking it is refused if any company in the
    /// group has certified invoices in a non-certified series. Either change is announced as
    /// applying to the whole group.
    /// </summary>
    private void ewcheckboxNo_Certticketbai_CheckedChanged(object sender, EventArgs e)
    {
      if (ewcheckboxNo_Certticketbai.Enabled)
      {
        // Nothing is checked or announced when the checkbox already matches the config, for
        // example when the value is only being displayed.
        if (_FactuCerConfig._No_cert != ewcheckboxNo_Certticketbai.Checked)
        {
          if (!ewcheckboxNo_Certticketbai.Checked)
          {
            bool lHayFactSeriesNoCert = false;
            // The group is built from part of the common database name, and the using block
            // disposes it once the search ends.
            DataTable dtSeriesNoCertificadas = FACTUCERT._GetSeriesNoCertificadas();
            using (GrupoEmpresa grupoEmpresa = new GrupoEmpresa(DB.DbComunes.Trim().Substring(4, 4)))
            {
              // Searches every company against every non-certified series and stops at the first
              // hit. For example, with three companies and two series, a hit on the second series
              // of the first company ends the search after two queries.
              foreach (DataRow datarowEmp in grupoEmpresa._dtEmpresasGrupo.Rows)
              {
                foreach (var serieNoCertificada in dtSeriesNoCertificadas.Rows)
                {
                  if (FACTUCERT._GetFacturasCertificadasPorSerie(((DataRow)serieNoCertificada)["codigo"].ToString(),
                                                                datarowEmp["codigo"].ToString()) > 0)
                  {
                    lHayFactSeriesNoCert = true;
                    break;
                  }
                }
                if (lHayFactSeriesNoCert)
                  break;
              }
            }

            if (lHayFactSeriesNoCert)
            {
              string lcMensaje = "Se han emitido facturas con series no certificadas/certificadas por otro software"
                                   + " en esta u otras empresas del grupo. No se puede desmarcar esta opción.";
              _FormMante._MessageBox(lcMensaje, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
              // The box is checked again to undo the user's action, and the return skips the
              // read-only update at the end for this call.
              ewcheckboxNo_Certticketbai.Checked = true;
              return;
            }
            string lcMensaje1 = "Esta opción se desactivará en todas las empresas del grupo.";
            _FormMante._MessageBox(lcMensaje1, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            
            // Unchecking clears the non-certified letter both in the text box and in the config.
            txtLetra_Ncticketbai._Codigo = "";
            _FactuCerConfig._Letra_Nc = "";
          }
          else if (!_lCheckPermitirNoCertActivAutomatic)
          {
            string lcMensaje1 = "Esta opción se activará en todas las empresas del grupo.";
            // This notice is only shown when _lCheckPermitirNoCertActivAutomatic is false.
            _FormMante._MessageBox(lcMensaje1, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
          }
          
        }
        // The letter field can only be edited while the option is checked. This line runs whenever
        // the checkbox is enabled, even if nothing changed.
        txtLetra_Ncticketbai._ReadOnly = !ewcheckboxNo_Certticketbai.Checked;
      }
    }

    private void ewcheckboxBajaticketbai_CheckedChanged(object sender, EventArgs e)
    {
      // Only acts when the cancellation checkbox is enabled and differs from the stored _Baja
      // flag. Checking it sets both the picker and _Fec_Baja to the current time.
      if (ewcheckboxBajave.Enabled && _FactuCerConfig._Baja != ewcheckboxBajave.Checked)
      {
        ewdatetimeFec_Bajave.Enabled = ewcheckboxBajave.Checked;
        if (ewcheckboxBajave.Checked)
        {
          ewdatetimeFec_Bajave.Value = DateTime.Now;
          _FactuCerConfig._Fec_Baja = DateTime.Now;
        }
      }
    }

    /// <summary>
    /// When automatic sending is checked, a message is shown and the box is unchecked again before
    /// the return. The lines after it then set the visibility and enabled state of the start date
    /// and frequency from the checkbox.
    /// </summary>
    private void ewcheckboxEnv_Autoticketbai_CheckedChanged(object sender, EventArgs e)
    {
      if (ewcheckboxEnv_Auto.Enabled)
      {
        if (ewcheckboxEnv_Auto.Checked)
        {
          string lcMensaje1 = "Imposible activar el envío automático." + Environment.NewLine + Environment.NewLine + "Aún no ha comenzado el periodo voluntario de pruebas para enviar a VERI*FACTU.";
          _FormMante._MessageBox(lcMensaje1, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
          ewcheckboxEnv_Auto.Checked = false;
          return;
        }
        ewlabelFec_Ini.Visible = ewcheckboxEnv_Auto.Checked;
        ewdatetimeFec_Ini.Visible = ewcheckboxEnv_Auto.Checked;
        ewdatetimeFec_Ini.Enabled = ewcheckboxEnv_Auto.Checked;
        ewcomboboxFre_Env.Enabled = ewcheckboxEnv_Auto.Checked;

        // The start date is only reset to now when the config did not already have automatic
        // sending on.
        if (!_FactuCerConfig._Env_Auto && ewcheckboxEnv_Auto.Checked)
        {
          ewdatetimeFec_Ini.Value = DateTime.Now;
          _FactuCerConfig._Fec_Ini = DateTime.Now;
        }
      }
    }

    /// <summary>
    /// Any navigation other than about:blank is handed to Process.Start to open outside the form,
    /// and is cancelled inside the embedded browser.
    /// </summary>
    private void FrmInformativo_NavigatingWebBrowser(object sender, WebBrowserNavigatingEventArgs e)
    {
      if (!e.Url.ToString().Equals("about:blank", StringComparison.InvariantCultureIgnoreCase))
      {
        Process.Start(e.Url.ToString());
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Opens the TERMINAL maintenance as a modal dialog without creating a new code. The using
    /// block disposes the button after the dialog closes.
    /// </summary>
    private void btManteConfTerminal1_Click(object sender, EventArgs e)
    {
      using (btMante _btMante = new btMante())
      {
        _btMante._NombreManteNet = "TERMINAL";
        _btMante._CrearNuevoCodigo = false;
        _btMante._ShowDialog = true;
        _btMante.PerformClick();
      }
    }

    /// <summary>
    /// Applies the side effects of a territory change. The branch logic is skipped while the
    /// maintenance is loading or when SelectedValue is not an int, but the tabs are rebuilt at the
    /// end in every case.
    /// </summary>
    private void ewcomboboxTerritorio_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!((ewMante)_FactuCerConfig._Mante)._IsLoading && ewcomboboxTerritorio.SelectedValue is int)
      {
        // Common territory with TicketBai: SII options and the environment panel are hidden or
        // disabled, and the model controls are locked.
        if ((int)ewcomboboxTerritorio.SelectedValue == (int)TerritoriosFactuCert.Comun
            && _FactuCerConfig._Sistema == (int)SistemasCertificacionInstalados.TicketBai)
        {
          VisibilidadControlesSII();
          ewcheckboxNoIncSiiFactCert.Enabled = false;
          ewdatetimeNoIncSiiFactCertDesde.Enabled = false;
          ewpanelEntorno.Visible = false;

          // The config is only reset when the selection differs from the stored territory, so
          // reopening a saved record keeps its stored values.
          if (_FactuCerConfig._Territorio != (int)ewcomboboxTerritorio.SelectedValue)
          {
            _FactuCerConfig._EntornoEnvio = 0;
          }
          ewConfigModelo._BloquearControles(true);
        }
        else if ((int)ewcomboboxTerritorio.SelectedValue == (int)TerritoriosFactuCert.Vizcaya)
        {     // NO hay Entorno de Envío porque siempre envía directamente a producción (no método test)!!!!!!
          // Vizcaya always sends through models 140 or 240, with no choice of environment, and any
          // previous SII exclusion is cleared on a real change.
          ewradiobuttonEnviarEnModelos140o240.Checked = true;
          ewpanelEntorno.Visible = false;
          if (_FactuCerConfig._Territorio != (int)ewcomboboxTerritorio.SelectedValue)
          {
            _FactuCerConfig._EntornoEnvio = Convert.ToInt32(TipoEnvio.PRO);       // Solo podrá envíar a producción
          }
          VisibilidadControlesSII();
          ewcheckboxNoIncSiiFactCert.Enabled = false;
          ewdatetimeNoIncSiiFactCertDesde.Enabled = false;
          if (_FactuCerConfig._Territorio != (int)ewcomboboxTerritorio.SelectedValue)
          {
            _FactuCerConfig._SII = false;
            _FactuCerConfig._FechaSII = null;
          }
          // The model controls stay editable here only while the territory combo itself is
          // enabled.
          ewConfigModelo._BloquearControles(!ewcomboboxTerritorio.Enabled);
        }
        else
        {
          // Every other case sends when an invoice is certified. Guipuzcoa, Alava, or any
          // territory under VeriFactu also get the environment panel.
          ewradiobuttonEnviarAlCertificar.Checked = true;
          if ((int)ewcomboboxTerritorio.SelectedValue == (int)TerritoriosFactuCert.Guipuzcoa ||
              (int)ewcomboboxTerritorio.SelectedValue == (int)TerritoriosFactuCert.Alava
              || _FactuCerConfig._Sistema == (int)SistemasCertificacionInstalados.VeriFactu)
          {
            ewpanelEntorno.Visible = true;
            // The environment can be chosen if the territory combo is enabled, or under VeriFactu
            // if the system combo is enabled, and in either case only if certified invoicing is
            // active now or in the future.
            ewcomboboxEntornoEnvio.Enabled = (ewcomboboxTerritorio.Enabled || (_FactuCerConfig._Sistema == (int)SistemasCertificacionInstalados.VeriFactu && ewcomboboxSistema.Enabled)) && _FactuCertActivadoAhoraOAFuturo;
            if (Convert.ToInt32(ewcomboboxTerritorio.SelectedValue) != _FactuCerConfig._Territorio
                && _FactuCerConfig._Territorio != (int)ewcomboboxTerritorio.SelectedValue)
            {
              // On a real territory change the environment defaults to production, both in the
              // combo and in the config.
              ewcomboboxEntornoEnvio.SelectedValue = Convert.ToInt32(TipoEnvio.PRO);
              _FactuCerConfig._EntornoEnvio = Convert.ToInt32(TipoEnvio.PRO);
            }

            Empresa _Empresa = (Empresa)(_FactuCerConfig._Mante);

            VisibilidadControlesSII();
            ewcheckboxNoIncSiiFactCert.Enabled = ewcomboboxTerritorio.Enabled && _FactuCertActivadoAhoraOAFuturo;
            // The date picker also requires the stored SII flag, so it stays disabled until the
            // exclusion is on.
            ewdatetimeNoIncSiiFactCertDesde.Enabled = ewcomboboxTerritorio.Enabled && _FactuCertActivadoAhoraOAFuturo && _FactuCerConfig._SII;
            // The SII defaults and help texts are only touched when the exclusion checkbox is
            // visible and enabled.
            if (ewcheckboxNoIncSiiFactCert.Visible && ewcheckboxNoIncSiiFactCert.Enabled)
            {
              // Under VeriFactu the SII exclusion is always cleared, even if the territory did not
              // change.
              if (_FactuCerConfig._Sistema == (int)SistemasCertificacionInstalados.VeriFactu)
              {
                ewcheckboxNoIncSiiFactCert.Checked = false;
                _FactuCerConfig._SII = false;
                _FactuCerConfig._FechaSII = null;
                ewdatetimeNoIncSiiFactCertDesde.Enabled = false;
                ewdatetimeNoIncSiiFactCertDesde.SetCustomFormatEmpty();
                

                // Actualizar el control en su binding:
                if (this.ewdatetimeNoIncSiiFactCertDesde.DataBindings.Count > 0)
                  this.ewdatetimeNoIncSiiFactCertDesde.DataBindings[0].ReadValue();

                this.btInfoNoIncSii._TextoInformacion = txtInfo_btInfoNoIncSii_VERIFACTU;
                this.btInfoNoIncSii._UrlWeb = "";

                this.btInfoEntornoEnvio._TextoInformacion = txtInfo_btInfoEntornoEnvio_VERIFACTU;
                this.btInfoEntornoEnvio._UrlWeb = "";
              }
              else if ((int)ewcomboboxTerritorio.SelectedValue == (int)TerritoriosFactuCert.Guipuzcoa)
              {
                // In Guipuzcoa the exclusion is cleared only on a real territory change, but the
                // help texts are always switched.
                if (_FactuCerConfig._Territorio != (int)ewcomboboxTerritorio.SelectedValue)
                {
                  ewcheckboxNoIncSiiFactCert.Checked = false;
                  _FactuCerConfig._SII = false;
                  _FactuCerConfig._FechaSII = null;
                  ewdatetimeNoIncSiiFactCertDesde.Enabled = false;
                  ewdatetimeNoIncSiiFactCertDesde.SetCustomFormatEmpty();
                  

                  // Actualizar el control en su binding:
                  if (this.ewdatetimeNoIncSiiFactCertDesde.DataBindings.Count > 0)
                    this.ewdatetimeNoIncSiiFactCertDesde.DataBindings[0].ReadValue();
                }

                this.btInfoNoIncSii._TextoInformacion = txtInfo_btInfoNoIncSii_Guipuzkoa;
                this.btInfoNoIncSii._UrlWeb = "";

                this.btInfoEntornoEnvio._TextoInformacion = txtInfo_btInfoEntornoEnvio_Guipuzkoa;
                this.btInfoEntornoEnvio._UrlWeb = "";
              }
              else
              {
                // Only Alava can reach this branch, and a real change turns the exclusion on with
                // a fixed start date.
                if (_FactuCerConfig._Territorio != (int)ewcomboboxTerritorio.SelectedValue)
                {
                  ewcheckboxNoIncSiiFactCert.Checked = true;
                  _FactuCerConfig._SII = true;
                  _FactuCerConfig._FechaSII = new DateTime(2022, 12, 01);
                  ewdatetimeNoIncSiiFactCertDesde.Enabled = true;
                  ewdatetimeNoIncSiiFactCertDesde.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);

                  // Actualizar el control en su binding:
                  if (this.ewdatetimeNoIncSiiFactCertDesde.DataBindings.Count > 0)
                    this.ewdatetimeNoIncSiiFactCertDesde.DataBindings[0].ReadValue();
                }

                this.btInfoNoIncSii._TextoInformacion = txtInfo_btInfoNoIncSii_Araba;
                this.btInfoNoIncSii._UrlWeb = "";

                this.btInfoEntornoEnvio._TextoInformacion = txtInfo_btInfoEntornoEnvio_Araba;
                this.btInfoEntornoEnvio._UrlWeb = "";
              }
            }
          }
          // Locks the model controls whichever of the branches above ran.
          ewConfigModelo._BloquearControles(true);
        }
      }

      // The stored territory is used when no int territory is selected, so the tabs are always built for a
      // valid territory.
      int lTerritorio = !(ewcomboboxTerritorio.SelectedValue is int) ? _FactuCerConfig._Territorio : (int)ewcomboboxTerritorio.SelectedValue;
      // Tabs and territory state are rebuilt after the branches, so they see any config values the
      // branches changed.
      this.InicializarTabs(lTerritorio, null);
      this.IniciarTerritorio();
    }

    /// <summary>
    /// Shows the encoding help page in a modal informative form, and hooks the navigation handler
    /// so that links open outside it.
    /// </summary>
    private void ewbuttonEncDipositivoInfo_Click(object sender, EventArgs e)
    {
      frmInformativo _frmInformativo = new frmInformativo(true);
      _frmInformativo.NavigatingWebBrowser += new frmInformativo.Navigating_WebBrowser(FrmInformativo_NavigatingWebBrowser);
      _frmInformativo._Web = EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString()
                             + "help/factucert_TipoEncadenamiento.html";
      _frmInformativo.ShowDialog();
    }

    private void ewtabcontrolConfig_Selecting(object sender, TabControlCancelEventArgs e)
    {
      // The models tab opens only if three checks pass in order: certified invoicing is active now
      // or in the future, the system is TicketBai, and the territory is Vizcaya. The first failed
      // check shows its message and cancels the selection.
      if (ewtabcontrolConfig.TabPages[e.TabPageIndex] == this.tabPageModelos)
      {
        if (!_FactuCertActivadoAhoraOAFuturo)
        {
          brinoria.functions.FUNCTIONS._MessageBox("Esta opción de configuración solo está disponible si la facturación certificada "
                                                    + ExtensionesControles.__GetDescription(SistemasFacturacionCertificada.TicketBai)
                                                      + " está activada, y además el territorio configurado es " + ExtensionesControles.__GetDescription(TerritoriosFactuCert.Vizcaya),
                                                  "Información", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
          e.Cancel = true;
        }
        else if (_FactuCerConfig._Sistema != Convert.ToInt32(SistemasFacturacionCertificada.TicketBai))
        {
          brinoria.functions.FUNCTIONS._MessageBox("Esta opción de configuración solo está disponible si el sistema de certificación es "
                                                    + ExtensionesControles.__GetDescription(SistemasFacturacionCertificada.TicketBai)
                                                        + " y el territorio es " + ExtensionesControles.__GetDescription(TerritoriosFactuCert.Vizcaya),
                                                  "Información", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
          e.Cancel = true;
        }
        else if (_FactuCerConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.TicketBai)
          && _FactuCerConfig._Territorio != (int)TerritoriosFactuCert.Vizcaya)
        {
          brinoria.functions.FUNCTIONS._MessageBox("Esta opción de configuración solo está disponible para el territorio de "
                                                    + ExtensionesControles.__GetDescription(TerritoriosFactuCert.Vizcaya),
                                                  "Información", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
          e.Cancel = true;
        }
        else
        {
          Empresa _Empresa = (Empresa)(_FactuCerConfig._Mante);
          // For a new company with SII on and not cancelled, in Vizcaya with no model chosen yet,
          // the model and deadline get defaults before the tab is shown.
          if (_Empresa._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo && _Empresa._SII && !_Empresa._SIIBaja && _FactuCertActivadoAhoraOAFuturo &&
              _FactuCerConfig._Territorio == (int)TerritoriosFactuCert.Vizcaya && String.IsNullOrWhiteSpace(_FactuCerConfig._ConfigFactuCertModelo._Modelo))
          {
            _FactuCerConfig._ConfigFactuCertModelo._ModeloPresentar = 2;
            _FactuCerConfig._ConfigFactuCertModelo._Plazo = PlazoEnvio.SII;

            // The combos are looked up by name inside the tab, and each is only refreshed if it is
            // found and has a binding.
            ewcombobox lc1 = (ewcombobox)ExtensionesControles.__FindControlRecursive(tabPageModelos, "ewcmbModeloPresentar");
            if (lc1 != null && lc1.DataBindings.Count > 0)
              lc1.DataBindings[0].ReadValue();

            ewcombobox lc2 = (ewcombobox)ExtensionesControles.__FindControlRecursive(tabPageModelos, "ewCmbPlazo");
            if (lc2 != null && lc2.DataBindings.Count > 0)
              lc2.DataBindings[0].ReadValue();
          }
        }
      }
    }

    /// <summary>
    /// The body is empty, so a call to this method has no effect.
    /// </summary>
    private void PopulateFactuMasInfo()
    {
    }
    #endregion Eventos
  }
}
