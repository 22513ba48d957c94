/*
 * Adds certified-invoicing rules to the company maintenance form: it hooks events on the pages the
 * host form creates, relabels tax-model tabs, limits which document series each series box
 * accepts, keeps some checkboxes forced on or off while certification is active, and runs checks
 * before and during save. _Init must run first, because it resolves frmempresa, ManteEmpresa and
 * the FACTUCERT addon configuration that the other methods read. Page hooks are attached as each
 * tab page is built. The handlers share the changingvalue flag, so their own corrections to a
 * control do not trigger them again. The save checks report through message boxes, move the user
 * to the offending tab and return false to block the save, while some instead offer to restore the
 * stored values.
 */
using brinoria.db;
using brinoria.empresa;
using brinoria.empresa.Forms;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using gardenix.factucert.DataAccess.Clases;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.DataAccess.Interfaz;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Visual.UserControls;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.@global.Diccionarios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CallaBex.S50.Modelos.Clases;
using brinoria.objetos.UserControls;


namespace gardenix.factucert.Negocio.Mantes
{
    public class frmEmpresaFactuCert : gardenix.factucert.Visual.Forms.frmBaseFactuCert
    {
        #region Variables Locales
        /// <summary>
        /// Original location of the ewlabel86 label on the counters page, captured the first time
        /// certification moves it; Point.Empty means nothing has been captured yet.
        /// </summary>
        private Point ewlabel86location;
        /// <summary>
        /// Original location of the spReparto spinner, captured once before it is moved to x = 191
        /// while certification is active.
        /// </summary>
        private Point spRepartolocation;
        /// <summary>
        /// Re-entrancy guard shared by the handlers. It is set while a handler writes to a control
        /// itself, so the change events fired by that write return at once instead of validating or
        /// warning again.
        /// </summary>
        private bool changingvalue;
        /// <summary>
        /// Main page tab control of the company form, found by name in _Init. If the form has none
        /// it stays null and RefrescarPaginas does nothing.
        /// </summary>
        private ewtabcontrol ewtcPaginas;
        private frmEmpresa frmempresa;
        private DateTime? fechaAltaSIIAnterior;
        /// <summary>
        /// The three sales-document series boxes (general, direct invoice, rectifying) and their
        /// description labels are filled when the documents page is created. They share one set of
        /// handlers that tell them apart by sender.
        /// </summary>
        private txtSerie txtserie;
        private ewlabel ewlabeltxtserie;
        private txtSerie txtSerieFacturaDirecta;
        private ewlabel ewlabeltxtSerieFacturaDirecta;
        private txtSerie txtserierectificativa;
        private ewlabel ewlabeltxtserierectificativa;
        /// <summary>
        /// Series box of the point-of-sale addon page; unlike the other three it accepts only
        /// series not marked for certification.
        /// </summary>
        private txtSerie txtSerieFact;
        private ewlabel ewlabeltxtSerieFact;
        /// <summary>
        /// Company record being edited, taken from the host form in _Init; its fiscal identity
        /// fields are compared with the certified data at save time.
        /// </summary>
        private Empresa ManteEmpresa;
        /// <summary>
        /// Certified-invoicing configuration of the company, read from the record's _Addons under
        /// "FACTUCERT"; its _Activar, _ActivarAFuturo and _Sistema values decide which of the rules
        /// below apply.
        /// </summary>
        private ConfigFactuCert ConfigFactuCert;
        private PanelAviso _oPanelAviso;
        /// <summary>
        /// SII alta date and SII flag as they stood when the SII page was created or at the last
        /// _Refresh; the alta date handler compares against them to tell a user change from the
        /// loaded state.
        /// </summary>
        private DateTime? _oValorFechaAltaSII;
        private bool _oValorActivarSII;
        #endregion

        #region Properties
        /// <summary>
        /// The setter casts the value to frmEmpresa, so assigning any other form type throws
        /// InvalidCastException.
        /// </summary>
        public IFormBase _FormEmpresa { get { return frmempresa; } set { frmempresa = (frmEmpresa)value; } }
        #endregion

