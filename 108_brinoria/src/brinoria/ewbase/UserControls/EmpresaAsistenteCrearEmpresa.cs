/*
 * Presents a wizard page with three choices: configure the current company, create a company in
 * the current group, or create a new group. Each choice's image and description label route clicks
 * to SeleccionarOpcion. It gives the chosen panel a thick border and sets the public flags
 * _EditarEmpresa and _CompartirFicheros. _CrearGrupoEmpresa and _BorrarGrupoEmpresa first load
 * static settings on GrupoempTools (log, server path, worker, progress step count), then run the
 * operation and reset the worker and counters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.formul;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.empresa;
using brinoria.netvfp;
using brinoria.ewbase.Forms;
using sage._50;
using System.ComponentModel;

namespace brinoria.ewbase.UserControls
{
    public class EmpresaAsistenteCrearEmpresa : UserControl
    {
        /// <summary>
        /// Set only by SeleccionarOpcion; it is true only for "modificar", so it reads true right
        /// after construction.
        /// </summary>
        public bool _EditarEmpresa = false;
        private ewlabel ewLabelTitulo;
        private ewlabel ewLabelConf;
        private ewlabel ewLabelConf2;
        private ewpicturebox imgCrearGrupo;
        private ewpicturebox imgCrearEmpresa;
        private ewpicturebox imgConfigurar;
        private ewlabel ewLabelDescNuevoGrupo;
        private ewlabel ewLabelDescNuevaEmp;
        private ewlabel ewLabelDescModifEmp;
        private ewlabel ewLabelCrearEmp;
        private ewlabel ewLabelConfigEmp;
        private ewPanelBorder ewPanelConfigEmp;
        private ewPanelBorder ewPanelTituloConfEmp;
        private ewPanelBorder ewPanelTituloCrearEmp;
        private ewPanelBorder ewPanelNuevaEmp;
        private ewPanelBorder ewPanelNuevoGrupo;
        private ewlabel ewlabel1;
        /// <summary>
        /// Read once when the field is initialized; it replaces the fixed product name in the
        /// labels and the video title.
        /// </summary>
        private string _cNameProd = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));

        // Variables para detectar si estamos en un grupo antiguo
        private string _cGrupoInicial = DB.DbComunes.Substring(4, 4);
        private ewpicturebox imgPlay;
        /// <summary>
        /// True only after "crearempresa" is selected; the constructor's default "modificar"
        /// selection leaves it false.
        /// </summary>
        public bool _CompartirFicheros = true;

        public EmpresaAsistenteCrearEmpresa()
        {
            // Must run before ConstructorPrivado, which writes to the controls this call creates.
            InitializeComponent();

            ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            // These texts overwrite the placeholder product name that InitializeComponent puts in
            // the same labels.
            ewlabel1.Text = "Te damos la bienvenid@ a " + this._cNameProd;
            ewLabelConf.Text = "Bienvenid@ a la configuración de Empresa en " + this._cNameProd;
            ewLabelConf2.Text = "Este asistente permite configurar las opciones más importantes de " + this._cNameProd + " de forma ágil y sencilla. Para empezar, selecciona que acción deseas realizar:";
            imgConfigurar.Image = brinoria.images.Properties.Resources.WizardConfigurarEmpresa;
            imgCrearEmpresa.Image = brinoria.images.Properties.Resources.WizardCrearEmpresa;
            imgCrearGrupo.Image = brinoria.images.Properties.Resources.WizardCrearGrupo;
            imgPlay.Image = brinoria.images.Properties.Resources.WizardPlay;
            // Label en asistente primer arranque informando de la empresa seleccionada actualmente
            if (EW_GLOBAL._Empresa != null)
            {
                string nombreActual = EW_GLOBAL._Empresa._Nombre.Trim();
                this.ewLabelDescModifEmp.Text = $"Modificar la configuración de la empresa en la que estás trabajando ({nombreActual.Trim()}).";
            }

            //*** Mostrar descripción del grupo actual
            string cNombreGrupo = new GrupoEmpresa(_cGrupoInicial)._Nombre;
            // The group name comes from _cGrupoInicial, the four characters of DB.DbComunes
            // starting at index 4, which requires that string to have at least eight characters.
            this.ewLabelDescNuevaEmp.Text = $"Crear una nueva empresa dentro del grupo en el que estás trabajando ({cNombreGrupo}) compartiendo los maestros (clientes, proveedores, artículos y cuentas contables) con el resto de las empresas ya existentes.";


            // Default choice: the configuration panel is highlighted, with _EditarEmpresa true and
            // _CompartirFicheros false.
            SeleccionarOpcion("modificar");
        }

        /// <summary>
        /// Draws a dotted Gainsboro line, 2 px wide, under each title panel, 5 px shorter than the
        /// panel. For example, the configuration title at (20,143) with size 210x61 gives a line
        /// from (20,204) to (225,204).
        /// </summary>
        private void EmpresaAsistenteCrearEmpresa_Paint(object sender, PaintEventArgs e)
        {
            // -- Dibujar líneas de separación
            Graphics g = e.Graphics;
            Pen p = new Pen(Color.Gainsboro, 2);
            p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            Point p1 = new Point(this.ewPanelTituloConfEmp.Location.X, this.ewPanelTituloConfEmp.Location.Y + this.ewPanelTituloConfEmp.Size.Height);
            Point p2 = new Point(this.ewPanelTituloConfEmp.Location.X + this.ewPanelTituloConfEmp.Size.Width - 5, p1.Y);
            g.DrawLine(p, p1, p2);

            p1 = new Point(this.ewPanelTituloCrearEmp.Location.X, this.ewPanelTituloCrearEmp.Location.Y + this.ewPanelTituloCrearEmp.Size.Height);
            p2 = new Point(this.ewPanelTituloCrearEmp.Location.X + this.ewPanelTituloCrearEmp.Size.Width - 5, p1.Y);
            g.DrawLine(p, p1, p2);
        }

        private void imgConfigurar_Click(object sender, EventArgs e)
        {
            this.SeleccionarOpcion("modificar");
        }

        private void imgCrearEmpresa_Click(object sender, EventArgs e)
        {
            this.SeleccionarOpcion("crearempresa");
        }

        private void imgCrearGrupo_Click(object sender, EventArgs e)
        {
            this.SeleccionarOpcion("creargrupo");
        }

        /// <summary>
        /// Exactly one of the three option panels gets border width 3 and the others 0. Flags per
        /// case (edit/share): "modificar" true/false, "crearempresa" false/true, "creargrupo"
        /// false/false. Any other string matches no case and changes nothing.
        /// </summary>
        private void SeleccionarOpcion(string tcTipo)
        {
            int ni_borde = 3;

            switch (tcTipo)
            {
                case "modificar":
                    this.ewPanelConfigEmp._BorderWith = ni_borde;
                    this.ewPanelNuevaEmp._BorderWith = 0;
                    this.ewPanelNuevoGrupo._BorderWith = 0;

                    this._EditarEmpresa = true;
                    this._CompartirFicheros = false;
                    break;

                case "crearempresa":
                    this.ewPanelConfigEmp._BorderWith = 0;
                    this.ewPanelNuevaEmp._BorderWith = ni_borde;
                    this.ewPanelNuevoGrupo._BorderWith = 0;

                    this._EditarEmpresa = false;
                    this._CompartirFicheros = true;
                    break;

                case "creargrupo":
                    this.ewPanelConfigEmp._BorderWith = 0;
                    this.ewPanelNuevaEmp._BorderWith = 0;
                    this.ewPanelNuevoGrupo._BorderWith = ni_borde;

                    this._EditarEmpresa = false;
                    this._CompartirFicheros = false;
                    break;
            }
        }

        /// <summary>
        /// Does nothing unless the hosting form is a FormWizard.
        /// </summary>
        private void ewbtPlay_Click(object sender, EventArgs e)
        {
            if (this.FindForm() is brinoria.ewbase.Forms.FormWizard)
            {
                ((brinoria.ewbase.Forms.FormWizard)this.FindForm())._ShowVideo("Bienvenid@ a " + this._cNameProd, "297");
            }
        }

        /// <summary>
        /// Calls the VFP function with an empty parameter array; it runs after a group is created,
        /// before the client/server configuration is revalidated.
        /// </summary>
        private void ActualizarCfgCliSrv()
        {
            object[] aoParam = new object[] { };
            NETVFP._Ejecutar_Funcion_VFP("SAGE50_CFGCLISRV_XML2DBF", aoParam, false);
        }

        /// <summary>
        /// Selects the configure option and puts the given company name, trimmed, into its
        /// description; a null tcEmpresa would throw on Trim.
        /// </summary>
        public void _EditarEmpresaActual(string tcEmpresa)
        {
            this.SeleccionarOpcion("modificar");

            //*** Mostrar descripción
            this.ewLabelDescModifEmp.Text = $"Modificar la configuración de la empresa en la que estás trabajando ({tcEmpresa.Trim()}).";
        }

        public void _CrearEmpresaGrupoActual()
        {
            this.SeleccionarOpcion("crearempresa");
        }

        /// <summary>
        /// Returns the new group code on success. On failure it shows an error box and returns an
        /// empty string, so callers can test the result for emptiness.
        /// </summary>
        public string _CrearGrupoEmpresa(BackgroundWorker toWorker)
        {
            string lcRetorno = "";

            // Vamos a generar un codigo de grupo automático a partir del listado de grupos creados en la tabla DE GRUPEMPR.DBF
            string lcGrupo = GrupoempTools._Obtener_CodigoGrupo_Inexistente();

            // Datos para la empresa inicial del grupo
            string lcNombreEmpr = "Nombre " + lcGrupo.Trim();
            // The tax ID for the group's initial company comes from the global variable "wc_any".
            string lcCifEmpr = EW_GLOBAL._GetVariable("wc_any").ToString();
            string lcDescripcion = "Empresa grupo " + lcGrupo;

            // Por criterios técnicos no queremos crear ninguna empresa inicial
            string lcNombreCor = "";  // Nombre Corto Empresa
            bool llSimMae = false;      // Simulador Sage 50 cloud Mediterráneo (licencias de Duo Mediterráneo)
            bool llSimCAP = false;      // Simulador Sage 50 cloud CAP (licencias de Sage 50 cloud)
            bool llDummy = false;
            bool llExtra = false;


            //********************* GENERAR LOS FICHEROS DE LOG, TABLAS Y CONFIGURACIÓN DE USUARIO
            GrupoempTools._Log = true;
            GrupoempTools._RutaFicheroLog = GrupoempTools._Obtener_RutaLog_Automatica(lcGrupo, 1);
            GrupoempTools._Euroserv = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
            GrupoempTools._Worker = toWorker;
            // Step total for group creation, compared with 10 for deletion; GrupoempTools reports
            // progress against this count through the worker.
            GrupoempTools._TotalPasosProgreso = 24;
            GrupoempTools._PasoProgreso = 0;

            // The short name is empty and all simulator flags are false, so the group is created
            // without an initial company, as the comment above states.
            if (!GrupoempTools._Crear_Grupo(lcGrupo,
                    lcNombreEmpr,
                    lcCifEmpr,
                    lcDescripcion,
                    lcNombreCor,
                    "",
                    llSimMae, llSimCAP, llDummy,
                    null, null, llExtra))
            {

                // Picks the detailed message when GrupoempTools left an error text, otherwise a
                // generic one; both end with the log file path.
                if (!string.IsNullOrWhiteSpace(GrupoempTools._Error_Message))
                {
                    lcRetorno = "Hubo un error en la creación del grupo de empresa." + Environment.NewLine + Environment.NewLine +
                        "Mensaje de error: " + GrupoempTools._Error_Message + Environment.NewLine + Environment.NewLine +
                        "Puede consultar más detalles en el fichero de log del proceso de creación del grupo: " + Environment.NewLine + GrupoempTools._RutaFicheroLog;
                }
                else
                {
                    lcRetorno = "Error no determinado en la creación del grupo de empresa." + Environment.NewLine + Environment.NewLine +
                        "Puede consultar más detalles en el fichero de log del proceso de creación del grupo: " + Environment.NewLine + GrupoempTools._RutaFicheroLog;
                }



                FUNCTIONS._MessageBox(lcRetorno, "Asistente empresa", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
                // Clearing the code makes the method return an empty string, its failure signal.
                lcGrupo = "";
            }
            else
            {
                // Only on success, in this order: the VFP function runs first, then
                // main_s50._oCfgCliSrv is cleared before _Validar_CfgCliSrv, so validation starts
                // from an empty collection.
                this.ActualizarCfgCliSrv();
                main_s50._oCfgCliSrv.Clear();
                main_s50._Validar_CfgCliSrv();
            }

            // Detaches the worker and zeroes the progress counters so later GrupoempTools calls
            // don't report into this worker; _Log, _RutaFicheroLog and _Euroserv stay set.
            GrupoempTools._Worker = null;
            GrupoempTools._TotalPasosProgreso = 0;
            GrupoempTools._PasoProgreso = 0;
            return lcGrupo;
        }

        /// <summary>
        /// Uses the same GrupoempTools setup as _CrearGrupoEmpresa with 10 progress steps, but
        /// shows no message. It returns _Borrar_Grupo's result directly, leaving error reporting to
        /// the caller.
        /// </summary>
        public bool _BorrarGrupoEmpresa(string tcGrupo, BackgroundWorker toWorker)
        {
            //********************* GENERAR LOS FICHEROS DE LOG, TABLAS Y CONFIGURACIÓN DE USUARIO
            GrupoempTools._Log = true;
            GrupoempTools._RutaFicheroLog = GrupoempTools._Obtener_RutaLog_Automatica(tcGrupo, 1);
            GrupoempTools._Euroserv = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
            GrupoempTools._Worker = toWorker;
            GrupoempTools._TotalPasosProgreso = 10;
            GrupoempTools._PasoProgreso = 0;

            bool llRetorno = GrupoempTools._Borrar_Grupo(tcGrupo);

            GrupoempTools._Worker = null;
            GrupoempTools._TotalPasosProgreso = 0;
            GrupoempTools._PasoProgreso = 0;
            return llRetorno;
        }

        /// <summary>
        /// Builds the layout. Each description label shares its card image's Click handler, so a
        /// click anywhere on a card selects that option; ewlabel1 and imgPlay both open the video.
        /// The label texts set here are placeholders that ConstructorPrivado replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewLabelTitulo = new ewlabel();
            this.ewLabelConf = new ewlabel();
            this.ewLabelConf2 = new ewlabel();
            this.imgCrearGrupo = new ewpicturebox();
            this.imgCrearEmpresa = new ewpicturebox();
            this.imgConfigurar = new ewpicturebox();
            this.ewLabelDescNuevoGrupo = new ewlabel();
            this.ewLabelDescModifEmp = new ewlabel();
            this.ewLabelDescNuevaEmp = new ewlabel();
            this.ewLabelCrearEmp = new ewlabel();
            this.ewLabelConfigEmp = new ewlabel();
            this.ewPanelConfigEmp = new ewPanelBorder();
            this.ewPanelTituloConfEmp = new ewPanelBorder();
            this.ewPanelTituloCrearEmp = new ewPanelBorder();
            this.ewPanelNuevaEmp = new ewPanelBorder();
            this.ewPanelNuevoGrupo = new ewPanelBorder();
            this.ewlabel1 = new ewlabel();
            this.imgPlay = new ewpicturebox();
            ((System.ComponentModel.ISupportInitialize)(this.imgCrearGrupo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCrearEmpresa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgConfigurar)).BeginInit();
            this.ewPanelConfigEmp._Panel.SuspendLayout();
            this.ewPanelTituloConfEmp._Panel.SuspendLayout();
            this.ewPanelTituloCrearEmp._Panel.SuspendLayout();
            this.ewPanelNuevaEmp._Panel.SuspendLayout();
            this.ewPanelNuevoGrupo._Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgPlay)).BeginInit();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // ewLabelConf
            // 
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(657, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Bienvenid@ a la configuración de Empresa en Sage 50cloud";
            // 
            // ewLabelConf2
            // 
            this.ewLabelConf2.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewLabelConf2.Location = new System.Drawing.Point(18, 71);
            this.ewLabelConf2.Name = "ewLabelConf2";
            this.ewLabelConf2.Size = new System.Drawing.Size(739, 55);
            this.ewLabelConf2.TabIndex = 5;
            this.ewLabelConf2.Text = "Este asistente permite configurar las opciones más importantes de Sage 50cloud de" +
    " forma ágil y sencilla. Para empezar, selecciona que acción deseas realizar:";
            // 
            // imgCrearGrupo
            // 
            this.imgCrearGrupo.BackColor = System.Drawing.Color.White;
            this.imgCrearGrupo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgCrearGrupo.Dock = System.Windows.Forms.DockStyle.Top;
            this.imgCrearGrupo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgCrearGrupo.Location = new System.Drawing.Point(0, 0);
            this.imgCrearGrupo.Name = "imgCrearGrupo";
            this.imgCrearGrupo.Padding = new System.Windows.Forms.Padding(55, 20, 0, 0);
            this.imgCrearGrupo.Size = new System.Drawing.Size(240, 125);
            this.imgCrearGrupo.TabIndex = 9;
            this.imgCrearGrupo.TabStop = false;
            this.imgCrearGrupo.Click += new System.EventHandler(this.imgCrearGrupo_Click);
            // 
            // imgCrearEmpresa
            // 
            this.imgCrearEmpresa.BackColor = System.Drawing.Color.White;
            this.imgCrearEmpresa.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgCrearEmpresa.Dock = System.Windows.Forms.DockStyle.Top;
            this.imgCrearEmpresa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgCrearEmpresa.Location = new System.Drawing.Point(0, 0);
            this.imgCrearEmpresa.Name = "imgCrearEmpresa";
            this.imgCrearEmpresa.Padding = new System.Windows.Forms.Padding(75, 20, 0, 0);
            this.imgCrearEmpresa.Size = new System.Drawing.Size(220, 123);
            this.imgCrearEmpresa.TabIndex = 8;
            this.imgCrearEmpresa.TabStop = false;
            this.imgCrearEmpresa.Click += new System.EventHandler(this.imgCrearEmpresa_Click);
            // 
            // imgConfigurar
            // 
            this.imgConfigurar.BackColor = System.Drawing.Color.White;
            this.imgConfigurar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgConfigurar.Dock = System.Windows.Forms.DockStyle.Top;
            this.imgConfigurar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgConfigurar.Location = new System.Drawing.Point(0, 0);
            this.imgConfigurar.Name = "imgConfigurar";
            this.imgConfigurar.Padding = new System.Windows.Forms.Padding(75, 20, 0, 0);
            this.imgConfigurar.Size = new System.Drawing.Size(220, 123);
            this.imgConfigurar.TabIndex = 7;
            this.imgConfigurar.TabStop = false;
            this.imgConfigurar.Click += new System.EventHandler(this.imgConfigurar_Click);
            // 
            // ewLabelDescNuevoGrupo
            // 
            this.ewLabelDescNuevoGrupo.BackColor = System.Drawing.Color.White;
            this.ewLabelDescNuevoGrupo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ewLabelDescNuevoGrupo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewLabelDescNuevoGrupo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewLabelDescNuevoGrupo.Location = new System.Drawing.Point(0, 128);
            this.ewLabelDescNuevoGrupo.Name = "ewLabelDescNuevoGrupo";
            this.ewLabelDescNuevoGrupo.Padding = new System.Windows.Forms.Padding(5);
            this.ewLabelDescNuevoGrupo.Size = new System.Drawing.Size(240, 142);
            this.ewLabelDescNuevoGrupo.TabIndex = 10;
            this.ewLabelDescNuevoGrupo.Text = "Crear una nueva empresa en un nuevo grupo de empresas sin compartir los maestros " +
    "(clientes, proveedores, artículos y cuentas contables).";
            this.ewLabelDescNuevoGrupo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewLabelDescNuevoGrupo.Click += new System.EventHandler(this.imgCrearGrupo_Click);
            // 
            // ewLabelDescModifEmp
            // 
            this.ewLabelDescModifEmp.BackColor = System.Drawing.Color.White;
            this.ewLabelDescModifEmp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ewLabelDescModifEmp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewLabelDescModifEmp.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewLabelDescModifEmp.Location = new System.Drawing.Point(0, 126);
            this.ewLabelDescModifEmp.Name = "ewLabelDescModifEmp";
            this.ewLabelDescModifEmp.Padding = new System.Windows.Forms.Padding(5);
            this.ewLabelDescModifEmp.Size = new System.Drawing.Size(220, 144);
            this.ewLabelDescModifEmp.TabIndex = 11;
            this.ewLabelDescModifEmp.Text = "Modificar la configuración de la empresa en la que estás trabajando";
            this.ewLabelDescModifEmp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewLabelDescModifEmp.Click += new System.EventHandler(this.imgConfigurar_Click);
            // 
            // ewLabelDescNuevaEmp
            // 
            this.ewLabelDescNuevaEmp.BackColor = System.Drawing.Color.White;
            this.ewLabelDescNuevaEmp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ewLabelDescNuevaEmp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewLabelDescNuevaEmp.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewLabelDescNuevaEmp.Location = new System.Drawing.Point(0, 126);
            this.ewLabelDescNuevaEmp.Name = "ewLabelDescNuevaEmp";
            this.ewLabelDescNuevaEmp.Padding = new System.Windows.Forms.Padding(5);
            this.ewLabelDescNuevaEmp.Size = new System.Drawing.Size(220, 144);
            this.ewLabelDescNuevaEmp.TabIndex = 12;
            this.ewLabelDescNuevaEmp.Text = "Crear una nueva empresa dentro del grupo en el que estás trabajando (<<Nombre Grup" +
    "o>>) compartiendo los maestros con el resto de las empresas ya existentes.";
            this.ewLabelDescNuevaEmp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewLabelDescNuevaEmp.Click += new System.EventHandler(this.imgCrearEmpresa_Click);
            // 
            // ewLabelCrearEmp
            // 
            this.ewLabelCrearEmp.BackColor = System.Drawing.Color.White;
            this.ewLabelCrearEmp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewLabelCrearEmp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.ewLabelCrearEmp.Location = new System.Drawing.Point(0, 0);
            this.ewLabelCrearEmp.Name = "ewLabelCrearEmp";
            this.ewLabelCrearEmp.Size = new System.Drawing.Size(477, 61);
            this.ewLabelCrearEmp.TabIndex = 1;
            this.ewLabelCrearEmp.Text = "Crear una nueva empresa";
            this.ewLabelCrearEmp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ewLabelConfigEmp
            // 
            this.ewLabelConfigEmp.BackColor = System.Drawing.Color.White;
            this.ewLabelConfigEmp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewLabelConfigEmp.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.ewLabelConfigEmp.Location = new System.Drawing.Point(0, 0);
            this.ewLabelConfigEmp.Name = "ewLabelConfigEmp";
            this.ewLabelConfigEmp.Size = new System.Drawing.Size(210, 61);
            this.ewLabelConfigEmp.TabIndex = 1;
            this.ewLabelConfigEmp.Text = "Configurar la empresa";
            this.ewLabelConfigEmp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ewPanelConfigEmp
            // 
            this.ewPanelConfigEmp._BorderColor = System.Drawing.Color.Gainsboro;
            this.ewPanelConfigEmp._BorderWith = 0;
            this.ewPanelConfigEmp._Panel.AllowDrop = true;
            this.ewPanelConfigEmp._Panel.BackColor = System.Drawing.Color.White;
            this.ewPanelConfigEmp._Panel.Controls.Add(this.ewLabelDescModifEmp);
            this.ewPanelConfigEmp._Panel.Controls.Add(this.imgConfigurar);
            this.ewPanelConfigEmp._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelConfigEmp._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelConfigEmp._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelConfigEmp._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelConfigEmp._Panel.Name = "_Panel";
            this.ewPanelConfigEmp._Panel.Size = new System.Drawing.Size(220, 270);
            this.ewPanelConfigEmp._Panel.TabIndex = 0;
            this.ewPanelConfigEmp.AllowDrop = true;
            this.ewPanelConfigEmp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelConfigEmp.Location = new System.Drawing.Point(15, 237);
            this.ewPanelConfigEmp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelConfigEmp.Name = "ewPanelConfigEmp";
            this.ewPanelConfigEmp.Size = new System.Drawing.Size(220, 270);
            this.ewPanelConfigEmp.TabIndex = 12;
            // 
            // ewPanelTituloConfEmp
            // 
            this.ewPanelTituloConfEmp._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            this.ewPanelTituloConfEmp._BorderWith = 0;
            this.ewPanelTituloConfEmp._Panel.AllowDrop = true;
            this.ewPanelTituloConfEmp._Panel.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloConfEmp._Panel.Controls.Add(this.ewLabelConfigEmp);
            this.ewPanelTituloConfEmp._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloConfEmp._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloConfEmp._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloConfEmp._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloConfEmp._Panel.Name = "_Panel";
            this.ewPanelTituloConfEmp._Panel.Size = new System.Drawing.Size(210, 61);
            this.ewPanelTituloConfEmp._Panel.TabIndex = 0;
            this.ewPanelTituloConfEmp.AllowDrop = true;
            this.ewPanelTituloConfEmp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloConfEmp.Location = new System.Drawing.Point(20, 143);
            this.ewPanelTituloConfEmp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelTituloConfEmp.Name = "ewPanelTituloConfEmp";
            this.ewPanelTituloConfEmp.Size = new System.Drawing.Size(210, 61);
            this.ewPanelTituloConfEmp.TabIndex = 13;
            // 
            // ewPanelTituloCrearEmp
            // 
            this.ewPanelTituloCrearEmp._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            this.ewPanelTituloCrearEmp._BorderWith = 0;
            this.ewPanelTituloCrearEmp._Panel.AllowDrop = true;
            this.ewPanelTituloCrearEmp._Panel.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCrearEmp._Panel.Controls.Add(this.ewLabelCrearEmp);
            this.ewPanelTituloCrearEmp._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCrearEmp._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloCrearEmp._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCrearEmp._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCrearEmp._Panel.Name = "_Panel";
            this.ewPanelTituloCrearEmp._Panel.Size = new System.Drawing.Size(477, 61);
            this.ewPanelTituloCrearEmp._Panel.TabIndex = 0;
            this.ewPanelTituloCrearEmp.AllowDrop = true;
            this.ewPanelTituloCrearEmp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloCrearEmp.Location = new System.Drawing.Point(262, 143);
            this.ewPanelTituloCrearEmp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelTituloCrearEmp.Name = "ewPanelTituloCrearEmp";
            this.ewPanelTituloCrearEmp.Size = new System.Drawing.Size(477, 61);
            this.ewPanelTituloCrearEmp.TabIndex = 14;
            // 
            // ewPanelNuevaEmp
            // 
            this.ewPanelNuevaEmp._BorderColor = System.Drawing.Color.Gainsboro;
            this.ewPanelNuevaEmp._BorderWith = 0;
            this.ewPanelNuevaEmp._Panel.AllowDrop = true;
            this.ewPanelNuevaEmp._Panel.BackColor = System.Drawing.Color.White;
            this.ewPanelNuevaEmp._Panel.Controls.Add(this.ewLabelDescNuevaEmp);
            this.ewPanelNuevaEmp._Panel.Controls.Add(this.imgCrearEmpresa);
            this.ewPanelNuevaEmp._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelNuevaEmp._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelNuevaEmp._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelNuevaEmp._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelNuevaEmp._Panel.Name = "_Panel";
            this.ewPanelNuevaEmp._Panel.Size = new System.Drawing.Size(220, 270);
            this.ewPanelNuevaEmp._Panel.TabIndex = 0;
            this.ewPanelNuevaEmp.AllowDrop = true;
            this.ewPanelNuevaEmp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelNuevaEmp.Location = new System.Drawing.Point(262, 237);
            this.ewPanelNuevaEmp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelNuevaEmp.Name = "ewPanelNuevaEmp";
            this.ewPanelNuevaEmp.Size = new System.Drawing.Size(220, 270);
            this.ewPanelNuevaEmp.TabIndex = 15;
            // 
            // ewPanelNuevoGrupo
            // 
            this.ewPanelNuevoGrupo._BorderColor = System.Drawing.Color.Gainsboro;
            this.ewPanelNuevoGrupo._BorderWith = 0;
            this.ewPanelNuevoGrupo._Panel.AllowDrop = true;
            this.ewPanelNuevoGrupo._Panel.BackColor = System.Drawing.Color.White;
            this.ewPanelNuevoGrupo._Panel.Controls.Add(this.ewLabelDescNuevoGrupo);
            this.ewPanelNuevoGrupo._Panel.Controls.Add(this.imgCrearGrupo);
            this.ewPanelNuevoGrupo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelNuevoGrupo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelNuevoGrupo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelNuevoGrupo._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelNuevoGrupo._Panel.Name = "_Panel";
            this.ewPanelNuevoGrupo._Panel.Size = new System.Drawing.Size(240, 270);
            this.ewPanelNuevoGrupo._Panel.TabIndex = 0;
            this.ewPanelNuevoGrupo.AllowDrop = true;
            this.ewPanelNuevoGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelNuevoGrupo.Location = new System.Drawing.Point(505, 237);
            this.ewPanelNuevoGrupo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelNuevoGrupo.Name = "ewPanelNuevoGrupo";
            this.ewPanelNuevoGrupo.Size = new System.Drawing.Size(240, 270);
            this.ewPanelNuevoGrupo.TabIndex = 16;
            // 
            // ewlabel1
            // 
            this.ewlabel1._PropiedadesDeEstilos._ColorFuente = System.Drawing.SystemColors.HotTrack;
            this.ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.ewlabel1.Location = new System.Drawing.Point(503, 516);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(246, 17);
            this.ewlabel1.TabIndex = 18;
            this.ewlabel1.Text = "Te damos la bienvenid@ a Sage 50cloud";
            this.ewlabel1.Click += new System.EventHandler(this.ewbtPlay_Click);
            // 
            // imgPlay
            // 
            this.imgPlay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.imgPlay.BackColor = System.Drawing.Color.White;
            this.imgPlay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgPlay.Font = new System.Drawing.Font("Arial", 9.5F);
            this.imgPlay.Location = new System.Drawing.Point(474, 512);
            this.imgPlay.Name = "imgPlay";
            this.imgPlay.Size = new System.Drawing.Size(25, 25);
            this.imgPlay.TabIndex = 19;
            this.imgPlay.TabStop = false;
            this.imgPlay.Click += new System.EventHandler(this.ewbtPlay_Click);
            // 
            // EmpresaAsistenteCrearEmpresa
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.imgPlay);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewPanelNuevoGrupo);
            this.Controls.Add(this.ewPanelNuevaEmp);
            this.Controls.Add(this.ewPanelTituloCrearEmp);
            this.Controls.Add(this.ewPanelTituloConfEmp);
            this.Controls.Add(this.ewPanelConfigEmp);
            this.Controls.Add(this.ewLabelConf2);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "EmpresaAsistenteCrearEmpresa";
            this.Size = new System.Drawing.Size(773, 553);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.EmpresaAsistenteCrearEmpresa_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.imgCrearGrupo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgCrearEmpresa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgConfigurar)).EndInit();
            this.ewPanelConfigEmp._Panel.ResumeLayout(false);
            this.ewPanelTituloConfEmp._Panel.ResumeLayout(false);
            this.ewPanelTituloCrearEmp._Panel.ResumeLayout(false);
            this.ewPanelNuevaEmp._Panel.ResumeLayout(false);
            this.ewPanelNuevoGrupo._Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgPlay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
