/*
 * A WinForms tab control (it implements ITabMante) that edits a device's serial number,
 * manufacturer and model, shows the developer company's identification and software versions, and
 * picks the device certificate. The main constructor stores the extension and the ewMante, then
 * runs ConfiguracionInicial. That method builds empresaDes from them, collapses the
 * software-version row for the certification system that is not installed, binds every control to
 * either the extension or empresaDes, and subscribes the event handlers. A serial-number change,
 * whether typed or fetched by the button, goes through validarCambioNSerie, with the text box Tag
 * holding the last accepted value. Dispose removes the handlers added in SubscripcionEventos.
 */
using gardenix.factucert.Negocio;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Mantes;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    /// <summary>
    /// Clase que muestra información relativa al datos del PDA o TPV principalmente
    /// </summary>
    public class DatosEmpresaDesarrolladoraV : UserControl, ITabMante
    {
        #region atributos de instancia
        /// <summary>
        /// Elemento de la extensión al que nos pasan por parámetro
        /// </summary>
        public _ExtensionMante extensionMante;
        /// <summary>
        /// Variable que apunta a la clase ManteExtEmpresaDesarrolladora que hemos creado para el mantenimiento de este User Control
        /// </summary>
        protected ManteExtEmpresaDesarrolladora empresaDes;
        #endregion

        #region propiedades
        /// <summary>
        /// Passed to the ManteExtEmpresaDesarrolladora constructor in ConfiguracionInicial, so it
        /// must be assigned before that method runs.
        /// </summary>
        public ewMante _ewMante { get; set; }
        /// <summary>
        /// This and the two properties below are copied into their text boxes once, in
        /// ConfiguracionInicial, before the bindings are added. Setting them after construction
        /// does not update the controls.
        /// </summary>
        public string _NumeroSerie
        {
            get => _cNumeroSerie;
            set => _cNumeroSerie = value;
        }
        private string _cNumeroSerie = "";
        public string _NombreFabricante
        {
            get => _cNombreFabricante;
            set => _cNombreFabricante = value;
        }
        private string _cNombreFabricante = "";
        public string _Modelo
        {
            get => _cModelo;
            set => _cModelo = value;
        }
        private string _cModelo = "";
        #endregion

        #region constructores
        /// <summary>
        /// extensionMante has no initializer and nothing assigns it before this check, so here it
        /// is null and ConfiguracionInicial is skipped; only the designer layout is built.
        /// </summary>
        public DatosEmpresaDesarrolladoraV()
        {
            InitializeComponent();
            if (extensionMante != null)
            {
                ConfiguracionInicial();
            }
        }
        /// <summary>
        /// Both fields must be set before ConfiguracionInicial, which reads extensionMante._Mante
        /// and _ewMante. Afterwards the General page is removed from its TabControl, so only the
        /// Certificado page is shown, although the General page's controls stay bound.
        /// </summary>
        public DatosEmpresaDesarrolladoraV(_ExtensionMante _extensionMante, ewMante toMante)
        {
            InitializeComponent();
            extensionMante = _extensionMante;
            _ewMante = toMante;
            ConfiguracionInicial();
            ((TabControl)tabPageGeneral.Parent).TabPages.Remove(tabPageGeneral);
        }
        #endregion

        /// <summary>
        /// Método que realiza las siguientes operaciones:
        ///     1º Creamos la intáncia de la clase ManteExtEmpresaDesarrolladora del User Control y configuramos los campos según el sistema de certificación instalado
        ///     2º Mostramos el nº de serie, el nombre del fabricante y el modelo del dispositivo
        ///     3º Nos subscribimos al cambio de selección del combobox del certificado del dispositivo
        ///     4º Hacemos un _Binding de los controles con las propiedades de la extensión y de la empresa desarrolladora
        /// </summary>
        private void ConfiguracionInicial()
        {//----1º----
            // Must exist before _Binding, which binds the developer-company text boxes to
            // empresaDes and hands it the certificates grid.
            empresaDes = new ManteExtEmpresaDesarrolladora(extensionMante._Mante, _ewMante);
            ConfiguracionSegunCertificado();
            //----2º----  
            ewtextBoxNumeroSerie.Text = _NumeroSerie;
            ewtextBoxNombreFabricante.Text = _NombreFabricante;
            ewtextBoxModelo.Text = _Modelo;
            //----3º----
            ewcomboBoxCertificadoDispositivo.SelectedIndexChanged += EwcomboBoxCertificadoDispositivo_SelectedIndexChanged;
            //----4º----
            _Binding();

            // In the designer the checkbox and serial-number handlers are not attached. The combo
            // handler is attached above in every case, but it returns at once in DesignMode.
            if (!DesignMode)
            {
                SubscripcionEventos();
            }
        }
        /// <summary>
        /// Subscripción a eventos
        /// </summary>
        private void SubscripcionEventos()
        {
            ewcheckboxCertificadoPorEmpresa.CheckedChanged += EwcheckboxCertificadoPorEmpresa_CheckedChanged;
            ewtextBoxNumeroSerie.Enter += ewtextBoxNumeroSerie_Enter;
            ewtextBoxNumeroSerie.Validating += ewtextBoxNumeroSerie_Validating;
        }
        /// <summary>
        /// Cancelar la subscripción a eventos
        /// </summary>
        private void CancelarSubscripcionEventos()
        {
            ewcheckboxCertificadoPorEmpresa.CheckedChanged -= EwcheckboxCertificadoPorEmpresa_CheckedChanged;
            ewtextBoxNumeroSerie.Validating -= ewtextBoxNumeroSerie_Validating;
            ewtextBoxNumeroSerie.Enter -= ewtextBoxNumeroSerie_Enter;
        }
        /// <summary>
        /// Configuración del control según el sistema de certificación instalado.
        /// Con VeriFactu deben aparecer los campos de VeriFactu.
        /// Con TicketBAI deben aparecer los campos de TicketBAI.
        /// Con TicketBAI y VeriFactu deben aparecer todos los campos del control
        /// </summary>
        private void ConfiguracionSegunCertificado()
        {
            // The designer gives ewtablelayoutversionsoftware two 50% rows: row 0 holds the
            // TicketBAI version and row 1 the VeriFactu version. TicketBai alone collapses row 1
            // and VeriFactu alone collapses row 0. Any other value, such as both systems, leaves
            // both rows visible.
            switch (FACTUCERT._SistemasCertificacionInstalados)
            {                
                case SistemasCertificacionInstalados.TicketBai:
                    ewtablelayoutversionsoftware.RowStyles[1].Height = 0;
                    break;
                case SistemasCertificacionInstalados.VeriFactu:
                    ewtablelayoutversionsoftware.RowStyles[0].Height = 0;
                    break;
            }
        }
        /// <summary>
        /// Keeps the text as it was before editing, so Validating can compare the old value with
        /// the new one.
        /// </summary>
        private void ewtextBoxNumeroSerie_Enter(object sender, EventArgs e)
        {
            ewtextBoxNumeroSerie.Tag = ewtextBoxNumeroSerie.Text;
        }
        /// <summary>
        /// A null Tag skips the check entirely. A blank Tag means there was no earlier serial, so
        /// any new value is accepted and the Tag is left as it was. Example: Tag "ABC", the user
        /// types "XYZ", and 5 certified documents carry "ABC"; if the user answers No, the text
        /// reverts to "ABC" and e.Cancel keeps focus in the box.
        /// </summary>
        private void ewtextBoxNumeroSerie_Validating(object sender, CancelEventArgs e)
        {
            if (ewtextBoxNumeroSerie.Tag == null)
            {
                return;
            }

            if (ewtextBoxNumeroSerie.Tag != null && !string.IsNullOrWhiteSpace(Convert.ToString(ewtextBoxNumeroSerie.Tag)))
            {
                if (!validarCambioNSerie(Convert.ToString(ewtextBoxNumeroSerie.Tag).Trim(), ewtextBoxNumeroSerie.Text.Trim(), false))
                {
                    ewtextBoxNumeroSerie.Text = Convert.ToString(ewtextBoxNumeroSerie.Tag);
                    e.Cancel = true;
                }
                // Records the accepted value, or the restored one, as the baseline for the next
                // edit.
                ewtextBoxNumeroSerie.Tag = ewtextBoxNumeroSerie.Text;
            }
        }
        private void EwcheckboxCertificadoPorEmpresa_CheckedChanged(object sender, EventArgs e)
        {
            // The grid is editable only when the controls are not locked (the combo is enabled)
            // and per-company certificates are checked. _BloquearControles applies the same rule.
            mantegridCertificados._ReadOnly = !ewcomboBoxCertificadoDispositivo.Enabled || !ewcheckboxCertificadoPorEmpresa.Checked;

            // En caso de marcar a SI el check que indica que habrá un certificado por empresa
            if (((CheckBox)sender).Checked)
            {
                // Certificates are loaded only when the box becomes checked; unchecking leaves the
                // grid contents untouched.
                empresaDes._CertificadosPorEmpresaV._LoadCertificados();
            }
        }
        private void EwcomboBoxCertificadoDispositivo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DesignMode) { return; }

            // A null issuer name becomes "", so _Crtf_facve never receives null. The cast below
            // requires extensionMante to be a ManteExtEmpresaDesarrolladora.
            string lc_CrtfNomve = ewcomboBoxCertificadoDispositivo._NombreEmisor != null ? ewcomboBoxCertificadoDispositivo._NombreEmisor : "";

            ((ManteExtEmpresaDesarrolladora)extensionMante)._Crtf_facve = lc_CrtfNomve;
        }
        /// <summary>
        /// Obtenemos el número de serie del TPV. (En caso de PDA esto no es posible)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewbuttonGetSerialNumber_Click(object sender, EventArgs e)
        {
            // The previous value is kept so it can be restored if the change is refused.
            string tcAntNumeroSerie = ewtextBoxNumeroSerie.Text.Trim();
            string lcNuevoNumeroSerie = FUNCTIONS._GetTerminalSerialNumber().Trim();

            // An empty or whitespace-only reading leaves the current text as it is and sends the
            // user to type the serial by hand.
            if (string.IsNullOrWhiteSpace(lcNuevoNumeroSerie))
            {
                FUNCTIONS._MessageBox("No ha sido posible obtener el número de serie del terminal." + Environment.NewLine + Environment.NewLine + "Puede introducirlo manualmente.",
                    "Número de serie del terminal", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ewtextBoxNumeroSerie.Focus();
            }
            else if (lcNuevoNumeroSerie.Trim().Length > 30)
            {
                FUNCTIONS._MessageBox("El nº de serie obtenido '" + lcNuevoNumeroSerie.Trim() + "' ocupa más de 30 posiciones (" + lcNuevoNumeroSerie.Trim().Length + "), siendo 30 el número máximo de posiciones permitido." + Environment.NewLine + Environment.NewLine + "Deberá especificar a continuación el nº de serie manualmente teniendo en cuenta que el máximo nº de posiciones permitidas es 30.", 
                    "Número de serie del terminal", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The length check runs before the placeholder check. For example, a 34-character
                // reading keeps its first 30 characters. This value is not passed through
                // validarCambioNSerie and is not written to _N_Serie here.
                ewtextBoxNumeroSerie.Text = lcNuevoNumeroSerie.Trim().Substring(0, 30);
                ewtextBoxNumeroSerie.Focus();
            }
            else if (lcNuevoNumeroSerie.ToLower().IndexOf("default string") >= 0)
            {
                // Matching is case-insensitive because of ToLower, so any reading that contains
                // the placeholder text, for example "Default String", clears the box. A reading
                // over 30 characters is caught by the truncation branch first.
                FUNCTIONS._MessageBox("El nº de serie obtenido '" + lcNuevoNumeroSerie.Trim() + "' no es correcto." + Environment.NewLine + Environment.NewLine + "Deberá especificar a continuación el nº de serie manualmente teniendo en cuenta que el máximo nº de posiciones permitidas es 30.",
                    "Número de serie del terminal", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ewtextBoxNumeroSerie.Text = "";
                ewtextBoxNumeroSerie.Focus();
            }
            else
            {
                // Starts as true so that, when there was no previous serial, the new one is
                // accepted without asking.
                bool ic = true;

                if (!string.IsNullOrWhiteSpace(tcAntNumeroSerie))
                {
                    ic = validarCambioNSerie(tcAntNumeroSerie, lcNuevoNumeroSerie, true);
                }

                if (ic)
                {
                    // Text and Tag are set together so the next Validating sees no change. The
                    // extension's _N_Serie is written directly rather than waiting for the
                    // binding.
                    ewtextBoxNumeroSerie.Text = lcNuevoNumeroSerie;
                    ewtextBoxNumeroSerie.Tag = lcNuevoNumeroSerie;

                    ((ManteExtEmpresaDesarrolladora)extensionMante)._N_Serie = lcNuevoNumeroSerie;
                }
                else
                {
                    // On refusal both the text and the Tag go back to the previous serial.
                    ewtextBoxNumeroSerie.Text = tcAntNumeroSerie;
                    ewtextBoxNumeroSerie.Tag = tcAntNumeroSerie;
                }
            }
        }
        /// <summary>
        /// Función que se encarga de validar el cambio de nº de serie del dispositivo.
        /// Si ya existen documentos certificados con información de encadenamiento cuyo
        /// n_serie coincida con el que se pretende cambiar, avisa al usuario pidiendo confirmación para poder realizar el
        /// cambio
        /// </summary>
        /// <param name="tcAntNumeroSerie"></param>
        /// <param name="tcNewNumeroSerie"></param>
        /// <param name="tlDesdeBoton"></param>
        /// <returns></returns>
        private bool validarCambioNSerie(string tcAntNumeroSerie, string tcNewNumeroSerie, bool tlDesdeBoton)
        {
            // The check applies only when device chaining is enabled in the configuration, the old
            // serial is not blank, and the trimmed values differ. Quotes are doubled in the
            // filter; for example, O'1 becomes n_serie='O''1'.
            if (FACTUCERT._FactuCertConfig._Enc_Disp && !string.IsNullOrWhiteSpace(tcAntNumeroSerie) && tcAntNumeroSerie.Trim() != tcNewNumeroSerie.Trim())
            {
                int li = FACTUCERT._GetFacturasCertificadas(false, true, "", "", "n_serie='" + tcAntNumeroSerie.Replace("'", "''") + "'");

                if (li > 0)
                {
                    // The Tag, including a null value, is saved here and restored after the
                    // dialog, so any change made to it while the dialog is shown, such as by the
                    // Enter handler when focus returns, is undone.
                    string lc_AntNumeroSerieTag = "";
                    bool lb_valorNuloAntes = false;

                    if (ewtextBoxNumeroSerie.Tag != null)
                    {
                        lc_AntNumeroSerieTag = Convert.ToString(ewtextBoxNumeroSerie.Tag);
                    }
                    else
                    {
                        lb_valorNuloAntes = true;
                    }

                    DialogResult ll = FUNCTIONS._MessageBox("Existen " + li.ToString().Trim() + " documentos certificados desde el terminal con el número de serie de dispositivo: " + tcAntNumeroSerie + "." + Environment.NewLine + Environment.NewLine + "Si lo cambia, se reiniciará el encadenamiento para este dispositivo." + Environment.NewLine + Environment.NewLine + "¿Desea cambiarlo?", "Encadenamiento", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                    if (!lb_valorNuloAntes)
                    {
                        ewtextBoxNumeroSerie.Tag = lc_AntNumeroSerieTag;
                    }
                    else
                    {
                        ewtextBoxNumeroSerie.Tag = null;
                    }

                    // For either answer the selection is cleared and a TAB keystroke is queued to
                    // move focus to the next control.
                    ewtextBoxNumeroSerie.SelectionStart = 0;
                    ewtextBoxNumeroSerie.SelectionLength = 0;
                    SendKeys.Send("{TAB}");

                    // The default button is No (Button2), so pressing Enter refuses the change.
                    // Only an explicit Yes falls through to return true.
                    if (ll == DialogResult.No)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Método que se encarga de realizar una asociación entre los ewcontroles existentes y las propiedades de clase contenedora.
        /// </summary>
        public void _Binding()
        {
            // _Binding is public and may run again. Each existing binding is re-read from its
            // source instead of being added twice; DataBindings[0] assumes that binding is the
            // control's only one.
            if (ewtextBoxNumeroSerie.DataBindings["Text"] != null)
                ewtextBoxNumeroSerie.DataBindings[0].ReadValue();
            else
                ewtextBoxNumeroSerie.DataBindings.Add("Text", extensionMante, "_N_Serie", true);

            // The bound serial becomes the baseline that Validating compares against.
            ewtextBoxNumeroSerie.Tag = ewtextBoxNumeroSerie.Text;  // Guardamos el valor antiguo para validar si se ha cambiado el n serie o no

            if (ewtextBoxNombreFabricante.DataBindings["Text"] != null)
                ewtextBoxNombreFabricante.DataBindings[0].ReadValue();
            else
                ewtextBoxNombreFabricante.DataBindings.Add("Text", extensionMante, "_Fabricante", true);

            if (ewtextBoxModelo.DataBindings["Text"] != null)
                ewtextBoxModelo.DataBindings[0].ReadValue();
            else
                ewtextBoxModelo.DataBindings.Add("Text", extensionMante, "_Modelo", true);

            // Unlike the other controls, the combo's binding is cleared and re-added on every
            // call.
            ewcomboBoxCertificadoDispositivo.DataBindings.Clear();

            ewcomboBoxCertificadoDispositivo.DataBindings.Add("SelectedValue", extensionMante, "_Crtf_nomve", true);

            // An empty _Codigo shows no certificate as preselected, whatever _Crtf_nomve holds.
            if (string.IsNullOrWhiteSpace(((ManteExtEmpresaDesarrolladora)extensionMante)._Codigo))
            {
                ewcomboBoxCertificadoDispositivo.SelectedItem = null;
            }

            if (ewcheckboxCertificadoPorEmpresa.DataBindings["Checked"] != null)
                ewcheckboxCertificadoPorEmpresa.DataBindings[0].ReadValue();
            else
                ewcheckboxCertificadoPorEmpresa.DataBindings.Add("Checked", extensionMante, "_Certxempv", true);

            if (chkCertSello.DataBindings["Checked"] != null)
                chkCertSello.DataBindings[0].ReadValue();
            else
                chkCertSello.DataBindings.Add("Checked", extensionMante, "_Sello", true);

            if (ewtextBoxEmpresaDesarrolladora.DataBindings["Text"] != null)
                ewtextBoxEmpresaDesarrolladora.DataBindings[0].ReadValue();
            else
                ewtextBoxEmpresaDesarrolladora.DataBindings.Add("Text", empresaDes, "_RazonSocial", true);

            if (ewtextBoxNIF.DataBindings["Text"] != null)
                ewtextBoxNIF.DataBindings[0].ReadValue();
            else
                ewtextBoxNIF.DataBindings.Add("Text", empresaDes, "_NIF", true);

            if (ewtextBoxNombreSoftware.DataBindings["Text"] != null)
                ewtextBoxNombreSoftware.DataBindings[0].ReadValue();
            else
                ewtextBoxNombreSoftware.DataBindings.Add("Text", empresaDes, "_NombreSoftware", true);

            if (ewtextBoxVersionSoftware.DataBindings["Text"] != null)
                ewtextBoxVersionSoftware.DataBindings[0].ReadValue();
            else
                ewtextBoxVersionSoftware.DataBindings.Add("Text", empresaDes, "_VersionSoftware", true);

            if (ewtextBoxVersionSoftwareVerifactu.DataBindings["Text"] != null)
                ewtextBoxVersionSoftwareVerifactu.DataBindings[0].ReadValue();
            else
                ewtextBoxVersionSoftwareVerifactu.DataBindings.Add("Text", empresaDes, "_VersionSoftwareVerifactu", true);

            // The grid is handed over only the first time; later calls keep the grid already
            // assigned.
            if (empresaDes._CertificadosPorEmpresaV._Grid == null)
            {
                empresaDes._CertificadosPorEmpresaV._Grid = mantegridCertificados;
            }
        }
        /// <summary>
        /// Habilitar/deshabilitar controles
        /// </summary>
        /// <param name="tlReadOnly"></param>
        public void _BloquearControles(bool tlReadOnly)
        {
            // Locking disables the serial button and the certificate controls as well as the text
            // boxes.
            ewtextBoxNumeroSerie.ReadOnly = tlReadOnly;
            ewtextBoxNombreFabricante.ReadOnly = tlReadOnly;
            ewtextBoxModelo.ReadOnly = tlReadOnly;
            ewcomboBoxCertificadoDispositivo.Enabled = !tlReadOnly;
            ewbuttonGetSerialNumber.Enabled = !tlReadOnly;
            ewcheckboxCertificadoPorEmpresa.Enabled = !tlReadOnly;
            chkCertSello.Enabled = !tlReadOnly;

            // Unlocking still keeps the grid read-only while per-company certificates are
            // unchecked.
            mantegridCertificados._ReadOnly = tlReadOnly || !ewcheckboxCertificadoPorEmpresa.Checked;            
        }
        /// <summary>
        /// Dispose deshacer la suscripción
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the three handlers from SubscripcionEventos are removed here; the combo and
            // button handlers stay attached.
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

        #region Diseñador
        private IContainer components;
        private ewFlowLayoutPanel ewFlowLayoutPanelGeneral;
        private ewpanel ewpanelInformacionDispositivo;
        private ewtextbox ewtextBoxModelo;
        private ewtextbox ewtextBoxNombreFabricante;
        private ewtextbox ewtextBoxNumeroSerie;
        private ewlabel ewlabelModelo;
        private ewlabel ewlabelNombreFabricante;
        private ewlabel ewlabelNumeroSerie;
        private ewPanelTitulo ewpaneltituloInformacionDispositivo;
        private ewpanel ewpanelIdentificacionSofware;
        private ewtextbox ewtextBoxVersionSoftware;
        private ewtextbox ewtextBoxNombreSoftware;
        private ewtextbox ewtextBoxEmpresaDesarrolladora;
        private ewlabel ewlabelVersionSoftware;
        private ewlabel ewlabelNombreSoftware;
        private ewlabel ewlabelEmpresaDesarrolladora;
        private ewPanelTitulo ewpaneltituloIdentificacionSofware;
        private ewlabel ewlabelNIF;
        private ewtextbox ewtextBoxNIF;
        private ewbutton ewbuttonGetSerialNumber;
        private ewtabcontrol ewtabcontrolDatosEmpresa;
        private TabPage tabPageGeneral;
        private TabPage tabPageCertificado;
        private ewpanel ewpanelCertificadoDispositivo;
        private ewcomboCertificados ewcomboBoxCertificadoDispositivo;
        private ewPanelTitulo ewpaneltituloCertificadoDispositivo;
        private ewPanelTitulo ewPanelTituloCertificadosEmpresa;
        private ewcheckbox ewcheckboxCertificadoPorEmpresa;
        private Mantegrid mantegridCertificados;
        private ewtablelayoutpanel ewtablelayoutversionsoftware;
        private ewtextbox ewtextBoxVersionSoftwareVerifactu;
        private ewlabel ewlabelVersionSoftwareVerifactu;
        private ewpanel ewpanel1;
        private ewpanel ewpanel2;
        private ewcheckbox chkCertSello;

        /// <summary>
        /// Builds the designer layout. ConfiguracionSegunCertificado relies on the version table's
        /// row order set here (TicketBAI in row 0, VeriFactu in row 1), and the constructor relies
        /// on tabPageGeneral being parented to the tab control.
        /// </summary>
        private void InitializeComponent()
        {
            ewFlowLayoutPanelGeneral = new ewFlowLayoutPanel();
            ewpanelInformacionDispositivo = new ewpanel();
            ewbuttonGetSerialNumber = new ewbutton();
            ewtextBoxModelo = new ewtextbox();
            ewtextBoxNombreFabricante = new ewtextbox();
            ewtextBoxNumeroSerie = new ewtextbox();
            ewlabelModelo = new ewlabel();
            ewlabelNombreFabricante = new ewlabel();
            ewlabelNumeroSerie = new ewlabel();
            ewpaneltituloInformacionDispositivo = new ewPanelTitulo();
            ewpanelIdentificacionSofware = new ewpanel();
            ewtablelayoutversionsoftware = new ewtablelayoutpanel();
            ewtextBoxVersionSoftwareVerifactu = new ewtextbox();
            ewtextBoxVersionSoftware = new ewtextbox();
            ewpanel1 = new ewpanel();
            ewlabelVersionSoftware = new ewlabel();
            ewpanel2 = new ewpanel();
            ewlabelVersionSoftwareVerifactu = new ewlabel();
            ewlabelNIF = new ewlabel();
            ewtextBoxNIF = new ewtextbox();
            ewtextBoxNombreSoftware = new ewtextbox();
            ewtextBoxEmpresaDesarrolladora = new ewtextbox();
            ewlabelNombreSoftware = new ewlabel();
            ewlabelEmpresaDesarrolladora = new ewlabel();
            ewpaneltituloIdentificacionSofware = new ewPanelTitulo();
            ewtabcontrolDatosEmpresa = new ewtabcontrol();
            tabPageGeneral = new TabPage();
            tabPageCertificado = new TabPage();
            ewcheckboxCertificadoPorEmpresa = new ewcheckbox();
            mantegridCertificados = new Mantegrid();
            ewPanelTituloCertificadosEmpresa = new ewPanelTitulo();
            ewpanelCertificadoDispositivo = new ewpanel();
            chkCertSello = new ewcheckbox();
            ewcomboBoxCertificadoDispositivo = new ewcomboCertificados();
            ewpaneltituloCertificadoDispositivo = new ewPanelTitulo();
            ewFlowLayoutPanelGeneral.SuspendLayout();
            ewpanelInformacionDispositivo.SuspendLayout();
            ewpaneltituloInformacionDispositivo.SuspendLayout();
            ewpanelIdentificacionSofware.SuspendLayout();
            ewtablelayoutversionsoftware.SuspendLayout();
            ewpanel1.SuspendLayout();
            ewpanel2.SuspendLayout();
            ewpaneltituloIdentificacionSofware.SuspendLayout();
            ewtabcontrolDatosEmpresa.SuspendLayout();
            tabPageGeneral.SuspendLayout();
            tabPageCertificado.SuspendLayout();
            ewPanelTituloCertificadosEmpresa.SuspendLayout();
            ewpanelCertificadoDispositivo.SuspendLayout();
            ewpaneltituloCertificadoDispositivo.SuspendLayout();
            SuspendLayout();
            // 
            // ewFlowLayoutPanelGeneral
            // 
            ewFlowLayoutPanelGeneral.Controls.Add(ewpanelInformacionDispositivo);
            ewFlowLayoutPanelGeneral.Controls.Add(ewpanelIdentificacionSofware);
            ewFlowLayoutPanelGeneral.Location = new Point(0, 0);
            ewFlowLayoutPanelGeneral.Name = "ewFlowLayoutPanelGeneral";
            ewFlowLayoutPanelGeneral.Size = new Size(673, 417);
            ewFlowLayoutPanelGeneral.TabIndex = 1;
            // 
            // ewpanelInformacionDispositivo
            // 
            ewpanelInformacionDispositivo.Controls.Add(ewbuttonGetSerialNumber);
            ewpanelInformacionDispositivo.Controls.Add(ewtextBoxModelo);
            ewpanelInformacionDispositivo.Controls.Add(ewtextBoxNombreFabricante);
            ewpanelInformacionDispositivo.Controls.Add(ewtextBoxNumeroSerie);
            ewpanelInformacionDispositivo.Controls.Add(ewlabelModelo);
            ewpanelInformacionDispositivo.Controls.Add(ewlabelNombreFabricante);
            ewpanelInformacionDispositivo.Controls.Add(ewlabelNumeroSerie);
            ewpanelInformacionDispositivo.Controls.Add(ewpaneltituloInformacionDispositivo);
            ewpanelInformacionDispositivo.Font = new Font("Segoe UI", 9.5F);
            ewpanelInformacionDispositivo.Location = new Point(0, 0);
            ewpanelInformacionDispositivo.Margin = new Padding(0);
            ewpanelInformacionDispositivo.Name = "ewpanelInformacionDispositivo";
            ewpanelInformacionDispositivo.Size = new Size(662, 152);
            ewpanelInformacionDispositivo.TabIndex = 0;
            // 
            // ewbuttonGetSerialNumber
            // 
            ewbuttonGetSerialNumber._Localizacion = LocalizacionOpcion.Bottom;
            ewbuttonGetSerialNumber._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            ewbuttonGetSerialNumber._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            ewbuttonGetSerialNumber._Tooltip = "Obtiene el número de serie del terminal";
            ewbuttonGetSerialNumber.Font = new Font("Segoe UI", 9.5F);
            ewbuttonGetSerialNumber.Location = new Point(542, 36);
            ewbuttonGetSerialNumber.Name = "ewbuttonGetSerialNumber";
            ewbuttonGetSerialNumber.Size = new Size(113, 24);
            ewbuttonGetSerialNumber.TabIndex = 3;
            ewbuttonGetSerialNumber.TabStop = false;
            ewbuttonGetSerialNumber.Text = "&Obtener número";
            ewbuttonGetSerialNumber.UseVisualStyleBackColor = true;
            ewbuttonGetSerialNumber.Click += ewbuttonGetSerialNumber_Click;
            // 
            // ewtextBoxModelo
            // 
            ewtextBoxModelo._CanChangeStyle = false;
            ewtextBoxModelo._DescripcionError = "";
            ewtextBoxModelo._DescripcionOpcional = null;
            ewtextBoxModelo._EditMode = false;
            ewtextBoxModelo._ErrorValidation = false;
            ewtextBoxModelo._EsOpcionalConfigUser = false;
            ewtextBoxModelo._NoMostrarTecladoTactil = false;
            ewtextBoxModelo._PasswordChar = '\0';
            ewtextBoxModelo._PermitirConfigUser = true;
            ewtextBoxModelo._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewtextBoxModelo._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextBoxModelo._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextBoxModelo._SoloNumeros = false;
            ewtextBoxModelo._Tactil_Teclat_Numeric = false;
            ewtextBoxModelo._Tooltip = "";
            ewtextBoxModelo._UsuarioPermiteConfigUser = false;
            ewtextBoxModelo.Font = new Font("Segoe UI", 9.5F);
            ewtextBoxModelo.Location = new Point(245, 96);
            ewtextBoxModelo.Name = "ewtextBoxModelo";
            ewtextBoxModelo.Size = new Size(409, 24);
            ewtextBoxModelo.TabIndex = 7;
            // 
            // ewtextBoxNombreFabricante
            // 
            ewtextBoxNombreFabricante._CanChangeStyle = false;
            ewtextBoxNombreFabricante._DescripcionError = "";
            ewtextBoxNombreFabricante._DescripcionOpcional = null;
            ewtextBoxNombreFabricante._EditMode = false;
            ewtextBoxNombreFabricante._ErrorValidation = false;
            ewtextBoxNombreFabricante._EsOpcionalConfigUser = false;
            ewtextBoxNombreFabricante._NoMostrarTecladoTactil = false;
            ewtextBoxNombreFabricante._PasswordChar = '\0';
            ewtextBoxNombreFabricante._PermitirConfigUser = true;
            ewtextBoxNombreFabricante._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewtextBoxNombreFabricante._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextBoxNombreFabricante._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextBoxNombreFabricante._SoloNumeros = false;
            ewtextBoxNombreFabricante._Tactil_Teclat_Numeric = false;
            ewtextBoxNombreFabricante._Tooltip = "";
            ewtextBoxNombreFabricante._UsuarioPermiteConfigUser = false;
            ewtextBoxNombreFabricante.Font = new Font("Segoe UI", 9.5F);
            ewtextBoxNombreFabricante.Location = new Point(245, 66);
            ewtextBoxNombreFabricante.Name = "ewtextBoxNombreFabricante";
            ewtextBoxNombreFabricante.Size = new Size(409, 24);
            ewtextBoxNombreFabricante.TabIndex = 5;
            // 
            // ewtextBoxNumeroSerie
            // 
            ewtextBoxNumeroSerie._CanChangeStyle = false;
            ewtextBoxNumeroSerie._DescripcionError = "";
            ewtextBoxNumeroSerie._DescripcionOpcional = null;
            ewtextBoxNumeroSerie._EditMode = false;
            ewtextBoxNumeroSerie._ErrorValidation = false;
            ewtextBoxNumeroSerie._EsOpcionalConfigUser = false;
            ewtextBoxNumeroSerie._NoMostrarTecladoTactil = false;
            ewtextBoxNumeroSerie._PasswordChar = '\0';
            ewtextBoxNumeroSerie._PermitirConfigUser = true;
            ewtextBoxNumeroSerie._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewtextBoxNumeroSerie._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextBoxNumeroSerie._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextBoxNumeroSerie._SoloNumeros = false;
            ewtextBoxNumeroSerie._Tactil_Teclat_Numeric = false;
            ewtextBoxNumeroSerie._Tooltip = "";
            ewtextBoxNumeroSerie._UsuarioPermiteConfigUser = false;
            ewtextBoxNumeroSerie.Font = new Font("Segoe UI", 9.5F);
            ewtextBoxNumeroSerie.Location = new Point(245, 36);
            ewtextBoxNumeroSerie.Name = "ewtextBoxNumeroSerie";
            ewtextBoxNumeroSerie.Size = new Size(294, 24);
            ewtextBoxNumeroSerie.TabIndex = 2;
            // 
            // ewlabelModelo
            // 
            ewlabelModelo._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelModelo.AutoSize = true;
            ewlabelModelo.Font = new Font("Segoe UI", 9.5F);
            ewlabelModelo.Location = new Point(8, 100);
            ewlabelModelo.Name = "ewlabelModelo";
            ewlabelModelo.Size = new Size(57, 17);
            ewlabelModelo.TabIndex = 6;
            ewlabelModelo.Text = "Modelo:";
            // 
            // ewlabelNombreFabricante
            // 
            ewlabelNombreFabricante._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelNombreFabricante.AutoSize = true;
            ewlabelNombreFabricante.Font = new Font("Segoe UI", 9.5F);
            ewlabelNombreFabricante.Location = new Point(8, 70);
            ewlabelNombreFabricante.Name = "ewlabelNombreFabricante";
            ewlabelNombreFabricante.Size = new Size(122, 17);
            ewlabelNombreFabricante.TabIndex = 4;
            ewlabelNombreFabricante.Text = "Nombre fabricante:";
            // 
            // ewlabelNumeroSerie
            // 
            ewlabelNumeroSerie._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelNumeroSerie.AutoSize = true;
            ewlabelNumeroSerie.Font = new Font("Segoe UI", 9.5F);
            ewlabelNumeroSerie.Location = new Point(8, 40);
            ewlabelNumeroSerie.Name = "ewlabelNumeroSerie";
            ewlabelNumeroSerie.Size = new Size(110, 17);
            ewlabelNumeroSerie.TabIndex = 1;
            ewlabelNumeroSerie.Text = "Número de serie:";
            // 
            // ewpaneltituloInformacionDispositivo
            // 
            ewpaneltituloInformacionDispositivo._Panel.Location = new Point(0, 0);
            ewpaneltituloInformacionDispositivo._Panel.Name = "_Panel";
            ewpaneltituloInformacionDispositivo._Panel.Size = new Size(200, 901);
            ewpaneltituloInformacionDispositivo._Panel.TabIndex = 1;
            ewpaneltituloInformacionDispositivo._Titulo = "Información del dispositivo";
            ewpaneltituloInformacionDispositivo.AllowDrop = true;
            ewpaneltituloInformacionDispositivo.BackColor = SystemColors.Control;
            ewpaneltituloInformacionDispositivo.Font = new Font("Segoe UI", 9.5F);
            ewpaneltituloInformacionDispositivo.Location = new Point(1, 3);
            ewpaneltituloInformacionDispositivo.Margin = new Padding(0);
            ewpaneltituloInformacionDispositivo.Name = "ewpaneltituloInformacionDispositivo";
            ewpaneltituloInformacionDispositivo.Size = new Size(662, 20);
            ewpaneltituloInformacionDispositivo.TabIndex = 0;
            // 
            // ewpanelIdentificacionSofware
            // 
            ewpanelIdentificacionSofware.Controls.Add(ewtablelayoutversionsoftware);
            ewpanelIdentificacionSofware.Controls.Add(ewlabelNIF);
            ewpanelIdentificacionSofware.Controls.Add(ewtextBoxNIF);
            ewpanelIdentificacionSofware.Controls.Add(ewtextBoxNombreSoftware);
            ewpanelIdentificacionSofware.Controls.Add(ewtextBoxEmpresaDesarrolladora);
            ewpanelIdentificacionSofware.Controls.Add(ewlabelNombreSoftware);
            ewpanelIdentificacionSofware.Controls.Add(ewlabelEmpresaDesarrolladora);
            ewpanelIdentificacionSofware.Controls.Add(ewpaneltituloIdentificacionSofware);
            ewpanelIdentificacionSofware.Font = new Font("Segoe UI", 9.5F);
            ewpanelIdentificacionSofware.Location = new Point(0, 152);
            ewpanelIdentificacionSofware.Margin = new Padding(0);
            ewpanelIdentificacionSofware.Name = "ewpanelIdentificacionSofware";
            ewpanelIdentificacionSofware.Size = new Size(665, 153);
            ewpanelIdentificacionSofware.TabIndex = 2;
            // 
            // ewtablelayoutversionsoftware
            // 
            ewtablelayoutversionsoftware.ColumnCount = 2;
            ewtablelayoutversionsoftware.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 36.27F));
            ewtablelayoutversionsoftware.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 63.73F));
            ewtablelayoutversionsoftware.Controls.Add(ewtextBoxVersionSoftwareVerifactu, 1, 1);
            ewtablelayoutversionsoftware.Controls.Add(ewtextBoxVersionSoftware, 1, 0);
            ewtablelayoutversionsoftware.Controls.Add(ewpanel1, 0, 0);
            ewtablelayoutversionsoftware.Controls.Add(ewpanel2, 0, 1);
            ewtablelayoutversionsoftware.Font = new Font("Segoe UI", 9.5F);
            ewtablelayoutversionsoftware.Location = new Point(6, 93);
            ewtablelayoutversionsoftware.Name = "ewtablelayoutversionsoftware";
            ewtablelayoutversionsoftware.RowCount = 2;
            ewtablelayoutversionsoftware.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            ewtablelayoutversionsoftware.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            ewtablelayoutversionsoftware.Size = new Size(648, 56);
            ewtablelayoutversionsoftware.TabIndex = 9;
            // 
            // ewtextBoxVersionSoftwareVerifactu
            // 
            ewtextBoxVersionSoftwareVerifactu._CanChangeStyle = false;
            ewtextBoxVersionSoftwareVerifactu._DescripcionError = "";
            ewtextBoxVersionSoftwareVerifactu._DescripcionOpcional = null;
            ewtextBoxVersionSoftwareVerifactu._EditMode = false;
            ewtextBoxVersionSoftwareVerifactu._ErrorValidation = false;
            ewtextBoxVersionSoftwareVerifactu._EsOpcionalConfigUser = false;
            ewtextBoxVersionSoftwareVerifactu._NoMostrarTecladoTactil = false;
            ewtextBoxVersionSoftwareVerifactu._PasswordChar = '\0';
            ewtextBoxVersionSoftwareVerifactu._PermitirConfigUser = true;
            ewtextBoxVersionSoftwareVerifactu._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewtextBoxVersionSoftwareVerifactu._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextBoxVersionSoftwareVerifactu._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextBoxVersionSoftwareVerifactu._SoloNumeros = false;
            ewtextBoxVersionSoftwareVerifactu._Tactil_Teclat_Numeric = false;
            ewtextBoxVersionSoftwareVerifactu._Tooltip = "";
            ewtextBoxVersionSoftwareVerifactu._UsuarioPermiteConfigUser = false;
            ewtextBoxVersionSoftwareVerifactu.Enabled = false;
            ewtextBoxVersionSoftwareVerifactu.Font = new Font("Segoe UI", 9.5F);
            ewtextBoxVersionSoftwareVerifactu.Location = new Point(238, 31);
            ewtextBoxVersionSoftwareVerifactu.Name = "ewtextBoxVersionSoftwareVerifactu";
            ewtextBoxVersionSoftwareVerifactu.Size = new Size(208, 24);
            ewtextBoxVersionSoftwareVerifactu.TabIndex = 10;
            // 
            // ewtextBoxVersionSoftware
            // 
            ewtextBoxVersionSoftware._CanChangeStyle = false;
            ewtextBoxVersionSoftware._DescripcionError = "";
            ewtextBoxVersionSoftware._DescripcionOpcional = null;
            ewtextBoxVersionSoftware._EditMode = false;
            ewtextBoxVersionSoftware._ErrorValidation = false;
            ewtextBoxVersionSoftware._EsOpcionalConfigUser = false;
            ewtextBoxVersionSoftware._NoMostrarTecladoTactil = false;
            ewtextBoxVersionSoftware._PasswordChar = '\0';
            ewtextBoxVersionSoftware._PermitirConfigUser = true;
            ewtextBoxVersionSoftware._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewtextBoxVersionSoftware._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextBoxVersionSoftware._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextBoxVersionSoftware._SoloNumeros = false;
            ewtextBoxVersionSoftware._Tactil_Teclat_Numeric = false;
            ewtextBoxVersionSoftware._Tooltip = "";
            ewtextBoxVersionSoftware._UsuarioPermiteConfigUser = false;
            ewtextBoxVersionSoftware.Enabled = false;
            ewtextBoxVersionSoftware.Font = new Font("Segoe UI", 9.5F);
            ewtextBoxVersionSoftware.Location = new Point(238, 3);
            ewtextBoxVersionSoftware.Name = "ewtextBoxVersionSoftware";
            ewtextBoxVersionSoftware.Size = new Size(208, 24);
            ewtextBoxVersionSoftware.TabIndex = 8;
            // 
            // ewpanel1
            // 
            ewpanel1.Controls.Add(ewlabelVersionSoftware);
            ewpanel1.Dock = DockStyle.Fill;
            ewpanel1.Font = new Font("Segoe UI", 9.5F);
            ewpanel1.Location = new Point(0, 0);
            ewpanel1.Margin = new Padding(0);
            ewpanel1.Name = "ewpanel1";
            ewpanel1.Size = new Size(235, 28);
            ewpanel1.TabIndex = 11;
            // 
            // ewlabelVersionSoftware
            // 
            ewlabelVersionSoftware._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelVersionSoftware.AutoSize = true;
            ewlabelVersionSoftware.Font = new Font("Segoe UI", 9.5F);
            ewlabelVersionSoftware.Location = new Point(3, 6);
            ewlabelVersionSoftware.Name = "ewlabelVersionSoftware";
            ewlabelVersionSoftware.Size = new Size(228, 17);
            ewlabelVersionSoftware.TabIndex = 7;
            ewlabelVersionSoftware.Text = "Versión software certificado TicketBAI:";
            // 
            // ewpanel2
            // 
            ewpanel2.Controls.Add(ewlabelVersionSoftwareVerifactu);
            ewpanel2.Dock = DockStyle.Fill;
            ewpanel2.Font = new Font("Segoe UI", 9.5F);
            ewpanel2.Location = new Point(0, 28);
            ewpanel2.Margin = new Padding(0);
            ewpanel2.Name = "ewpanel2";
            ewpanel2.Size = new Size(235, 28);
            ewpanel2.TabIndex = 12;
            // 
            // ewlabelVersionSoftwareVerifactu
            // 
            ewlabelVersionSoftwareVerifactu._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelVersionSoftwareVerifactu.AutoSize = true;
            ewlabelVersionSoftwareVerifactu.Font = new Font("Segoe UI", 9.5F);
            ewlabelVersionSoftwareVerifactu.Location = new Point(3, 6);
            ewlabelVersionSoftwareVerifactu.Name = "ewlabelVersionSoftwareVerifactu";
            ewlabelVersionSoftwareVerifactu.Size = new Size(229, 17);
            ewlabelVersionSoftwareVerifactu.TabIndex = 9;
            ewlabelVersionSoftwareVerifactu.Text = "Versión software certificado VeriFactu:";
            // 
            // ewlabelNIF
            // 
            ewlabelNIF._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelNIF.AutoSize = true;
            ewlabelNIF.Font = new Font("Segoe UI", 9.5F);
            ewlabelNIF.Location = new Point(465, 40);
            ewlabelNIF.Name = "ewlabelNIF";
            ewlabelNIF.Size = new Size(30, 17);
            ewlabelNIF.TabIndex = 3;
            ewlabelNIF.Text = "NIF:";
            // 
            // ewtextBoxNIF
            // 
            ewtextBoxNIF._CanChangeStyle = false;
            ewtextBoxNIF._DescripcionError = "";
            ewtextBoxNIF._DescripcionOpcional = null;
            ewtextBoxNIF._EditMode = false;
            ewtextBoxNIF._ErrorValidation = false;
            ewtextBoxNIF._EsOpcionalConfigUser = false;
            ewtextBoxNIF._NoMostrarTecladoTactil = false;
            ewtextBoxNIF._PasswordChar = '\0';
            ewtextBoxNIF._PermitirConfigUser = true;
            ewtextBoxNIF._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewtextBoxNIF._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextBoxNIF._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextBoxNIF._SoloNumeros = false;
            ewtextBoxNIF._Tactil_Teclat_Numeric = false;
            ewtextBoxNIF._Tooltip = "";
            ewtextBoxNIF._UsuarioPermiteConfigUser = false;
            ewtextBoxNIF.Enabled = false;
            ewtextBoxNIF.Font = new Font("Segoe UI", 9.5F);
            ewtextBoxNIF.Location = new Point(496, 36);
            ewtextBoxNIF.Name = "ewtextBoxNIF";
            ewtextBoxNIF.Size = new Size(158, 24);
            ewtextBoxNIF.TabIndex = 4;
            // 
            // ewtextBoxNombreSoftware
            // 
            ewtextBoxNombreSoftware._CanChangeStyle = false;
            ewtextBoxNombreSoftware._DescripcionError = "";
            ewtextBoxNombreSoftware._DescripcionOpcional = null;
            ewtextBoxNombreSoftware._EditMode = false;
            ewtextBoxNombreSoftware._ErrorValidation = false;
            ewtextBoxNombreSoftware._EsOpcionalConfigUser = false;
            ewtextBoxNombreSoftware._NoMostrarTecladoTactil = false;
            ewtextBoxNombreSoftware._PasswordChar = '\0';
            ewtextBoxNombreSoftware._PermitirConfigUser = true;
            ewtextBoxNombreSoftware._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewtextBoxNombreSoftware._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextBoxNombreSoftware._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextBoxNombreSoftware._SoloNumeros = false;
            ewtextBoxNombreSoftware._Tactil_Teclat_Numeric = false;
            ewtextBoxNombreSoftware._Tooltip = "";
            ewtextBoxNombreSoftware._UsuarioPermiteConfigUser = false;
            ewtextBoxNombreSoftware.Enabled = false;
            ewtextBoxNombreSoftware.Font = new Font("Segoe UI", 9.5F);
            ewtextBoxNombreSoftware.Location = new Point(244, 66);
            ewtextBoxNombreSoftware.Name = "ewtextBoxNombreSoftware";
            ewtextBoxNombreSoftware.Size = new Size(208, 24);
            ewtextBoxNombreSoftware.TabIndex = 6;
            // 
            // ewtextBoxEmpresaDesarrolladora
            // 
            ewtextBoxEmpresaDesarrolladora._CanChangeStyle = false;
            ewtextBoxEmpresaDesarrolladora._DescripcionError = "";
            ewtextBoxEmpresaDesarrolladora._DescripcionOpcional = null;
            ewtextBoxEmpresaDesarrolladora._EditMode = false;
            ewtextBoxEmpresaDesarrolladora._ErrorValidation = false;
            ewtextBoxEmpresaDesarrolladora._EsOpcionalConfigUser = false;
            ewtextBoxEmpresaDesarrolladora._NoMostrarTecladoTactil = false;
            ewtextBoxEmpresaDesarrolladora._PasswordChar = '\0';
            ewtextBoxEmpresaDesarrolladora._PermitirConfigUser = true;
            ewtextBoxEmpresaDesarrolladora._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewtextBoxEmpresaDesarrolladora._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtextBoxEmpresaDesarrolladora._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtextBoxEmpresaDesarrolladora._SoloNumeros = false;
            ewtextBoxEmpresaDesarrolladora._Tactil_Teclat_Numeric = false;
            ewtextBoxEmpresaDesarrolladora._Tooltip = "";
            ewtextBoxEmpresaDesarrolladora._UsuarioPermiteConfigUser = false;
            ewtextBoxEmpresaDesarrolladora.Enabled = false;
            ewtextBoxEmpresaDesarrolladora.Font = new Font("Segoe UI", 9.5F);
            ewtextBoxEmpresaDesarrolladora.Location = new Point(244, 36);
            ewtextBoxEmpresaDesarrolladora.Name = "ewtextBoxEmpresaDesarrolladora";
            ewtextBoxEmpresaDesarrolladora.Size = new Size(208, 24);
            ewtextBoxEmpresaDesarrolladora.TabIndex = 2;
            // 
            // ewlabelNombreSoftware
            // 
            ewlabelNombreSoftware._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelNombreSoftware.AutoSize = true;
            ewlabelNombreSoftware.Font = new Font("Segoe UI", 9.5F);
            ewlabelNombreSoftware.Location = new Point(8, 70);
            ewlabelNombreSoftware.Name = "ewlabelNombreSoftware";
            ewlabelNombreSoftware.Size = new Size(136, 17);
            ewlabelNombreSoftware.TabIndex = 5;
            ewlabelNombreSoftware.Text = "Nombre del software:";
            // 
            // ewlabelEmpresaDesarrolladora
            // 
            ewlabelEmpresaDesarrolladora._Localizacion = LocalizacionOpcion.Bottom;
            ewlabelEmpresaDesarrolladora.AutoSize = true;
            ewlabelEmpresaDesarrolladora.Font = new Font("Segoe UI", 9.5F);
            ewlabelEmpresaDesarrolladora.Location = new Point(8, 40);
            ewlabelEmpresaDesarrolladora.Name = "ewlabelEmpresaDesarrolladora";
            ewlabelEmpresaDesarrolladora.Size = new Size(153, 17);
            ewlabelEmpresaDesarrolladora.TabIndex = 1;
            ewlabelEmpresaDesarrolladora.Text = "Empresa desarrolladora:";
            // 
            // ewpaneltituloIdentificacionSofware
            // 
            ewpaneltituloIdentificacionSofware._Panel.Location = new Point(0, 0);
            ewpaneltituloIdentificacionSofware._Panel.Name = "_Panel";
            ewpaneltituloIdentificacionSofware._Panel.Size = new Size(200, 901);
            ewpaneltituloIdentificacionSofware._Panel.TabIndex = 1;
            ewpaneltituloIdentificacionSofware._Titulo = "Identificación del software de certificación";
            ewpaneltituloIdentificacionSofware.AllowDrop = true;
            ewpaneltituloIdentificacionSofware.BackColor = SystemColors.Control;
            ewpaneltituloIdentificacionSofware.Font = new Font("Segoe UI", 9.5F);
            ewpaneltituloIdentificacionSofware.Location = new Point(3, 3);
            ewpaneltituloIdentificacionSofware.Margin = new Padding(0);
            ewpaneltituloIdentificacionSofware.Name = "ewpaneltituloIdentificacionSofware";
            ewpaneltituloIdentificacionSofware.Size = new Size(660, 20);
            ewpaneltituloIdentificacionSofware.TabIndex = 0;
            // 
            // ewtabcontrolDatosEmpresa
            // 
            ewtabcontrolDatosEmpresa._NavegacionTeclasEspeciales = false;
            ewtabcontrolDatosEmpresa._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            ewtabcontrolDatosEmpresa._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            ewtabcontrolDatosEmpresa.Controls.Add(tabPageGeneral);
            ewtabcontrolDatosEmpresa.Controls.Add(tabPageCertificado);
            ewtabcontrolDatosEmpresa.Font = new Font("Segoe UI", 9.5F);
            ewtabcontrolDatosEmpresa.Location = new Point(3, 3);
            ewtabcontrolDatosEmpresa.Name = "ewtabcontrolDatosEmpresa";
            ewtabcontrolDatosEmpresa.SelectedIndex = 0;
            ewtabcontrolDatosEmpresa.Size = new Size(673, 438);
            ewtabcontrolDatosEmpresa.TabIndex = 2;
            // 
            // tabPageGeneral
            // 
            tabPageGeneral.BackColor = SystemColors.Control;
            tabPageGeneral.Controls.Add(ewFlowLayoutPanelGeneral);
            tabPageGeneral.Location = new Point(4, 25);
            tabPageGeneral.Name = "tabPageGeneral";
            tabPageGeneral.Padding = new Padding(3);
            tabPageGeneral.Size = new Size(665, 409);
            tabPageGeneral.TabIndex = 0;
            tabPageGeneral.Text = "General";
            // 
            // tabPageCertificado
            // 
            tabPageCertificado.BackColor = SystemColors.Control;
            tabPageCertificado.Controls.Add(ewcheckboxCertificadoPorEmpresa);
            tabPageCertificado.Controls.Add(mantegridCertificados);
            tabPageCertificado.Controls.Add(ewPanelTituloCertificadosEmpresa);
            tabPageCertificado.Controls.Add(ewpanelCertificadoDispositivo);
            tabPageCertificado.Location = new Point(4, 25);
            tabPageCertificado.Name = "tabPageCertificado";
            tabPageCertificado.Padding = new Padding(3);
            tabPageCertificado.Size = new Size(665, 409);
            tabPageCertificado.TabIndex = 1;
            tabPageCertificado.Text = "Certificado";
            // 
            // ewcheckboxCertificadoPorEmpresa
            // 
            ewcheckboxCertificadoPorEmpresa._DescripcionError = "";
            ewcheckboxCertificadoPorEmpresa._DescripcionOpcional = null;
            ewcheckboxCertificadoPorEmpresa._EditMode = false;
            ewcheckboxCertificadoPorEmpresa._EsOpcionalConfigUser = false;
            ewcheckboxCertificadoPorEmpresa._GuardarEnSettings = false;
            ewcheckboxCertificadoPorEmpresa._OpcionConfiguracion = "";
            ewcheckboxCertificadoPorEmpresa._PermitirConfigUser = true;
            ewcheckboxCertificadoPorEmpresa._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            ewcheckboxCertificadoPorEmpresa._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            ewcheckboxCertificadoPorEmpresa._UsuarioPermiteConfigUser = false;
            ewcheckboxCertificadoPorEmpresa.AutoSize = true;
            ewcheckboxCertificadoPorEmpresa.Font = new Font("Segoe UI", 9.5F);
            ewcheckboxCertificadoPorEmpresa.ForeColor = SystemColors.ControlText;
            ewcheckboxCertificadoPorEmpresa.Location = new Point(12, 124);
            ewcheckboxCertificadoPorEmpresa.Name = "ewcheckboxCertificadoPorEmpresa";
            ewcheckboxCertificadoPorEmpresa.Size = new Size(268, 21);
            ewcheckboxCertificadoPorEmpresa.TabIndex = 9;
            ewcheckboxCertificadoPorEmpresa.Text = "Certificado diferente para cada empresa ";
            ewcheckboxCertificadoPorEmpresa.UseVisualStyleBackColor = true;
            // 
            // mantegridCertificados
            // 
            mantegridCertificados._Anadir_Location = new Point(0, 0);
            mantegridCertificados._Anadir_Text = "Añadir";
            mantegridCertificados._Anadir_Tooltip = "";
            mantegridCertificados._Anadir_Visible = false;
            mantegridCertificados._Borrar_Location = new Point(82, 221);
            mantegridCertificados._Borrar_Text = "Borrar";
            mantegridCertificados._Borrar_Tooltip = "";
            mantegridCertificados._Borrar_Visible = false;
            mantegridCertificados._CurrentCel = null;
            mantegridCertificados._Insertar_Text = "Insertar";
            mantegridCertificados._Insertar_Tooltip = "";
            mantegridCertificados._InsertarConIntro = true;
            mantegridCertificados._ManteTRel = null;
            mantegridCertificados._MostrarBrowMante = false;
            mantegridCertificados._PrintTitle = null;
            mantegridCertificados._ReadOnly = false;
            mantegridCertificados._RecuadroVisible = false;
            mantegridCertificados._Tactil = false;
            mantegridCertificados._Texto_Borrar_Registro = "";
            mantegridCertificados.Location = new Point(6, 124);
            mantegridCertificados.Name = "mantegridCertificados";
            mantegridCertificados.Size = new Size(653, 276);
            mantegridCertificados.TabIndex = 10;
            // 
            // ewPanelTituloCertificadosEmpresa
            // 
            ewPanelTituloCertificadosEmpresa._Panel.Location = new Point(0, 0);
            ewPanelTituloCertificadosEmpresa._Panel.Name = "_Panel";
            ewPanelTituloCertificadosEmpresa._Panel.Size = new Size(200, 100);
            ewPanelTituloCertificadosEmpresa._Panel.TabIndex = 1;
            ewPanelTituloCertificadosEmpresa._Titulo = "Certificados por empresa";
            ewPanelTituloCertificadosEmpresa.AllowDrop = true;
            ewPanelTituloCertificadosEmpresa.BackColor = SystemColors.Control;
            ewPanelTituloCertificadosEmpresa.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ewPanelTituloCertificadosEmpresa.Location = new Point(0, 93);
            ewPanelTituloCertificadosEmpresa.Margin = new Padding(0);
            ewPanelTituloCertificadosEmpresa.Name = "ewPanelTituloCertificadosEmpresa";
            ewPanelTituloCertificadosEmpresa.Size = new Size(665, 21);
            ewPanelTituloCertificadosEmpresa.TabIndex = 5;
            // 
            // ewpanelCertificadoDispositivo
            // 
            ewpanelCertificadoDispositivo.Controls.Add(chkCertSello);
            ewpanelCertificadoDispositivo.Controls.Add(ewcomboBoxCertificadoDispositivo);
            ewpanelCertificadoDispositivo.Controls.Add(ewpaneltituloCertificadoDispositivo);
            ewpanelCertificadoDispositivo.Font = new Font("Segoe UI", 9.5F);
            ewpanelCertificadoDispositivo.Location = new Point(0, 0);
            ewpanelCertificadoDispositivo.Name = "ewpanelCertificadoDispositivo";
            ewpanelCertificadoDispositivo.Size = new Size(665, 91);
            ewpanelCertificadoDispositivo.TabIndex = 2;
            // 
            // chkCertSello
            // 
            chkCertSello._DescripcionError = "";
            chkCertSello._DescripcionOpcional = null;
            chkCertSello._EditMode = false;
            chkCertSello._EsOpcionalConfigUser = false;
            chkCertSello._GuardarEnSettings = false;
            chkCertSello._OpcionConfiguracion = "";
            chkCertSello._PermitirConfigUser = true;
            chkCertSello._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            chkCertSello._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            chkCertSello._UsuarioPermiteConfigUser = false;
            chkCertSello.AutoSize = true;
            chkCertSello.Font = new Font("Segoe UI", 9.5F);
            chkCertSello.ForeColor = SystemColors.ControlText;
            chkCertSello.Location = new Point(12, 64);
            chkCertSello.Name = "chkCertSello";
            chkCertSello.Size = new Size(140, 21);
            chkCertSello.TabIndex = 11;
            chkCertSello.Text = "Certificado de sello";
            chkCertSello.UseVisualStyleBackColor = true;
            // 
            // ewcomboBoxCertificadoDispositivo
            // 
            ewcomboBoxCertificadoDispositivo._DescripcionError = "";
            ewcomboBoxCertificadoDispositivo._DescripcionOpcional = null;
            ewcomboBoxCertificadoDispositivo._EditMode = false;
            ewcomboBoxCertificadoDispositivo._ErrorValidation = false;
            ewcomboBoxCertificadoDispositivo._EsOpcionalConfigUser = false;
            ewcomboBoxCertificadoDispositivo._Localizacion = LocalizacionOpcion.Bottom;
            ewcomboBoxCertificadoDispositivo._PermitirConfigUser = true;
            ewcomboBoxCertificadoDispositivo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            ewcomboBoxCertificadoDispositivo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            ewcomboBoxCertificadoDispositivo._UsuarioPermiteConfigUser = false;
            ewcomboBoxCertificadoDispositivo.BackColor = SystemColors.Window;
            ewcomboBoxCertificadoDispositivo.DropDownStyle = ComboBoxStyle.DropDownList;
            ewcomboBoxCertificadoDispositivo.Font = new Font("Segoe UI", 9.5F);
            ewcomboBoxCertificadoDispositivo.ForeColor = SystemColors.ControlText;
            ewcomboBoxCertificadoDispositivo.FormattingEnabled = true;
            ewcomboBoxCertificadoDispositivo.ItemHeight = 16;
            ewcomboBoxCertificadoDispositivo.Location = new Point(12, 35);
            ewcomboBoxCertificadoDispositivo.Name = "ewcomboBoxCertificadoDispositivo";
            ewcomboBoxCertificadoDispositivo.Size = new Size(644, 24);
            ewcomboBoxCertificadoDispositivo.TabIndex = 30;
            // 
            // ewpaneltituloCertificadoDispositivo
            // 
            ewpaneltituloCertificadoDispositivo._Panel.Location = new Point(0, 0);
            ewpaneltituloCertificadoDispositivo._Panel.Name = "_Panel";
            ewpaneltituloCertificadoDispositivo._Panel.Size = new Size(200, 957);
            ewpaneltituloCertificadoDispositivo._Panel.TabIndex = 1;
            ewpaneltituloCertificadoDispositivo._Titulo = "Certificado del dispositivo";
            ewpaneltituloCertificadoDispositivo.AllowDrop = true;
            ewpaneltituloCertificadoDispositivo.BackColor = SystemColors.Control;
            ewpaneltituloCertificadoDispositivo.Font = new Font("Segoe UI", 9.5F);
            ewpaneltituloCertificadoDispositivo.Location = new Point(1, 3);
            ewpaneltituloCertificadoDispositivo.Margin = new Padding(0);
            ewpaneltituloCertificadoDispositivo.Name = "ewpaneltituloCertificadoDispositivo";
            ewpaneltituloCertificadoDispositivo.Size = new Size(662, 20);
            ewpaneltituloCertificadoDispositivo.TabIndex = 0;
            // 
            // DatosEmpresaDesarrolladoraV
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ewtabcontrolDatosEmpresa);
            Name = "DatosEmpresaDesarrolladoraV";
            Size = new Size(699, 441);
            ewFlowLayoutPanelGeneral.ResumeLayout(false);
            ewpanelInformacionDispositivo.ResumeLayout(false);
            ewpanelInformacionDispositivo.PerformLayout();
            ewpaneltituloInformacionDispositivo.ResumeLayout(false);
            ewpanelIdentificacionSofware.ResumeLayout(false);
            ewpanelIdentificacionSofware.PerformLayout();
            ewtablelayoutversionsoftware.ResumeLayout(false);
            ewtablelayoutversionsoftware.PerformLayout();
            ewpanel1.ResumeLayout(false);
            ewpanel1.PerformLayout();
            ewpanel2.ResumeLayout(false);
            ewpanel2.PerformLayout();
            ewpaneltituloIdentificacionSofware.ResumeLayout(false);
            ewtabcontrolDatosEmpresa.ResumeLayout(false);
            tabPageGeneral.ResumeLayout(false);
            tabPageCertificado.ResumeLayout(false);
            tabPageCertificado.PerformLayout();
            ewPanelTituloCertificadosEmpresa.ResumeLayout(false);
            ewpanelCertificadoDispositivo.ResumeLayout(false);
            ewpanelCertificadoDispositivo.PerformLayout();
            ewpaneltituloCertificadoDispositivo.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