        #region Constructors
        /// <summary>
        /// Only attaches the relabelling handlers to the host form's events; everything that needs
        /// the company record waits for _Init.
        /// </summary>
        public frmEmpresaFactuCert(IFormBase _toFormBase) : base(_toFormBase)
        {
            ((FormMante)_oForm)._ManteChangeAfter += FrmEmpresaFactuCert__ManteChangeAfter;
            ((FormMante)_oForm)._PageCreated += FrmEmpresaFactuCert__PageCreated;
        }
        /// <summary>
        /// Detaches the same two handlers when the instance is finalized, provided the host form is
        /// still a FormMante.
        /// </summary>
        ~frmEmpresaFactuCert()
        {
            if (_oForm is FormMante loForm)
            {
                loForm._ManteChangeAfter -= FrmEmpresaFactuCert__ManteChangeAfter;
                loForm._PageCreated -= FrmEmpresaFactuCert__PageCreated;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Must run before the other members: it fills frmempresa through the property setter, then
        /// ManteEmpresa and ConfigFactuCert, and registers this instance on the configuration as
        /// _FrmEmpresaFactuCert. The tab change hook is attached only when a control named
        /// ewtcPaginas exists.
        /// </summary>
        public override void _Init()
        {
            _FormEmpresa = (FormMante)_oForm;

            // Per-page hook that adapts each company page as it is built; see
            // FrmEmpresa__PageCreated.
            frmempresa._PageCreated += this.FrmEmpresa__PageCreated;

            ManteEmpresa = (Empresa)frmempresa._ewMante;

            ConfigFactuCert = (ConfigFactuCert)ManteEmpresa._Addons["FACTUCERT"];
            ConfigFactuCert._FrmEmpresaFactuCert = this;

            ewtcPaginas = (ewtabcontrol)frmempresa.__FindControlRecursive("ewtcPaginas");
            if (ewtcPaginas != null)
            {
                ewtcPaginas.SelectedIndexChanged += EwtcPaginas_SelectedIndexChanged;
            }
        }
        /// <summary>
        /// Re-applies the adaptations for the selected tab and reloads the record. It then takes a
        /// fresh SII snapshot, so later date changes are measured against the reloaded data and not
        /// the previous one.
        /// </summary>
        public void _Refresh()
        {
            RefrescarPaginas();

            ManteEmpresa._Refresh();
            _oValorFechaAltaSII = ManteEmpresa._SIIFechaAlta;
            _oValorActivarSII = ManteEmpresa._SII;
        }
        /// <summary>
        /// Checks that the current terminal, read from the global wc_terminal, has both a series
        /// name and a series prefix for the active system. TicketBai reads the crtf_nom/crtf_fac
        /// columns and the other systems read crtf_nomve/crtf_facve. The method returns false only
        /// when a value is missing while certification is active or scheduled.
        /// </summary>
        public bool _ValidarConfiguracionTerminal()
        {
            bool continuar;
            string terminal = EW_GLOBAL._GetVariable("wc_terminal").ToString();
            string nombreAddon = FACTUCERT._NombreAddOn;
            string columnaSerieFact = ConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.TicketBai ? "crtf_nom" : "crtf_nomve";
            string columnaPrefijoSerieFact = ConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.TicketBai ? "crtf_fac" : "crtf_facve";
            Dictionary<string, object> column;
            bool validate;
            // Only with the Requerido system is a failed pass repeated.
            bool isNverifactu = ConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.Requerido;
            int count = 0;

            do
            {
                continuar = true;

                // With certification active or scheduled, the terminal's row in fc_termemp is
                // tried first. fc_term, looked up by code, is read only when that row lacks the
                // name or the prefix.
                if (ConfigFactuCert._Activar || ConfigFactuCert._ActivarAFuturo)
                {                               
                    //Buscar si el terminal está asociado a un punto de VF habilitado << fc_termemp >>
                    column = DB.SQLREGValor("fc_termemp", "terminal", terminal, nombreAddon);
                    // A row counts as incomplete when either column is blank, for example a name
                    // that is filled in but an empty prefix.
                    validate = string.IsNullOrWhiteSpace(column[columnaSerieFact].ToString()) || string.IsNullOrWhiteSpace(column[columnaPrefijoSerieFact].ToString());

                    //Busca si se le ha asignado una serie y un TE << fc_term >>
                    if (validate)
                    {
                        column = DB.SQLREGValor("fc_term", "codigo", terminal, nombreAddon);
                        validate = string.IsNullOrWhiteSpace(column[columnaSerieFact].ToString()) || string.IsNullOrWhiteSpace(column[columnaPrefijoSerieFact].ToString());
                    }
                }
                else
                {
                    column = DB.SQLREGValor("fc_term", "codigo", terminal, nombreAddon);
                    validate = string.IsNullOrWhiteSpace(column[columnaSerieFact].ToString()) || string.IsNullOrWhiteSpace(column[columnaPrefijoSerieFact].ToString());
                }

                // With certification active or scheduled, a blank series name or prefix sets
                // continuar to false, so the method returns false.
                if (ConfigFactuCert._Activar || ConfigFactuCert._ActivarAFuturo)
                {
                    if (validate)
                    {
                        continuar = false;
                    }
                }

                // count starts at 0 and is 1 after the first pass, so under Requerido a failure
                // re-reads the tables once. After the second pass count is 2 and the loop ends
                // whatever the outcome. Other systems always do a single pass.
                count++;
            }
            while (isNverifactu && continuar == false && count <= 1);

            return continuar;
        }
        /// <summary>
        /// Runs the save-time checks in order: environment change against the stored configuration
        /// (existing records only), Bizkaia model settings, presence of a submission certificate,
        /// representative data when an advisor submits, and changes to fiscal identity already used
        /// in certified records. A failing check shows its message and may set result to false, but
        /// the method carries on, so several messages can appear in one save.
        /// </summary>
        public bool _ValidacionesSave()
        {
            bool result = true;
            bool hayRegistros;

            // A company being created is not compared with a stored addon row, so the environment
            // check is skipped for it.
            if (ManteEmpresa._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                // nuevoTipo, territorio and the enc_disp flag come from the company's stored
                // cfg_addon row. Missing columns leave them at 0 or false, and a nuevoTipo of 0
                // skips the comparison.
                Dictionary<string, object> column = DB.SQLREGValor("cfg_addon", "empresa", ManteEmpresa._Codigo, FACTUCERT._NombreAddOn);

                int nuevoTipo = 0;
                int territorio = 0;
                bool nuevoEnviarDuranteBorrador = false;

                if (column.TryGetValue("tipoenvio", out var rawTipo))
                    nuevoTipo = Convert.ToInt32(rawTipo);

                if (column.TryGetValue("territorio", out var rawTerritorio))
                    territorio = Convert.ToInt32(rawTerritorio);

                if (column.TryGetValue("enc_disp", out var rawEDispMasivo))
                    nuevoEnviarDuranteBorrador = Convert.ToBoolean(rawEDispMasivo);

                // Runs only when the stored environment differs from the one now held in the
                // configuration.
                if (nuevoTipo != 0 && nuevoTipo != ConfigFactuCert._EntornoEnvio)
                {
                    // Under VeriFactu, going from a stored PRO to an edited PRE while documents
                    // certified in PRO exist is refused outright. After the error, the
                    // configuration is set back to the stored value.
                    CertificationDA oCertificationDA = new CertificationDA();
                    //Se advierte si existen documentos en PRO y se intenta modificar PRO -> PRE
                    if (FunctionsFactuCert._SistemaVeriFactu() && nuevoTipo == (int)TipoEnvio.PRO && ConfigFactuCert._EntornoEnvio == Convert.ToInt32(TipoEnvio.PRE) && oCertificationDA.comprobarSiHayDocuemtosEnPro(ManteEmpresa._Codigo))
                    {
                        string mensajePro ="Imposible modificar el entorno de envío." +Environment.NewLine +"Se ha cambiado el entorno de envío de facturación certificada de PRO-Envío facturas reales a PRE-Envío facturas de prueba y existen documentos certificados en entorno de envío: PRO.";

                        frmempresa._MessageBox(mensajePro, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);

                        // Restoring the configuration alone would leave the combo showing the
                        // rejected choice. ReadValue on its binding pulls the restored value back
                        // into the control.
                        ConfigFactuCert._EntornoEnvio = nuevoTipo;

                        ewtabcontrol ewtabcontrolModulos = (ewtabcontrol)frmempresa.__FindControlRecursive("ewtabcontrolModulos");
                        if (ewtabcontrolModulos != null)
                        {
                            ewTabPage tabpage = (ewTabPage)ewtabcontrolModulos.__FindControlRecursive(FACTUCERT._NombreAddOn);
                            if (tabpage != null)
                            {
                                ewcombobox ewcomboboxEntornoEnvio = (ewcombobox)tabpage.__FindControlRecursive("ewcomboboxEntornoEnvio");
                                if (ewcomboboxEntornoEnvio.DataBindings.Count > 0)
                                {
                                    ewcomboboxEntornoEnvio.DataBindings[0].ReadValue();
                                }
                            }
                        }
                    }
                    //Se advierte si existen documentos pendientes de envío en el entorno anterior
                    else
                    {
                        // In every other case the user is warned only when documents are still
                        // pending for the stored environment, queried with the stored territory
                        // and enc_disp flag.
                        DataTable dt = FunctionsFactuCert._DocumentosCertificadosPendientesEnvio(ManteEmpresa._Codigo, "", nuevoTipo, territorio, nuevoEnviarDuranteBorrador, false);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // element describes the environment now in the configuration and
                            // anterior the stored one, as the message wording places them.
                            var element = FUNCTIONS._GetEnumDescription((TipoEnvio)ConfigFactuCert._EntornoEnvio);
                            var anterior = FUNCTIONS._GetEnumDescription((TipoEnvio)nuevoTipo);
                            string message = $@"Se ha cambiado el entorno de envío de facturación certificada a '{element}' y tiene documentos certificados pendientes de envío en el entorno anterior '{anterior}'. Estos documentos no se enviarán al nuevo entorno." + Environment.NewLine + Environment.NewLine + "¿Qué desea hacer?" + Environment.NewLine + Environment.NewLine + "Sí: Grabar la configuración de la empresa con el nuevo entorno de envío." + Environment.NewLine + Environment.NewLine + "No: Grabar la configuración de la empresa con el anterior entorno de envío, permitiendo de esta forma al usuario, ejecutar el envío de los documentos pendientes mediante las opciones actuales.";
                            
                            DialogResult eRes = frmempresa._MessageBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                            // Yes keeps the edited environment. No sets the configuration back to
                            // the stored value and refreshes the combo the same way as the refusal
                            // branch above.
                            if (DialogResult.No == eRes)
                            {
                                ConfigFactuCert._EntornoEnvio = nuevoTipo;

                                ewtabcontrol ewtabcontrolModulos = (ewtabcontrol)frmempresa.__FindControlRecursive("ewtabcontrolModulos");
                                if (ewtabcontrolModulos != null)
                                {
                                    ewTabPage tabpage = (ewTabPage)ewtabcontrolModulos.__FindControlRecursive(FACTUCERT._NombreAddOn);
                                    if (tabpage != null)
                                    {
                                        ewcombobox ewcomboboxEntornoEnvio = (ewcombobox)tabpage.__FindControlRecursive("ewcomboboxEntornoEnvio");
                                        if (ewcomboboxEntornoEnvio.DataBindings.Count > 0)
                                        {
                                            ewcomboboxEntornoEnvio.DataBindings[0].ReadValue();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


            }

            // For Bizkaia under TicketBai, the length check only warns, while the model check's
            // outcome becomes the running result.
            if (ConfigFactuCert._Activar && ConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.TicketBai && ConfigFactuCert._Territorio == (int)TerritoriosFactuCert.Vizcaya)
            {

                Revisar_Longitud_Campo_FacturaCompra();
                result = Revisar_Modelo140240();
            }

            // The certificate rule applies when certification counts as active today or is
            // scheduled. For VeriFactu and Requerido, either the company certificate or the Sage
            // certificate must be chosen.
            if (FACTUCERT.SeConsideraActivadaFacturacionCertificada(DateTime.Today, ConfigFactuCert, null, false) || ConfigFactuCert._ActivarAFuturo)
            {
                if (ConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.VeriFactu || ConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.Requerido)
                {
                    if (ConfigFactuCert._CertEmp == false && ConfigFactuCert._CertSage == false)
                    {
                        string message = "Es necesario seleccionar un Certificado para la presentación. Si no dispone de uno, puede seleccionar el Certificado Sage.";
                        frmempresa._MessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        result = false;

                        // After the error the user is taken to the addon's general page with the
                        // company certificate checkbox focused; ReadValue first resyncs that
                        // checkbox with its bound value.
                        ewtabcontrol ewtabcontrolModulos = (ewtabcontrol)frmempresa.__FindControlRecursive("ewtabcontrolModulos");
                        if (ewtabcontrolModulos != null)
                        {
                            ewTabPage tabpage = (ewTabPage)ewtabcontrolModulos.__FindControlRecursive(FACTUCERT._NombreAddOn);
                            if (tabpage != null)
                            {
                                ewcheckbox ewcheckboxCert_Emp = (ewcheckbox)tabpage.__FindControlRecursive("ewcheckboxCert_Emp");
                                if (ewcheckboxCert_Emp.DataBindings.Count > 0)
                                {
                                    ewcheckboxCert_Emp.DataBindings[0].ReadValue();
                                }
                                    
                                _SituarPestanyaFactuCertGeneral();
                                ewcheckboxCert_Emp.Focus();
                            }
                        }
                    }
                }
            }
            
            // Representative data is required only when certification counts as active today, not
            // when it is merely scheduled, a Sage certificate is used and an advisor submits. Both
            // the representative name and the NIF must be non-blank.
            if (FACTUCERT.SeConsideraActivadaFacturacionCertificada(DateTime.Today, ConfigFactuCert, null, false))
            {
                if (ConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.VeriFactu || ConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.Requerido)
                {
                    if (ConfigFactuCert._CertSage == true && ConfigFactuCert._PresentAse == true)
                    {
                        if (string.IsNullOrWhiteSpace(ConfigFactuCert._NRepresen) || string.IsNullOrWhiteSpace(ConfigFactuCert._NIFReprese))
                        {
                            string lswarning = "Ha de informar los datos de representante si la presentación de los ficheros la realiza un asesor como representante de la empresa."
                                + Environment.NewLine
                                + "En caso contrario desmarque el campo: Presentación por un asesor.";

                            frmempresa._MessageBox(lswarning, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);

                            result = false;

                            // On failure the advisor checkbox is resynced and focused on the
                            // addon's general page, the same way as the certificate check above.
                            ewtabcontrol ewtabcontrolModulos = (ewtabcontrol)frmempresa.__FindControlRecursive("ewtabcontrolModulos");
                            if (ewtabcontrolModulos != null)
                            {
                                ewTabPage tabpage = (ewTabPage)ewtabcontrolModulos.__FindControlRecursive(FACTUCERT._NombreAddOn);
                                if (tabpage != null)
                                {
                                    ewcheckbox ewcheckboxPresent_Ase = (ewcheckbox)tabpage.__FindControlRecursive("ewcheckboxPresent_Ase");
                                    if (ewcheckboxPresent_Ase.DataBindings.Count > 0)
                                    {
                                        ewcheckboxPresent_Ase.DataBindings[0].ReadValue();
                                    }

                                    _SituarPestanyaFactuCertGeneral();
                                    ewcheckboxPresent_Ase.Focus();
                                }
                            }
                        }
                    }
                }
            }

            // Verificar si hay registros certificados para esta empresa
            hayRegistros = false;
            // Runs only when _HayRegistrosCertificados returns true for this company. The stored
            // modconfi values are then compared with the edited CIF, surname and name after
            // trimming and lowering case, so "B1234 " and "b1234" count as equal.
            if (FunctionsFactuCert._HayRegistrosCertificados(ManteEmpresa._Codigo, 2, ref hayRegistros))
            {

                ModconfiDTO modconfi = DependencyInjector.Instance.Retrieve<ICertificationDA>().ObtenerDatosModconfi(ManteEmpresa._Codigo);
                if (modconfi.Nif.Trim().ToLower() != ManteEmpresa._CifTC.Trim().ToLower() || modconfi.Apellido.Trim().ToLower() != ManteEmpresa._ApellidosTC.Trim().ToLower() || modconfi.Nombre.Trim().ToLower() != ManteEmpresa._NombreTC.Trim().ToLower())
                {
                    // Each field line is added by exact comparison with the trimmed stored value,
                    // so a field that differs only in letter case is still listed.
                    string message = @"Se han modificado los siguientes datos utilizados en documentos certificados:" + Environment.NewLine +
                        (ManteEmpresa._CifTC != modconfi.Nif.Trim() ? "- CIF" + Environment.NewLine : "") +
                    (ManteEmpresa._ApellidosTC != modconfi.Apellido.Trim() ? "- Apellidos o Razón social" + Environment.NewLine : "") +
                    (ManteEmpresa._NombreTC != modconfi.Nombre.Trim() ? "- Nombre" + Environment.NewLine : "") + Environment.NewLine +
                 @"Los registros de certificación ya generados no se alteran, si es necesario genere rectificativas." + Environment.NewLine +
                    @"Los cambios se verán reflejados si nuevamente se imprime o se exporta a PDF el documento. " + Environment.NewLine + Environment.NewLine +
                    "¿Desea mantener la modificación de estos campos?";


                    DialogResult lres = frmempresa._MessageBox(message,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1, DialogResult.Yes);

                    // No puts the three stored values back on the record and rebinds the fiscal
                    // data page so its controls show them again.
                    if (DialogResult.No == lres)
                    {
                        ManteEmpresa._CifTC = modconfi.Nif.Trim();
                        ManteEmpresa._ApellidosTC = modconfi.Apellido.Trim();
                        ManteEmpresa._NombreTC = modconfi.Nombre.Trim();

                        this.UpdatePageDatosFiscales();
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Checks that run before saving. Unlike _ValidacionesSave, each rule in the first block
        /// returns false at once. With certification active or scheduled it requires a CIF and a
        /// surname or company name, refuses a company marked as not obliged while certification is
        /// considered active, and requires the terminal series setup under Requerido.
        /// </summary>
        public bool _ValidacionesSaveBefore()
        {
            bool result = true;

            if (ConfigFactuCert._Activar || ConfigFactuCert._ActivarAFuturo)
            {
                // Missing identity data moves the user to General / fiscal data before the message
                // appears.
                if (string.IsNullOrWhiteSpace(ManteEmpresa._ApellidosTC) || string.IsNullOrWhiteSpace(ManteEmpresa._CifTC))
                {
                    this.SituarPestanyaGeneralDepositoFiscal();
                    FUNCTIONS._MessageBox("Para poder certificar documentos ha de informar el CIF y Apellidos o Razón social en la pestaña General / Datos fiscales / Identificación/Actividad", "Facturación certificada",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                    return false;
                }

                if (ManteEmpresa._NoObligada == true)
                {
                    // Called with nulls and false; which company and date this evaluates is
                    // decided inside FACTUCERT.
                    if (FACTUCERT.SeConsideraActivadaFacturacionCertificada(null, null, null, false))
                    {
                        this.SituarPestanyaGeneralDepositoFiscal();
                        FUNCTIONS._MessageBox("Está seleccionada la empresa como no obligada y tiene activada la Facturación certificada." + Environment.NewLine + Environment.NewLine + "Ha de desmarcar la empresa como No obligada.", "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                        return false;
                    }
                }
                if (ConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.Requerido)
                {
                    if (this._ValidarConfiguracionTerminal() == false)
                    {
                        return false;
                    }
                }
            }

            // Detectar cambios fiscales y notificar documentos pendientes
            if (ConfigFactuCert._Activar && ConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.VeriFactu)
            {
                // With VeriFactu active, fiscal identity that no longer matches modconfi (the same
                // trimmed, case-insensitive comparison) triggers a question only when documents
                // are still pending in the current environment; otherwise result stays true.
                ModconfiDTO modconfi = DependencyInjector.Instance.Retrieve<ICertificationDA>().ObtenerDatosModconfi(ManteEmpresa._Codigo);
                if (modconfi != null)
                {
                    if (modconfi.Nif.Trim().ToLower() != ManteEmpresa._CifTC.Trim().ToLower()
                        || modconfi.Nombre.Trim().ToLower() != ManteEmpresa._NombreTC.Trim().ToLower()
                        || modconfi.Apellido.Trim().ToLower() != ManteEmpresa._ApellidosTC.Trim().ToLower())
                    {
                        // _GetEntorno returning "PRE" selects the PRE environment; any other value
                        // selects PRO.
                        string terminal = FunctionsFactuCert._GetEntorno();
                        DataTable dtPendientes = FunctionsFactuCert._DocumentosCertificadosPendientesEnvio(ManteEmpresa._Codigo, "", terminal == "PRE" ? (int)TipoEnvio.PRE : (int)TipoEnvio.PRO, 0, null, false);

                        if (dtPendientes != null && dtPendientes.Rows.Count > 0)
                        {
                            string mensaje = "Existen documentos pendientes de envío. " + Environment.NewLine + Environment.NewLine +
                                "Los registros se enviarán de forma automática. Podrá realizar el envío manualmente la pantalla de facturas de venta/Opciones/Facturación certificada/Documentos certificados pendientes de envío." + Environment.NewLine + Environment.NewLine +
                                "Recomendamos envíen previamente los documentos certificados." + Environment.NewLine + Environment.NewLine +
                                "¿Desea cambiar los datos fiscales?";

                            // The answer becomes the result: Yes lets the save go on, and No,
                            // which is also the default, stops it.
                            result = frmempresa._MessageBox(mensaje,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No).Equals(DialogResult.Yes);

                            // Whatever the answer, the page observers are asked to focus the first
                            // changed field, checking CIF first, then name, then surname. For
                            // example, with both CIF and name changed, only CIF gets the focus.
                            if (modconfi.Nif.Trim().ToLower() != ManteEmpresa._CifTC.Trim().ToLower())
                            {
                                this.frmempresa.ObtenerObservadoresRealizarAccionEnPagina().ForEach(loEle =>
                                {
                                    loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "_CifTC"));
                                });
                            }
                            else if (modconfi.Nombre.Trim().ToLower() != ManteEmpresa._NombreTC.Trim().ToLower())
                            {
                                this.frmempresa.ObtenerObservadoresRealizarAccionEnPagina().ForEach(loEle =>
                                {
                                    loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "_NombreTC"));
                                });
                            }
                            else
                            {
                                this.frmempresa.ObtenerObservadoresRealizarAccionEnPagina().ForEach(loEle =>
                                {
                                    loEle.OnNext(new RealizarAccionEnPagina(this, "PonerFocoEnControl", "_ApellidosTC"));
                                });
                            }
                        }
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Navigates to General / fiscal data by setting the record's selection fields, calling
        /// SeleccionarPagina and then clearing them, so they steer only this one navigation. The
        /// cast to frmEmpresa throws if _oForm is another form type.
        /// </summary>
        private void SituarPestanyaGeneralDepositoFiscal()
        {
            if(this._oForm != null)
            {
                frmEmpresa objEmpresa = (frmEmpresa)this._oForm;
                if(objEmpresa != null)
                {
                    Empresa obj = (Empresa)objEmpresa._ewMante;
                    if(obj != null)
                    {
                        obj._TabSeleccionado = "tpGeneral";
                        obj._SubPaginaSeleccion = "tabGeneralDepositoFiscal";
                        objEmpresa.SeleccionarPagina();
                        obj._TabSeleccionado = "";
                        obj._SubPaginaSeleccion = "";
                    }
                }
            }
        }


        /// <summary>
        /// Walks down to the addon's general configuration page: main tab tpModulos, then the
        /// modules tab control, then the tab named after the addon, then tabPageGeneral inside
        /// ewtabcontrolConfig. It returns quietly at the first level it cannot find, leaving
        /// earlier selections in place.
        /// </summary>
        public void _SituarPestanyaFactuCertGeneral()
        {
            // This local lookup shadows the field of the same name.
            ewtabcontrol ewtcPaginas = (ewtabcontrol)frmempresa.__FindControlRecursive("ewtcPaginas");
            if (ewtcPaginas == null) return;

            // 1. Seleccionar pestaña "Módulos opcionales"
            this.SeleccionarTab(ewtcPaginas, "tpModulos");

            // 2. Seleccionar tabcontrol interno "ewtabcontrolModulos"
            ewtabcontrol ewtabcontrolModulos = (ewtabcontrol)frmempresa.__FindControlRecursive("ewtabcontrolModulos");
            if (ewtabcontrolModulos == null) return;

            // 3. Seleccionar la pestaña del addon
            ewTabPage tabpadatos = (ewTabPage)ewtabcontrolModulos.__FindControlRecursive(FACTUCERT._NombreAddOn);
            if (tabpadatos == null) return;

            ewtabcontrolModulos.SelectedTab = tabpadatos;

            ewtabcontrol ewtabcontrolConfig = (ewtabcontrol)tabpadatos.__FindControlRecursive("ewtabcontrolConfig");
            if (ewtabcontrolConfig == null) return;

            this.SeleccionarTab(ewtabcontrolConfig, "tabPageGeneral");
        }

        // Método para seleccionar pestaña por nombre
        private void SeleccionarTab(ewtabcontrol tabs, string tabName)
        {
            // Matches the page by its Name, not its caption; with no match the current selection
            // is left as it is.
            if (tabs == null || string.IsNullOrEmpty(tabName)) return;

            var tab = tabs.TabPages.Cast<TabPage>().FirstOrDefault(t => t.Name == tabName);
            if (tab != null)
                tabs.SelectedTab = tab;
        }

        /// <summary>
        /// When a tax-model page, standard or Canary Islands, is built, its configuration tab
        /// caption is set to show which certification system is active.
        /// </summary>
        private void FrmEmpresaFactuCert__PageCreated(TabPage tabpage, Control control)
        {
            // Contabilidad --> Modelos

            if (control is brinoria.empresa.UserControls.EmpresaPaginaContabilidadModelosIVA decontrol)
            {
                // Buscamos el TabPage por su propiedad Name
                TabPage tabPageConfigModelo303 = decontrol.__GetControls<TabPage>()
                    .Where(loControl => loControl.Name == "ewTabConfigModelo303")
                    .FirstOrDefault();

                if (tabPageConfigModelo303 != null)
                {
                    tabPageConfigModelo303.Text = this._GetText();
                }
            }

            if (control is brinoria.empresa.UserControls.EmpresaPaginaContabilidadModelosCanarias decotrolCanarias)
            {
                // Buscamos el TabPage por su propiedad Name
                TabPage tabPageConfigModelo417 = decotrolCanarias.__GetControls<TabPage>()
                    .Where(loControl => loControl.Name == "ewTabConfigModelos")
                    .FirstOrDefault();

                if (tabPageConfigModelo417 != null)
                {
                    tabPageConfigModelo417.Text = this._GetTextCanarias();
                }
            }
        }

        /// <summary>
        /// Applies the same relabelling after the form switches to another record, since the
        /// captions depend on the loaded configuration. It searches the whole form instead of a
        /// single page.
        /// </summary>
        private void FrmEmpresaFactuCert__ManteChangeAfter(FormMante toFormMante, brinoria.ewbase.ewMante toMante)
        {
            if (toMante is Empresa)
            {
                // Contabilidad --> Modelos

                // Buscamos el TabPage por su propiedad Name
                TabPage tabPageConfigModelo303 = toFormMante.__GetControls<TabPage>()
                    .Where(loControl => loControl.Name == "ewTabConfigModelo303")
                    .FirstOrDefault();

                if (tabPageConfigModelo303 != null)
                {
                    tabPageConfigModelo303.Text = this._GetText();
                }

                // Buscamos el TabPage por su propiedad Name
                TabPage tabPageConfigModelo417 = toFormMante.__GetControls<TabPage>()
                    .Where(loControl => loControl.Name == "ewTabConfigModelos")
                    .FirstOrDefault();

                if (tabPageConfigModelo417 != null)
                {
                    tabPageConfigModelo417.Text = this._GetTextCanarias();
                }
            }
        }

        /// <summary>
        /// Each later test overrides the earlier ones, but since _Sistema holds one value, at most
        /// one applies. For example, VeriFactu active gives "Modelo VF/303/390/SII". With
        /// certification not active, the plain caption is kept.
        /// </summary>
        private String _GetText()
        {
            string lblPVC = "Modelo 303/390/SII";

            if (ConfigFactuCert._Activar && ConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.TicketBai)
            {
                lblPVC = "Modelo TB/303/390/SI";
            }
            if (ConfigFactuCert._Activar && ConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.VeriFactu)
            {
                lblPVC = "Modelo VF/303/390/SII";
            }
            if (ConfigFactuCert._Activar && ConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.Requerido)
            {
                lblPVC = "Modelo NVF/303/390/SII";
            }

            return lblPVC;
        }
        /// <summary>
        /// Caption for the Canary Islands page. There is no TicketBai variant here, so with
        /// TicketBai active the plain caption is kept.
        /// </summary>
        private String _GetTextCanarias()
        {
            string lblCanarias = "Modelo 417/420/425/SII";

            if (ConfigFactuCert._Activar && ConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.VeriFactu)
            {
                lblCanarias = "Modelo VF/417/420/425/SII";
            }
            if (ConfigFactuCert._Activar && ConfigFactuCert._Sistema == (int)SistemasFacturacionCertificada.Requerido)
            {
                lblCanarias = "Modelo NVF/417/420/425/SII";
            }

            return lblCanarias;
        }
        /// <summary>
        /// Dispatches by page name to the code that adapts each page; pages with other names are
        /// left unchanged.
        /// </summary>
        private void FrmEmpresa__PageCreated(TabPage tabpage, Control control)
        {
            if (tabpage.Name == "tabDocumentosVentas")
            {
                ModificarEmpresaPaginaDocumentosVentas(tabpage);
            }
            if (tabpage.Name == "tabFacturacionVentas")
            {
                ModificaEmpresaPaginaFacturacionVentas(tabpage);
            }
            if (tabpage.Name == "tpOpcflags")
            {
                ModificaEmpresaPaginaOpciones(tabpage);
            }
            if (tabpage.Name == "tabModulosTpv")
            {
                ModificaEmpresaPaginaAddonsTpv(tabpage);
            }
            if (tabpage.Name == "tabContabilidadSII")
            {
                ModificaEmpresaPaginaContablidadSII(tabpage);
            }
        }
        /// <summary>
        /// The counters and invoicing pages are adapted when their tab is selected, so they follow
        /// the current configuration each time they are shown.
        /// </summary>
        private void EwtcPaginas_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.RefrescarPaginas();
        }
        /// <summary>
        /// Only the selected page is touched; other pages are adapted when they in turn become
        /// selected.
        /// </summary>
        private void RefrescarPaginas()
        {
            if (ewtcPaginas == null)
                return;

            if (ewtcPaginas.SelectedTab.Name == "tpFacturacion")
            {
                ModificaEmpresaPaginaFacturacionVentasCuotas(ewtcPaginas.SelectedTab);
            }

            if (ewtcPaginas.SelectedTab.Name == "tpContadores")
            {
                ModificaEmpresaPaginaContadoresVentas(ewtcPaginas.SelectedTab);
            }
        }
        /// <summary>
        /// After the maintenance screen is opened from the point-of-sale series box, the
        /// non-certified list is loaded into it again.
        /// </summary>
        private void TxtSerieFact__Mante_Click_After()
        {
            this.Txtseries_RefreshSource(false);
        }
        private void TxtSerieFact__Browser_Click_Before(ref bool tlOk)
        {
            //Al hacer click en 'Buscador' se asigna el Datatable_Personalizado a los txtSeiries
            this.Txtseries_RefreshSource(false);
        }
        /// <summary>
        /// Validates a series typed or picked in the point-of-sale box while certification is
        /// active or scheduled; otherwise tlOk is left as the caller set it.
        /// </summary>
        private void TxtSerieFact__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (ConfigFactuCert._Activar || ConfigFactuCert._ActivarAFuturo)
            {
                // Do not compare at start
                if (txtSerieFact._Tipo_Visual == txtSerie._Tipos_Visuales.Comprobar || txtSerieFact._Tipo_Visual == txtSerie._Tipos_Visuales.SeleccionarCodigo)
                {
                    //En caso de que el tipo de validaciòn sea comprobar y seleccionar códigos ponemos el datatable:
                    txtSerieFact._Browser_Datatable_Personalizado = null;
                    // The custom table is cleared only around the _Existe_Codigo call, and the
                    // non-certified list is put back straight after. Because the candidate is
                    // passed by ref, _Existe_Codigo may replace it before the checks below.
                    txtSerieFact._Existe_Codigo(ref tcValorCandidato);
                    txtSerieFact._Browser_Datatable_Personalizado = FACTUCERT._GetSeriesNoCertificadas();
                }

                //Se ejecuta cuando se cambia el nº serie a través del buscador.
                if (string.IsNullOrWhiteSpace(tcValorCandidato) == false)
                {
                    // A non-empty candidate must be a non-certified series, and when it is, the
                    // label shows its description. A blank candidate is accepted.
                    tlOk = ValidarNoCert(tcValorCandidato);

                    if (tlOk)
                    {
                        ewlabeltxtSerieFact.Text = Descripcion_Datatable_Personalizado(tcValorCandidato);
                    }
                }
                else
                {
                    tlOk = true;
                }
            }
        }
        /// <summary>
        /// Attached to Click of the "do not print ticket by default" checkbox. With certification
        /// active, outside loading and while the box is enabled, ticking it is undone and an error
        /// is shown. Setting changingvalue around the undo keeps the resulting event from running
        /// this check again.
        /// </summary>
        private void ChNoImprimirTicketDefecto_CheckedChanged(object sender, EventArgs e)
        {
            if (changingvalue) return;

            if (ConfigFactuCert._Activar == true && !frmempresa._ewMante._IsLoading)
            {
                if (((ewcheckbox)sender).Enabled == true)
                {
                    if (((ewcheckbox)sender).Checked == true)
                    {
                        changingvalue = true;
                        ((ewcheckbox)sender).Checked = false;
                        changingvalue = false;
                        FUNCTIONS._MessageBox("Esta opción siempre debe estar desmarcada teniendo activada la facturación certificada.", "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        private void Empresa_BindForm_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void EwButtonPaginas2_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// With certification active, clearing the cEstado cell of the "work with invoice series"
        /// row is reverted to true and an error is shown. The row is matched by its cOpcion text
        /// exactly as stored, including the trailing spaces.
        /// </summary>
        private void EwOpcionesGenerales_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (changingvalue) return;

            if (ConfigFactuCert._Activar == true)
            {
                ewgrid ewOpcionesGenerales = (ewgrid)sender;
                if (e.ColumnIndex == ewOpcionesGenerales.Columns["cEstado"].Index
                    && ewOpcionesGenerales.Rows[e.RowIndex].Cells["cOpcion"].Value.ToString() == "TRABAJAR CON SERIES DE FACTURAS                                                                     "
                    && !Convert.ToBoolean(ewOpcionesGenerales.Rows[e.RowIndex].Cells["cEstado"].Value))
                {
                    changingvalue = true;
                    ewOpcionesGenerales.Rows[e.RowIndex].Cells["cEstado"].Value = true;
                    changingvalue = false;
                    FUNCTIONS._MessageBox("Esta opción siempre debe estar marcada teniendo activada la facturación certificada.", "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// The sales-document series boxes reload the certified lists after the maintenance screen
        /// opens and before the browser opens, so the choice stays limited to those lists.
        /// </summary>
        private void Txtseries__Mante_Click_After()
        {
            this.Txtseries_RefreshSource(true);
        }
        private void Txtseries__Browser_Click_Before(ref bool tlOk)
        {
            this.Txtseries_RefreshSource(true);
        }
        /// <summary>
        /// Attached to Click. With certification active, outside loading and while enabled,
        /// _Tipo_Doc decides the box: 2 forces it checked, 1 forces it unchecked, and other values
        /// leave it as the user set it.
        /// </summary>
        private void EwcheckboxContave_CheckedChanged(object sender, EventArgs e)
        {
            if (changingvalue) return;

            if (ConfigFactuCert._Activar == true && !frmempresa._ewMante._IsLoading)
            {
                if (((ewcheckbox)sender).Enabled == true)
                {
                    if (((ewcheckbox)sender).Checked == false && ConfigFactuCert._Tipo_Doc == 2)
                    {
                        changingvalue = true;
                        ((ewcheckbox)sender).Checked = true;
                        changingvalue = false;
                        FUNCTIONS._MessageBox("Esta opción siempre debe estar marcada si tiene activada la facturación certificada y además tiene configurado en el addon 'Por defecto crear facturas certificadas'", "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    if (((ewcheckbox)sender).Checked == true && ConfigFactuCert._Tipo_Doc == 1)
                    {
                        changingvalue = true;
                        ((ewcheckbox)sender).Checked = false;
                        changingvalue = false;
                        FUNCTIONS._MessageBox("Esta opción siempre debe estar desmarcada si tiene activada la facturación certificada y además tiene configurado en el addon 'Por defecto crear facturas borrador'", "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        /// <summary>
        /// Keeps the checkbox ticked while certification is active. The point-of-sale page also
        /// uses it for its two ticket-printing checkboxes.
        /// </summary>
        private void EwcheckboxAdiFactVe_CheckedChanged(object sender, EventArgs e)
        {
            if (changingvalue) return;

            if (ConfigFactuCert._Activar == true && !frmempresa._ewMante._IsLoading)
            {
                if (((ewcheckbox)sender).Enabled == true)
                {
                    if (((ewcheckbox)sender).Checked == false)
                    {
                        changingvalue = true;
                        ((ewcheckbox)sender).Checked = true;
                        changingvalue = false;
                        FUNCTIONS._MessageBox("Esta opción siempre debe estar marcada teniendo activada la facturación certificada.", "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        /// <summary>
        /// Shared by the three sales-document series boxes. It follows the same steps as the
        /// point-of-sale handler but checks against the certified list, and a blank candidate is
        /// also passed to ValidarCert.
        /// </summary>
        private void Txtseries__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (ConfigFactuCert._Activar || ConfigFactuCert._ActivarAFuturo)
            {
                // Do not compare at start
                if (txtserie._Tipo_Visual == txtSerie._Tipos_Visuales.Comprobar || txtserie._Tipo_Visual == txtSerie._Tipos_Visuales.SeleccionarCodigo)
                {
                    //En caso de que el tipo de validaciòn sea comprobar o Seleccionar Códigos ponemos el datatable:
                    txtserie._Browser_Datatable_Personalizado = null;
                    txtserie._Existe_Codigo(ref tcValorCandidato);
                    txtserie._Browser_Datatable_Personalizado = FACTUCERT._GetSeriesCertificadas();
                }

                tlOk = ValidarCert(tcValorCandidato, sender);

                //Se ejecuta cuando se cambia el nº serie a través del buscador.
                if (tlOk)
                {
                    // On success, only the label of the box that raised the event receives the
                    // description.
                    if (sender.Equals(txtserie)) ewlabeltxtserie.Text = Descripcion_Datatable_Personalizado(tcValorCandidato);
                    if (sender.Equals(txtSerieFacturaDirecta)) ewlabeltxtSerieFacturaDirecta.Text = Descripcion_Datatable_Personalizado(tcValorCandidato);
                    if (sender.Equals(txtserierectificativa)) ewlabeltxtserierectificativa.Text = Descripcion_Datatable_Personalizado(tcValorCandidato);
                }
            }
        }
        /// <summary>
        /// Attached to Click of the SII checkbox. Three checks run in turn while certification is
        /// active and the record is not loading. Under VeriFactu or Requerido, SII cannot be ticked
        /// before a baja is flagged. Under VeriFactu it also needs the baja send date, and with
        /// that date set, a baja date later than now is refused. Each failure unticks the box, so
        /// the checks after it find it unticked and skip.
        /// </summary>
        private void EwcheckboxEmpresaAcogidaSII_CheckedChanged(object sender, EventArgs e)
        {
            if (changingvalue) return;

            if (ConfigFactuCert._Activar == true)
            {
                if (ConfigFactuCert._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu) || ConfigFactuCert._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.Requerido))
                {
                    if (!frmempresa._ewMante._IsLoading)
                    {
                        if (((ewcheckbox)sender).Enabled == true)
                        {

                            if (((ewcheckbox)sender).Checked == true)
                            {
                                if (!ConfigFactuCert._BajaNV && !ConfigFactuCert._Baja)
                                {
                                    FUNCTIONS._MessageBox("Imposible activar la opción de Empresa acogida al SII." + Environment.NewLine + "Está activada la facturación certificada. " + Environment.NewLine + "Tiene que darse de baja en el sistema de certificación en Empresa/Add-ons/Facturación certificada previamente seleccionando como nuevo sistema: SII, para darse de alta en el SII.", "Empresa acogida al SII", MessageBoxButtons.OK, MessageBoxIcon.Information, null);

                                    ((ewcheckbox)sender).Checked = false;
                                }
                            }
                        }
                    }
                }
            }

            if (ConfigFactuCert._Activar == true)
            {
                if (ConfigFactuCert._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu))
                {
                    if (!frmempresa._ewMante._IsLoading)
                    {
                        if (((ewcheckbox)sender).Enabled == true)
                        {
                            if (((ewcheckbox)sender).Checked == true)
                            {
                                if (!ConfigFactuCert._Fec_Envio_Baja_Verifactu.HasValue)
                                {
                                    FUNCTIONS._MessageBox("Imposible activar la opción de Empresa acogida al SII." + Environment.NewLine + "Está activada la facturación certificada con sistema VERI*FACTU. " + Environment.NewLine + "Sólo podrá darse de alta en el SII al día siguiente de la fecha de baja en VERI*FACTU, siempre que se ha notificado la baja a la AEAT.", "Empresa acogida al SII", MessageBoxButtons.OK, MessageBoxIcon.Information, null);

                                    changingvalue = true;
                                    ((ewcheckbox)sender).Checked = false;
                                    changingvalue = false;
                                }
                            }
                        }
                    }
                }
            }

            if (ConfigFactuCert._Activar == true)
            {
                if (ConfigFactuCert._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu))
                {
                    if (!frmempresa._ewMante._IsLoading)
                    {
                        if (((ewcheckbox)sender).Enabled == true)
                        {
                            if (((ewcheckbox)sender).Checked == true)
                            {
                                // Here the box is found again by name and unticked, and the
                                // handler returns.
                                if (ConfigFactuCert._Fec_Envio_Baja_Verifactu.HasValue && ConfigFactuCert._Fec_Baja > DateTime.Now)
                                {
                                    FUNCTIONS._MessageBox("Imposible activar la fecha de alta del SII." + Environment.NewLine + "Está activada la facturación certificada con sistema VERI*FACTU hasta " + ConfigFactuCert._Fec_Baja.ToString("dd/MM/yyyy") + Environment.NewLine + "Sólo podrá darse de alta en el SII al día siguiente de la fecha de baja en VERI*FACTU.", "Empresa acogida al SII", MessageBoxButtons.OK, MessageBoxIcon.Information, null);

                                    changingvalue = true;
                                    ewcheckbox cbSII = (ewcheckbox)frmempresa.__FindControlRecursive("ewcheckboxEmpresaAcogidaSII");
                                    if (cbSII != null)
                                    {
                                        cbSII.Checked = false;
                                    }

                                    changingvalue = false;

                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reacts to changes of the SII alta date. The first block reverts a new date that is
        /// earlier than the certification baja date. The second block, for Requerido with the NV
        /// baja flagged, moves the date to now or to the day after the NV baja.
        /// </summary>
        private void EwdateFechaAltaSII_ValueChanged(object sender, EventArgs e)
        {
            if (changingvalue)
                return;

            // The two minimum values tested here are ignored, so neither of them runs the checks
            // below.
            if (Convert.ToDateTime(((ewdate)sender).Value) == DateTime.MinValue || Convert.ToDateTime(((ewdate)sender).Value) == new DateTime(1753, 1, 1))
            {
                return;
            }

            if (frmempresa._ewMante._IsLoading == false)
            {
                // Applies only when SII was on in the snapshot, the checkbox still agrees with it
                // and the date differs from the snapshot date.
                if (this._oValorActivarSII)
                {
                    ewcheckbox cbSII = (ewcheckbox)frmempresa.__FindControlRecursive("ewcheckboxEmpresaAcogidaSII");
                    if (cbSII != null && this._oValorActivarSII == cbSII.Checked)
                    {
                        if (_oValorFechaAltaSII != Convert.ToDateTime(((ewdate)sender).Value))
                        {
                            //Si hay un cambio en _FechaAltaSII
                            if (this.ConfigFactuCert._Activar && ((ewdate)sender).Enabled == true)
                            {
                                //Si se ha informado la baja del sistema de certificación.
                                if (ConfigFactuCert._BajaNV == true || ConfigFactuCert._Baja == true)
                                {
                                    var dFecha = Convert.ToDateTime(((ewdate)sender).Value);
                                    // VeriFactu uses _Fec_Baja and other systems use _Fec_Baja_NV.
                                    // A null _Fec_Baja_NV converts to DateTime.MinValue, which is
                                    // never later than the chosen date, so no revert happens in
                                    // that case.
                                    var dDateTimeVF = ConfigFactuCert._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu) ? Convert.ToDateTime(ConfigFactuCert._Fec_Baja) : Convert.ToDateTime(ConfigFactuCert._Fec_Baja_NV);
                                    // A baja date later than the chosen alta date puts the
                                    // previous value back on both the control found by name and
                                    // the sender. changingvalue is set around this so the reverts
                                    // are not checked again.
                                    if (dDateTimeVF > dFecha)
                                    {
                                        changingvalue = true;

                                        ewdate ewdateFechaAltaSII = (ewdate)frmempresa.__FindControlRecursive("ewdateFechaAltaSII");
                                        if (ewdateFechaAltaSII != null)
                                        {
                                            ewdateFechaAltaSII.Value = ((ewdate)sender)._OldValue;
                                        }

                                        ((ewdate)sender).Value = ((ewdate)sender)._OldValue;
                                        changingvalue = false;

                                        FUNCTIONS._MessageBox("Imposible cambiar la fecha de alta del SII." + Environment.NewLine + "La fecha de alta indicada es anterior a la fecha de baja del sistema de certificación" + Environment.NewLine + "Ha de indicar una fecha posterior a la fecha de baja del sistema de facturación.", "Empresa acogida al SII", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Requerido only: each time the date is changed with the NV baja flagged, it is
            // overwritten. If now is past the NV baja date, the date becomes now; otherwise it
            // becomes the day after that baja date. For example, a baja three days ahead gives an
            // alta date four days ahead.
            if (ConfigFactuCert._Activar == true)
            {
                if (ConfigFactuCert._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.Requerido))
                {
                    if (frmempresa._ewMante._IsLoading == false)
                    {
                        if (((ewdate)sender).Enabled == true)
                        {
                            if (ConfigFactuCert._BajaNV == true)
                            {
                                var lcfechavf = ((ewdate)sender).Value;
                                if (!string.IsNullOrWhiteSpace(lcfechavf.ToString()))
                                {
                                    changingvalue = true;

                                    if (DateTime.Now > ConfigFactuCert._Fec_Baja_NV)
                                    {
                                        ((ewdate)sender).Value = DateTime.Now;
                                    }
                                    else
                                    {
                                        ((ewdate)sender).Value = ConfigFactuCert._Fec_Baja_NV.Value.AddDays(1);
                                    }

                                    changingvalue = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// With certification active, ticket printing checks are forced on and "do not print ticket" off. The handlers are
        /// attached to Click, so they run on user clicks.
        /// </summary>
        private void ModificaEmpresaPaginaAddonsTpv(TabPage tabpage)
        {
            // The two ticket-printing checkboxes are forced on when certification is active and
            // get the handler that keeps them ticked.
            var chImpTicVal = (ewcheckbox)tabpage.__FindControlRecursive("chImpTicVal");
            if (chImpTicVal != null)
            {
                if (ConfigFactuCert._Activar) chImpTicVal.Checked = true;
                chImpTicVal.Click += EwcheckboxAdiFactVe_CheckedChanged;
            }

            var chImpTicEnt = (ewcheckbox)tabpage.__FindControlRecursive("chImpTicEnt");
            if (chImpTicEnt != null)
            {
                if (ConfigFactuCert._Activar) chImpTicEnt.Checked = true;
                chImpTicEnt.Click += EwcheckboxAdiFactVe_CheckedChanged;
            }

            var chNoImprimirTicketDefecto = (ewcheckbox)tabpage.__FindControlRecursive("chNoImprimirTicketDefecto");
            if (chNoImprimirTicketDefecto != null)
            {
                if (ConfigFactuCert._Activar) chNoImprimirTicketDefecto.Checked = false;
                chNoImprimirTicketDefecto.Click += ChNoImprimirTicketDefecto_CheckedChanged;
            }

            // The point-of-sale series box gets handlers that keep it to non-certified series, and
            // the final call loads that list when certification is active, or clears the custom
            // lists of the boxes found so far when it is not.
            txtSerieFact = (txtSerie)tabpage.__FindControlRecursive("txtSerieFact");
            if (txtSerieFact != null)
            {
                ewlabeltxtSerieFact = (ewlabel)txtSerieFact.__FindControlRecursive("ewlabel");
                txtSerieFact._Codigo_Cambiado_Before_Extended += TxtSerieFact__Codigo_Cambiado_Before_Extended;
                txtSerieFact._Browser_Click_Before += TxtSerieFact__Browser_Click_Before;
                txtSerieFact._Mante_Click_After += TxtSerieFact__Mante_Click_After;
            }

            Txtseries_RefreshSource(false);
        }

        /// <summary>
        /// Hooks the options grid so the "work with invoice series" option cannot be switched off
        /// while certification is active.
        /// </summary>
        private void ModificaEmpresaPaginaOpciones(TabPage tabpage)
        {
            ewgrid ewOpcionesGenerales = (ewgrid)tabpage.__FindControlRecursive("ewOpcionesGenerales");
            if (ewOpcionesGenerales != null)
            {
                ewOpcionesGenerales.CellValueChanged += this.EwOpcionesGenerales_CellValueChanged;
            }
        }

        /// <summary>
        /// Hooks the SII checkbox and the alta date. When the date control exists, the record's SII
        /// values are snapshotted before its handler is attached.
        /// </summary>
        private void ModificaEmpresaPaginaContablidadSII(TabPage tabpage)
        {
            var ewcheckboxEmpresaAcogidaSII = (ewcheckbox)tabpage.__FindControlRecursive("ewcheckboxEmpresaAcogidaSII");
            if (ewcheckboxEmpresaAcogidaSII != null)
            {
                ewcheckboxEmpresaAcogidaSII.Click += EwcheckboxEmpresaAcogidaSII_CheckedChanged;
            }

            var ewdateFechaAltaSII = (ewdate)tabpage.__FindControlRecursive("ewdateFechaAltaSII");
            if (ewdateFechaAltaSII != null)
            {
                _oValorFechaAltaSII = ManteEmpresa._SIIFechaAlta;
                _oValorActivarSII = ManteEmpresa._SII;

                ewdateFechaAltaSII.ValueChanged += EwdateFechaAltaSII_ValueChanged;
            }
        }
        /// <summary>
        /// With certification active, the installment counter panel is hidden and the ewlabel86
        /// label and spReparto spinner are shifted to x = 3 and x = 191. Their original positions
        /// are stored the first time and restored when certification is off. Nothing changes when
        /// the panel is not found.
        /// </summary>
        private void ModificaEmpresaPaginaContadoresVentas(TabPage tabpage)
        {
            var Ew_pnl_contadoresfactCuotas = (ewpanel)tabpage.__FindControlRecursive("ewPanelContadorFactCuotas");
            if (Ew_pnl_contadoresfactCuotas != null)
            {
                if (ConfigFactuCert._Activar == true)
                {
                    Ew_pnl_contadoresfactCuotas.Visible = false;
                }
                else
                {
                    Ew_pnl_contadoresfactCuotas.Visible = true;
                }

                var labelEwlabel86 = (ewlabel)tabpage.__FindControlRecursive("ewlabel86");
                if (labelEwlabel86 != null)
                {
                    if (ConfigFactuCert._Activar == true)
                    {
                        // Point.Empty doubles as "not stored yet", so the position is captured
                        // once and later activations reuse it.
                        if (ewlabel86location.IsEmpty)
                        {
                            ewlabel86location = labelEwlabel86.Location;
                        }

                        labelEwlabel86.Left = 3;
                    }
                    else if (!ewlabel86location.IsEmpty)
                    {
                        labelEwlabel86.Location = ewlabel86location;
                    }
                }

                ewnumericupdown spReparto = (ewnumericupdown)tabpage.__FindControlRecursive("spReparto");
                if (spReparto != null)
                {
                    if (ConfigFactuCert._Activar == true)
                    {
                        if (spRepartolocation.IsEmpty)
                        {
                            spRepartolocation = spReparto.Location;
                        }

                        spReparto.Left = 191;
                    }
                    else if (!ewlabel86location.IsEmpty)
                    {
                        spReparto.Location = spRepartolocation;
                    }
                }
            }
        }
        /// <summary>
        /// Binds the three series boxes of the sales-document page to the shared handlers, then
        /// loads the certified lists. A box that is not found stays null and gets no handlers.
        /// </summary>
        private void ModificarEmpresaPaginaDocumentosVentas(TabPage tabpage)
        {
            txtserie = (txtSerie)tabpage.__FindControlRecursive("txtSerie");
            if (txtserie != null)
            {
                ewlabeltxtserie = (ewlabel)txtserie.__FindControlRecursive("ewlabel");
                txtserie._Codigo_Cambiado_Before_Extended += this.Txtseries__Codigo_Cambiado_Before_Extended;
                txtserie._Browser_Click_Before += this.Txtseries__Browser_Click_Before;
                txtserie._Mante_Click_After += this.Txtseries__Mante_Click_After;
            }

            txtSerieFacturaDirecta = (txtSerie)tabpage.__FindControlRecursive("txtSerieFacturaDirecta");
            if (txtSerieFacturaDirecta != null)
            {
                ewlabeltxtSerieFacturaDirecta = (ewlabel)txtSerieFacturaDirecta.__FindControlRecursive("ewlabel");
                txtSerieFacturaDirecta._Codigo_Cambiado_Before_Extended += this.Txtseries__Codigo_Cambiado_Before_Extended;
                txtSerieFacturaDirecta._Browser_Click_Before += this.Txtseries__Browser_Click_Before;
                txtSerieFacturaDirecta._Mante_Click_After += this.Txtseries__Mante_Click_After;
            }

            txtserierectificativa = (txtSerie)tabpage.__FindControlRecursive("txtSerieRectificativa");
            if (txtserierectificativa != null)
            {
                ewlabeltxtserierectificativa = (ewlabel)txtserierectificativa.__FindControlRecursive("ewlabel");
                txtserierectificativa._Codigo_Cambiado_Before_Extended += this.Txtseries__Codigo_Cambiado_Before_Extended;
                txtserierectificativa._Browser_Click_Before += this.Txtseries__Browser_Click_Before;
                txtserierectificativa._Mante_Click_After += this.Txtseries__Mante_Click_After;
            }

            Txtseries_RefreshSource(true);
        }

        /// <summary>
        /// true loads the certified lists into the three sales-document boxes, with the rectifying
        /// box getting the rectifying certified list; false loads the non-certified list into the
        /// point-of-sale box. Only _Activar decides here, not _ActivarAFuturo. When it is off,
        /// every box found so far loses its custom list.
        /// </summary>
        private void Txtseries_RefreshSource(bool certifacdas)
        {
            if (ConfigFactuCert._Activar)
            {
                //Dependiendo de si la certif= true or false, se le asignan unos datatables a los txtSeries
                if (certifacdas)
                {
                    txtserie._Browser_Datatable_Personalizado = FACTUCERT._GetSeriesCertificadas();
                    txtSerieFacturaDirecta._Browser_Datatable_Personalizado = FACTUCERT._GetSeriesCertificadas();
                    txtserierectificativa._Browser_Datatable_Personalizado = FACTUCERT._GetSeriesRectifCertificadas();
                }
                else
                {
                    txtSerieFact._Browser_Datatable_Personalizado = FACTUCERT._GetSeriesNoCertificadas();
                }
            }
            else
            {
                if (txtSerieFact != null)
                {
                    txtSerieFact._Browser_Datatable_Personalizado = null;
                }
                if (txtserie != null)
                {
                    txtserie._Browser_Datatable_Personalizado = null;
                }
                if (txtSerieFacturaDirecta != null)
                {
                    txtSerieFacturaDirecta._Browser_Datatable_Personalizado = null;
                }
                if (txtserierectificativa != null)
                {
                    txtserierectificativa._Browser_Datatable_Personalizado = null;
                }
            }
        }
        /// <summary>
        /// The AdiFactVe box is forced on when certification is active and guarded against being
        /// cleared; the Contave box only gets its guard.
        /// </summary>
        private void ModificaEmpresaPaginaFacturacionVentas(TabPage tabpage)
        {
            var AdiFactVcbx = (ewcheckbox)tabpage.__FindControlRecursive("ewcheckboxAdiFactVe");
            if (AdiFactVcbx != null)
            {
                if (ConfigFactuCert._Activar) AdiFactVcbx.Checked = true;
                AdiFactVcbx.Click += this.EwcheckboxAdiFactVe_CheckedChanged;

            }

            var Contavcbx = (ewcheckbox)tabpage.__FindControlRecursive("ewcheckboxContave");
            if (Contavcbx != null)
            {
                Contavcbx.Click += this.EwcheckboxContave_CheckedChanged;
            }
        }
        /// <summary>
        /// The installment counter checkbox is hidden while certification is active and shown again
        /// when it is not.
        /// </summary>
        private void ModificaEmpresaPaginaFacturacionVentasCuotas(TabPage tabpage)
        {
            // No dejar que las cuotas utilicen el contador de las facturas
            // Ocultar checkbox de contador cuotas
            var ewChContadorCuotas = (ewcheckbox)tabpage.__FindControlRecursive("ewChContadorCuotas");
            if (ewChContadorCuotas != null)
            {
                ewChContadorCuotas.Visible = !ConfigFactuCert._Activar;
            }
        }

        /// <summary>
        /// Doubles single quotes so a code can sit inside a quoted DataTable.Select filter; for
        /// example, A'B becomes A''B, and null becomes an empty string.
        /// </summary>
        private static string EscaparFiltro(string valor)
        {
            return (valor ?? "").Replace("'", "''");
        }

        /// <summary>
        /// For the general and direct-invoice boxes, the code must be in the certified list. For
        /// the rectifying box, it must first be a rectifying series, stopping there with its own
        /// message, and then be in the rectifying certified list. An empty list skips its own check
        /// and leaves the earlier result.
        /// </summary>
        private bool ValidarCert(string codigo, object sender)
        {
            bool result = true;

            //Si el sender es la serie Rectificativa se comprueba que sea rectificativa y certificable.
            //Para txtserie y txtSerieFacturaDirecta se comprueba que sea certificable.

            if (!sender.Equals(txtserierectificativa))
            {
                DataTable lObjSeries;

                lObjSeries = FACTUCERT._GetSeriesCertificadas();

                if (lObjSeries.Rows.Count > 0)
                    result = lObjSeries.Select("codigo = '" + EscaparFiltro(codigo) + "'").Count() > 0;
                if (result == false)
                {
                    if (sender.Equals(ewlabeltxtSerieFacturaDirecta))
                    {
                        FUNCTIONS._MessageBox(" La serie indicada está marcada como serie para documentos no certificables/certificable por otro software. No puede indicar esta serie. Revise la serie en el mantenimientos de series de documentos.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                    }
                    else
                    {
                        FUNCTIONS._MessageBox("La serie indicada está marcada como serie para documentos no certificables/certificables por otro software. No puede indicar esta serie. Revise la serie en el mantenimiento de series de documentos.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                    }


                }
            }
            else
            {
                DataTable lObjSeries;

                lObjSeries = FUNCTIONS._ObtenerSeriesCodigoNombre(true);

                if (lObjSeries.Rows.Count > 0)
                    result = lObjSeries.Select("codigo = '" + EscaparFiltro(codigo) + "'").Count() > 0;
                if (result == false)
                {
                    FUNCTIONS._MessageBox("La serie indicada no está marcada como rectificativa para SII o modelos. Revise la serie en el mantenimiento de series de documentos.", "Serie no rectificativa",
                                MessageBoxButtons.OK, MessageBoxIcon.Stop, null);
                    return result;
                }

                lObjSeries = FACTUCERT._GetSeriesRectifCertificadas();

                if (lObjSeries.Rows.Count > 0)
                    result = lObjSeries.Select("codigo = '" + EscaparFiltro(codigo) + "'").Count() > 0;
                if (result == false)
                {
                    FUNCTIONS._MessageBox("La serie indicada está marcada como serie para documentos no certificables/certificables por otro software. No puede indicar esta serie. Revise la serie en el mantenimiento de series de documentos.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                }
            }

            return result;
        }
        /// <summary>
        /// An empty non-certified list accepts any code. A rejected code is also removed from the
        /// point-of-sale configuration and from the box, so the series is not kept.
        /// </summary>
        private bool ValidarNoCert(string codigo)
        {
            bool result = true;

            DataTable t = FACTUCERT._GetSeriesNoCertificadas();
            result = t.Rows.Count <= 0 ? true : t.Select("codigo = '" + EscaparFiltro(codigo) + "'").Count() > 0;
            if (result == false)
            {
                FUNCTIONS._MessageBox("La serie de facturación '" + codigo + "' indicada en la configuración del addon de TPV no está marcada como serie para documentos no certificables/certificable por otro software. No puede informar esta serie.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);

                ((Empresa)frmempresa._ewMante)._ConfigTPV._SerieFactura = string.Empty;
                txtSerieFact._Codigo = "";
            }
            return result;
        }
        /// <summary>
        /// Looks up the code in the certified list and returns its nombre column; returns an empty
        /// string when the list is empty or the code is not in it.
        /// </summary>
        private string Descripcion_Datatable_Personalizado(string codigo)
        {
            string result = "";

            DataTable t = FACTUCERT._GetSeriesCertificadas();
            if (t.Rows.Count > 0)
            {
                DataRow[] r = t.Select("codigo = '" + EscaparFiltro(codigo) + "'");
                if (r.Count() > 0)
                {
                    result = r[0]["nombre"].ToString();
                }
            }

            return result;
        }

        /// <summary>
        /// Only warns when the purchase-invoice number field is longer than 40 characters (for
        /// example 50). It returns true in every case, so it never blocks the save.
        /// </summary>
        private bool Revisar_Longitud_Campo_FacturaCompra()
        {
            if (Convert.ToInt16(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.CampoNumAlbaran)) > 40)
            {
                string message = "La longitud del campo de número de factura de compra es superior a 40 posiciones. La presentación de facturas recibidas de los modelos 140 y 240 permite como máximo un número de factura de 40 posiciones " + Environment.NewLine +
                    "Serie (20) + Número (20)." + Environment.NewLine +
                    "Reduzca la longitud del campo o asegúrese de no informar un número de factura de compra superior a 40 posiciones.";

                frmempresa._MessageBox(message, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }

            return true;
        }
        /// <summary>
        /// For Bizkaia, the 140/240 page must name a model, and model "140" also needs the IAE.
        /// Either gap shows an error and returns false.
        /// </summary>
        private bool Revisar_Modelo140240()
        {
            if (ConfigFactuCert._Territorio == (int)TerritoriosFactuCert.Vizcaya && string.IsNullOrWhiteSpace(ConfigFactuCert._ConfigFactuCertModelo._Modelo))
            {
                this.frmempresa._MessageBox("Tiene activa la facturación certificada en territorio Bizkaia y en la pestaña Modelo 140/240 no ha indicado qué modelo presenta (140 o 240).",
                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            if (ConfigFactuCert._Territorio == (int)TerritoriosFactuCert.Vizcaya && ConfigFactuCert._ConfigFactuCertModelo._Modelo == "140")
            {
                if (string.IsNullOrWhiteSpace(ConfigFactuCert._ConfigFactuCertModelo._IAE))
                {
                    this.frmempresa._MessageBox("Ha seleccionado la presentación del modelo 140 en el Addon de Facturación Certificada/Modelo140/240, tiene que informar el IAE para Bizkaia.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Rebinds the fiscal data page after _ValidacionesSave restores values on the record. The
        /// user control is looked up by "usercontrol" plus the page name, for example
        /// usercontroltabGeneralDepositoFiscal, and is rebound only if it implements ITabMante.
        /// Errors are logged through DB.Registrar_Error and not rethrown.
        /// </summary>
        private void UpdatePageDatosFiscales()
        {
            // Los controles se esconden en el tablControl pero el FormMante sigue siendo el mismo.
            try
            {

                TabPage lTaPageDatosFiscales = (TabPage)frmempresa.__FindControlRecursive("tabGeneralDepositoFiscal");
                if (lTaPageDatosFiscales != null)
                {
                    string controlName = "usercontrol" + lTaPageDatosFiscales.Name;
                    Control[] loCtrls = lTaPageDatosFiscales.Controls.Find(controlName, true);
                    if (loCtrls != null && loCtrls.Length > 0)
                    {
                        Control loControl = loCtrls[0];
                        if (loControl is ITabMante)
                        {
                            ((ITabMante)loControl)._Binding();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }
        #endregion
    }
}
