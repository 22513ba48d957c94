/*
 * Drives the configuration control's help texts and the visibility and enabled state of its
 * controls from a certification system code, the territory, the activation flags and the state of
 * the maintenance form. IniciarPrivado does the one-time setup: it captures two positions for the
 * terminal button, removes the counters tab, hooks handlers and fills the TextoInformacion objects
 * that later refreshes only point buttons at. VisibilidadControlesVerifactu and ActivacionPRE_PRO
 * then re-evaluate everything from _FactuCerConfig and _FactuCertActivadoAhoraOAFuturo on each
 * call. TextoBajaVerifactu and TextoSistemaFacturacion rebuild button help from the current
 * configuration and the installed systems.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
  public partial class FactuCerUserControlConfig : UserControlConfig
  {
    /// <summary>
    /// Reapplies every visibility, enabled and tab rule for system code tnSistema; nothing is
    /// remembered between calls, so it can be rerun after any configuration change. Codes 2 and 3
    /// form one group (lbVisible), code 1 alone drives the device-encryption controls, and any
    /// other code leaves lbVisible false.
    /// </summary>
    private void VisibilidadControlesVerifactu(int tnSistema)
    {
      SistemasCertificacionInstalados sistemasCertificacionInstalados = FACTUCERT._SistemasCertificacionInstalados;
      // lbVisible marks system codes 2 and 3; most of the method shows one set of controls for
      // these codes and the opposite set otherwise.
      bool lbVisible = tnSistema == 2 || tnSistema == 3;
      // Despite its name, lbGipuzkoa is true only when tnSistema equals the TicketBai code and the
      // territory equals the Vizcaya value; it alone decides whether the 140/240 models tab is
      // shown.
      bool lbGipuzkoa = tnSistema == Convert.ToInt32(SistemasFacturacionCertificada.TicketBai) && _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Vizcaya);
      // Controls count as read-only in any maintenance state other than entering a new record or
      // editing one, for example while only browsing.
      bool lbReadOnly = ((ewMante)_FactuCerConfig._Mante)._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && ((ewMante)_FactuCerConfig._Mante)._Estado != ewMante._EstadosMantenimiento.EditandoRegistro;

      // Fec_Altsis
      ewlabelFec_Altsis.Visible = _FactuCertActivadoAhoraOAFuturo && lbVisible;
      ewdatetimeFec_Altsis.Visible = _FactuCertActivadoAhoraOAFuturo && lbVisible;
      // The history button follows _Activar, not the now-or-future activation flag used for the
      // two date controls above.
      ewbuttonHistorico.Visible = _FactuCerConfig._Activar && lbVisible;

      // Bajave
      ewcheckboxBajave.Visible = _FactuCerConfig._Activar && _FactuCerConfig._Sistema == 2;
      ewdatetimeFec_Bajave.Visible = _FactuCerConfig._Activar && _FactuCerConfig._Sistema == 2;
      // Unlike the two controls above it, this button shows for any active system except code 1,
      // so code 3 shows it too.
      ewbuttonBajave.Visible = _FactuCerConfig._Activar && _FactuCerConfig._Sistema != 1;

      // VERIFACTU NV
      ewcheckboxBajaNV.Visible = _FactuCerConfig._Activar && _FactuCerConfig._Sistema == 3;
      ewdatetimeFec_BajaNV.Visible = _FactuCerConfig._Activar && _FactuCerConfig._Sistema == 3;

      // Si estamos dando de alta o se acaba de activar al modificar
      if ((((ewMante)_FactuCerConfig._Mante)._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo && _FactuCerConfig._Activar) ||
        (((ewMante)_FactuCerConfig._Mante)._Estado == ewMante._EstadosMantenimiento.EditandoRegistro && _FactuCerConfig._Activar && !_valorActivadoAnterior))
      {
        // Runs after the visibility rules above so that it overrides them: a configuration that is
        // new, or that has just been switched on while editing (the previous value in
        // _valorActivadoAnterior was off), has nothing to unregister yet.
        ewcheckboxBajave.Visible = false;
        ewdatetimeFec_Bajave.Visible = false;
        ewcheckboxBajaNV.Visible = false;
        ewdatetimeFec_BajaNV.Visible = false;
        ewbuttonBajave.Visible = false;
      }

      // Baja
      ewlabelSistema_Baja.Visible = _FactuCerConfig._Baja || _FactuCerConfig._BajaNV;
      ewcomboboxSistema_Baja.Visible = _FactuCerConfig._Baja || _FactuCerConfig._BajaNV;
      // The unregister-system combo is display-only here; it is shown whenever either unregister
      // flag is set but never editable.
      ewcomboboxSistema_Baja.Enabled = false;

      // Demo companies never see the automatic-sending section; every other company sees it
      // whatever the system code.
      if (Negocio.Clases.FunctionsFactuCert._EsEmpresaDemo(_FactuCerConfig._Empresa))
      {
        ewtablelayoutpanelenvíoautomatico.Visible = false;
        ewPanelTituloEnvioAutomatico.Visible = false;
      }
      else
      {
        ewtablelayoutpanelenvíoautomatico.Visible = true;
        ewPanelTituloEnvioAutomatico.Visible = true;
      }

      // EnviarAlCertificar
      this.ewtablelayoutpanelenvíoautomatico.RowStyles[0].Height = 76;

      // The start date for automatic sending is shown only for codes 2 and 3 and only when
      // automatic sending is on.
      ewlabelFec_Ini.Visible = lbVisible && _FactuCerConfig._Env_Auto;
      ewdatetimeFec_Ini.Visible = lbVisible && _FactuCerConfig._Env_Auto;

      // The territory stays editable only for codes other than 2 and 3 and only while the form is
      // creating or editing a record.
      ewcomboboxTerritorio.Enabled = !lbReadOnly && !lbVisible;
      ewradiobuttonEnviarAlCertificar.Visible = !lbVisible;
      ewradiobuttonEnviarEnModelos140o240.Visible = !lbVisible;
      ewcomboboxTerritorio.Visible = !lbVisible;
      ewlabelTerritorio.Visible = !lbVisible;

      // Ocultar pestaña Marcar Modelo 140/240
      if (lbVisible || !lbGipuzkoa)
      {
        // With lbVisible the configuration and software tabs depend on activation; otherwise
        // lbGipuzkoa is false and both are removed. In either case the models tab is removed after
        // this.
        if (lbVisible)
        {
          // Only the configuration tab is checked before both pages are added, so the two pages
          // are expected to be added and removed as a pair; the check keeps repeated calls from
          // adding them twice.
          if (!ewtabcontrolConfig.TabPages.Contains(this.tabPageConfiguracion) && _FactuCertActivadoAhoraOAFuturo)
          {
            ewtabcontrolConfig.TabPages.Add(this.tabPageConfiguracion);
            ewtabcontrolConfig.TabPages.Add(this.tabPageSoftware);
          }

          if (!_FactuCertActivadoAhoraOAFuturo)
          {
            ewtabcontrolConfig.TabPages.Remove(this.tabPageConfiguracion);
            ewtabcontrolConfig.TabPages.Remove(this.tabPageSoftware);
          }

          lblDudas.Visible = true;
          lblAutorizacion.Visible = true;          
        }
        else
        {
          // Removing a page that is not in the collection has no effect, so these removals are
          // harmless when the tabs are already hidden.
          ewtabcontrolConfig.TabPages.Remove(this.tabPageConfiguracion);
          ewtabcontrolConfig.TabPages.Remove(this.tabPageSoftware);
          lblDudas.Visible = false;
          lblAutorizacion.Visible = false;
        }

        // When a record is being edited the selected tab is left as it is; in any other state the
        // first remaining tab is selected after the pages change.
        if (((ewMante)_FactuCerConfig._Mante)._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
        {
          ewtabcontrolConfig.SelectedTab = ewtabcontrolConfig.TabPages[0];
        }

        ewtabcontrolConfig.TabPages.Remove(tabPageModelos);
      }
      // Mostrar pestaña Marcar Modelo 140/240
      else
      {
        // Reached only for codes other than 2 and 3 when lbGipuzkoa is true; the models tab is
        // added once and the configuration and software tabs are removed.
        if (!ewtabcontrolConfig.TabPages.Contains(tabPageModelos))
        {
          ewtabcontrolConfig.TabPages.Add(tabPageModelos);
        }

        if (((ewMante)_FactuCerConfig._Mante)._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
        {
          ewtabcontrolConfig.SelectedTab = ewtabcontrolConfig.TabPages[0];
        }

        ewtabcontrolConfig.TabPages.Remove(tabPageConfiguracion);
        ewtabcontrolConfig.TabPages.Remove(tabPageSoftware);
      }

      // Encriptar dispositivo
      ewcheckboxEncDipositivo.Visible = tnSistema == 1;
      ewbuttonEncDipositivoInfo.Visible = tnSistema == 1;
      ewcheckboxEncDipositivo.Enabled = !lbReadOnly && tnSistema == 1 && _FactuCerConfig._Activar;

      // Nombre del equipo
      ewlabel1.Visible = !lbVisible;
      // Switches between the two button positions captured in IniciarPrivado, so that method must
      // have run before this line.
      btManteConfTerminal1.Location = (lbVisible ? btManteConfTerminal1_Location_Verifactu : btManteConfTerminal1_Location);


      // Presentación por asesor
      btManteDatosRepre.Visible = lbVisible;
      btManteDatosRepre.Enabled = ewcheckboxPresent_Ase.Checked && _FactuCertActivadoAhoraOAFuturo;

      ewcheckboxCert_Emp.Visible = lbVisible;
      ewcheckboxCert_Emp.Enabled = !lbReadOnly && _FactuCertActivadoAhoraOAFuturo;
      btInfoCert_Emp.Visible = lbVisible;
      btInfoCert_Emp.Enabled = !lbReadOnly && _FactuCertActivadoAhoraOAFuturo;

      ewcheckboxCert_Sage.Visible = lbVisible;
      ewcheckboxCert_Sage.Enabled = !lbReadOnly && _FactuCertActivadoAhoraOAFuturo;
      btInfoCert_Sage.Visible = lbVisible;
      btInfoCert_Sage.Enabled = !lbReadOnly && _FactuCertActivadoAhoraOAFuturo;

      ewcheckboxPresent_Ase.Visible = lbVisible;
      ewcheckboxPresent_Ase.Enabled = ewcheckboxCert_Sage.Checked && !lbReadOnly && _FactuCertActivadoAhoraOAFuturo;

      // Reapplies lbVisible to lblAutorizacion, so this is its final value whichever tab branch
      // ran above.
      lblAutorizacion.Visible = lbVisible;

      // Configurar controles informativos SII & Entorno de envío
      if (_FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa) ||
        _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Alava) ||
        tnSistema == 2 || tnSistema == 3)
      {
        // The inner tests read _FactuCerConfig._Sistema rather than tnSistema. When none of them
        // matches, only _UrlWeb is cleared and both buttons keep whatever texts they already had.
        btInfoNoIncSii._UrlWeb = "";

        // System codes 2 and 3 take priority: with code 3 in Guipuzcoa, for example, the
        // _VERIFACTU texts are used, not the Guipuzkoa ones.
        if (_FactuCerConfig._Sistema == 2 || _FactuCerConfig._Sistema == 3)
        {
          btInfoNoIncSii._TextoInformacion = txtInfo_btInfoNoIncSii_VERIFACTU;
          btInfoEntornoEnvio._TextoInformacion = txtInfo_btInfoEntornoEnvio_VERIFACTU;
        }
        else if (_FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa))
        {
          btInfoNoIncSii._TextoInformacion = txtInfo_btInfoNoIncSii_Guipuzkoa;
          btInfoEntornoEnvio._TextoInformacion = txtInfo_btInfoEntornoEnvio_Guipuzkoa;
        }
        else if (_FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Alava))
        {
          btInfoNoIncSii._TextoInformacion = txtInfo_btInfoNoIncSii_Araba;
          btInfoEntornoEnvio._TextoInformacion = txtInfo_btInfoEntornoEnvio_Araba;
        }
      }

      // These objects were filled in IniciarPrivado; reassigning them here keeps both buttons
      // pointed at them after each refresh.
      btInfoCert_Emp._TextoInformacion = txtInfo_btInfoCert_Emp_VERIFACTU;
      btInfoCert_Sage._TextoInformacion = txtInfo_btInfoCert_Sage_VERIFACTU;

      
    }

    /// <summary>
    /// Sets whether the sending-environment panel is shown and whether its combo can be changed.
    /// loEmpresa and provieneDeEvento are not read here.
    /// </summary>
    private void ActivacionPRE_PRO(bool tlReadOnly, Empresa loEmpresa, bool provieneDeEvento = false)
    {
      // The panel shows for the Guipuzcoa, Alava and Comun territories and for system codes 2 and
      // 3, whatever the read-only state.
      ewpanelEntorno.Visible = _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa) ||
                               _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Alava) ||
                               _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Comun) ||
                               _FactuCerConfig._Sistema == 2 || _FactuCerConfig._Sistema == 3;

      // Both OR'd clauses repeat the panel condition above, so the combo is enabled exactly when
      // the panel is visible, the form is writable and activation is now or in the future.
      if ((!tlReadOnly && _FactuCertActivadoAhoraOAFuturo && (_FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Guipuzcoa) ||
        _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Alava) ||
        _FactuCerConfig._Territorio == Convert.ToInt32(TerritoriosFactuCert.Comun) ||
        _FactuCerConfig._Sistema == 2)) ||
        (!tlReadOnly && _FactuCertActivadoAhoraOAFuturo && _FactuCerConfig._Sistema == 3))
      {
        ewcomboboxEntornoEnvio.Enabled = true;
      }
      else if (tlReadOnly && ewpanelEntorno.Visible)
      {
        ewcomboboxEntornoEnvio.Enabled = false;
      }
    }

    /// <summary>
    /// One-time setup for the control. Calling it again would subscribe both event handlers a
    /// second time and would compute the alternative button position from an already-used location.
    /// </summary>
    private void IniciarPrivado()
    {
      // Saves the designer position of the terminal button before anything moves it;
      // VisibilidadControlesVerifactu swaps between this point and the one below.
      btManteConfTerminal1_Location = btManteConfTerminal1.Location;

      // The alternative position is 510 pixels left and 15 down from the saved one: a button at
      // (600, 20) moves to (90, 35).
      btManteConfTerminal1_Location_Verifactu = new Point(btManteConfTerminal1.Location.X - 510, btManteConfTerminal1.Location.Y + 15);

      // The counters tab is taken out of the tab control at setup; nothing in this file adds it
      // back.
      ewtabcontrolConfig.TabPages.Remove(this.tabPageContadores);
      btManteConfTerminal1.Image = null;
      ewbuttonEncDipositivoInfo.Image = brinoria.images.Properties.Resources.info_16;
      ewcomboboxTipo_Doc.SelectedIndexChanged += ewcomboboxTipo_Doc_SelectedIndexChanged;

      ewcheckboxNoIncSiiFactCert.Click += ewcheckboxNoIncSiiFactCert_Click;

      // Each help object gets a title and a list of paragraphs; VisibilidadControlesVerifactu
      // later assigns these objects to buttons by territory and system code. Some paragraphs
      // contain inline HTML tags such as anchors and strong.
      txtInfo_btInfoNoIncSii_Guipuzkoa._Titulo = "No incluir en el SII facturas certificadas desde la fecha indicada";
      List<string> listaEntero = new List<string>()
      {
        "La facturas certificadas y enviadas a la Agencia Foral no se deberán enviar al SII.",
        "Marque la opción de no incluir en el SII facturas certificadas e informe de la fecha a partir de la cual no se deberán enviar facturas certificadas al SII.",
        "Tenga en cuenta que en Gipuzkoa será la fecha de inicio del periodo obligatorio que corresponda según la actividad.",
        "Los datos de facturas certificadas enviadas que se requieren en el SII pero que no son exigidos en TicketBAI (por ejemplo: referencia externa, datos inmuebles, etc.), se tendrán que informar en la Sede Electrónica correspondiente en función a su territorio.",
        "Podrá consultar dichas facturas accediendo a la plataforma de consultas de la Hacienda Foral pinchando <a href='https://www.gipuzkoa.eus/es/web/ogasuna/ticketbai/fakturabai'>aquí</a>."
      };
      this.txtInfo_btInfoNoIncSii_Guipuzkoa._TextoParrafos = listaEntero;

      // Same title and structure as the Guipuzkoa text; only the territory paragraph and the link
      // differ.
      txtInfo_btInfoNoIncSii_Araba._Titulo = "No incluir en el SII facturas certificadas desde la fecha indicada";
      List<string> listaEnteroAraba = new List<string>()
      {
        "La facturas certificadas y enviadas a la Agencia Foral no se deberán enviar al SII.",
        "Marque la opción de no incluir en el SII facturas certificadas e informe de la fecha a partir de la cual no se deberán enviar facturas certificadas al SII.",
        "Tenga en cuenta que en Araba esta fecha será el 01/12/2022.",
        "Los datos de facturas certificadas enviadas que se requieren en el SII pero que no son exigidos en TicketBAI (por ejemplo: referencia externa, datos inmuebles, etc.), se tendrán que informar en la Sede Electrónica correspondiente en función a su territorio.",
        "Podrá consultar dichas facturas accediendo a la plataforma de consultas de la Hacienda Foral pinchando <a href='https://web.araba.eus/es/hacienda/ticketbai/consulta-facturas-enviadas'>aquí</a>."
      };
      this.txtInfo_btInfoNoIncSii_Araba._TextoParrafos = listaEnteroAraba;

      // This set has no territory or link paragraph and names the national system instead of the
      // regional one.
      txtInfo_btInfoNoIncSii_VERIFACTU._Titulo = "No incluir en el SII facturas certificadas desde la fecha indicada";
      List<string> listaEnteroVERIFACTU = new List<string>()
      {
        "La facturas certificadas y enviadas a la AEAT no se deberán enviar al SII.",
        "Marque la opción de no incluir en el SII facturas certificadas e informe de la fecha a partir de la cual no se deberán enviar facturas certificadas al SII.",
        "Los datos de facturas certificadas enviadas que se requieren en el SII pero que no son exigidos en Sistemas Informáticos de Facturación o Sistemas VERI*FACTU (por ejemplo: referencia externa, datos inmuebles, etc.), se tendrán que informar en la Sede Electrónica correspondiente en función a su territorio."
      };
      this.txtInfo_btInfoNoIncSii_VERIFACTU._TextoParrafos = listaEnteroVERIFACTU;

      #region Entorno Envío
      // Help for the sending-environment button, one version for each territory plus a _VERIFACTU
      // version, chosen by the same rules as the SII texts.
      txtInfo_btInfoEntornoEnvio_Guipuzkoa._Titulo = "Entorno de envío";
      List<string> guipuzkoaLista = new List<string>()
      {
        "La Hacienda Foral de Gipuzkoa pone a disposición de las empresas o personas interesadas un entorno de pruebas para poder verificar que los sistemas informáticos cumplen las especificaciones TicketBAI.",
        "Utilice la configuración:",
        "•	PRO-Envío facturas reales, para el envío de facturas reales durante el período voluntario y obligatorio.",
        "•	PRE-Envío facturas de prueba, para el envío de datos de prueba.",
        "IMPORTANTE: Para acogerse a la deducción fiscal, debe operar al 100% con TicketBAI enviando las facturas al entorno real, configuración “PRO-Envío factura reales”, como mínimo durante el mes anterior a su fecha obligatoria.",
        "Consulte el calendario de TicketBAI para Guipuzkoa <a href='https://www.gipuzkoa.eus/es/web/ogasuna/ticketbai/calendario'>aquí</a>."
      };
      this.txtInfo_btInfoEntornoEnvio_Guipuzkoa._TextoParrafos = guipuzkoaLista;

      txtInfo_btInfoEntornoEnvio_Araba._Titulo = "Entorno de envío";
      List<string> listaEntornoEnvioAraba = new List<string>()
      {
        "La Hacienda Foral de Araba pone a disposición de las empresas o personas interesadas un entorno de pruebas para poder verificar que los sistemas informáticos cumplen las especificaciones TicketBAI.",
        "Utilice la configuración:",
        "•	PRO-Envío facturas reales, para el envío de facturas reales durante el período voluntario y obligatorio.",
        "•	PRE-Envío facturas de prueba, para el envío de datos de prueba.",
        "IMPORTANTE: Para acogerse a la deducción fiscal, debe operar al 100% con TicketBAI enviando las facturas al entorno real, configuración “PRO-Envío factura reales”, como mínimo durante el mes anterior a su fecha obligatoria.",
        "Consulte el calendario de TicketBAI para Araba <a href='https://web.araba.eus/es/hacienda/ticketbai'>aquí</a>."
      };
      this.txtInfo_btInfoEntornoEnvio_Araba._TextoParrafos = listaEntornoEnvioAraba;

      txtInfo_btInfoEntornoEnvio_VERIFACTU._Titulo = "Entorno de envío";
      List<string> listaEntornoEnvioVERIFACTU = new List<string>()
      {
        "Seleccione el Entorno de envío correspondiente según el tipo de empresa:",
        "•	<strong>Empresa real</strong> con facturación a clientes reales, seleccione PRO – Envío facturas reales.",
        "•	<strong>Empresa de pruebas</strong>, con datos y facturas ficticios, seleccione PRE – Envío facturas de prueba.",
        "El uso del entorno PRO – producción permite desde el 23/04/2025 a las empresas y autónomos empezar a utilizar voluntariamente la facturación certificada y adelantarse al período obligatorio a partir del 2027.",
        "Es muy importante solo configurar el entorno PRE – preproducción en empresas que no emitan facturas reales, utilice una empresa creada específicamente para este fin, <strong>no configure el entorno PRE en su empresa real.</strong>"
      };
      this.txtInfo_btInfoEntornoEnvio_VERIFACTU._TextoParrafos = listaEntornoEnvioVERIFACTU;
      #endregion

      // The two certificate buttons are pointed at their help objects before those objects get
      // their titles and paragraphs below; VisibilidadControlesVerifactu assigns them again on
      // every refresh.
      btInfoCert_Emp._TextoInformacion = txtInfo_btInfoCert_Emp_VERIFACTU;
      btInfoCert_Sage._TextoInformacion = txtInfo_btInfoCert_Sage_VERIFACTU;
      

      txtInfo_btInfoCert_Emp_VERIFACTU._Titulo = "Certificado de la Empresa";
      List<string> listaEnteroVERIFACTUCertEmp = new List<string>()
      {
        "Cada ordenador que emita facturas certificadas necesitará tener instalado un certificado.",
        "Dicho certificado podrá ser único por dispositivo (diferente en cada ordenador) o el mismo para todos los ordenadores.",
        "Acceda a la configuración del terminal desde cada ordenador para configurar el certificado que usará en cada uno de ellos."
      };
      this.txtInfo_btInfoCert_Emp_VERIFACTU._TextoParrafos = listaEnteroVERIFACTUCertEmp;

      // The paragraphs explain signing with a shared certificate instead of one per machine, and
      // how the advisor option relates to it; the advisor checkbox is enabled only when the
      // matching certificate checkbox is ticked.
      txtInfo_btInfoCert_Sage_VERIFACTU._Titulo = "Certificado de Contoso";
      List<string> listaEnteroVERIFACTUCertSage = new List<string>()
      {
        "Marca esta opción para que no sea necesario instalar un Certificado digital de la empresa en cada equipo que utiliza Contoso 50.",
        "Esta configuración permite delegar que la firma y envío de los registros de facturación se realicen utilizando el certificado de sello de Contoso, simplificando el proceso con las mismas garantías de integridad y autenticidad.",
        "En ningún caso activar esta configuración otorga acceso a Contoso a los datos de los registros de certificación emitidos por tu empresa.",
        "Es necesario tramitar la autorización para el uso de certificado Contoso, para la presentación de registros de facturación ante la Agencia Tributaria. Utiliza el enlace:  <a href=' https://grupo.contoso.example/comunicados/producto/Contoso/Autorizacion-certificado-Contoso.html'>Autorización uso certificado Contoso</a>.",
        "Adicionalmente, si la presentación la hace un asesor en nombre de la empresa, es necesario indicar el nombre y el NIF del representante para poder registrarlo en la certificación marcando la opción 'Presentación por un asesor'."
      };
      this.txtInfo_btInfoCert_Sage_VERIFACTU._TextoParrafos = listaEnteroVERIFACTUCertSage;

      // Called last, after every help text exists, so the button texts and warning checks start
      // from a fully set-up control.
      TextoBotonActivar();
      TextoSistemaFacturacion();

      ComprobarWarnings();
    }

    /// <summary>
    /// Rebuilds the unregister button's help for the current system each time it is called. With no
    /// configuration loaded it does nothing, and the button keeps its previous help.
    /// </summary>
    private void TextoBajaVerifactu()
    {
      if (_FactuCerConfig != null)
      {
        // Two cases only: a system equal to the VeriFactu value gets one title and paragraph, and
        // every other value, including TicketBai or zero, gets the other text.
        ewbuttonBajave._TextoInformacion = new TextoInformacion()
        {
          _Titulo = "Fecha de baja del sistema: " + (_FactuCerConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu) ? "VERI*FACTU" : "NO VERI * FACTU"),
          _TextoParrafos = new List<string>()
          {
            _FactuCerConfig._Sistema != Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu) ? @"<ul>
                            La fecha de baja efectiva del sistema: " + _TituloTBaiVeriFactu + @", será un día posterior a la fecha de baja.<br/><br/>
                            A partir del día siguiente de la fecha de baja, su nuevo sistema será el seleccionado.<br/><br/>
                            </ul>" : @"<ul>
                            La fecha de baja efectiva del sistema: " + _TituloVeriFactu + @", se realizará el 31/12 del año natural en la que se notifica la baja a la AEAT.<br/><br/>
                            A partir del día siguiente de la fecha de baja, su nuevo sistema será el seleccionado.<br/><br/>
                            Recuerde que, tras haber marcado la baja en VERI*FACTU, es necesario enviar algún registro de facturación para comunicar la baja en VERI*FACTU a la AEAT, en caso contrario, se desactivará la baja.<br/><br/>
                            <i>Nota: En caso necesario emita una factura y a continuación realice la anulación, para poder comunicar la baja.<br/><br/></i>
                            </ul>"
          }
        };
      }
    }

    /// <summary>
    /// Builds the help for the billing-system button from the systems installed, not from the
    /// system chosen in the configuration.
    /// </summary>
    private void TextoSistemaFacturacion()
    {
      // Any installed-systems value other than the three tested below leaves this empty, so the
      // help shows only its introductory paragraph plus an empty one.
      string listado = "";

      if (FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.TicketBai)
      {
        listado = @"<ul>
                                                <li>TicketBAI: Sistema informático de facturación certificada para la Agencia Foral.</li>
                                              </ul>";
      }
      else if (FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.VeriFactu)
      {
        // The list items are joined with _TituloVeriFactu and _TituloTBaiVeriFactu, so the
        // headings follow those fields.
        listado = @"<ul>
                                                <li>" + _TituloVeriFactu + @": La aplicación certifica todas las facturas y tickets y envía inmediatamente y de forma automática todos los registros de facturación a la AEAT. Las facturas podrán ser verificadas mediante la lectura del código QR.</li>
                                                <br></br>
                                                <li>" + _TituloTBaiVeriFactu + @": La aplicación certifica y firma todas las facturas y tickets, generando además información de los eventos de los procesos de facturación, guardando la información por si la AEAT la requiere en algún momento. Las facturas no podrán ser verificadas mediante la lectura del código QR ya que no se envían a la AEAT, de forma automática. Podrán ser enviadas posteriormente bajo requerimiento de la Administración.</li>
                                            </ul>";
      }
      else if (FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.TicketBaiYVerifactu)
      {
        // With both systems installed the list holds the same two entries as the case above,
        // followed by the TicketBAI entry.
        listado = @"<ul>
                                                <li>" + _TituloVeriFactu + @": La aplicación certifica todas las facturas y tickets y envía inmediatamente y de forma automática todos los registros de facturación a la AEAT. Las facturas podrán ser verificadas mediante la lectura del código QR.</li>
                                                <br></br>
                                                <li>" + _TituloTBaiVeriFactu + @": La aplicación certifica y firma todas las facturas y tickets, generando además información de los eventos de los procesos de facturación, guardando la información por si la AEAT la requiere en algún momento. Las facturas no podrán ser verificadas mediante la lectura del código QR ya que no se envían a la AEAT, de forma automática. Podrán ser enviadas posteriormente bajo requerimiento de la Administración.</li>
                                                <br></br>
                                                <li>TicketBAI: Sistema informático de facturación certificada para la Agencia Foral.</li>
                                            </ul>";
      }

      // A new help object is built on each call, so running this again after the titles change
      // refreshes the text.
      ewbuttonSistemaFacturación._TextoInformacion = new TextoInformacion
      {
        _Titulo = "Sistema de facturación certificada",
        _TextoParrafos = new List<string> {
        @"Configuración para indicar el tipo de Sistema de facturación certificada con la que se desea trabajar: ",

        listado
        }
      };
    }
  }
}
