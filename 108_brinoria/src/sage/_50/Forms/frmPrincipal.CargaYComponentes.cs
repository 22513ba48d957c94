/*
 * Handles the loading phase of the main desktop form and builds its control layout. _StartCarga
 * shows a lightbox over the loading panel and locks the screen; _EndCarga unlocks it, greets the
 * user, lets addons and notifications run, and resets the DB cache time. When no debugger is
 * attached, it also starts the update on a pool task and runs a framework check whose completion
 * triggers CheckWarnings. It then writes a per-executable browser emulation registry value and
 * reads a report setting. _LoadImagenesCarga fills the blurred-image cache in the background.
 */
using Microsoft.Win32;
using brinoria.@db;
using brinoria.@global;
using brinoria.formul;
using brinoria.functions;
using brinoria.images.Clases;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.reports;
using brinoria.usuario;
using CallaBex.S50.Addons;
using CallaBex.S50.S50Update.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace sage._50.Forms
{
    /// <summary>
    /// Formularío principal
    /// </summary>
    public partial class frmPrincipal : FormBase
    {
        #region Variables
        /// <summary>
        /// Created and enabled in InitializeComponent with a 180000 ms interval, so
        /// timerConnect_Tick fires every three minutes from form construction on.
        /// </summary>
        private System.Windows.Forms.Timer timerConnect;



        private partial class FormularioDesktopSerialize
        {
            private int _topDesign;
            private int _bottomDesign;
            private int _leftDesign;
            private int _rightDesign;

            /// <summary>
            /// Browsable(false) hides this property from a PropertyGrid, so its category, display
            /// name and description only matter if that attribute changes.
            /// </summary>
            [CategoryAttribute("General"),
            DisplayName("Color de fondo del escritorio"),
            Description("Indica el color de fondo del escritorio"),
            Browsable(false),
            ReadOnly(false)]
            public string _ColorFondo { get; set; }
        }

        #region Imagen carga
        #endregion
        #endregion

        #region Eventos
        #region _StartCarga
        /// <summary>
        /// Activa la carga de datos
        /// </summary>
        /// <param name="tcCaption">Nombre del evento que realiza</param>
        private void _StartCarga(string tcCaption = "")
        {
            // Null, empty or whitespace-only captions all fall back to the default text naming the
            // product.
            if (string.IsNullOrWhiteSpace(tcCaption))
            {
                tcCaption = "Cargando el escritorio de " + this._cNameProd;
            }

            // Shows the lightbox, raises the loading panel over the desktop and then locks input,
            // which _EndCarga undoes with _LockScreen(false).
            ShowLightbox(tcCaption);
            LoadingPanel.BringToFront();
            _LockScreen(true);
        }
        #endregion

        #region _EndCarga
        /// <summary>
        /// Presenta lightbox de bienvenida cuando la carga de datos finaliza
        /// </summary>
        private void _EndCarga()
        {
            ewpanelContenedorWidgets.BackColor = this.BackColor;

            // Unlocking and the greeting depend on LoadingPanel, but the addon, notification,
            // update and registry steps below run either way.
            if (LoadingPanel != null)
            {
                ewpanelContenedorWidgets.BackgroundImage = null;
                LoadingPanel.BringToFront();
                _LockScreen(false);

                // Hours 7 to 12 give "Buenos días", 13 to 20 "Buenas tardes", and 21 to 6 "Buenas
                // noches"; at 20:45 the hour is 20, so the text is "Buenas tardes".
                var cText = (DateTime.Now.Hour <= 20 && DateTime.Now.Hour >= 7) ?
                            ((DateTime.Now.Hour <= 12) ? "Buenos días" : "Buenas tardes") :
                            "Buenas noches";
                var cMessage = cText + " " + Usuario._This._Nombre + ". Bienvenido a " + this._cNameProd;

                HideLightbox(cMessage);
            }

            AddonsController.Instance.Methods.ShowOnDesktopLoad(this);

            // Notificamos que ya se ha cargado el escritorio para notificar al usuario si tiene notificaciones.
            NotifyCargaCompleta();
            // Sets the DB cache time to 0 once the desktop has loaded.
            cargaCompletaCache();

            // Lanza actualización server en paralelo.
            if (!Debugger.IsAttached)
            {
                DB.Registrar_Traza("main_s50, S50UpdateLibrary", string.Empty, 0);
                // Runs the update on a thread-pool task stored in TaskUpdate, so the UI is not
                // blocked; its message boxes are raised from that task.
                TaskUpdate = Task.Run(() => this._Update(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"))));

                using (var worker = new BackgroundWorker())
                {
                    worker.DoWork += delegate (object sender, DoWorkEventArgs e)
                    {
                        using (var framework = new ValidaFramework48(Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal_server")),
                                                        Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")),
                                                        Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"))))
                        {
                            framework.GetFrameWorkInstalled();
                        }
                    };

                    // BackgroundWorker raises RunWorkerCompleted through the synchronization
                    // context captured at RunWorkerAsync, so CheckWarnings runs only after
                    // GetFrameWorkInstalled returns.
                    worker.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
                    {
                        this.CheckWarnings();
                    };

                    worker.RunWorkerAsync();
                }
            }

            _ConfigureRegeditConnectedServices();

            
            // Only the text "SI", after trimming and upper-casing (for example " si "), enables
            // numeric-to-string conversion; any other value, including empty, disables it.
            Utils._ConvertNumericToString = FUNCTIONS.LeerConfigIni("[REPORT_NUM_TO_STRING]", "", "").Trim().ToUpper() == "SI";
        }
        #endregion

        #region _ConfigureRegeditConnectedServices
        private void _ConfigureRegeditConnectedServices()
        {
            try
            {
                string cExec = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
                string cPathSubKey = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";

                // OpenSubKey returns null when the key is missing, and then nothing is written.
                RegistryKey rkConfig = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser,
                        RegistryView.Default
                        ).OpenSubKey(cPathSubKey, true);

                // Writes the DWORD only when this executable name has no value yet, so an existing
                // setting is kept; any exception, such as a registry access error, is swallowed by
                // the catch.
                if (rkConfig != null
                    && rkConfig.GetValue(cExec) == null)
                {
                    rkConfig.SetValue(cExec, 11001, RegistryValueKind.DWord);
                }
            }
            catch
            {
                // Ignoramos los errores.
            }
        }
        #endregion

        #region _Update
        /// <summary>
        /// Realiza la actualización de servidor y terminal.
        /// </summary>
        /// <param name="tcRutaTem">Ruta Temporal</param>
        /// <param name="tcRutaServ">Ruta Server</param>
        private void _Update(string tcRutaTem, string tcRutaServ)
        {
            using (var updateLibrary = new S50UpdateLibrary(tcRutaTem, tcRutaServ))
            {
                // The restart warning is shown before UpdateServer runs; Reeboot is read only
                // after the update.
                if (updateLibrary.IsInitialMessage())
                {
                    _MessageBox(String.Format("Para poder tener la última actualización de {0} es necesario reiniciar el equipo."
                        , _cNameProd), MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                updateLibrary.UpdateServer();
                if (updateLibrary.Reeboot)
                {
                    // In this format string {1} is the product name and {0} a line break.
                    _MessageBox(String.Format("Se han actualizado librerias de {1}.{0}Por favor deberá reiniciar la aplicación."
                        , Environment.NewLine, _cNameProd), "Cerrar aplicación", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
        }
        #endregion

        #region cargaCompletaCache
        private void cargaCompletaCache()
        {
            DB._SetTimeCacheTo(0);
        }
        #endregion
        #region _LoadImagenesCarga
        private void _LoadImagenesCarga(int lnNum = 0)
        {
            // Zero or negative counts fall back to LoadingImages.
            if (lnNum <= 0)
                lnNum = this.LoadingImages;

            // The cache is filled only when it is empty, so later calls do nothing.
            if (this._BluredImages.Count <= 0)
            {
                var worker = new BackgroundWorker();
                worker.DoWork += delegate (object o, DoWorkEventArgs args)
                {
                    var tmpimg = new GaussianBlur(this.LoadingImage);

                    // The bound is inclusive: lnNum 3 produces blur levels 0, 1, 2 and 3, four
                    // images in all.
                    for (int i = 0; i <= lnNum; i++)
                    {
                        if (!this._BluredImages.ContainsKey(i))
                            this._BluredImages.Add(i, tmpimg.Process(i));
                    }
                };
                worker.RunWorkerAsync();
            }
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Lays out a one-column table with a fixed 48 px title row above a widget area that fills
        /// the rest. LoadingPanel and the hidden background picture both fill that area. It also
        /// hooks FormClosing and Shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrincipal));
            this.ewtlPrincipal = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelTitulo = new brinoria.objetos.ewpanel();
            this.ewpanelMenu = new brinoria.objetos.ewpanel();
            this.ewlabelNotificaciones = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanelLogoMenu = new brinoria.objetos.ewtablelayoutpanel();
            this.ewUrlWebBrowser = new brinoria.objetos.talnoVanBrowser();
            this.ewImagenSage50 = new brinoria.objetos.ewImagen();
            this.ewpanelModulosMenu50 = new brinoria.objetos.ewpanel();
            this.ewpanelLinea = new brinoria.objetos.ewpanel();
            this.ewSelectorModuloMenu50ModuloMenu50 = new brinoria.objetos.SelectorModuloMenu50();
            this.ewmenuTitulo = new brinoria.objetos.ewmenustrip();
            this.salirMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAyuda = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNotificaciones = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSoporte = new System.Windows.Forms.ToolStripMenuItem();
            this.usuarioMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comprarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ComprarAhora = new System.Windows.Forms.ToolStripMenuItem();
            this.llamarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ewpanelContenedorWidgets = new brinoria.objetos.ewpanel();
            this.LoadingPanel = new brinoria.objetos.ewpanel();
            this.ewLogoGif = new brinoria.objetos.UserControls.LogoGif();
            this.ewpbBackGround = new brinoria.objetos.ewpicturebox();
            this.timerConnect = new System.Windows.Forms.Timer(this.components);
            this.miniToolStrip = new brinoria.objetos.SelectorModuloMenu50();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtlPrincipal.SuspendLayout();
            this.ewpanelTitulo.SuspendLayout();
            this.ewpanelMenu.SuspendLayout();
            this.ewtablelayoutpanelLogoMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenSage50)).BeginInit();
            this.ewpanelModulosMenu50.SuspendLayout();
            this.ewmenuTitulo.SuspendLayout();
            this.ewpanelContenedorWidgets.SuspendLayout();
            this.LoadingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpbBackGround)).BeginInit();
            this.SuspendLayout();
            // 
            // ewtlPrincipal
            // 
            this.ewtlPrincipal.ColumnCount = 1;
            this.ewtlPrincipal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtlPrincipal.Controls.Add(this.ewpanelTitulo, 0, 0);
            this.ewtlPrincipal.Controls.Add(this.ewpanelContenedorWidgets, 0, 1);
            this.ewtlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtlPrincipal.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtlPrincipal.Location = new System.Drawing.Point(0, 0);
            this.ewtlPrincipal.Margin = new System.Windows.Forms.Padding(0);
            this.ewtlPrincipal.Name = "ewtlPrincipal";
            this.ewtlPrincipal.RowCount = 2;
            this.ewtlPrincipal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.ewtlPrincipal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtlPrincipal.Size = new System.Drawing.Size(1280, 720);
            this.ewtlPrincipal.TabIndex = 110;
            // 
            // ewpanelTitulo
            // 
            this.ewpanelTitulo.BackColor = System.Drawing.Color.Black;
            this.ewpanelTitulo.Controls.Add(this.ewpanelMenu);
            this.ewpanelTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewpanelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewpanelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTitulo.Name = "ewpanelTitulo";
            this.ewpanelTitulo.Size = new System.Drawing.Size(1280, 48);
            this.ewpanelTitulo.TabIndex = 110;
            // 
            // ewpanelMenu
            // 
            this.ewpanelMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelMenu.BackColor = System.Drawing.Color.Black;
            this.ewpanelMenu.Controls.Add(this.ewlabelNotificaciones);
            this.ewpanelMenu.Controls.Add(this.ewtablelayoutpanelLogoMenu);
            this.ewpanelMenu.Controls.Add(this.ewmenuTitulo);
            this.ewpanelMenu.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelMenu.Location = new System.Drawing.Point(1, 0);
            this.ewpanelMenu.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelMenu.Name = "ewpanelMenu";
            this.ewpanelMenu.Size = new System.Drawing.Size(1279, 48);
            this.ewpanelMenu.TabIndex = 0;
            // 
            // ewlabelNotificaciones
            // 
            this.ewlabelNotificaciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNotificaciones._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelNotificaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelNotificaciones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(214)))), ((int)(((byte)(57)))));
            this.ewlabelNotificaciones.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ewlabelNotificaciones.ForeColor = System.Drawing.Color.White;
            this.ewlabelNotificaciones.Location = new System.Drawing.Point(1150, 14);
            this.ewlabelNotificaciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabelNotificaciones.Name = "ewlabelNotificaciones";
            this.ewlabelNotificaciones.Size = new System.Drawing.Size(13, 12);
            this.ewlabelNotificaciones.TabIndex = 6;
            this.ewlabelNotificaciones.Text = "99";
            this.ewlabelNotificaciones.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ewlabelNotificaciones.Visible = false;
            // 
            // ewtablelayoutpanelLogoMenu
            // 
            this.ewtablelayoutpanelLogoMenu.BackColor = System.Drawing.Color.Black;
            this.ewtablelayoutpanelLogoMenu.ColumnCount = 3;
            this.ewtablelayoutpanelLogoMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.ewtablelayoutpanelLogoMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelLogoMenu.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.ewtablelayoutpanelLogoMenu.Controls.Add(this.ewUrlWebBrowser, 2, 0);
            this.ewtablelayoutpanelLogoMenu.Controls.Add(this.ewImagenSage50, 0, 0);
            this.ewtablelayoutpanelLogoMenu.Controls.Add(this.ewpanelModulosMenu50, 1, 0);
            this.ewtablelayoutpanelLogoMenu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelLogoMenu.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelLogoMenu.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelLogoMenu.Name = "ewtablelayoutpanelLogoMenu";
            this.ewtablelayoutpanelLogoMenu.RowCount = 1;
            this.ewtablelayoutpanelLogoMenu.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.ewtablelayoutpanelLogoMenu.Size = new System.Drawing.Size(540, 48);
            this.ewtablelayoutpanelLogoMenu.TabIndex = 5;
            // 
            // ewUrlWebBrowser
            // 
            this.ewUrlWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewUrlWebBrowser.Location = new System.Drawing.Point(540, 0);
            this.ewUrlWebBrowser.Margin = new System.Windows.Forms.Padding(0);
            this.ewUrlWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.ewUrlWebBrowser.Name = "ewUrlWebBrowser";
            this.ewUrlWebBrowser.ScriptErrorsSuppressed = true;
            this.ewUrlWebBrowser.ScrollBarsEnabled = false;
            this.ewUrlWebBrowser.Size = new System.Drawing.Size(20, 48);
            this.ewUrlWebBrowser.TabIndex = 4;
            this.ewUrlWebBrowser.Visible = false;
            // 
            // ewImagenSage50
            // 
            this.ewImagenSage50.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewImagenSage50.Location = new System.Drawing.Point(0, 0);
            this.ewImagenSage50.Margin = new System.Windows.Forms.Padding(0);
            this.ewImagenSage50.MaximumSize = new System.Drawing.Size(300, 48);
            this.ewImagenSage50.Name = "ewImagenSage50";
            this.ewImagenSage50.Padding = new System.Windows.Forms.Padding(24, 9, 0, 6);
            this.ewImagenSage50.Size = new System.Drawing.Size(105, 48);
            this.ewImagenSage50.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ewImagenSage50.TabIndex = 1;
            this.ewImagenSage50.TabStop = false;
            this.ewImagenSage50.Visible = false;
            // 
            // ewpanelModulosMenu50
            // 
            this.ewpanelModulosMenu50.Controls.Add(this.ewpanelLinea);
            this.ewpanelModulosMenu50.Controls.Add(this.ewSelectorModuloMenu50ModuloMenu50);
            this.ewpanelModulosMenu50.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelModulosMenu50.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelModulosMenu50.Location = new System.Drawing.Point(105, 0);
            this.ewpanelModulosMenu50.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelModulosMenu50.Name = "ewpanelModulosMenu50";
            this.ewpanelModulosMenu50.Size = new System.Drawing.Size(435, 48);
            this.ewpanelModulosMenu50.TabIndex = 5;
            // 
            // ewpanelLinea
            // 
            this.ewpanelLinea.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(62)))), ((int)(((byte)(82)))));
            this.ewpanelLinea.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLinea.Location = new System.Drawing.Point(1, 8);
            this.ewpanelLinea.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelLinea.Name = "ewpanelLinea";
            this.ewpanelLinea.Size = new System.Drawing.Size(1, 32);
            this.ewpanelLinea.TabIndex = 7;
            this.ewpanelLinea.Visible = false;
            // 
            // ewSelectorModuloMenu50ModuloMenu50
            // 
            this.ewSelectorModuloMenu50ModuloMenu50.BackColor = System.Drawing.Color.Black;
            this.ewSelectorModuloMenu50ModuloMenu50.Dock = System.Windows.Forms.DockStyle.None;
            this.ewSelectorModuloMenu50ModuloMenu50.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.ewSelectorModuloMenu50ModuloMenu50.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewSelectorModuloMenu50ModuloMenu50.Location = new System.Drawing.Point(25, 5);
            this.ewSelectorModuloMenu50ModuloMenu50.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.ewSelectorModuloMenu50ModuloMenu50.Name = "ewSelectorModuloMenu50ModuloMenu50";
            this.ewSelectorModuloMenu50ModuloMenu50.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.ewSelectorModuloMenu50ModuloMenu50.ShowItemToolTips = true;
            this.ewSelectorModuloMenu50ModuloMenu50.Size = new System.Drawing.Size(202, 24);
            this.ewSelectorModuloMenu50ModuloMenu50.TabIndex = 6;
            // 
            // ewmenuTitulo
            // 
            this.ewmenuTitulo.BackColor = System.Drawing.Color.Black;
            this.ewmenuTitulo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewmenuTitulo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewmenuTitulo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ewmenuTitulo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.salirMenuItem,
            this.menuAyuda,
            this.menuNotificaciones,
            this.menuSoporte,
            this.usuarioMenuItem,
            this.comprarMenuItem,
            this.ComprarAhora,
            this.llamarMenuItem});
            this.ewmenuTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewmenuTitulo.Name = "ewmenuTitulo";
            this.ewmenuTitulo.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ewmenuTitulo.ShowItemToolTips = true;
            this.ewmenuTitulo.Size = new System.Drawing.Size(1279, 48);
            this.ewmenuTitulo.TabIndex = 3;
            this.ewmenuTitulo.Text = "ewmenustrip1";
            this.ewmenuTitulo.Visible = false;
            // 
            // salirMenuItem
            // 
            this.salirMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.salirMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.salirMenuItem.Name = "salirMenuItem";
            this.salirMenuItem.Padding = new System.Windows.Forms.Padding(10, 0, 15, 0);
            this.salirMenuItem.Size = new System.Drawing.Size(29, 44);
            this.salirMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.salirMenuItem.ToolTipText = "Salir";
            // 
            // menuAyuda
            // 
            this.menuAyuda.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.menuAyuda.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuAyuda.Name = "menuAyuda";
            this.menuAyuda.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.menuAyuda.Size = new System.Drawing.Size(24, 44);
            this.menuAyuda.ToolTipText = "Ayuda";
            // 
            // menuNotificaciones
            // 
            this.menuNotificaciones.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.menuNotificaciones.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuNotificaciones.Name = "menuNotificaciones";
            this.menuNotificaciones.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.menuNotificaciones.Size = new System.Drawing.Size(24, 44);
            this.menuNotificaciones.ToolTipText = "Notificaciones";
            // 
            // menuSoporte
            // 
            this.menuSoporte.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.menuSoporte.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuSoporte.Name = "menuSoporte";
            this.menuSoporte.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.menuSoporte.Size = new System.Drawing.Size(24, 44);
            this.menuSoporte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.menuSoporte.ToolTipText = "Acceso a";
            // 
            // usuarioMenuItem
            // 
            this.usuarioMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.usuarioMenuItem.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.usuarioMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.usuarioMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.usuarioMenuItem.Margin = new System.Windows.Forms.Padding(8, 0, 6, 0);
            this.usuarioMenuItem.Name = "usuarioMenuItem";
            this.usuarioMenuItem.Padding = new System.Windows.Forms.Padding(0);
            this.usuarioMenuItem.RightToLeftAutoMirrorImage = true;
            this.usuarioMenuItem.Size = new System.Drawing.Size(92, 44);
            this.usuarioMenuItem.Tag = "";
            this.usuarioMenuItem.Text = "SUPERVISOR";
            this.usuarioMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.usuarioMenuItem.ToolTipText = "Supervisor";
            // 
            // comprarMenuItem
            // 
            this.comprarMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.comprarMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.comprarMenuItem.Name = "comprarMenuItem";
            this.comprarMenuItem.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.comprarMenuItem.Size = new System.Drawing.Size(24, 44);
            this.comprarMenuItem.ToolTipText = "Registrar";
            this.comprarMenuItem.Visible = false;
            // 
            // ComprarAhora
            // 
            this.ComprarAhora.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ComprarAhora.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ComprarAhora.Name = "ComprarAhora";
            this.ComprarAhora.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.ComprarAhora.Size = new System.Drawing.Size(24, 44);
            this.ComprarAhora.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ComprarAhora.ToolTipText = "Comprar ahora";
            // 
            // llamarMenuItem
            // 
            this.llamarMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.llamarMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.llamarMenuItem.Name = "llamarMenuItem";
            this.llamarMenuItem.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.llamarMenuItem.Size = new System.Drawing.Size(24, 44);
            this.llamarMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.llamarMenuItem.ToolTipText = "¿Quieres hablar con un asesor? Te llamamos";
            // 
            // ewpanelContenedorWidgets
            // 
            this.ewpanelContenedorWidgets.Controls.Add(this.LoadingPanel);
            this.ewpanelContenedorWidgets.Controls.Add(this.ewpbBackGround);
            this.ewpanelContenedorWidgets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelContenedorWidgets.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelContenedorWidgets.Location = new System.Drawing.Point(0, 48);
            this.ewpanelContenedorWidgets.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelContenedorWidgets.Name = "ewpanelContenedorWidgets";
            this.ewpanelContenedorWidgets.Size = new System.Drawing.Size(1280, 672);
            this.ewpanelContenedorWidgets.TabIndex = 111;
            // 
            // LoadingPanel
            // 
            this.LoadingPanel.Controls.Add(this.ewLogoGif);
            this.LoadingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LoadingPanel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.LoadingPanel.Location = new System.Drawing.Point(0, 0);
            this.LoadingPanel.Name = "LoadingPanel";
            this.LoadingPanel.Size = new System.Drawing.Size(1280, 672);
            this.LoadingPanel.TabIndex = 113;
            // 
            // ewLogoGif
            // 
            this.ewLogoGif._SleepTime = 50;
            this.ewLogoGif.BackColor = System.Drawing.Color.Black;
            this.ewLogoGif.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewLogoGif.Location = new System.Drawing.Point(0, 0);
            this.ewLogoGif.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewLogoGif.Name = "ewLogoGif";
            this.ewLogoGif.Size = new System.Drawing.Size(1280, 672);
            this.ewLogoGif.TabIndex = 0;
            // 
            // ewpbBackGround
            // 
            this.ewpbBackGround.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpbBackGround.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpbBackGround.Location = new System.Drawing.Point(0, 0);
            this.ewpbBackGround.Margin = new System.Windows.Forms.Padding(0);
            this.ewpbBackGround.Name = "ewpbBackGround";
            this.ewpbBackGround.Size = new System.Drawing.Size(1280, 672);
            this.ewpbBackGround.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ewpbBackGround.TabIndex = 112;
            this.ewpbBackGround.TabStop = false;
            this.ewpbBackGround.Visible = false;
            // 
            // timerConnect
            // 
            this.timerConnect.Enabled = true;
            this.timerConnect.Interval = 180000;
            this.timerConnect.Tick += new System.EventHandler(this.timerConnect_Tick);
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.AccessibleName = "Selección de nuevo elemento";
            this.miniToolStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.ComboBox;
            this.miniToolStrip.AutoSize = false;
            this.miniToolStrip.BackColor = System.Drawing.Color.Black;
            this.miniToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.miniToolStrip.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.miniToolStrip.ForeColor = System.Drawing.SystemColors.ControlText;
            this.miniToolStrip.Location = new System.Drawing.Point(0, 0);
            this.miniToolStrip.Margin = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.miniToolStrip.Size = new System.Drawing.Size(202, 24);
            this.miniToolStrip.TabIndex = 6;
            // 
            // frmPrincipal
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1280, 720);
            this.Controls.Add(this.ewtlPrincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmPrincipal";
            this.Text = "Sage50";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPrincipal_FormClosing);
            this.Shown += new System.EventHandler(this.frmPrincipal_Shown);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtlPrincipal.ResumeLayout(false);
            this.ewpanelTitulo.ResumeLayout(false);
            this.ewpanelMenu.ResumeLayout(false);
            this.ewpanelMenu.PerformLayout();
            this.ewtablelayoutpanelLogoMenu.ResumeLayout(false);
            this.ewtablelayoutpanelLogoMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenSage50)).EndInit();
            this.ewpanelModulosMenu50.ResumeLayout(false);
            this.ewpanelModulosMenu50.PerformLayout();
            this.ewmenuTitulo.ResumeLayout(false);
            this.ewmenuTitulo.PerformLayout();
            this.ewpanelContenedorWidgets.ResumeLayout(false);
            this.LoadingPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewpbBackGround)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

    }
}
