/*
 * First page of the data-reception wizard: the user picks a communications configuration, a
 * reception mode and a stock-recalculation option, and these choices are bound to a shared
 * AsistenteOffRecepcionBizRule object. The owner must set _negocioOffline before calling _Binding.
 * _Binding runs Init once, loads the branch grid for the current configuration and binds or
 * refreshes the controls. Changing the configuration or choosing automatic mode reloads the grid
 * and hands its DataTable back to the rule object. When IsSucursal is true, the mode and branch
 * controls are hidden.
 */
using gardenix.offline.Negocio.Clases;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
    public class AsistenteOfflineRecepcionPaso1 : UserControl
    {
        /// <summary>
        /// Set after the first _Binding so that Init's grid caption and browser filter are applied
        /// only once.
        /// </summary>
        private bool init;
        /// <summary>
        /// Shared rule object, assigned by the owner; it holds the selected configuration, mode
        /// flags and dtSucursales.
        /// </summary>
        internal AsistenteOffRecepcionBizRule _negocioOffline;

        private IContainer components;
        private txtConfiguraciones txtConfiguraciones;
        private ewlabel ewLabelConfDescripcion;
        private ewlabel ewLabelConfTitulo;
        private ewPanelTitulo ewPanelTituloTipoRecepcion;
        private ewlabel ewlabelPersonalizada;
        private ewlabel ewlabelAutomatica;
        private ewradiobutton rbAutomatica;
        private ewradiobutton rbPersonalizada;
        private ewcheckbox chRecalculoStock;
        private GridSeleccion gridSucursales;

        public AsistenteOfflineRecepcionPaso1()
        {
            InitializeComponent();
        }

        public void Init()
        {
            gridSucursales._Caption = "Sucursales de las cuales desea recibir datos";
            this.txtConfiguraciones._Browser_Condicion = " tipo <> 1 ";
        }

        public void _Binding()
        {
            if (!init)
            {
                Init();
                init = true;
            }

            //La gestion de negocio está en el propio control de grid
            gridSucursales.GetData(_negocioOffline.IdConf); //La conf. se puede haber establecido desde el paso 0
            // The grid owns the loaded table, so the rule object receives the same table instance
            // after every reload.
            _negocioOffline.dtSucursales = gridSucursales._dt;

            // On later calls the existing binding is only re-read from the rule object; adding a
            // second binding for _Codigo would throw. Each control holds just this one binding, so
            // index 0 is it.
            if (this.txtConfiguraciones.DataBindings["_Codigo"] != null)
                this.txtConfiguraciones.DataBindings[0].ReadValue();
            else
                this.txtConfiguraciones.DataBindings.Add("_Codigo", _negocioOffline, "CodigoConfiguracion", true);

            if (chRecalculoStock.DataBindings["Checked"] != null)
                chRecalculoStock.DataBindings[0].ReadValue();
            else
                chRecalculoStock.DataBindings.Add("Checked", _negocioOffline, "NoRecalculoStockTrasRecibir", true);

            if (rbAutomatica.DataBindings["Checked"] != null)
                rbAutomatica.DataBindings[0].ReadValue();
            else
                rbAutomatica.DataBindings.Add("Checked", _negocioOffline, "IsAutomatica", true);

            if (rbPersonalizada.DataBindings["Checked"] != null)
                rbPersonalizada.DataBindings[0].ReadValue();
            else
                rbPersonalizada.DataBindings.Add("Checked", _negocioOffline, "IsPersonalizada", true);

            // Only hides controls; the bindings above are still created and the grid is still
            // loaded.
            if (_negocioOffline.IsSucursal)
            {
                chRecalculoStock.Visible = false;
                ewPanelTituloTipoRecepcion.Visible = false;
                rbAutomatica.Visible = false;
                ewlabelAutomatica.Visible = false;
                rbPersonalizada.Visible = false;
                ewlabelPersonalizada.Visible = false;

                gridSucursales.Visible = false;
            }
        }

        private void txtConfiguraciones__Codigo_Cambiado()
        {
            _negocioOffline.CodigoConfiguracion = this.txtConfiguraciones._Codigo;
            gridSucursales.GetData(_negocioOffline.IdConf);
            _negocioOffline.dtSucursales = gridSucursales._dt;

            // Assigned directly, since a new configuration may change this flag on the rule
            // object.
            chRecalculoStock.Checked = _negocioOffline.NoRecalculoStockTrasRecibir;
        }

        /// <summary>
        /// Automatic mode reloads the grid for the current configuration and makes it read-only.
        /// </summary>
        private void rbAutomatica_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbAutomatica.Checked)
            {
                gridSucursales.GetData(_negocioOffline.IdConf);
                _negocioOffline.dtSucursales = gridSucursales._dt;

                gridSucursales._Grid_Editable(false);
            }
        }

        /// <summary>
        /// Unlike automatic mode, the grid is not reloaded here; the user edits the rows already
        /// loaded.
        /// </summary>
        private void rbPersonalizada_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbPersonalizada.Checked)
                gridSucursales._Grid_Editable(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AsistenteOfflineRecepcionPaso1));
            this.txtConfiguraciones = new txtConfiguraciones();
            this.ewLabelConfDescripcion = new ewlabel();
            this.ewLabelConfTitulo = new ewlabel();
            this.ewPanelTituloTipoRecepcion = new ewPanelTitulo();
            this.ewlabelPersonalizada = new ewlabel();
            this.ewlabelAutomatica = new ewlabel();
            this.rbAutomatica = new ewradiobutton();
            this.rbPersonalizada = new ewradiobutton();
            this.chRecalculoStock = new ewcheckbox();
            this.gridSucursales = new GridSeleccion();
            this.ewPanelTituloTipoRecepcion.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtConfiguraciones
            // 
            this.txtConfiguraciones._Alto_Despleg_Combo = 106;
            this.txtConfiguraciones._Ancho_Despleg_Combo = 346;
            this.txtConfiguraciones._AnchoCombo = 0;
            this.txtConfiguraciones._Autoload_Mante_FirstValue = false;
            this.txtConfiguraciones._CaracterAncho = ' ';
            this.txtConfiguraciones._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtConfiguraciones._CrearManteSiCodigoNoExiste = true;
            this.txtConfiguraciones._DescripcionError = "";
            this.txtConfiguraciones._DescripcionOpcional = null;
            this.txtConfiguraciones._EditMode = false;
            this.txtConfiguraciones._EsOpcionalConfigUser = false;
            this.txtConfiguraciones._Font = new Font("Segoe UI", 9.5F);
            this.txtConfiguraciones._ListaTodosCodigos = ((List<string>)(resources.GetObject("txtConfiguraciones._ListaTodosCodigos")));
            this.txtConfiguraciones._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtConfiguraciones._Mostrar_Mensaje = true;
            this.txtConfiguraciones._PermitirConfigUser = true;
            this.txtConfiguraciones._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtConfiguraciones._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtConfiguraciones._UsuarioPermiteConfigUser = false;
            this.txtConfiguraciones.Font = new Font("Segoe UI", 9.5F);
            this.txtConfiguraciones.Location = new Point(39, 102);
            this.txtConfiguraciones.Margin = new Padding(2);
            this.txtConfiguraciones.Name = "txtConfiguraciones";
            this.txtConfiguraciones.Size = new Size(308, 25);
            this.txtConfiguraciones.TabIndex = 5;
            this.txtConfiguraciones._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtConfiguraciones__Codigo_Cambiado);
            // 
            // ewLabelConfDescripcion
            // 
            this.ewLabelConfDescripcion._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLabelConfDescripcion.Font = new Font("Segoe UI", 10F);
            this.ewLabelConfDescripcion.Location = new Point(18, 71);
            this.ewLabelConfDescripcion.Name = "ewLabelConfDescripcion";
            this.ewLabelConfDescripcion.Size = new Size(746, 27);
            this.ewLabelConfDescripcion.TabIndex = 4;
            this.ewLabelConfDescripcion.Text = "Seleccione la configuración de comunicaciones que se desea utilizar para la recepción de datos:";
            // 
            // ewLabelConfTitulo
            // 
            this.ewLabelConfTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLabelConfTitulo.AutoSize = true;
            this.ewLabelConfTitulo.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConfTitulo.Location = new Point(15, 18);
            this.ewLabelConfTitulo.Name = "ewLabelConfTitulo";
            this.ewLabelConfTitulo.Size = new Size(514, 32);
            this.ewLabelConfTitulo.TabIndex = 3;
            this.ewLabelConfTitulo.Text = "Bienvenid@ al asistente de recepción de datos";
            // 
            // ewPanelTituloTipoRecepcion
            // 
            this.ewPanelTituloTipoRecepcion._Panel.Location = new Point(0, 0);
            this.ewPanelTituloTipoRecepcion._Panel.Name = "_Panel";
            this.ewPanelTituloTipoRecepcion._Panel.Size = new Size(200, 100);
            this.ewPanelTituloTipoRecepcion._Panel.TabIndex = 1;
            this.ewPanelTituloTipoRecepcion._Titulo = "Tipo de recepción de datos";
            this.ewPanelTituloTipoRecepcion.AllowDrop = true;
            this.ewPanelTituloTipoRecepcion.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.ewPanelTituloTipoRecepcion.BackColor = SystemColors.Control;
            this.ewPanelTituloTipoRecepcion.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTipoRecepcion.Location = new Point(22, 174);
            this.ewPanelTituloTipoRecepcion.Margin = new Padding(0);
            this.ewPanelTituloTipoRecepcion.Name = "ewPanelTituloTipoRecepcion";
            this.ewPanelTituloTipoRecepcion.Size = new Size(745, 26);
            this.ewPanelTituloTipoRecepcion.TabIndex = 6;
            // 
            // ewlabelPersonalizada
            // 
            this.ewlabelPersonalizada._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelPersonalizada.Font = new Font("Segoe UI", 10F);
            this.ewlabelPersonalizada.Location = new Point(62, 323);
            this.ewlabelPersonalizada.Name = "ewlabelPersonalizada";
            this.ewlabelPersonalizada.Size = new Size(713, 25);
            this.ewlabelPersonalizada.TabIndex = 12;
            this.ewlabelPersonalizada.Text = "Seleccione dicha opción para recibir datos de determinadas sucursales si han enviado datos modificados.";
            // 
            // ewlabelAutomatica
            // 
            this.ewlabelAutomatica._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabelAutomatica.Font = new Font("Segoe UI", 10F);
            this.ewlabelAutomatica.Location = new Point(60, 243);
            this.ewlabelAutomatica.Name = "ewlabelAutomatica";
            this.ewlabelAutomatica.Size = new Size(760, 41);
            this.ewlabelAutomatica.TabIndex = 10;
            this.ewlabelAutomatica.Text = "Seleccione dicha opción para recibir datos de todas las sucursales que hayan enviado datos modificados, según configuración seleccionada.";
            // 
            // rbAutomatica
            // 
            this.rbAutomatica._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.rbAutomatica._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.rbAutomatica.AutoSize = true;
            this.rbAutomatica.Font = new Font("Segoe UI", 10F);
            this.rbAutomatica.Location = new Point(39, 211);
            this.rbAutomatica.Name = "rbAutomatica";
            this.rbAutomatica.Size = new Size(163, 23);
            this.rbAutomatica.TabIndex = 9;
            this.rbAutomatica.TabStop = true;
            this.rbAutomatica.Text = "Recepción automática:";
            this.rbAutomatica.UseVisualStyleBackColor = true;
            this.rbAutomatica.CheckedChanged += new EventHandler(this.rbAutomatica_CheckedChanged);
            // 
            // rbPersonalizada
            // 
            this.rbPersonalizada._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.rbPersonalizada._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.rbPersonalizada.AutoSize = true;
            this.rbPersonalizada.Font = new Font("Segoe UI", 10F);
            this.rbPersonalizada.Location = new Point(39, 289);
            this.rbPersonalizada.Name = "rbPersonalizada";
            this.rbPersonalizada.Size = new Size(178, 23);
            this.rbPersonalizada.TabIndex = 11;
            this.rbPersonalizada.TabStop = true;
            this.rbPersonalizada.Text = "Recepción personalizada:";
            this.rbPersonalizada.UseVisualStyleBackColor = true;
            this.rbPersonalizada.CheckedChanged += new EventHandler(this.rbPersonalizada_CheckedChanged);
            // 
            // chRecalculoStock
            // 
            this.chRecalculoStock._DescripcionError = "";
            this.chRecalculoStock._DescripcionOpcional = null;
            this.chRecalculoStock._EditMode = false;
            this.chRecalculoStock._EsOpcionalConfigUser = false;
            this.chRecalculoStock._GuardarEnSettings = false;
            this.chRecalculoStock._OpcionConfiguracion = "";
            this.chRecalculoStock._PermitirConfigUser = true;
            this.chRecalculoStock._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.chRecalculoStock._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.chRecalculoStock._UsuarioPermiteConfigUser = false;
            this.chRecalculoStock.AutoSize = true;
            this.chRecalculoStock.Font = new Font("Segoe UI", 9.5F);
            this.chRecalculoStock.Location = new Point(39, 136);
            this.chRecalculoStock.Name = "chRecalculoStock";
            this.chRecalculoStock.Size = new Size(377, 21);
            this.chRecalculoStock.TabIndex = 13;
            this.chRecalculoStock.Text = "No realizar recálculo de stock al recibir datos de la sucursal";
            this.chRecalculoStock.UseVisualStyleBackColor = true;
            // 
            // gridSucursales
            // 
            this.gridSucursales._Caption = "Sucursales de las cuales desea recibir datos";
            this.gridSucursales.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gridSucursales.Location = new Point(42, 354);
            this.gridSucursales.Margin = new Padding(4, 5, 4, 5);
            this.gridSucursales.Name = "gridSucursales";
            this.gridSucursales.Size = new Size(725, 247);
            this.gridSucursales.TabIndex = 14;
            // 
            // AsistenteOfflineRecepcionPaso1
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.gridSucursales);
            this.Controls.Add(this.chRecalculoStock);
            this.Controls.Add(this.ewlabelPersonalizada);
            this.Controls.Add(this.ewlabelAutomatica);
            this.Controls.Add(this.rbAutomatica);
            this.Controls.Add(this.rbPersonalizada);
            this.Controls.Add(this.ewPanelTituloTipoRecepcion);
            this.Controls.Add(this.txtConfiguraciones);
            this.Controls.Add(this.ewLabelConfDescripcion);
            this.Controls.Add(this.ewLabelConfTitulo);
            this.Name = "AsistenteOfflineRecepcionPaso1";
            this.Size = new Size(927, 620);
            this.ewPanelTituloTipoRecepcion.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
