/*
 * A WinForms user control edits one device's data: serial number, manufacturer, model, the signing
 * certificate, and whether each company gets its own certificate. The constructor that takes an
 * extension object builds a ManteExtEmpresaDesarrolladora helper, binds the text boxes, combo and
 * checkbox to the extension's _N_Serie, _Fabricante, _Modelo, _Crtf_nom and _Certxemp, and then
 * hooks the event handlers; the parameterless constructor leaves the control unbound. A serial
 * number change, whether typed or fetched by the button, goes through validarCambioNSerie, which
 * asks for confirmation when certified documents already exist for the old serial. The serial
 * box's Tag holds the last accepted serial so that a refused change can be restored.
 * _BloquearControles switches editing on or off, and the certificates grid stays editable only
 * while the controls are unlocked and the checkbox is checked.
 */
using brinoria.functions;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using gardenix.factucert.Negocio.Mantes;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Visual.UserControls
{
    public class DatosEmpresaDesarrolladora : UserControl, brinoria.interficies.ITabMante
    {
        /// <summary>
        /// Source object for every data binding and for the _N_Serie and _Crtf_fac writes; while it
        /// is null, ConfiguracionInicial binds nothing.
        /// </summary>
        public brinoria.ewbase._ExtensionMante extensionMante = null;
        /// <summary>
        /// Created in ConfiguracionInicial only when extensionMante is set; the checkbox handler
        /// and _Binding dereference it, so they rely on that setup having run.
        /// </summary>
        protected ManteExtEmpresaDesarrolladora empresaDes = null;

        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanelGeneral;
        private brinoria.objetos.ewpanel ewpanelInformacionDispositivo;
        private brinoria.objetos.ewtextbox ewtextBoxModelo;
        private brinoria.objetos.ewtextbox ewtextBoxNombreFabricante;
        private brinoria.objetos.ewtextbox ewtextBoxNumeroSerie;
        private brinoria.objetos.ewlabel ewlabelModelo;
        private brinoria.objetos.ewlabel ewlabelNombreFabricante;
        private brinoria.objetos.ewlabel ewlabelNumeroSerie;
        private brinoria.objetos.UserControls.ewPanelTitulo ewpaneltituloInformacionDispositivo;
        private brinoria.objetos.ewbutton ewbuttonGetSerialNumber;
        private brinoria.objetos.ewtabcontrol ewtabcontrolDatosEmpresa;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageCertificado;
        private brinoria.objetos.ewpanel ewpanelCertificadoDispositivo;
        private brinoria.objetos.ewcomboCertificados ewcomboBoxCertificadoDispositivo;
        private brinoria.objetos.UserControls.ewPanelTitulo ewpaneltituloCertificadoDispositivo;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCertificadosEmpresa;
        private brinoria.objetos.ewcheckbox ewcheckboxCertificadoPorEmpresa;
        private brinoria.objetos.UserControls.Mantegrid mantegridCertificados;

        /// <summary>
        /// Passed to the helper's constructor, so it must be assigned before ConfiguracionInicial
        /// runs, as the two-argument constructor does.
        /// </summary>
        public brinoria.ewbase.ewMante _ewMante { get; set; }

        #region "Propiedades"

        private string _cNumeroSerie = "";
        /// <summary>
        /// These three values are copied into the matching text boxes during setup, before the
        /// bindings are attached; nothing in this class writes back to them.
        /// </summary>
        public string _NumeroSerie
        {
            get { return _cNumeroSerie; }
            set { _cNumeroSerie = value; }
        }

        private string _cNombreFabricante = "";
        public string _NombreFabricante
        {
            get { return _cNombreFabricante; }
            set { _cNombreFabricante = value; }
        }

        private string _cModelo = "";
        public string _Modelo
        {
            get { return _cModelo; }
            set { _cModelo = value; }
        }

        #endregion

        #region "Constructores"

        public DatosEmpresaDesarrolladora()
        {
            InitializeComponent();
            ConfiguracionInicial();
        }

        /// <summary>
        /// InitializeComponent comes first so the controls exist, and both fields are assigned
        /// before ConfiguracionInicial because that method returns early on a null extension and
        /// hands _ewMante to the helper.
        /// </summary>
        public DatosEmpresaDesarrolladora(brinoria.ewbase._ExtensionMante _extensionMante, brinoria.ewbase.ewMante toMante)
        {
            InitializeComponent();
            this.extensionMante = _extensionMante;
            _ewMante = toMante;
            ConfiguracionInicial();
        }
        
        #endregion

        #region "Metodos"

        private void ConfiguracionInicial()
        {
            // Without extensionMante, as when the designer builds the control, there is nothing to
            // bind.
            if (this.extensionMante == null) return;
            // Built before _Binding because _Binding ends by attaching the certificates grid to
            // this helper.
            empresaDes = new ManteExtEmpresaDesarrolladora(this.extensionMante._Mante, _ewMante);

            ConfiguracionSegunCertificado();

            ewtextBoxNumeroSerie.Text = _NumeroSerie;
            ewtextBoxNombreFabricante.Text = _NombreFabricante;
            ewtextBoxModelo.Text = _Modelo;
            // This handler is attached even in design mode; the handler checks DesignMode itself.
            ewcomboBoxCertificadoDispositivo.SelectedIndexChanged += EwcomboBoxCertificadoDispositivo_SelectedIndexChanged;
            _Binding();
            // The checkbox, Enter and Validating handlers are attached only outside design mode.
            if (!this.DesignMode)
            {
                SubscripcionEventos();
            }
        }

        private void SubscripcionEventos()
        {
            ewcheckboxCertificadoPorEmpresa.CheckedChanged += EwcheckboxCertificadoPorEmpresa_CheckedChanged;
            ewtextBoxNumeroSerie.Enter += ewtextBoxNumeroSerie_Enter;
            ewtextBoxNumeroSerie.Validating += ewtextBoxNumeroSerie_Validating;
        }

        /// <summary>
        /// Mirrors SubscripcionEventos and is called from Dispose.
        /// </summary>
        private void CancelarSubscripcionEventos()
        {
            ewcheckboxCertificadoPorEmpresa.CheckedChanged -= EwcheckboxCertificadoPorEmpresa_CheckedChanged;
            ewtextBoxNumeroSerie.Validating -= ewtextBoxNumeroSerie_Validating;
            ewtextBoxNumeroSerie.Enter -= ewtextBoxNumeroSerie_Enter;
        }

        private void ConfiguracionSegunCertificado()
        {
            switch (FACTUCERT._SistemasCertificacionInstalados)
            {
                case SistemasCertificacionInstalados.TicketBai:
                    break;

                case SistemasCertificacionInstalados.VeriFactu:
                    break;

                case SistemasCertificacionInstalados.TicketBaiYVerifactu:
                    break;
            }
        }

        /// <summary>
        /// Records the text as it stood on entry, which becomes the baseline for the Validating
        /// check.
        /// </summary>
        private void ewtextBoxNumeroSerie_Enter(object sender, EventArgs e)
        {
            ewtextBoxNumeroSerie.Tag = ewtextBoxNumeroSerie.Text;
        }

        /// <summary>
        /// If the baseline Tag is null or blank, there was no previous serial, so any value is
        /// accepted without a prompt and Tag is left alone. For example, with Tag "ABC", typed
        /// "XYZ", chaining on, 3 documents certified under ABC and the answer No, the text returns
        /// to "ABC" and e.Cancel keeps the focus in the box.
        /// </summary>
        private void ewtextBoxNumeroSerie_Validating(object sender, CancelEventArgs e)
        {
            brinoria.objetos.ewtextbox txtNumeroSerie = (brinoria.objetos.ewtextbox)sender;
            if (ewtextBoxNumeroSerie.Tag == null) return;

            if ((ewtextBoxNumeroSerie.Tag != null) && (!string.IsNullOrWhiteSpace(Convert.ToString(ewtextBoxNumeroSerie.Tag))))
            {
                if (!validarCambioNSerie(Convert.ToString(ewtextBoxNumeroSerie.Tag).Trim(), ewtextBoxNumeroSerie.Text.Trim(), false))
                {
                    ewtextBoxNumeroSerie.Text = Convert.ToString(ewtextBoxNumeroSerie.Tag);
                    e.Cancel = true;
                }
                // Refreshing the baseline means a second exit from the box compares against the
                // value accepted now, not the one held on entry.
                ewtextBoxNumeroSerie.Tag = ewtextBoxNumeroSerie.Text;
            }
        }

        private void EwcheckboxCertificadoPorEmpresa_CheckedChanged(object sender, EventArgs e)
        {
            // Enabled on the combo tracks the lock set by _BloquearControles, so the grid is
            // editable only when the controls are unlocked and the checkbox is checked.
            mantegridCertificados._ReadOnly = !ewcomboBoxCertificadoDispositivo.Enabled || !ewcheckboxCertificadoPorEmpresa.Checked;
            if (ewcheckboxCertificadoPorEmpresa.Checked)
                empresaDes._CertificadosPorEmpresa._LoadCertificados();
        }

        /// <summary>
        /// Copies the selected certificate's issuer name into _Crtf_fac, storing "" when the issuer
        /// is null; the cast throws if the extension is not a ManteExtEmpresaDesarrolladora.
        /// </summary>
        private void EwcomboBoxCertificadoDispositivo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;

            string certif = ewcomboBoxCertificadoDispositivo._NombreEmisor != null ? ewcomboBoxCertificadoDispositivo._NombreEmisor : "";

            ((ManteExtEmpresaDesarrolladora)extensionMante)._Crtf_fac = certif;
        }

        /// <summary>
        /// Checks run in this order: empty, then longer than 30, then the "default string" text.
        /// Each failure shows a warning, focuses the box and returns without touching _N_Serie or
        /// Tag. A fetched value that passes replaces a non-blank current serial only after
        /// validarCambioNSerie allows it.
        /// </summary>
        private void ewbuttonGetSerialNumber_Click(object sender, EventArgs e)
        {
            string numeroSerieActual = ewtextBoxNumeroSerie.Text.Trim();
            string numeroSerieObtenido = FUNCTIONS._GetTerminalSerialNumber().Trim();

            if (string.IsNullOrWhiteSpace(numeroSerieObtenido))
            {
                FUNCTIONS._MessageBox(@"No ha sido posible obtener el número de serie del terminal." + Environment.NewLine + Environment.NewLine + @"Puede introducirlo manualmente.", @"Número de serie del terminal",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, null);

                ewtextBoxNumeroSerie.Focus();
                return;
            }

            // For example, a 35-character result shows only its first 30 characters in the box,
            // left for the user to edit.
            if (numeroSerieObtenido.Trim().Length > 30)
            {
                FUNCTIONS._MessageBox(@"El nº de serie obtenido '" + numeroSerieObtenido.Trim() + @"' ocupa más de 30 posiciones (" + numeroSerieObtenido.Trim().Length + @"), siendo 30 el número máximo de posiciones permitido." + Environment.NewLine + Environment.NewLine + "Deberá especificar a continuación el nº de serie manualmente teniendo en cuenta que el máximo nº de posiciones permitidas es 30.", "Número de serie del terminal",
                MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
                ewtextBoxNumeroSerie.Text = numeroSerieObtenido.Trim().Substring(0, 30);
                ewtextBoxNumeroSerie.Focus();
                return;
            }

            // The match ignores letter case because the fetched value is lowered first; on a match
            // the box is cleared.
            if (numeroSerieObtenido.ToLower().IndexOf("default string") >= 0)
            {
                FUNCTIONS._MessageBox(@"El nº de serie obtenido '" + numeroSerieObtenido.Trim() + @"' no es correcto." + Environment.NewLine + Environment.NewLine + "Deberá especificar a continuación el nº de serie manualmente teniendo en cuenta que el máximo nº de posiciones permitidas es 30.", "Número de serie del terminal",
              MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
                ewtextBoxNumeroSerie.Text = "";
                ewtextBoxNumeroSerie.Focus();
                return;
            }
            // Starts true, so a blank current serial takes the fetched one with no prompt.
            bool enviar = true;
            if (!string.IsNullOrWhiteSpace(numeroSerieActual))
            {
                enviar = validarCambioNSerie(numeroSerieActual, numeroSerieObtenido, true);
            }
            if (enviar)
            {
                // Text, Tag and _N_Serie are set together, so the next Validating uses the new
                // baseline and the extension already holds the value.
                ewtextBoxNumeroSerie.Text = numeroSerieObtenido;
                ewtextBoxNumeroSerie.Tag = numeroSerieObtenido;
                ((ManteExtEmpresaDesarrolladora)extensionMante)._N_Serie = numeroSerieObtenido;
            }
            else
            {
                // On refusal, both the text and the baseline go back to the serial held before the
                // click.
                ewtextBoxNumeroSerie.Text = numeroSerieActual;
                ewtextBoxNumeroSerie.Tag = numeroSerieActual;
            }
        }

        /// <summary>
        /// Returns false only when the user answers No. The prompt appears only if _Enc_Disp is on,
        /// the old serial is non-blank, the trimmed values differ and the count of certified
        /// documents under the old serial is above zero. Single quotes are doubled for the filter
        /// text, so O'B becomes n_serie='O''B'.
        /// </summary>
        private bool validarCambioNSerie(string tcAntNumeroSerie, string tcNewNumeroSerie, bool tlDesdeBoton)
        {
            bool llDevolver = true;
            if (FACTUCERT._FactuCertConfig._Enc_Disp && !string.IsNullOrWhiteSpace(tcAntNumeroSerie) && tcAntNumeroSerie.Trim() != tcNewNumeroSerie.Trim())
            {
                int liCountFacturas = FACTUCERT._GetFacturasCertificadas(false, true, "", "", "n_serie='" + tcAntNumeroSerie.Replace("'", "''") + "'");
                if (liCountFacturas > 0)
                {
                    // Tag is captured before the dialog and restored after it, null included, so
                    // it ends the call with the value it had on entry.
                    string lcAntNumeroSerie = "";
                    bool llSetDependienteNull = false;
                    if (ewtextBoxNumeroSerie.Tag != null)
                    {
                        lcAntNumeroSerie = Convert.ToString(ewtextBoxNumeroSerie.Tag);
                    }
                    else
                    {
                        llSetDependienteNull = true;
                    }

                    DialogResult loDialogresult = FUNCTIONS._MessageBox(@"Existen " + liCountFacturas.ToString().Trim() + " documentos certificados desde el terminal con el número de serie de dispositivo: " + tcAntNumeroSerie + "." + Environment.NewLine + Environment.NewLine +
                        "Si lo cambia, se reiniciará el encadenamiento para este dispositivo." + Environment.NewLine + Environment.NewLine +
                        "¿Desea cambiarlo?",
                          "Encadenamiento",
                          MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, null);

                    if (!llSetDependienteNull)
                    {
                        ewtextBoxNumeroSerie.Tag = lcAntNumeroSerie;
                    }
                    else
                    {
                        ewtextBoxNumeroSerie.Tag = null;
                    }
                    // Clears any selection, then sends a Tab keystroke to move the focus past the
                    // box.
                    ewtextBoxNumeroSerie.SelectionStart = 0;
                    ewtextBoxNumeroSerie.SelectionLength = 0;
                    SendKeys.Send("{TAB}");
                    if (loDialogresult == DialogResult.No)
                        return false;
                }
            }
            return llDevolver;
        }

        /// <summary>
        /// Public and repeatable: on later calls each existing binding just re-reads its source,
        /// while the first call adds the bindings. The combo's bindings are cleared and re-added
        /// every time. A record with a blank _Codigo shows no certificate, and the grid is attached
        /// to the helper only once.
        /// </summary>
        public void _Binding()
        {
            if (ewtextBoxNumeroSerie.DataBindings["Text"] != null)
            {
                ewtextBoxNumeroSerie.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextBoxNumeroSerie.DataBindings.Add("Text", this.extensionMante, "_N_Serie", true);
            }

            // Sets the baseline to the loaded serial so the first Validating compares against the
            // stored value.
            ewtextBoxNumeroSerie.Tag = ewtextBoxNumeroSerie.Text;
            
            if (ewtextBoxNombreFabricante.DataBindings["Text"] != null)
            {
                ewtextBoxNombreFabricante.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextBoxNombreFabricante.DataBindings.Add("Text", this.extensionMante, "_Fabricante", true);
            }

            if (ewtextBoxModelo.DataBindings["Text"] != null)
            {
                ewtextBoxModelo.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextBoxModelo.DataBindings.Add("Text", this.extensionMante, "_Modelo", true);
            }

            ewcomboBoxCertificadoDispositivo.DataBindings.Clear();
            ewcomboBoxCertificadoDispositivo.DataBindings.Add("SelectedValue", this.extensionMante, "_Crtf_nom", true);
            if (string.IsNullOrWhiteSpace(((ManteExtEmpresaDesarrolladora)extensionMante)._Codigo))
            {
                ewcomboBoxCertificadoDispositivo.SelectedItem = null;
            }

            if (ewcheckboxCertificadoPorEmpresa.DataBindings["Checked"] != null)
            {
                ewcheckboxCertificadoPorEmpresa.DataBindings[0].ReadValue();
            }
            else
            {
                ewcheckboxCertificadoPorEmpresa.DataBindings.Add("Checked", this.extensionMante, "_Certxemp", true);
            }

            if (empresaDes._CertificadosPorEmpresa._Grid == null)
                empresaDes._CertificadosPorEmpresa._Grid = mantegridCertificados;
        }

        /// <summary>
        /// Text boxes turn read-only while the combo, button and checkbox are disabled; the grid is
        /// read-only if locked or if the checkbox is unchecked.
        /// </summary>
        public void _BloquearControles(bool tlReadOnly)
        {
            ewtextBoxNumeroSerie.ReadOnly = tlReadOnly;
            ewtextBoxNombreFabricante.ReadOnly = tlReadOnly;
            ewtextBoxModelo.ReadOnly = tlReadOnly;

            ewcomboBoxCertificadoDispositivo.Enabled = !tlReadOnly;
            ewbuttonGetSerialNumber.Enabled = !tlReadOnly;

            ewcheckboxCertificadoPorEmpresa.Enabled = !tlReadOnly;
            mantegridCertificados._ReadOnly = tlReadOnly || !ewcheckboxCertificadoPorEmpresa.Checked;
        }

        #endregion

        /// <summary>
        /// Handlers are removed only when disposing is true, before the designer components are
        /// released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CancelarSubscripcionEventos();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region "Diseñador"

        /// <summary>
        /// Lays out two tabs, General for the device fields and Certificado for the certificate
        /// combo, checkbox and grid; the button's Click handler is wired here rather than in
        /// SubscripcionEventos.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewFlowLayoutPanelGeneral = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelInformacionDispositivo = new brinoria.objetos.ewpanel();
            this.ewbuttonGetSerialNumber = new brinoria.objetos.ewbutton();
            this.ewtextBoxModelo = new brinoria.objetos.ewtextbox();
            this.ewtextBoxNombreFabricante = new brinoria.objetos.ewtextbox();
            this.ewtextBoxNumeroSerie = new brinoria.objetos.ewtextbox();
            this.ewlabelModelo = new brinoria.objetos.ewlabel();
            this.ewlabelNombreFabricante = new brinoria.objetos.ewlabel();
            this.ewlabelNumeroSerie = new brinoria.objetos.ewlabel();
            this.ewpaneltituloInformacionDispositivo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtabcontrolDatosEmpresa = new brinoria.objetos.ewtabcontrol();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.tabPageCertificado = new System.Windows.Forms.TabPage();
            this.ewcheckboxCertificadoPorEmpresa = new brinoria.objetos.ewcheckbox();
            this.mantegridCertificados = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTituloCertificadosEmpresa = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCertificadoDispositivo = new brinoria.objetos.ewpanel();
            this.ewcomboBoxCertificadoDispositivo = new brinoria.objetos.ewcomboCertificados();
            this.ewpaneltituloCertificadoDispositivo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanelGeneral.SuspendLayout();
            this.ewpanelInformacionDispositivo.SuspendLayout();
            this.ewpaneltituloInformacionDispositivo.SuspendLayout();
            this.ewtabcontrolDatosEmpresa.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageCertificado.SuspendLayout();
            this.ewPanelTituloCertificadosEmpresa.SuspendLayout();
            this.ewpanelCertificadoDispositivo.SuspendLayout();
            this.ewpaneltituloCertificadoDispositivo.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowLayoutPanelGeneral
            // 
            this.ewFlowLayoutPanelGeneral.Controls.Add(this.ewpanelInformacionDispositivo);
            this.ewFlowLayoutPanelGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanelGeneral.Name = "ewFlowLayoutPanelGeneral";
            this.ewFlowLayoutPanelGeneral.Size = new System.Drawing.Size(673, 417);
            this.ewFlowLayoutPanelGeneral.TabIndex = 1;
            // 
            // ewpanelInformacionDispositivo
            // 
            this.ewpanelInformacionDispositivo.Controls.Add(this.ewbuttonGetSerialNumber);
            this.ewpanelInformacionDispositivo.Controls.Add(this.ewtextBoxModelo);
            this.ewpanelInformacionDispositivo.Controls.Add(this.ewtextBoxNombreFabricante);
            this.ewpanelInformacionDispositivo.Controls.Add(this.ewtextBoxNumeroSerie);
            this.ewpanelInformacionDispositivo.Controls.Add(this.ewlabelModelo);
            this.ewpanelInformacionDispositivo.Controls.Add(this.ewlabelNombreFabricante);
            this.ewpanelInformacionDispositivo.Controls.Add(this.ewlabelNumeroSerie);
            this.ewpanelInformacionDispositivo.Controls.Add(this.ewpaneltituloInformacionDispositivo);
            this.ewpanelInformacionDispositivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelInformacionDispositivo.Location = new System.Drawing.Point(0, 0);
            this.ewpanelInformacionDispositivo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelInformacionDispositivo.Name = "ewpanelInformacionDispositivo";
            this.ewpanelInformacionDispositivo.Size = new System.Drawing.Size(662, 152);
            this.ewpanelInformacionDispositivo.TabIndex = 0;
            // 
            // ewbuttonGetSerialNumber
            // 
            this.ewbuttonGetSerialNumber._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewbuttonGetSerialNumber._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbuttonGetSerialNumber._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbuttonGetSerialNumber._Tooltip = "Obtiene el número de serie del terminal";
            this.ewbuttonGetSerialNumber.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonGetSerialNumber.Location = new System.Drawing.Point(542, 36);
            this.ewbuttonGetSerialNumber.Name = "ewbuttonGetSerialNumber";
            this.ewbuttonGetSerialNumber.Size = new System.Drawing.Size(113, 24);
            this.ewbuttonGetSerialNumber.TabIndex = 3;
            this.ewbuttonGetSerialNumber.TabStop = false;
            this.ewbuttonGetSerialNumber.Text = "&Obtener número";
            this.ewbuttonGetSerialNumber.UseVisualStyleBackColor = true;
            this.ewbuttonGetSerialNumber.Click += new System.EventHandler(this.ewbuttonGetSerialNumber_Click);
            // 
            // ewtextBoxModelo
            // 
            this.ewtextBoxModelo._CanChangeStyle = false;
            this.ewtextBoxModelo._DescripcionError = "";
            this.ewtextBoxModelo._DescripcionOpcional = null;
            this.ewtextBoxModelo._EditMode = false;
            this.ewtextBoxModelo._ErrorValidation = false;
            this.ewtextBoxModelo._EsOpcionalConfigUser = false;
            this.ewtextBoxModelo._NoMostrarTecladoTactil = false;
            this.ewtextBoxModelo._PasswordChar = '\0';
            this.ewtextBoxModelo._PermitirConfigUser = true;
            this.ewtextBoxModelo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextBoxModelo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextBoxModelo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtextBoxModelo._SoloNumeros = false;
            this.ewtextBoxModelo._Tactil_Teclat_Numeric = false;
            this.ewtextBoxModelo._Tooltip = "";
            this.ewtextBoxModelo._UsuarioPermiteConfigUser = false;
            this.ewtextBoxModelo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextBoxModelo.Location = new System.Drawing.Point(245, 96);
            this.ewtextBoxModelo.Name = "ewtextBoxModelo";
            this.ewtextBoxModelo.Size = new System.Drawing.Size(409, 24);
            this.ewtextBoxModelo.TabIndex = 7;
            // 
            // ewtextBoxNombreFabricante
            // 
            this.ewtextBoxNombreFabricante._CanChangeStyle = false;
            this.ewtextBoxNombreFabricante._DescripcionError = "";
            this.ewtextBoxNombreFabricante._DescripcionOpcional = null;
            this.ewtextBoxNombreFabricante._EditMode = false;
            this.ewtextBoxNombreFabricante._ErrorValidation = false;
            this.ewtextBoxNombreFabricante._EsOpcionalConfigUser = false;
            this.ewtextBoxNombreFabricante._NoMostrarTecladoTactil = false;
            this.ewtextBoxNombreFabricante._PasswordChar = '\0';
            this.ewtextBoxNombreFabricante._PermitirConfigUser = true;
            this.ewtextBoxNombreFabricante._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextBoxNombreFabricante._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextBoxNombreFabricante._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtextBoxNombreFabricante._SoloNumeros = false;
            this.ewtextBoxNombreFabricante._Tactil_Teclat_Numeric = false;
            this.ewtextBoxNombreFabricante._Tooltip = "";
            this.ewtextBoxNombreFabricante._UsuarioPermiteConfigUser = false;
            this.ewtextBoxNombreFabricante.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextBoxNombreFabricante.Location = new System.Drawing.Point(245, 66);
            this.ewtextBoxNombreFabricante.Name = "ewtextBoxNombreFabricante";
            this.ewtextBoxNombreFabricante.Size = new System.Drawing.Size(409, 24);
            this.ewtextBoxNombreFabricante.TabIndex = 5;
            // 
            // ewtextBoxNumeroSerie
            // 
            this.ewtextBoxNumeroSerie._CanChangeStyle = false;
            this.ewtextBoxNumeroSerie._DescripcionError = "";
            this.ewtextBoxNumeroSerie._DescripcionOpcional = null;
            this.ewtextBoxNumeroSerie._EditMode = false;
            this.ewtextBoxNumeroSerie._ErrorValidation = false;
            this.ewtextBoxNumeroSerie._EsOpcionalConfigUser = false;
            this.ewtextBoxNumeroSerie._NoMostrarTecladoTactil = false;
            this.ewtextBoxNumeroSerie._PasswordChar = '\0';
            this.ewtextBoxNumeroSerie._PermitirConfigUser = true;
            this.ewtextBoxNumeroSerie._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextBoxNumeroSerie._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextBoxNumeroSerie._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtextBoxNumeroSerie._SoloNumeros = false;
            this.ewtextBoxNumeroSerie._Tactil_Teclat_Numeric = false;
            this.ewtextBoxNumeroSerie._Tooltip = "";
            this.ewtextBoxNumeroSerie._UsuarioPermiteConfigUser = false;
            this.ewtextBoxNumeroSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextBoxNumeroSerie.Location = new System.Drawing.Point(245, 36);
            this.ewtextBoxNumeroSerie.Name = "ewtextBoxNumeroSerie";
            this.ewtextBoxNumeroSerie.Size = new System.Drawing.Size(294, 24);
            this.ewtextBoxNumeroSerie.TabIndex = 2;
            // 
            // ewlabelModelo
            // 
            this.ewlabelModelo._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelModelo.AutoSize = true;
            this.ewlabelModelo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelModelo.Location = new System.Drawing.Point(8, 100);
            this.ewlabelModelo.Name = "ewlabelModelo";
            this.ewlabelModelo.Size = new System.Drawing.Size(57, 17);
            this.ewlabelModelo.TabIndex = 6;
            this.ewlabelModelo.Text = "Modelo:";
            // 
            // ewlabelNombreFabricante
            // 
            this.ewlabelNombreFabricante._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelNombreFabricante.AutoSize = true;
            this.ewlabelNombreFabricante.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNombreFabricante.Location = new System.Drawing.Point(8, 70);
            this.ewlabelNombreFabricante.Name = "ewlabelNombreFabricante";
            this.ewlabelNombreFabricante.Size = new System.Drawing.Size(122, 17);
            this.ewlabelNombreFabricante.TabIndex = 4;
            this.ewlabelNombreFabricante.Text = "Nombre fabricante:";
            // 
            // ewlabelNumeroSerie
            // 
            this.ewlabelNumeroSerie._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelNumeroSerie.AutoSize = true;
            this.ewlabelNumeroSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNumeroSerie.Location = new System.Drawing.Point(8, 40);
            this.ewlabelNumeroSerie.Name = "ewlabelNumeroSerie";
            this.ewlabelNumeroSerie.Size = new System.Drawing.Size(110, 17);
            this.ewlabelNumeroSerie.TabIndex = 1;
            this.ewlabelNumeroSerie.Text = "Número de serie:";
            // 
            // ewpaneltituloInformacionDispositivo
            // 
            this.ewpaneltituloInformacionDispositivo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewpaneltituloInformacionDispositivo._Panel.Name = "_Panel";
            this.ewpaneltituloInformacionDispositivo._Panel.Size = new System.Drawing.Size(200, 626);
            this.ewpaneltituloInformacionDispositivo._Panel.TabIndex = 1;
            this.ewpaneltituloInformacionDispositivo._Titulo = "Información del dispositivo";
            this.ewpaneltituloInformacionDispositivo.AllowDrop = true;
            this.ewpaneltituloInformacionDispositivo.BackColor = System.Drawing.SystemColors.Control;
            this.ewpaneltituloInformacionDispositivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpaneltituloInformacionDispositivo.Location = new System.Drawing.Point(1, 3);
            this.ewpaneltituloInformacionDispositivo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpaneltituloInformacionDispositivo.Name = "ewpaneltituloInformacionDispositivo";
            this.ewpaneltituloInformacionDispositivo.Size = new System.Drawing.Size(662, 20);
            this.ewpaneltituloInformacionDispositivo.TabIndex = 0;
            // 
            // ewtabcontrolDatosEmpresa
            // 
            this.ewtabcontrolDatosEmpresa._NavegacionTeclasEspeciales = false;
            ((brinoria.objetos.ewbuttonEstilosBase)(this.ewtabcontrolDatosEmpresa._PropiedadesDeEstilos))._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ((brinoria.objetos.ewbuttonEstilosBase)(this.ewtabcontrolDatosEmpresa._PropiedadesDeEstilos))._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtabcontrolDatosEmpresa.Controls.Add(this.tabPageGeneral);
            this.ewtabcontrolDatosEmpresa.Controls.Add(this.tabPageCertificado);
            this.ewtabcontrolDatosEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrolDatosEmpresa.Location = new System.Drawing.Point(3, 3);
            this.ewtabcontrolDatosEmpresa.Name = "ewtabcontrolDatosEmpresa";
            this.ewtabcontrolDatosEmpresa.SelectedIndex = 0;
            this.ewtabcontrolDatosEmpresa.Size = new System.Drawing.Size(673, 438);
            this.ewtabcontrolDatosEmpresa.TabIndex = 2;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageGeneral.Controls.Add(this.ewFlowLayoutPanelGeneral);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 25);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(665, 409);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            // 
            // tabPageCertificado
            // 
            this.tabPageCertificado.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageCertificado.Controls.Add(this.ewcheckboxCertificadoPorEmpresa);
            this.tabPageCertificado.Controls.Add(this.mantegridCertificados);
            this.tabPageCertificado.Controls.Add(this.ewPanelTituloCertificadosEmpresa);
            this.tabPageCertificado.Controls.Add(this.ewpanelCertificadoDispositivo);
            this.tabPageCertificado.Location = new System.Drawing.Point(4, 25);
            this.tabPageCertificado.Name = "tabPageCertificado";
            this.tabPageCertificado.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCertificado.Size = new System.Drawing.Size(665, 409);
            this.tabPageCertificado.TabIndex = 1;
            this.tabPageCertificado.Text = "Certificado";
            // 
            // ewcheckboxCertificadoPorEmpresa
            // 
            this.ewcheckboxCertificadoPorEmpresa._DescripcionError = "";
            this.ewcheckboxCertificadoPorEmpresa._DescripcionOpcional = null;
            this.ewcheckboxCertificadoPorEmpresa._EditMode = false;
            this.ewcheckboxCertificadoPorEmpresa._EsOpcionalConfigUser = false;
            this.ewcheckboxCertificadoPorEmpresa._GuardarEnSettings = false;
            this.ewcheckboxCertificadoPorEmpresa._OpcionConfiguracion = "";
            this.ewcheckboxCertificadoPorEmpresa._PermitirConfigUser = true;
            this.ewcheckboxCertificadoPorEmpresa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewcheckboxCertificadoPorEmpresa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewcheckboxCertificadoPorEmpresa._UsuarioPermiteConfigUser = false;
            this.ewcheckboxCertificadoPorEmpresa.AutoSize = true;
            this.ewcheckboxCertificadoPorEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxCertificadoPorEmpresa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcheckboxCertificadoPorEmpresa.Location = new System.Drawing.Point(12, 106);
            this.ewcheckboxCertificadoPorEmpresa.Name = "ewcheckboxCertificadoPorEmpresa";
            this.ewcheckboxCertificadoPorEmpresa.Size = new System.Drawing.Size(268, 21);
            this.ewcheckboxCertificadoPorEmpresa.TabIndex = 9;
            this.ewcheckboxCertificadoPorEmpresa.Text = "Certificado diferente para cada empresa ";
            this.ewcheckboxCertificadoPorEmpresa.UseVisualStyleBackColor = true;
            // 
            // mantegridCertificados
            // 
            this.mantegridCertificados._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridCertificados._Anadir_Text = "Añadir";
            this.mantegridCertificados._Anadir_Tooltip = "";
            this.mantegridCertificados._Anadir_Visible = false;
            this.mantegridCertificados._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridCertificados._Borrar_Text = "Borrar";
            this.mantegridCertificados._Borrar_Tooltip = "";
            this.mantegridCertificados._Borrar_Visible = false;
            this.mantegridCertificados._CurrentCel = null;
            this.mantegridCertificados._Insertar_Text = "Insertar";
            this.mantegridCertificados._Insertar_Tooltip = "";
            this.mantegridCertificados._InsertarConIntro = true;
            this.mantegridCertificados._ManteTRel = null;
            this.mantegridCertificados._MostrarBrowMante = false;
            this.mantegridCertificados._PrintTitle = null;
            this.mantegridCertificados._ReadOnly = false;
            this.mantegridCertificados._RecuadroVisible = false;
            this.mantegridCertificados._Tactil = false;
            this.mantegridCertificados._Texto_Borrar_Registro = "";
            this.mantegridCertificados.Location = new System.Drawing.Point(6, 100);
            this.mantegridCertificados.Name = "mantegridCertificados";
            this.mantegridCertificados.Size = new System.Drawing.Size(653, 295);
            this.mantegridCertificados.TabIndex = 10;
            // 
            // ewPanelTituloCertificadosEmpresa
            // 
            this.ewPanelTituloCertificadosEmpresa._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCertificadosEmpresa._Panel.Name = "_Panel";
            this.ewPanelTituloCertificadosEmpresa._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloCertificadosEmpresa._Panel.TabIndex = 1;
            this.ewPanelTituloCertificadosEmpresa._Titulo = "Certificados por empresa";
            this.ewPanelTituloCertificadosEmpresa.AllowDrop = true;
            this.ewPanelTituloCertificadosEmpresa.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCertificadosEmpresa.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCertificadosEmpresa.Location = new System.Drawing.Point(0, 74);
            this.ewPanelTituloCertificadosEmpresa.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCertificadosEmpresa.Name = "ewPanelTituloCertificadosEmpresa";
            this.ewPanelTituloCertificadosEmpresa.Size = new System.Drawing.Size(665, 21);
            this.ewPanelTituloCertificadosEmpresa.TabIndex = 5;
            // 
            // ewpanelCertificadoDispositivo
            // 
            this.ewpanelCertificadoDispositivo.Controls.Add(this.ewcomboBoxCertificadoDispositivo);
            this.ewpanelCertificadoDispositivo.Controls.Add(this.ewpaneltituloCertificadoDispositivo);
            this.ewpanelCertificadoDispositivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCertificadoDispositivo.Location = new System.Drawing.Point(0, 0);
            this.ewpanelCertificadoDispositivo.Name = "ewpanelCertificadoDispositivo";
            this.ewpanelCertificadoDispositivo.Size = new System.Drawing.Size(665, 72);
            this.ewpanelCertificadoDispositivo.TabIndex = 2;
            // 
            // ewcomboBoxCertificadoDispositivo
            // 
            this.ewcomboBoxCertificadoDispositivo._DescripcionError = "";
            this.ewcomboBoxCertificadoDispositivo._DescripcionOpcional = null;
            this.ewcomboBoxCertificadoDispositivo._EditMode = false;
            this.ewcomboBoxCertificadoDispositivo._ErrorValidation = false;
            this.ewcomboBoxCertificadoDispositivo._EsOpcionalConfigUser = false;
            this.ewcomboBoxCertificadoDispositivo._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewcomboBoxCertificadoDispositivo._PermitirConfigUser = true;
            this.ewcomboBoxCertificadoDispositivo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboBoxCertificadoDispositivo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboBoxCertificadoDispositivo._UsuarioPermiteConfigUser = false;
            this.ewcomboBoxCertificadoDispositivo.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboBoxCertificadoDispositivo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboBoxCertificadoDispositivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboBoxCertificadoDispositivo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboBoxCertificadoDispositivo.FormattingEnabled = true;
            this.ewcomboBoxCertificadoDispositivo.ItemHeight = 16;
            this.ewcomboBoxCertificadoDispositivo.Location = new System.Drawing.Point(12, 35);
            this.ewcomboBoxCertificadoDispositivo.Name = "ewcomboBoxCertificadoDispositivo";
            this.ewcomboBoxCertificadoDispositivo.Size = new System.Drawing.Size(644, 24);
            this.ewcomboBoxCertificadoDispositivo.TabIndex = 30;
            // 
            // ewpaneltituloCertificadoDispositivo
            // 
            this.ewpaneltituloCertificadoDispositivo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewpaneltituloCertificadoDispositivo._Panel.Name = "_Panel";
            this.ewpaneltituloCertificadoDispositivo._Panel.Size = new System.Drawing.Size(200, 665);
            this.ewpaneltituloCertificadoDispositivo._Panel.TabIndex = 1;
            this.ewpaneltituloCertificadoDispositivo._Titulo = "Certificado del dispositivo para firma";
            this.ewpaneltituloCertificadoDispositivo.AllowDrop = true;
            this.ewpaneltituloCertificadoDispositivo.BackColor = System.Drawing.SystemColors.Control;
            this.ewpaneltituloCertificadoDispositivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpaneltituloCertificadoDispositivo.Location = new System.Drawing.Point(1, 3);
            this.ewpaneltituloCertificadoDispositivo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpaneltituloCertificadoDispositivo.Name = "ewpaneltituloCertificadoDispositivo";
            this.ewpaneltituloCertificadoDispositivo.Size = new System.Drawing.Size(662, 20);
            this.ewpaneltituloCertificadoDispositivo.TabIndex = 0;
            // 
            // DatosEmpresaDesarrolladora
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtabcontrolDatosEmpresa);
            this.Name = "DatosEmpresaDesarrolladora";
            this.Size = new System.Drawing.Size(699, 441);
            this.ewFlowLayoutPanelGeneral.ResumeLayout(false);
            this.ewpanelInformacionDispositivo.ResumeLayout(false);
            this.ewpanelInformacionDispositivo.PerformLayout();
            this.ewpaneltituloInformacionDispositivo.ResumeLayout(false);
            this.ewtabcontrolDatosEmpresa.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageCertificado.ResumeLayout(false);
            this.tabPageCertificado.PerformLayout();
            this.ewPanelTituloCertificadosEmpresa.ResumeLayout(false);
            this.ewpanelCertificadoDispositivo.ResumeLayout(false);
            this.ewpaneltituloCertificadoDispositivo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
