/*
 * Provides the page of a branch maintenance screen that shows and edits the offline settings of
 * one branch, spread over three tabs: state, sending to the central, and sending to the branch.
 * _Binding ties the checkboxes and text boxes by property name to the maintenance object held in
 * _ewMante. _BloquearControles then switches editing on or off, and it reads the OfflineConfig
 * service to decide whether the manual article button may be used. That button opens a selection
 * grid. On OK it replaces every SUCURART row of the branch with the selected articles, inside one
 * SQLBegin/SQLCommit or SQLRollback block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Negocio.Mantes;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.botones.UserControls;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace gardenix.offline.Visual.UserControls
{
    public class offlineGENERAL : PaginaManteBase, ITabMante
    {
        private bool _lBajaSuscripcion;

        private Empresa _oEmpresa;

        /// <summary>
        /// Read once, when the control is constructed, from the global variable "wc_empresa";
        /// Convert.ToString turns a null result into an empty string.
        /// </summary>
        private string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        private ewlabel ewlabel3;

        private ewnumericupdown ewNumContArq;

        private ewlabel ewlabel2;

        private ewlabel ewlabel1;

        private ewPanelTitulo ewPanelTitulo1;

        private ewcheckbox ewcheckboxGENERALESconfigurada;

        private ewlabel ewlabel5;

        private ewtextbox ewtxtGENERALcargaIncialDatos;

        private ewtextbox ewtxtGENERALultfecenv;

        private ewtextbox ewtxtGENERALultfecrec;

        private ewtabcontrol ewtabcontrol1;

        private TabPage tpConfigEstado;

        private ewcheckbox ewcheckboxGENERALESactiva;

        private ewPanelTitulo panelPreventa;

        private TabPage tpEnvioCentral;

        private ewcheckbox chkEnviarEliminacionDocumentosCentral;

        private ewPanelTitulo ewPanelTitulo2;

        private ewcheckbox chkEnviarEliminacionDatosCentral;

        private btInfo btnInfoEnvEliminarMant;

        private btInfo btnInfoEnvEliminarDoc;

        private TabPage tpEnvioSucursal;

        private ewPanelTitulo ewPanelTitulo3;

        private ewlabel ewlabel6;

        private ewbutton btnArticuloManual;

        private ewcheckbox ewcheckEnviarImagenes;

        /// <summary>
        /// Supplies the help texts that PrepararBotonesInfo puts on the three info buttons.
        /// </summary>
        private BotonesInformacion oBotonesInfo = new BotonesInformacion();

        private btInfo btnInfoEnvImgMant;

        /// <summary>
        /// This constructor leaves _ewMante and _oEmpresa unset, so _Binding and the article
        /// buttons need the overload that receives the branch maintenance object.
        /// </summary>
        public offlineGENERAL()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it writes to info buttons that
            // InitializeComponent creates.
            PrepararBotonesInfo();
        }

        public offlineGENERAL(brinoria.ewbase.ewMante toSucursal, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();
            _ewMante = toSucursal;
            _oEmpresa = EW_GLOBAL._Empresa;
            PrepararBotonesInfo();
        }

        /// <summary>
        /// Each binding links a control property to a named property of _ewMante. For example,
        /// "Checked" on the active checkbox follows "_ACTIVA", and the three date boxes show
        /// "_ULTFECENV", "_ULTFECREC" and "_CARGAINI" as text.
        /// </summary>
        public override void _Binding()
        {
            bindearControlPropiedadMante(ewcheckEnviarImagenes, _ewMante, "Checked", "_ENV_FOTO");
            bindearControlPropiedadMante(ewcheckboxGENERALESactiva, _ewMante, "Checked", "_ACTIVA");
            bindearControlPropiedadMante(ewcheckboxGENERALESconfigurada, _ewMante, "Checked", "_LICENCIAINFORMADA");
            bindearControlPropiedadMante(ewtxtGENERALultfecenv, _ewMante, "Text", "_ULTFECENV");
            bindearControlPropiedadMante(ewtxtGENERALultfecrec, _ewMante, "Text", "_ULTFECREC");
            bindearControlPropiedadMante(ewtxtGENERALcargaIncialDatos, _ewMante, "Text", "_CARGAINI");
            bindearControlPropiedadMante(chkEnviarEliminacionDatosCentral, _ewMante, "Checked", "_DELMANTES");
            bindearControlPropiedadMante(chkEnviarEliminacionDocumentosCentral, _ewMante, "Checked", "_DELDOCS");

            ((SucursalesOff)_ewMante).EnviarArticulos();
            // Hides the arqueo counter again, even though the designer already hides it.
            this.ewlabel3.Visible = false;
            this.ewNumContArq.Visible = false;
        }

        /// <summary>
        /// Works out how each control may be edited from tlReadOnly. A set _lBajaSuscripcion
        /// overrides the caller and forces read-only.
        /// </summary>
        public override void _BloquearControles(bool tlReadOnly)
        {
            if (_lBajaSuscripcion)
            {
                tlReadOnly = true;
            }

            ewcheckboxGENERALESactiva.Enabled = !tlReadOnly;

            ewNumContArq.ReadOnly = tlReadOnly;
            // The two last-exchange date boxes and the initial-load box stay disabled in every
            // mode, so they can only be shown, never edited.
            ewtxtGENERALultfecenv.Enabled = false;
            ewtxtGENERALultfecrec.Enabled = false;
            ewtxtGENERALcargaIncialDatos.Enabled = false;
            ewcheckEnviarImagenes.Enabled = !tlReadOnly;

            chkEnviarEliminacionDatosCentral.Enabled = !tlReadOnly;
            chkEnviarEliminacionDocumentosCentral.Enabled = !tlReadOnly;

            var cfg = DependencyInjector.Instance.Retrieve<OfflineConfig>();
            // The button is usable only when the page is editable and the ENVIOARTICULOS variable
            // equals ".T." exactly. Any other value, such as ".F.", keeps it disabled even in edit
            // mode.
            btnArticuloManual.Enabled = !tlReadOnly && (cfg.GetValorVariable(gardenix.offline.DataAccess.Repository.EnumVariables.ENVIOARTICULOS) == ".T.");
        }

        private void InitializeComponent()
        {
            ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            tpConfigEstado = new System.Windows.Forms.TabPage();
            panelPreventa = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewtxtGENERALultfecrec = new brinoria.objetos.ewtextbox();
            ewcheckboxGENERALESactiva = new brinoria.objetos.ewcheckbox();
            ewtxtGENERALultfecenv = new brinoria.objetos.ewtextbox();
            ewcheckboxGENERALESconfigurada = new brinoria.objetos.ewcheckbox();
            ewtxtGENERALcargaIncialDatos = new brinoria.objetos.ewtextbox();
            ewlabel1 = new brinoria.objetos.ewlabel();
            ewlabel5 = new brinoria.objetos.ewlabel();
            ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewlabel2 = new brinoria.objetos.ewlabel();
            ewNumContArq = new brinoria.objetos.ewnumericupdown();
            ewlabel3 = new brinoria.objetos.ewlabel();
            tpEnvioCentral = new System.Windows.Forms.TabPage();
            chkEnviarEliminacionDocumentosCentral = new brinoria.objetos.ewcheckbox();
            ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            chkEnviarEliminacionDatosCentral = new brinoria.objetos.ewcheckbox();
            tpEnvioSucursal = new System.Windows.Forms.TabPage();
            ewPanelTitulo3 = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewlabel6 = new brinoria.objetos.ewlabel();
            btnArticuloManual = new brinoria.objetos.ewbutton();
            ewcheckEnviarImagenes = new brinoria.objetos.ewcheckbox();
            btnInfoEnvEliminarMant = new brinoria.botones.UserControls.btInfo();
            btnInfoEnvEliminarDoc = new brinoria.botones.UserControls.btInfo();
            btnInfoEnvImgMant = new brinoria.botones.UserControls.btInfo();
            ewtabcontrol1.SuspendLayout();
            tpConfigEstado.SuspendLayout();
            panelPreventa.SuspendLayout();
            ewPanelTitulo1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ewNumContArq)).BeginInit();
            tpEnvioCentral.SuspendLayout();
            ewPanelTitulo2.SuspendLayout();
            tpEnvioSucursal.SuspendLayout();
            ewPanelTitulo3.SuspendLayout();
            SuspendLayout();
            // 
            // ewtabcontrol1
            // 
            ewtabcontrol1._NavegacionTeclasEspeciales = false;
            ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtabcontrol1.Controls.Add(tpConfigEstado);
            ewtabcontrol1.Controls.Add(tpEnvioCentral);
            ewtabcontrol1.Controls.Add(tpEnvioSucursal);
            ewtabcontrol1.Dock = System.Windows.Forms.DockStyle.Fill;
            ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtabcontrol1.Location = new System.Drawing.Point(0, 0);
            ewtabcontrol1.Name = "ewtabcontrol1";
            ewtabcontrol1.SelectedIndex = 0;
            ewtabcontrol1.Size = new System.Drawing.Size(864, 315);
            ewtabcontrol1.TabIndex = 0;
            // 
            // tpConfigEstado
            // 
            tpConfigEstado.BackColor = System.Drawing.SystemColors.Control;
            tpConfigEstado.Controls.Add(panelPreventa);
            tpConfigEstado.Controls.Add(ewtxtGENERALultfecrec);
            tpConfigEstado.Controls.Add(ewcheckboxGENERALESactiva);
            tpConfigEstado.Controls.Add(ewtxtGENERALultfecenv);
            tpConfigEstado.Controls.Add(ewcheckboxGENERALESconfigurada);
            tpConfigEstado.Controls.Add(ewtxtGENERALcargaIncialDatos);
            tpConfigEstado.Controls.Add(ewlabel1);
            tpConfigEstado.Controls.Add(ewlabel5);
            tpConfigEstado.Controls.Add(ewPanelTitulo1);
            tpConfigEstado.Controls.Add(ewlabel2);
            tpConfigEstado.Controls.Add(ewNumContArq);
            tpConfigEstado.Controls.Add(ewlabel3);
            tpConfigEstado.Location = new System.Drawing.Point(4, 25);
            tpConfigEstado.Name = "tpConfigEstado";
            tpConfigEstado.Padding = new System.Windows.Forms.Padding(3);
            tpConfigEstado.Size = new System.Drawing.Size(856, 286);
            tpConfigEstado.TabIndex = 0;
            tpConfigEstado.Text = "Configuración y estado";
            tpConfigEstado.Click += tpConfigEstado_Click;
            // 
            // panelPreventa
            // 
            panelPreventa._Panel.AllowDrop = true;
            panelPreventa._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            panelPreventa._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            panelPreventa._Panel.Location = new System.Drawing.Point(0, 0);
            panelPreventa._Panel.Margin = new System.Windows.Forms.Padding(4);
            panelPreventa._Panel.Name = "_Panel";
            panelPreventa._Panel.Size = new System.Drawing.Size(915, 25);
            panelPreventa._Panel.TabIndex = 1;
            panelPreventa._Titulo = "Configuración de la sucursal";
            panelPreventa.AllowDrop = true;
            panelPreventa.BackColor = System.Drawing.SystemColors.Control;
            panelPreventa.Font = new System.Drawing.Font("Arial", 9.75F);
            panelPreventa.Location = new System.Drawing.Point(3, 3);
            panelPreventa.Margin = new System.Windows.Forms.Padding(0);
            panelPreventa.Name = "panelPreventa";
            panelPreventa.Size = new System.Drawing.Size(915, 25);
            panelPreventa.TabIndex = 1;
            // 
            // ewtxtGENERALultfecrec
            // 
            ewtxtGENERALultfecrec._CanChangeStyle = false;
            ewtxtGENERALultfecrec._DescripcionError = "";
            ewtxtGENERALultfecrec._DescripcionOpcional = null;
            ewtxtGENERALultfecrec._EditMode = false;
            ewtxtGENERALultfecrec._ErrorValidation = false;
            ewtxtGENERALultfecrec._EsOpcionalConfigUser = false;
            ewtxtGENERALultfecrec._NoMostrarTecladoTactil = false;
            ewtxtGENERALultfecrec._PasswordChar = '\0';
            ewtxtGENERALultfecrec._PermitirConfigUser = true;
            ewtxtGENERALultfecrec._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewtxtGENERALultfecrec._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewtxtGENERALultfecrec._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtxtGENERALultfecrec._SoloNumeros = false;
            ewtxtGENERALultfecrec._Tactil_Teclat_Numeric = false;
            ewtxtGENERALultfecrec._Tooltip = "";
            ewtxtGENERALultfecrec._UsuarioPermiteConfigUser = false;
            ewtxtGENERALultfecrec.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtxtGENERALultfecrec.Location = new System.Drawing.Point(595, 212);
            ewtxtGENERALultfecrec.Name = "ewtxtGENERALultfecrec";
            ewtxtGENERALultfecrec.Size = new System.Drawing.Size(114, 24);
            ewtxtGENERALultfecrec.TabIndex = 8;
            // 
            // ewcheckboxGENERALESactiva
            // 
            ewcheckboxGENERALESactiva._DescripcionError = "";
            ewcheckboxGENERALESactiva._DescripcionOpcional = null;
            ewcheckboxGENERALESactiva._EditMode = false;
            ewcheckboxGENERALESactiva._EsOpcionalConfigUser = false;
            ewcheckboxGENERALESactiva._GuardarEnSettings = false;
            ewcheckboxGENERALESactiva._OpcionConfiguracion = "";
            ewcheckboxGENERALESactiva._PermitirConfigUser = true;
            ewcheckboxGENERALESactiva._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewcheckboxGENERALESactiva._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewcheckboxGENERALESactiva._UsuarioPermiteConfigUser = false;
            ewcheckboxGENERALESactiva.AutoSize = true;
            ewcheckboxGENERALESactiva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewcheckboxGENERALESactiva.Location = new System.Drawing.Point(15, 42);
            ewcheckboxGENERALESactiva.Name = "ewcheckboxGENERALESactiva";
            ewcheckboxGENERALESactiva.Size = new System.Drawing.Size(112, 21);
            ewcheckboxGENERALESactiva.TabIndex = 2;
            ewcheckboxGENERALESactiva.Text = "Sucursal activa";
            ewcheckboxGENERALESactiva.UseVisualStyleBackColor = true;
            // 
            // ewtxtGENERALultfecenv
            // 
            ewtxtGENERALultfecenv._CanChangeStyle = false;
            ewtxtGENERALultfecenv._DescripcionError = "";
            ewtxtGENERALultfecenv._DescripcionOpcional = null;
            ewtxtGENERALultfecenv._EditMode = false;
            ewtxtGENERALultfecenv._ErrorValidation = false;
            ewtxtGENERALultfecenv._EsOpcionalConfigUser = false;
            ewtxtGENERALultfecenv._NoMostrarTecladoTactil = false;
            ewtxtGENERALultfecenv._PasswordChar = '\0';
            ewtxtGENERALultfecenv._PermitirConfigUser = true;
            ewtxtGENERALultfecenv._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewtxtGENERALultfecenv._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewtxtGENERALultfecenv._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtxtGENERALultfecenv._SoloNumeros = false;
            ewtxtGENERALultfecenv._Tactil_Teclat_Numeric = false;
            ewtxtGENERALultfecenv._Tooltip = "";
            ewtxtGENERALultfecenv._UsuarioPermiteConfigUser = false;
            ewtxtGENERALultfecenv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtxtGENERALultfecenv.Location = new System.Drawing.Point(166, 245);
            ewtxtGENERALultfecenv.Name = "ewtxtGENERALultfecenv";
            ewtxtGENERALultfecenv.Size = new System.Drawing.Size(119, 24);
            ewtxtGENERALultfecenv.TabIndex = 10;
            // 
            // ewcheckboxGENERALESconfigurada
            // 
            ewcheckboxGENERALESconfigurada._DescripcionError = "";
            ewcheckboxGENERALESconfigurada._DescripcionOpcional = null;
            ewcheckboxGENERALESconfigurada._EditMode = false;
            ewcheckboxGENERALESconfigurada._EsOpcionalConfigUser = false;
            ewcheckboxGENERALESconfigurada._GuardarEnSettings = false;
            ewcheckboxGENERALESconfigurada._OpcionConfiguracion = "";
            ewcheckboxGENERALESconfigurada._PermitirConfigUser = true;
            ewcheckboxGENERALESconfigurada._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewcheckboxGENERALESconfigurada._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewcheckboxGENERALESconfigurada._UsuarioPermiteConfigUser = false;
            ewcheckboxGENERALESconfigurada.AutoSize = true;
            ewcheckboxGENERALESconfigurada.Enabled = false;
            ewcheckboxGENERALESconfigurada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewcheckboxGENERALESconfigurada.Location = new System.Drawing.Point(15, 182);
            ewcheckboxGENERALESconfigurada.Name = "ewcheckboxGENERALESconfigurada";
            ewcheckboxGENERALESconfigurada.Size = new System.Drawing.Size(149, 21);
            ewcheckboxGENERALESconfigurada.TabIndex = 4;
            ewcheckboxGENERALESconfigurada.Text = "Sucursal configurada";
            ewcheckboxGENERALESconfigurada.UseVisualStyleBackColor = true;
            // 
            // ewtxtGENERALcargaIncialDatos
            // 
            ewtxtGENERALcargaIncialDatos._CanChangeStyle = false;
            ewtxtGENERALcargaIncialDatos._DescripcionError = "";
            ewtxtGENERALcargaIncialDatos._DescripcionOpcional = null;
            ewtxtGENERALcargaIncialDatos._EditMode = false;
            ewtxtGENERALcargaIncialDatos._ErrorValidation = false;
            ewtxtGENERALcargaIncialDatos._EsOpcionalConfigUser = false;
            ewtxtGENERALcargaIncialDatos._NoMostrarTecladoTactil = false;
            ewtxtGENERALcargaIncialDatos._PasswordChar = '\0';
            ewtxtGENERALcargaIncialDatos._PermitirConfigUser = true;
            ewtxtGENERALcargaIncialDatos._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewtxtGENERALcargaIncialDatos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewtxtGENERALcargaIncialDatos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtxtGENERALcargaIncialDatos._SoloNumeros = false;
            ewtxtGENERALcargaIncialDatos._Tactil_Teclat_Numeric = false;
            ewtxtGENERALcargaIncialDatos._Tooltip = "";
            ewtxtGENERALcargaIncialDatos._UsuarioPermiteConfigUser = false;
            ewtxtGENERALcargaIncialDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtxtGENERALcargaIncialDatos.Location = new System.Drawing.Point(166, 215);
            ewtxtGENERALcargaIncialDatos.Name = "ewtxtGENERALcargaIncialDatos";
            ewtxtGENERALcargaIncialDatos.Size = new System.Drawing.Size(119, 24);
            ewtxtGENERALcargaIncialDatos.TabIndex = 6;
            // 
            // ewlabel1
            // 
            ewlabel1._Localizacion = LocalizacionOpcion.Localizar;
            ewlabel1.AutoSize = true;
            ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel1.Location = new System.Drawing.Point(12, 250);
            ewlabel1.Name = "ewlabel1";
            ewlabel1.Size = new System.Drawing.Size(140, 17);
            ewlabel1.TabIndex = 9;
            ewlabel1.Text = "Último envío de datos:";
            // 
            // ewlabel5
            // 
            ewlabel5._Localizacion = LocalizacionOpcion.Localizar;
            ewlabel5.AutoSize = true;
            ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel5.Location = new System.Drawing.Point(12, 218);
            ewlabel5.Name = "ewlabel5";
            ewlabel5.Size = new System.Drawing.Size(135, 17);
            ewlabel5.TabIndex = 5;
            ewlabel5.Text = "Carga incial de datos:";
            // 
            // ewPanelTitulo1
            // 
            ewPanelTitulo1._Panel.AllowDrop = true;
            ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelTitulo1._Panel.Name = "_Panel";
            ewPanelTitulo1._Panel.Size = new System.Drawing.Size(915, 25);
            ewPanelTitulo1._Panel.TabIndex = 1;
            ewPanelTitulo1._Titulo = "Estado de comunicaciones de la sucursal";
            ewPanelTitulo1.AllowDrop = true;
            ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F);
            ewPanelTitulo1.Location = new System.Drawing.Point(6, 132);
            ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTitulo1.Name = "ewPanelTitulo1";
            ewPanelTitulo1.Size = new System.Drawing.Size(915, 25);
            ewPanelTitulo1.TabIndex = 3;
            // 
            // ewlabel2
            // 
            ewlabel2._Localizacion = LocalizacionOpcion.Localizar;
            ewlabel2.AutoSize = true;
            ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel2.Location = new System.Drawing.Point(424, 215);
            ewlabel2.Name = "ewlabel2";
            ewlabel2.Size = new System.Drawing.Size(165, 17);
            ewlabel2.TabIndex = 7;
            ewlabel2.Text = "Última recepción de datos:";
            // 
            // ewNumContArq
            // 
            ewNumContArq._DescripcionError = "";
            ewNumContArq._DescripcionOpcional = null;
            ewNumContArq._EditMode = false;
            ewNumContArq._ErrorValidation = false;
            ewNumContArq._EsOpcionalConfigUser = false;
            ewNumContArq._PermitirConfigUser = true;
            ewNumContArq._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewNumContArq._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewNumContArq._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            ewNumContArq._ReadOnly = false;
            ewNumContArq._SelectOnEntry = false;
            ewNumContArq._Tooltip = "";
            ewNumContArq._UsuarioPermiteConfigUser = false;
            ewNumContArq.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewNumContArq.Location = new System.Drawing.Point(586, 98);
            ewNumContArq.Name = "ewNumContArq";
            ewNumContArq.Size = new System.Drawing.Size(120, 24);
            ewNumContArq.TabIndex = 4;
            ewNumContArq.Value = new decimal(new int[] { 0, 0, 0, 0 });
            ewNumContArq.Visible = false;
            // 
            // ewlabel3
            // 
            ewlabel3._Localizacion = LocalizacionOpcion.Localizar;
            ewlabel3.AutoSize = true;
            ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel3.Location = new System.Drawing.Point(420, 100);
            ewlabel3.Name = "ewlabel3";
            ewlabel3.Size = new System.Drawing.Size(137, 17);
            ewlabel3.TabIndex = 3;
            ewlabel3.Text = "Contador de arqueos:";
            ewlabel3.Visible = false;
            // 
            // tpEnvioCentral
            // 
            tpEnvioCentral.BackColor = System.Drawing.SystemColors.Control;
            tpEnvioCentral.Controls.Add(btnInfoEnvEliminarDoc);
            tpEnvioCentral.Controls.Add(btnInfoEnvEliminarMant);
            tpEnvioCentral.Controls.Add(chkEnviarEliminacionDocumentosCentral);
            tpEnvioCentral.Controls.Add(ewPanelTitulo2);
            tpEnvioCentral.Controls.Add(chkEnviarEliminacionDatosCentral);
            tpEnvioCentral.Location = new System.Drawing.Point(4, 25);
            tpEnvioCentral.Name = "tpEnvioCentral";
            tpEnvioCentral.Padding = new System.Windows.Forms.Padding(3);
            tpEnvioCentral.Size = new System.Drawing.Size(856, 286);
            tpEnvioCentral.TabIndex = 1;
            tpEnvioCentral.Text = "Envío a central";
            // 
            // chkEnviarEliminacionDocumentosCentral
            // 
            chkEnviarEliminacionDocumentosCentral._DescripcionError = "";
            chkEnviarEliminacionDocumentosCentral._DescripcionOpcional = null;
            chkEnviarEliminacionDocumentosCentral._EditMode = false;
            chkEnviarEliminacionDocumentosCentral._EsOpcionalConfigUser = false;
            chkEnviarEliminacionDocumentosCentral._GuardarEnSettings = false;
            chkEnviarEliminacionDocumentosCentral._OpcionConfiguracion = "";
            chkEnviarEliminacionDocumentosCentral._PermitirConfigUser = true;
            chkEnviarEliminacionDocumentosCentral._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chkEnviarEliminacionDocumentosCentral._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chkEnviarEliminacionDocumentosCentral._UsuarioPermiteConfigUser = false;
            chkEnviarEliminacionDocumentosCentral.AutoSize = true;
            chkEnviarEliminacionDocumentosCentral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chkEnviarEliminacionDocumentosCentral.Location = new System.Drawing.Point(444, 45);
            chkEnviarEliminacionDocumentosCentral.Name = "chkEnviarEliminacionDocumentosCentral";
            chkEnviarEliminacionDocumentosCentral.Size = new System.Drawing.Size(294, 21);
            chkEnviarEliminacionDocumentosCentral.TabIndex = 22;
            chkEnviarEliminacionDocumentosCentral.Text = "Enviar eliminación de documentos a la central";
            chkEnviarEliminacionDocumentosCentral.UseVisualStyleBackColor = true;
            // 
            // ewPanelTitulo2
            // 
            ewPanelTitulo2._Panel.AllowDrop = true;
            ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelTitulo2._Panel.Name = "_Panel";
            ewPanelTitulo2._Panel.Size = new System.Drawing.Size(915, 25);
            ewPanelTitulo2._Panel.TabIndex = 1;
            ewPanelTitulo2._Titulo = "Configuración de envío a la central";
            ewPanelTitulo2.AllowDrop = true;
            ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F);
            ewPanelTitulo2.Location = new System.Drawing.Point(3, 3);
            ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTitulo2.Name = "ewPanelTitulo2";
            ewPanelTitulo2.Size = new System.Drawing.Size(915, 25);
            ewPanelTitulo2.TabIndex = 20;
            // 
            // chkEnviarEliminacionDatosCentral
            // 
            chkEnviarEliminacionDatosCentral._DescripcionError = "";
            chkEnviarEliminacionDatosCentral._DescripcionOpcional = null;
            chkEnviarEliminacionDatosCentral._EditMode = false;
            chkEnviarEliminacionDatosCentral._EsOpcionalConfigUser = false;
            chkEnviarEliminacionDatosCentral._GuardarEnSettings = false;
            chkEnviarEliminacionDatosCentral._OpcionConfiguracion = "";
            chkEnviarEliminacionDatosCentral._PermitirConfigUser = true;
            chkEnviarEliminacionDatosCentral._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            chkEnviarEliminacionDatosCentral._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            chkEnviarEliminacionDatosCentral._UsuarioPermiteConfigUser = false;
            chkEnviarEliminacionDatosCentral.AutoSize = true;
            chkEnviarEliminacionDatosCentral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            chkEnviarEliminacionDatosCentral.Location = new System.Drawing.Point(23, 45);
            chkEnviarEliminacionDatosCentral.Name = "chkEnviarEliminacionDatosCentral";
            chkEnviarEliminacionDatosCentral.Size = new System.Drawing.Size(370, 21);
            chkEnviarEliminacionDatosCentral.TabIndex = 21;
            chkEnviarEliminacionDatosCentral.Text = "Enviar eliminación de datos de mantenimientos a la central";
            chkEnviarEliminacionDatosCentral.UseVisualStyleBackColor = true;
            // 
            // tpEnvioSucursal
            // 
            tpEnvioSucursal.BackColor = System.Drawing.SystemColors.Control;
            tpEnvioSucursal.Controls.Add(btnInfoEnvImgMant);
            tpEnvioSucursal.Controls.Add(ewPanelTitulo3);
            tpEnvioSucursal.Controls.Add(ewlabel6);
            tpEnvioSucursal.Controls.Add(btnArticuloManual);
            tpEnvioSucursal.Controls.Add(ewcheckEnviarImagenes);
            tpEnvioSucursal.Location = new System.Drawing.Point(4, 25);
            tpEnvioSucursal.Name = "tpEnvioSucursal";
            tpEnvioSucursal.Size = new System.Drawing.Size(856, 286);
            tpEnvioSucursal.TabIndex = 2;
            tpEnvioSucursal.Text = "Envío a sucursal";
            tpEnvioSucursal.Click += tpEnvioSucursal_Click;
            // 
            // ewPanelTitulo3
            // 
            ewPanelTitulo3._Panel.AllowDrop = true;
            ewPanelTitulo3._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelTitulo3._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            ewPanelTitulo3._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTitulo3._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelTitulo3._Panel.Name = "_Panel";
            ewPanelTitulo3._Panel.Size = new System.Drawing.Size(915, 25);
            ewPanelTitulo3._Panel.TabIndex = 1;
            ewPanelTitulo3._Titulo = "Configuración de envío a la sucursal";
            ewPanelTitulo3.AllowDrop = true;
            ewPanelTitulo3.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTitulo3.Font = new System.Drawing.Font("Arial", 9.75F);
            ewPanelTitulo3.Location = new System.Drawing.Point(3, 3);
            ewPanelTitulo3.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTitulo3.Name = "ewPanelTitulo3";
            ewPanelTitulo3.Size = new System.Drawing.Size(915, 25);
            ewPanelTitulo3.TabIndex = 30;
            // 
            // ewlabel6
            // 
            ewlabel6._Localizacion = LocalizacionOpcion.Localizar;
            ewlabel6.AutoSize = true;
            ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel6.Location = new System.Drawing.Point(420, 46);
            ewlabel6.Name = "ewlabel6";
            ewlabel6.Size = new System.Drawing.Size(259, 17);
            ewlabel6.TabIndex = 32;
            ewlabel6.Text = "Seleccionar manualmente artículos a enviar";
            // 
            // btnArticuloManual
            // 
            btnArticuloManual._Localizacion = LocalizacionOpcion.Localizar;
            btnArticuloManual._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btnArticuloManual._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btnArticuloManual._Tooltip = "";
            btnArticuloManual.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            btnArticuloManual.Location = new System.Drawing.Point(685, 43);
            btnArticuloManual.Name = "btnArticuloManual";
            btnArticuloManual.Size = new System.Drawing.Size(30, 23);
            btnArticuloManual.TabIndex = 69;
            btnArticuloManual.Text = "...";
            btnArticuloManual.UseVisualStyleBackColor = true;
            btnArticuloManual.Click += btnAticuloManual_Click;
            // 
            // ewcheckEnviarImagenes
            // 
            ewcheckEnviarImagenes._DescripcionError = "";
            ewcheckEnviarImagenes._DescripcionOpcional = null;
            ewcheckEnviarImagenes._EditMode = false;
            ewcheckEnviarImagenes._EsOpcionalConfigUser = false;
            ewcheckEnviarImagenes._GuardarEnSettings = false;
            ewcheckEnviarImagenes._OpcionConfiguracion = "";
            ewcheckEnviarImagenes._PermitirConfigUser = true;
            ewcheckEnviarImagenes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewcheckEnviarImagenes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewcheckEnviarImagenes._UsuarioPermiteConfigUser = false;
            ewcheckEnviarImagenes.AutoSize = true;
            ewcheckEnviarImagenes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewcheckEnviarImagenes.Location = new System.Drawing.Point(23, 45);
            ewcheckEnviarImagenes.Name = "ewcheckEnviarImagenes";
            ewcheckEnviarImagenes.Size = new System.Drawing.Size(313, 21);
            ewcheckEnviarImagenes.TabIndex = 31;
            ewcheckEnviarImagenes.Text = "Enviar imágenes de mantenimientos a la sucursal";
            ewcheckEnviarImagenes.UseVisualStyleBackColor = true;
            // 
            // btnInfoEnvEliminarMant
            // 
            btnInfoEnvEliminarMant._NavegadorExterno = false;
            btnInfoEnvEliminarMant._UrlMasInformacion = null;
            btnInfoEnvEliminarMant._UrlWeb = null;
            btnInfoEnvEliminarMant.Location = new System.Drawing.Point(390, 43);
            btnInfoEnvEliminarMant.Margin = new System.Windows.Forms.Padding(0);
            btnInfoEnvEliminarMant.Name = "btnInfoEnvEliminarMant";
            btnInfoEnvEliminarMant.Size = new System.Drawing.Size(26, 26);
            btnInfoEnvEliminarMant.TabIndex = 73;
            // 
            // btnInfoEnvEliminarDoc
            // 
            btnInfoEnvEliminarDoc._NavegadorExterno = false;
            btnInfoEnvEliminarDoc._UrlMasInformacion = null;
            btnInfoEnvEliminarDoc._UrlWeb = null;
            btnInfoEnvEliminarDoc.Location = new System.Drawing.Point(737, 42);
            btnInfoEnvEliminarDoc.Margin = new System.Windows.Forms.Padding(0);
            btnInfoEnvEliminarDoc.Name = "btnInfoEnvEliminarDoc";
            btnInfoEnvEliminarDoc.Size = new System.Drawing.Size(27, 27);
            btnInfoEnvEliminarDoc.TabIndex = 74;
            // 
            // btnInfoEnvImgMant
            // 
            btnInfoEnvImgMant._NavegadorExterno = false;
            btnInfoEnvImgMant._UrlMasInformacion = null;
            btnInfoEnvImgMant._UrlWeb = null;
            btnInfoEnvImgMant.Location = new System.Drawing.Point(334, 43);
            btnInfoEnvImgMant.Margin = new System.Windows.Forms.Padding(0);
            btnInfoEnvImgMant.Name = "btnInfoEnvImgMant";
            btnInfoEnvImgMant.Size = new System.Drawing.Size(27, 27);
            btnInfoEnvImgMant.TabIndex = 72;
            // 
            // offlineGENERAL
            // 
            Controls.Add(ewtabcontrol1);
            Name = "offlineGENERAL";
            Size = new System.Drawing.Size(864, 315);
            Load += offlineGENERAL_Load;
            ewtabcontrol1.ResumeLayout(false);
            tpConfigEstado.ResumeLayout(false);
            tpConfigEstado.PerformLayout();
            panelPreventa.ResumeLayout(false);
            ewPanelTitulo1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ewNumContArq)).EndInit();
            tpEnvioCentral.ResumeLayout(false);
            tpEnvioCentral.PerformLayout();
            ewPanelTitulo2.ResumeLayout(false);
            tpEnvioSucursal.ResumeLayout(false);
            tpEnvioSucursal.PerformLayout();
            ewPanelTitulo3.ResumeLayout(false);
            ResumeLayout(false);

        }

        private void offlineGENERAL_Load(object sender, EventArgs e)
        {

        }

        private void ResetControls()
        {
            ewcheckboxGENERALESactiva.Checked = false;
            ewcheckboxGENERALESactiva.Checked = false;
        }
        private void ewbuttonSelArt_Click(object sender, EventArgs e)
        {
            // Builds the same article selection grid and runs the same replace-in-transaction
            // steps as btnAticuloManual_Click.
            frmGridSeleccion frm = new frmGridSeleccion(_ewMante._Codigo);
            frm.Text = "Selección manual de artículos a enviar a sucursal " + _ewMante._Codigo;
            frm.datos = new GetDataArticulos();
            frm.headers = new List<string> { "", "Código", "Nombre", "Marca", "Nombre marca", "Familia", "Nombre familia", "Subfamilia",
                "Nombre subfamilia", "Código alternativo", "Localización", "Ampliación definición", "Observaciones", "Tipo artículo", "Baja", "Fecha de baja", ""};
            frm.sizes = new List<int> { 40, 57, 213, 51, 215, 54, 210, 74, 200, 158, 158, 158, 158, 130, 80, 140, 100 };
            frm.tipoReg = "articulos";

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // borramos los artículos actuales
                string sqlDel = " DELETE FROM " + DB.SQLDatabase("OFFLINE", "SUCURART") +
                                " WHERE SUCURSAL = " + DB.SQLString(_ewMante._Codigo);

                var lbError = false;
                DB.SQLBegin();
                try
                {
                    if (DB.SQLExec(sqlDel))
                    {
                        // añadimos los artículos que tengan selección == 1
                        string cLinia = "( Select str(coalesce(max(linia)+1,1),4) as linia from " + DB.SQLDatabase("OFFLINE", "SUCURART") + ")";

                        foreach (DataRow rowArticulo in frm.dt.Rows)
                        {
                            if (Convert.ToInt32(rowArticulo["sel"]) == 1)
                            {
                                string sqlInsertSucPeriodo = "INSERT INTO " + DB.SQLDatabase("OFFLINE", "SUCURART") +
                                    " (sucursal, articulo, linia, guid_id) VALUES (" +
                                            "" + DB.SQLString(_ewMante._Codigo) + ", " +
                                            "" + DB.SQLString(rowArticulo["codigo"].ToString()) + ", " +
                                            cLinia + 
                                            ",  NEWID())";
                                if (!DB.SQLExec(sqlInsertSucPeriodo))
                                {
                                    lbError = true;
                                    DB.SQLRollback();
                                    break;
                                }
                            }
                        }

                    }
                    else
                    {
                        lbError = true;
                        DB.SQLRollback();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    lbError = true;
                    DB.SQLRollback();
                }
                finally
                {
                    if (!lbError)
                    {
                        DB.SQLCommit();
                    }
                }
            }
        }

        private void tpConfigEstado_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handles the "..." button on the branch tab. The grid gets 17 headers and 17 matching
        /// column widths, and its first column holds the "sel" flag that is read after the dialog
        /// closes. If the dialog ends with anything other than OK, the database is not touched.
        /// </summary>
        private void btnAticuloManual_Click(object sender, EventArgs e)
        {
            frmGridSeleccion frm = new frmGridSeleccion(_ewMante._Codigo);
            frm.Text = "Selección manual de artículos a enviar a sucursal " + _ewMante._Codigo;
            frm.datos = new GetDataArticulos();
            frm.headers = new List<string> { "", "Código", "Nombre", "Marca", "Nombre marca", "Familia", "Nombre familia", "Subfamilia",
                "Nombre subfamilia", "Código alternativo", "Localización", "Ampliación definición", "Observaciones", "Tipo artículo", "Baja", "Fecha de baja", "" };
            frm.sizes = new List<int> { 40, 57, 213, 51, 215, 54, 210, 74, 200, 158, 158, 158, 158, 130, 80, 140, 100 };
            frm.tipoReg = "articulos";

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // borramos los artículos actuales
                string sqlDel = " DELETE FROM " + DB.SQLDatabase("OFFLINE", "SUCURART") +
                                " WHERE SUCURSAL = " + DB.SQLString(_ewMante._Codigo);

                var lbError = false;
                DB.SQLBegin();
                try
                {
                    // The delete removes every article row for this branch before any insert runs.
                    // If the user selects nothing, the commit leaves the branch with no rows in
                    // SUCURART.
                    if (DB.SQLExec(sqlDel))
                    {
                        // añadimos los artículos que tengan selección == 1
                        string cLinia = "( Select str(coalesce(max(linia)+1,1),4) as linia from " + DB.SQLDatabase("OFFLINE", "SUCURART") + ")";

                        foreach (DataRow rowArticulo in frm.dt.Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull "sel" value. That exception is
                            // caught below, so the user sees its message and the block is rolled
                            // back.
                            if (Convert.ToInt32(rowArticulo["sel"]) == 1)
                            {
                                string sqlInsertSucPeriodo = "INSERT INTO " + DB.SQLDatabase("OFFLINE", "SUCURART") +
                                    " (sucursal, articulo, linia, guid_id) VALUES (" +
                                            "" + DB.SQLString(_ewMante._Codigo) + ", " +
                                            "" + DB.SQLString(rowArticulo["codigo"].ToString()) + ", " +
                                            cLinia +
                                            ",  NEWID())";
                                if (!DB.SQLExec(sqlInsertSucPeriodo))
                                {
                                    // Marking lbError stops the finally block from committing
                                    // after this rollback, and the break skips the rest of the
                                    // rows.
                                    lbError = true;
                                    DB.SQLRollback();
                                    break;
                                }
                            }
                        }

                    }
                    else
                    {
                        lbError = true;
                        DB.SQLRollback();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    lbError = true;
                    DB.SQLRollback();
                }
                finally
                {
                    // The commit runs only when the delete and every insert succeeded and no
                    // exception was thrown. Each failure path has already called SQLRollback.
                    if (!lbError)
                    {
                        DB.SQLCommit();
                    }
                }
            }
        }

        private void tpEnvioSucursal_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Gives each of the three info buttons its explanatory text: two for the delete options on
        /// the central tab and one for the image option on the branch tab.
        /// </summary>
        private void PrepararBotonesInfo()
        {
            btnInfoEnvEliminarMant._TextoInformacion = this.oBotonesInfo.BotonInfoEnvEliminarMant();            
            btnInfoEnvEliminarDoc._TextoInformacion = this.oBotonesInfo.BotonInfoEnvEliminarDoc();
            btnInfoEnvImgMant._TextoInformacion = this.oBotonesInfo.BotonInfoEnvImgMant();

        }
    }
}
