/*
 * Fills and reacts to the certified-invoicing settings on a company maintenance screen. The
 * Populate methods build two-column id/name DataTables from enums, filter them by the installed
 * certification systems or by a system number, bind them to combo boxes and then reselect a given
 * value. The activation checkbox handler is the main path. It checks the company (consolidated
 * type, SII enrolment) and leads the user through modal dialogs for system, activation date and
 * send environment. It writes each answer into _FactuCerConfig, then derives
 * _Activar/_ActivarAFuturo, locks controls and refreshes tabs, title and system combo. State is
 * shared through _FactuCerConfig, its _Mante cast to Empresa, and flags such as
 * _lCheckDesmarcandoBaja and _lCheckPermitirNoCertActivAutomatic.
 */
using Newtonsoft.Json.Linq;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Visual.Forms;
using brinoria.botones.UserControls;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.functions;
using brinoria.images.Properties;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class FactuCerUserControlConfig : UserControlConfig
    {
        /// <summary>
        /// Builds the help text of the activation info button. It is a fixed list of HTML headings
        /// and lists describing the company options that activation changes, followed by one
        /// closing "more information" paragraph that depends on which certification systems are
        /// installed. It then calls PopulateFactuMasInfo.
        /// </summary>
        private void TextoBotonActivar()
        {
            // If the installed value matches none of the three branches below, strMasInfo stays
            // empty and the last paragraph of the list is an empty string.
            String strMasInfo = "";
            if (FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.TicketBai)
            {
                strMasInfo = "Para más información sobre la Facturación Certificada (TicketBAI) pulse <a href='https://www.software.example/es-es/certificacion-software/ticket-bai/'>aquí</a>.";
            }
            else if (FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.VeriFactu)
            {
                strMasInfo = "Para más información sobre la Facturación Certificada en Sistemas Informáticos de Facturación y Sistemas VERI*FACTU pulse <a href='https://www.software.example/es-es/blog/diccionario-empresarial/verifactu/'>aquí</a>.";
            }
            else if (FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.TicketBaiYVerifactu)
            {
                // The combined installation wraps both notices in <p> elements, so they render as
                // two paragraphs inside the single last list entry.
                strMasInfo = @"<p>Para más información sobre la Facturación Certificada (TicketBAI) pulse <a href='https://www.software.example/es-es/certificacion-software/ticket-bai/'>aquí</a>.</p>
                                     <p>Para más información sobre la Facturación Certificada en Sistemas Informáticos de Facturación y Sistemas VERI*FACTU pulse <a href='https://www.software.example/es-es/blog/diccionario-empresarial/verifactu/'>aquí</a>.</p>";
            }
            // Paragraphs alternate between a bold heading and an HTML <ul> block, and they are
            // shown in list order, with strMasInfo always last.
            ewbuttonActivarInfo._TextoInformacion = new TextoInformacion
            {
                _Titulo = "Facturación certificada",
                _TextoParrafos = new List<String> {
                    "La activación de la Facturación Certificada realiza cambios en las siguientes opciones de configuración de la empresa: ",
                    "<strong>Datos adicionales de facturas</strong>", @"<ul>
                                <li>En Facturación\Ventas - Facturación general, se activa la opción &quot;Solicitar datos adicionales de facturas al facturar&quot; que 
                                    permite completar la información de emisión de la factura, ya que una vez certificada y contabilizada, la factura y asiento no es modificable.</li>
                               </ul>",
                    "<strong>Series de facturación</strong>", @"<ul>
                                <li>En Opciones\Opciones generales, se activa la opción &quot;Trabajar con series de facturas&quot; que permite diferenciar entre series certificables y no 
                                    certificables/certificados por otro software para el registro de facturas emitidas por otro sistema.</li>
	                            <li>Además, para las siguientes opciones en Documentos\Ventas\Valores por defecto, &quot;Serie por defecto&quot; y &quot;Serie de albaranes automáticos&quot;
                                    la serie deberá estar configurada como tipo Certificable.</li>
	                            <li>Y para el Add-on Sage TPV Extra, la serie de facturación de tickets deberá ser de tipo No Certificable/Certificados por otro Software.</li>
                               </ul>",
                    "<strong>Contabilizar automáticamente al facturar documento</strong>", @"
                               <ul>
	                            <li>En Facturación\Ventas - Facturación general, se activa o desactiva la opción 
	                            &quot;Contabilizar automáticamente al facturar documento&quot; según el valor que seleccione en desplegable 
	                            &quot;Por defecto crear facturas&quot;. Si selecciona &quot;Borrador&quot; en el desplegable se desmarcará
	                            la opción. En cambio, si selecciona &quot;Certificada&quot; en el desplegable se activará la opción.</li>
                               </ul>",
                    "<strong>Contador facturaci&oacute;n de cuotas</strong>", @"<ul>
                                <li>En Contadores\Ventas, se oculta el &quot;Contador de cuotas&quot; y en Facturación\Ventas\Facturaci&oacute;n cuotas, se oculta &quot;Utilizar contador de cuotas&quot;,
                                    ya que no puede emitirse con contadores por rangos facturas certificadas.</li>
                               </ul>",
                    "<strong>Tickets (Add-on Sage TPV Extra)</strong>", @"<ul>
	                            <li>Se activan las opciones &quot;Imprimir ticket en entregas a cuenta, en pestaña impresión&quot; y &quot;Imprimir ticket en vales, en pestaña impresión&quot; y se desactiva
                                    la opción &quot;No imprimir ticket por defecto&quot;, ya que la Facturación Certificada obliga a certificar los tickets una vez se recibe un cobro.</li>
                               </ul>", strMasInfo}
            };
            // Runs only after _TextoInformacion has been replaced, so PopulateFactuMasInfo sees
            // the new text.
            PopulateFactuMasInfo();
        }

        /// <summary>
        /// Fills ewcomboboxSistema with SistemasCertificacionInstalados values allowed by the
        /// installation. With TicketBai installed only the TicketBai row is added.
        /// TicketBaiYVerifactu adds every value, and VeriFactu adds every value except TicketBai.
        /// Any other installed value leaves the table empty.
        /// </summary>
        private void PopulateSistemasFacturacionCertificada(Object selectedvalue = null)
        {
            Object valor = null;
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("nombre", typeof(String));
            SistemasCertificacionInstalados sistema;
            sistema = FACTUCERT._SistemasCertificacionInstalados;
            // The loop runs over every enum value, while the installed value in sistema decides in
            // the switch which ones become rows.
            foreach (SistemasCertificacionInstalados _enum in Enum.GetValues(typeof(SistemasCertificacionInstalados)))
            {
                switch (sistema)
                {
                    case SistemasCertificacionInstalados.TicketBai:
                        if (_enum == SistemasCertificacionInstalados.TicketBai) 
                        {
                            dt.Rows.Add((Int32)_enum, _enum._GetEnumDescription());
                        }
                        break;
                    case SistemasCertificacionInstalados.TicketBaiYVerifactu:
                        dt.Rows.Add((Int32)_enum, _enum._GetEnumDescription());
                        break;
                    case SistemasCertificacionInstalados.VeriFactu:
                        if (_enum != SistemasCertificacionInstalados.TicketBai)
                        {
                            dt.Rows.Add((Int32)_enum, _enum._GetEnumDescription());
                        }
                        break;
                }
                // Equals compares against the boxed enum, so selectedvalue is only matched when it
                // is passed as a SistemasCertificacionInstalados. A plain int with the same number
                // does not match.
                if (_enum.Equals(selectedvalue))
                {
                    valor = _enum;
                }
            }
            ewcomboboxSistema.DataSource = dt;
            ewcomboboxSistema.ValueMember = "id";
            ewcomboboxSistema.DisplayMember = "nombre";
            // Without a match the combo keeps whatever selection the data binding gave it when
            // DataSource was assigned.
            if (valor != null)
            {
                ewcomboboxSistema.SelectedValue = valor;
            }
        }

        /// <summary>
        /// Fills ewcomboboxSistema_Baja with every NuevoSistema_Baja value except TicketBai. The
        /// chosen value is restored only when selectedvalue equals one of the listed ids.
        /// </summary>
        private void PopulateSistemaBaja(Object selectedvalue = null, int? tnSistemaFactCert = null)
        {
            Object valor = null;
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("nombre", typeof(String));
            foreach (NuevoSistema_Baja _enum in Enum.GetValues(typeof(NuevoSistema_Baja)))
            {
                // The exclusion compares description texts, so any member whose description equals
                // TicketBai's is also left out.
                if (_enum._GetEnumDescription() != NuevoSistema_Baja.TicketBai._GetEnumDescription())
                {
                    dt.Rows.Add((Int32)_enum, _enum._GetEnumDescription());
                    // valor is stored as an int so it matches the int "id" column used as
                    // ValueMember.
                    if (selectedvalue != null && (Int32)_enum == (Int32)selectedvalue)
                    {
                        valor = (Int32)_enum;
                    }
                }
            }
            ewcomboboxSistema_Baja.DataSource = dt;
            ewcomboboxSistema_Baja.ValueMember = "id";
            ewcomboboxSistema_Baja.DisplayMember = "nombre";
            if (valor != null)
            {
                ewcomboboxSistema_Baja.SelectedValue = valor;
            }
        }

        //Cargar los territorios de un sistema en concreto
        private void PopulateTerritorio(Object selectedvalue = null, int? tnSistemaFactCert = null)
        {
            // When no system number is given, the list is built for the system currently stored in
            // the configuration.
            if(tnSistemaFactCert == null)
            {
                tnSistemaFactCert = _FactuCerConfig._Sistema;
            }
            Object valor = null;
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("nombre", typeof(String));
            foreach (TerritoriosFactuCert _enum in Enum.GetValues(typeof(TerritoriosFactuCert)))
            {
                // System 1 gets every territory except Comun, and systems 2 and 3 get only Comun.
                // Any other number gives an empty list. Example: tnSistemaFactCert = 3 produces a
                // single Comun row.
                if ( (tnSistemaFactCert == 1 && _enum != TerritoriosFactuCert.Comun) || (tnSistemaFactCert == 2 && _enum == TerritoriosFactuCert.Comun) || (tnSistemaFactCert == 3 && _enum == TerritoriosFactuCert.Comun)) {
                    dt.Rows.Add((Int32)_enum, _enum._GetEnumDescription());
                }
                if (selectedvalue != null && (Int32)_enum == (Int32)selectedvalue)
                {
                    valor = (Int32)_enum;
                }
            }
            // The SelectedIndexChanged handler is detached while DataSource, ValueMember and
            // DisplayMember are assigned, because rebinding moves the selected index and would run
            // the territory handler with intermediate values. It is attached again before
            // SelectedValue is set, so restoring a selection does raise it.
            this.ewcomboboxTerritorio.SelectedIndexChanged -= new System.EventHandler(this.ewcomboboxTerritorio_SelectedIndexChanged);
            ewcomboboxTerritorio.DataSource = dt;
            ewcomboboxTerritorio.ValueMember = "id";
            ewcomboboxTerritorio.DisplayMember = "nombre";
            this.ewcomboboxTerritorio.SelectedIndexChanged += new System.EventHandler(this.ewcomboboxTerritorio_SelectedIndexChanged);
            if (valor != null)
            {
                ewcomboboxTerritorio.SelectedValue = valor;
            }
            // Records, as a short, the system number the territory list was last built for.
            _nPopulateTerritorio = Convert.ToInt16(tnSistemaFactCert);
        }

        /// <summary>
        /// Fixes the first column of the counters grid at 350 pixels and lets every other column
        /// share the remaining width. Nothing changes when the grid has one column or none.
        /// </summary>
        private void AjustarAnchoColumnasGridContadores()
        {
            if (ewgridfc_cont_br.Columns != null && ewgridfc_cont_br.Columns.Count > 1)
            {
                ewgridfc_cont_br.Columns[0].Width = 350;
                ewgridfc_cont_br.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                // Runs from index 1 to Count - 1 inclusive, covering each column after the first.
                // Example: with 4 columns, columns 1, 2 and 3 are set to Fill.
                for (var i = 1; i <= ewgridfc_cont_br.Columns.Count - 1; i++)
                {
                    ewgridfc_cont_br.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
            }
        }

        /// <summary>
        /// When conflicting custom add-ons are detected, shows the warning panel with its icon and
        /// pushes the configuration panel down by the warning panel's height. The shift adds up on
        /// every call that finds a conflict.
        /// </summary>
        private void ComprobarWarnings()
        {
            if (FunctionsFactuCert._ExistenAddonsPersonalizadosEnConflicto())
            {
                ewImagenWarning.Image = gardenix.factucert.Properties.Resources.warning32x32;
                ewpanelWarning.Visible = true;
                ewpanelConfig.Top += ewpanelWarning.Height;
            }
        }

        /// <summary>
        /// Reacts only when the combo is enabled, certified invoicing is active now or scheduled,
        /// and the company is being created or edited. Even then it acts only if _Activar is set,
        /// meaning active now.
        /// </summary>
        private void ewcomboboxTipo_Doc_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.ewcomboboxTipo_Doc.Enabled)
            {
                return;
            }
            if (!_FactuCertActivadoAhoraOAFuturo)
            {
                return;
            }
            Empresa lCurrEmpre = (Empresa)_FactuCerConfig._Mante;
            if (lCurrEmpre._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && lCurrEmpre._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                return;
            }
            if (_FactuCerConfig._Activar)
            {
                // Index 1 turns automatic posting on and any other index turns it off.
                // _PresentarPrevisiones can stay true only at index 1 when it was already true.
                // Example: index 0 sets both to false.
                lCurrEmpre._Contave = this.ewcomboboxTipo_Doc.SelectedIndex == 1;
                lCurrEmpre._PresentarPrevisiones = this.ewcomboboxTipo_Doc.SelectedIndex == 1 && lCurrEmpre._PresentarPrevisiones;
            }
        }

        private void FactuCerConfig_VisibleChanged(object sender, EventArgs e)
        {
            // Every visibility change, whether showing or hiding, moves the tab control back to
            // the General tab.
            ewtabcontrolConfig.SelectedTab = this.tabPageGeneral;
        }
        /// <summary>
        /// Handles the activation checkbox. Every dialog cancel or failed check sets Checked back
        /// and returns. Setting Checked raises CheckedChanged again while the box is enabled, so a
        /// nested call with the restored value runs before this one returns.
        /// </summary>
        private void ewcheckboxActivarticketbai_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.ewcheckboxActivarticketbai.Enabled)
            {
                return;
            }
            // Stays null unless the VERI*FACTU activation date dialog supplies a date.
            DateTime? dtFec = new DateTime?();
            // The main body runs only when the box disagrees with the stored active-or-scheduled
            // state. Otherwise only the clean-up and refresh at the end run.
            if (_FactuCertActivadoAhoraOAFuturo != this.ewcheckboxActivarticketbai.Checked)
            {
                if (!this.ewcheckboxActivarticketbai.Checked)
                {
                    // Deactivation is refused when the configuration is active now and
                    // FACTUCERT._GetFacturasCertificadas returns a count above zero for this
                    // company. The box is then checked again.
                    if (_FactuCerConfig._Activar && FACTUCERT._GetFacturasCertificadas(true, false, _FactuCerConfig._Empresa, "", "") > 0)
                    {
                        String strMensajeCancelar = "No se puede desactivar la facturación certificada porque existen documentos certificados " +
                                                 "o documentos creados con contador tipo borrador que se han generado con el Add-ons de Facturación certificada. ";
                        ((brinoria.formul.Forms.FormMante)_FormMante)._MessageBox(strMensajeCancelar, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ewcheckboxActivarticketbai.Checked = true;
                        return;
                    }
                }
                else
                {
                    // ControlEmpresaConsolidada unchecks the box itself when it fails, so this
                    // path only has to return.
                    if (!ControlEmpresaConsolidada()) { return; }
                    //Selección de Sist. Certificación
                    if (FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.TicketBai && !NoSistemaTicketbai)
                    {
                        // With only TicketBai installed, and NoSistemaTicketbai not set,
                        // activation just needs a Yes to this confirmation. No unchecks the box.
                        String strMensaje = "La activación de la Facturación Certificada en esta empresa es un proceso irreversible una vez emitida la primera factura certificada." + Environment.NewLine + Environment.NewLine +
                                            "Sólo es necesario activar la facturación certificada si la empresa emite facturas y/o tickets." + Environment.NewLine + Environment.NewLine +
                                            "Si necesitara en un futuro emitir sin certificación, cree otra empresa dentro de este mismo Grupo." +
                                            Environment.NewLine + Environment.NewLine + "¿Desea activar la Facturación Certificada?";
                        if (DialogResult.No == ((brinoria.formul.Forms.FormMante)_FormMante)._MessageBox(strMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            ewcheckboxActivarticketbai.Checked = false;
                            return;
                        }
                    }
                    // With both systems installed, a dialog picks TicketBai, Verifactu, Requerido
                    // or Cancel. TicketBai gets the Vacio territory and the other two get Comun.
                    // Verifactu and Requerido must then pass the SII check, which unchecks the box
                    // itself on failure.
                    if (FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.TicketBaiYVerifactu && !NoSistemaTicketbai)
                    {
                        frmOpcionesEmpresaFacturacion fr = new frmOpcionesEmpresaFacturacion();
                        fr.ShowDialog();
                        switch (fr._AccionEmpresaFactuCert)
                        {
                            case AccionesEmpresaFactuCert.TicketBai:
                                {
                                    // The chained assignment stores the system number in the
                                    // configuration first and then gives the same int to the
                                    // combo.
                                    ewcomboboxSistema.SelectedValue = _FactuCerConfig._Sistema = Convert.ToInt32(SistemasFacturacionCertificada.TicketBai);
                                    _FactuCerConfig._Territorio = Convert.ToInt32(TerritoriosFactuCert.Vacio);
                                    break;
                                }
                            case AccionesEmpresaFactuCert.Verifactu:
                                {
                                    ewcomboboxSistema.SelectedValue = _FactuCerConfig._Sistema = Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu);
                                    _FactuCerConfig._Territorio = Convert.ToInt32(TerritoriosFactuCert.Comun);
                                    if (!ControlEmpresaBajaSII())
                                    {
                                        return;
                                    }
                                    break;
                                }
                            case AccionesEmpresaFactuCert.Requerido:
                                {
                                    ewcomboboxSistema.SelectedValue = _FactuCerConfig._Sistema = Convert.ToInt32(SistemasFacturacionCertificada.Requerido);
                                    _FactuCerConfig._Territorio = Convert.ToInt32(TerritoriosFactuCert.Comun);
                                    if (!ControlEmpresaBajaSII())
                                    {
                                        return;
                                    }
                                    break;
                                }
                            case AccionesEmpresaFactuCert.Cancelar:
                                {
                                    ewcheckboxActivarticketbai.Checked = false;
                                    return;
                                }
                        }

                        // The territory has just been changed in the configuration, so the first
                        // data binding of the territory combo is re-read to show the new value.
                        if (this.ewcomboboxTerritorio.DataBindings.Count > 0)
                        {
                            this.ewcomboboxTerritorio.DataBindings[0].ReadValue();
                        }
                    }
                    else if (FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.VeriFactu || NoSistemaTicketbai)
                    {
                        // Used when only VeriFactu is installed or NoSistemaTicketbai is set. Both
                        // choices store territory Comun, and they differ only in system number
                        // (VeriFactu or Requerido).
                        frmOpcionesEmpresaSistemaCertif fr = new frmOpcionesEmpresaSistemaCertif();
                        fr.ShowDialog();
                        switch (fr._AccionEmpresaSistemaCert)
                        {
                            case AccionesSistemaCertificacion.Verifactu:
                                {
                                    ewcomboboxSistema.SelectedValue = _FactuCerConfig._Sistema = Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu);
                                    _FactuCerConfig._Territorio = Convert.ToInt32(TerritoriosFactuCert.Comun);
                                    break;
                                }
                            case AccionesSistemaCertificacion.NoVeriFactu:
                                {
                                    ewcomboboxSistema.SelectedValue = _FactuCerConfig._Sistema = Convert.ToInt32(SistemasFacturacionCertificada.Requerido);
                                    _FactuCerConfig._Territorio = Convert.ToInt32(TerritoriosFactuCert.Comun);
                                    break;
                                }
                            case AccionesSistemaCertificacion.Cancelar:
                                {
                                    ewcheckboxActivarticketbai.Checked = false;
                                    return;
                                }
                        }

                        if (ewcomboboxTerritorio.DataBindings.Count > 0)
                        {
                            ewcomboboxTerritorio.DataBindings[0].ReadValue();
                        }

                        // Here the SII check runs for both choices, and only after the territory
                        // combo has been refreshed.
                        if (!ControlEmpresaBajaSII())
                        {
                            return;
                        }
                    }
                    //VERI*FACTU: Fecha Activación diferente a la actual
                    if (_FactuCerConfig._SistemaCertificacionVeriFactu)
                    {
                        // Runs when the chosen system counts as VERI*FACTU. Cancel unchecks the
                        // box, and any other result takes the dialog's activation date into dtFec.
                        frmFechaActivacionVerifactu fr = new frmFechaActivacionVerifactu(_FactuCerConfig);
                        fr.ShowDialog();
                        if (fr.DialogResult == DialogResult.Cancel)
                        {
                            ewcheckboxActivarticketbai.Checked = false;
                            return;
                        }
                        dtFec = fr._FechaActivacion;

                    }
                    //VERI*FACTU --- Formulario marcar entorno de envío real o entorno pruebas
                    if (ewcheckboxActivarticketbai.Checked && _FactuCerConfig._SistemaCertificacionVeriFactu)
                    {
                        // Lets the user pick the real (PRO) or test (PRE) send environment and
                        // stores it in both the configuration and ewcomboboxEntornoEnvio. Cancel
                        // unchecks the box.
                        frmOpcionesEmpresaEntornoEnvio fr = new frmOpcionesEmpresaEntornoEnvio();
                        fr.ShowDialog();
                        switch (fr._AccionEmpresaEntornoEnvio)
                        {
                            case AccionesEntornoEnvio.PROEnvioReal:
                                {
                                    ewcomboboxEntornoEnvio.SelectedValue = _FactuCerConfig._EntornoEnvio = Convert.ToInt32(TipoEnvio.PRO);
                                    break;
                                }
                            case AccionesEntornoEnvio.PREEnvioPruebas:
                                {
                                    ewcomboboxEntornoEnvio.SelectedValue = _FactuCerConfig._EntornoEnvio = Convert.ToInt32(TipoEnvio.PRE);
                                    break;
                                }
                            case AccionesEntornoEnvio.Cancelar:
                                {
                                    ewcheckboxActivarticketbai.Checked = false;
                                    return;
                                }
                        }
                    }
                }
                // The box is unchecked at this point. Both flags are cleared and the system
                // returns to 1 when only TicketBai is installed, otherwise to 2. The territory
                // list is then rebuilt for that system, e.g. system 2 lists only Comun.
                if (!ewcheckboxActivarticketbai.Checked)
                {
                    _FactuCerConfig._Activar = false;
                    _FactuCerConfig._ActivarAFuturo = false;
                    if (FACTUCERT._SistemasCertificacionInstalados == SistemasCertificacionInstalados.TicketBai)
                    {
                        _FactuCerConfig._Sistema = 1;
                    }
                    else
                    {
                        _FactuCerConfig._Sistema = 2;
                    }
                    PopulateTerritorio(_FactuCerConfig._Territorio, _FactuCerConfig._Sistema);
                }
                else if (_FactuCerConfig._SistemaCertificacionVeriFactu)
                {
                    // While _lCheckDesmarcandoBaja is set, the company's general activation date
                    // is left as it is and only the VERI*FACTU activation date is updated.
                    if (!_lCheckDesmarcandoBaja)
                    {
                        ewdatetimeFec_Alta.Value = Convert.ToDateTime(dtFec);
                        _FactuCerConfig._Fec_Alta = Convert.ToDateTime(dtFec);
                    }
                    ewdatetimeFec_Altsis.Value = Convert.ToDateTime(dtFec);
                    _FactuCerConfig._Fec_Alta_Verifactu = dtFec;
                    // A future date schedules activation (_ActivarAFuturo) unless a baja is being
                    // unmarked, which activates at once. Example: tomorrow's date with no baja
                    // being unmarked gives _Activar false and _ActivarAFuturo true.
                    if (dtFec > DateTime.Today.Date)
                    {
                        if (!_lCheckDesmarcandoBaja)
                        {
                            _FactuCerConfig._Activar = false;
                            _FactuCerConfig._ActivarAFuturo = true;
                        }
                        else
                        {
                            _FactuCerConfig._Activar = true;
                            _FactuCerConfig._ActivarAFuturo = false;
                        }
                    }
                    else
                    {
                        // For today or a past date, activation is still deferred when
                        // _GetPeriodoFromDate returns a blank period for that date. Otherwise it
                        // is active now.
                        if (string.IsNullOrWhiteSpace(FunctionsFactuCert._GetPeriodoFromDate(Convert.ToDateTime(dtFec))))
                        {
                            _FactuCerConfig._Activar = false;
                            _FactuCerConfig._ActivarAFuturo = true;
                        }
                        else
                        {
                            _FactuCerConfig._Activar = true;
                            _FactuCerConfig._ActivarAFuturo = false;
                        }
                    }
                    // System 2 uses the Bajave controls and any other system uses the BajaNV ones.
                    // These controls and the history button are shown only when activation is
                    // immediate.
                    if (_FactuCerConfig._Sistema == 2)
                    {
                        ewcheckboxBajave.Visible = _FactuCerConfig._Activar;
                        ewdatetimeFec_Bajave.Visible = _FactuCerConfig._Activar;
                    }
                    else
                    {
                        ewcheckboxBajaNV.Visible = _FactuCerConfig._Activar;
                        ewdatetimeFec_BajaNV.Visible = _FactuCerConfig._Activar;
                    }
                    ewbuttonHistorico.Visible = _FactuCerConfig._Activar;
                }
                else
                {
                    // Outside VERI*FACTU, checking the box activates at once with the current date
                    // and time as activation date.
                    ewdatetimeFec_Alta.Value = DateTime.Now;
                    _FactuCerConfig._Fec_Alta = DateTime.Now;
                    _FactuCerConfig._Activar = true;
                    _FactuCerConfig._ActivarAFuturo = false;
                }
                //BLOQUEO DE CONTROLES
                this._BloquearControles(!_FactuCertActivadoAhoraOAFuturo);
                // After the other controls are locked or unlocked for the new state, the
                // activation box itself is re-enabled so it can still be toggled. The activation
                // date is editable only while the box is checked.
                this.ewcheckboxActivarticketbai.Enabled = true;
                this.ewdatetimeFec_Alta.Enabled = this.ewcheckboxActivarticketbai.Checked;
                if (this.ewcheckboxActivarticketbai.Checked)
                {
                    //OPCIONES AUTOMÁTICAS AL ACTIVAR el Addon de Facturación Certificada
                    if (_FactuCerConfig._Activar)
                    {
                        //Activar la opción de "Usar series de facturas" y ""Solicitar datos adicionales de facturas al facturar"" la primera vez que se crea el addon
                        _FactuCerConfig._ValoresPorDefectoS50ActivarAddon(false);
                    }
                    // When a series letter for non-certified invoices exists, the non-certified
                    // option is checked, filled with that letter and locked to it.
                    String lstrLetra_Nc = _FactuCerConfig._GetLetraNoCert();

                    if (!string.IsNullOrWhiteSpace(lstrLetra_Nc)) //Bloquear txt de la Serie para Facturas No Certificadas
                    {
                        // _lCheckPermitirNoCertActivAutomatic is true only while the non-certified
                        // box is being checked here. Its own handler therefore runs with the flag
                        // set, and the flag is reset right after.
                        _lCheckPermitirNoCertActivAutomatic = true;
                        this.ewcheckboxNo_Certticketbai.Checked = true;
                        _lCheckPermitirNoCertActivAutomatic = false;
                        _FactuCerConfig._No_cert = true;
                        this.txtLetra_Ncticketbai._Codigo = lstrLetra_Nc;
                        _FactuCerConfig._Letra_Nc = lstrLetra_Nc;
                    }
                }
               
                Empresa lCurrEmpre = (Empresa)_FactuCerConfig._Mante;
                // The variable is true when the company is neither being edited nor created. In
                // that case the device checkbox stays disabled, and it is also disabled unless the
                // system is 1 and activation is immediate.
                Boolean lbNuevaModificacionPendiente = lCurrEmpre._Estado != ewMante._EstadosMantenimiento.EditandoRegistro && lCurrEmpre._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo;
                this.ewcheckboxEncDipositivo.Enabled = !lbNuevaModificacionPendiente && _FactuCerConfig._Sistema == 1 && _FactuCerConfig._Activar;
                // The tabs are rebuilt for the territory now stored, which may have been changed
                // by the dialogs above.
                InicializarTabs(_FactuCerConfig._Territorio);
            }
            // Runs even when the main body was skipped. With certified invoicing neither active
            // nor checked, the certificate options and the representative's NIF and name are
            // cleared.
            if (!_FactuCertActivadoAhoraOAFuturo && !this.ewcheckboxActivarticketbai.Checked)
            {
                this.ewcheckboxCert_Emp.Checked = false;
                this.ewcheckboxCert_Sage.Checked = false;
                this.ewcheckboxPresent_Ase.Checked = false;
                _FactuCerConfig._NIFReprese = String.Empty;
                _FactuCerConfig._NRepresen = String.Empty;
            }
            // The certificate title and the system combo are refreshed on every call that gets
            // past the enabled check, including nested calls.
            IniciarTituloCertificado();
            RefrescarComboboxSistema();
        }
        /// <summary>
        /// Comprobamos que la empresa no tenga habilitada la gestión de SII o si la tiene activada con la fecha de baja puesta.
        /// </summary>
        public bool ControlEmpresaBajaSII()
        {
            // Uses activation mode, in which a failed check also unchecks the activation box.
            return ControlEmpresaBajaSII(false);
        }
        /// <summary>
        /// En función del parámetro tlDesactivarBaja controlamos si estamos activando la facturación (false) o desactivando la baja (true).
        /// </summary>
        /// <param name="tlDesactivarBaja"></param>
        /// <returns></returns>
        public bool ControlEmpresaBajaSII(Boolean tlDesactivarBaja)
        {
            // Fails only when the company is enrolled in SII and has no SII baja. The message
            // ending depends on the mode, and only activation mode unchecks the box. A company not
            // in SII always passes.
            Empresa lCurrEmpre = (Empresa)_FactuCerConfig._Mante;
            if (lCurrEmpre._SII && !lCurrEmpre._SIIBaja)
            {
                String lstrMsj = "La empresa está acogida al SII sin fecha de baja." + Environment.NewLine + Environment.NewLine;
                if (!tlDesactivarBaja)
                {
                    lstrMsj += "No podrá activar la facturación certificada mientras esté acogida al SII.";
                }
                else
                {
                    lstrMsj += "No podrá desactivar la baja mientras esté acogida al SII.";
                }
                ((brinoria.formul.Forms.FormMante)_FormMante)._MessageBox(lstrMsj, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!tlDesactivarBaja)
                {
                    ewcheckboxActivarticketbai.Checked = false;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// The company type is compared with "Consolidada" as an exact, case-sensitive string. A
        /// failure shows the message and unchecks the activation box before returning false.
        /// </summary>
        private Boolean ControlEmpresaConsolidada()
        {
            if (((Empresa)_FactuCerConfig._Mante)._Tipo == "Consolidada")
            {
                String lstrMsj = "No es posible activar la Facturación Certificada en una empresa Consolidada.";
                ((brinoria.formul.Forms.FormMante)_FormMante)._MessageBox(lstrMsj, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                ewcheckboxActivarticketbai.Checked = false;
                return false;
            }
            return true;
        }
    }
}
