/*
 * Builds the first step of an initial data load wizard. The user picks a communications
 * configuration, whether maintenance images are sent, a date range and the target branches.
 * `_Binding` must run after `_negocioOffline` is assigned, because every step reads or binds to
 * that business object. On its first run, `_Binding` also calls `Init` to set the default dates.
 * The configuration code-changed event reloads the branch grid and hands its table back to the
 * business object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;

namespace gardenix.offline.Visual.UserControls
{
    public class AsistenteOfflineCIPaso1 : UserControl
    {
        /// <summary>
        /// Ensures `Init` runs only on the first `_Binding` call, so later visits to this step keep
        /// the user's dates.
        /// </summary>
        private bool init = false;
        internal Negocio.Clases.AsistenteOffCargaInicialBizRule _negocioOffline;

        private IContainer components = null;
        private ewlabel ewLabelConfTitulo;
        private ewlabel ewLabelConfDescripcion;
        private GridSeleccion gridSucursales;
        private txtConfiguraciones txtConfiguraciones;
        private ewlabel ewlblEnvioImagenes;
        private ewcombobox ewcmbEnvioImagenes;
        private ewdate ewdateFinal;
        private ewdate ewdateInicial;
        private ewlabel ewlabel2;
        private ewlabel ewlabel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;

        public AsistenteOfflineCIPaso1()
        {
            InitializeComponent();

            this.prepararEnvioImagenes();
        }

        /// <summary>
        /// Sets the initial date from the business object and the final date to now. It also
        /// restricts the configuration browser to entries whose tipo is not 2.
        /// </summary>
        public void Init()
        {
            this.ewdateInicial.Value = _negocioOffline.GetDate();
            this.ewdateFinal.Value = DateTime.Now;
            gridSucursales._Caption = "Sucursales a las que se enviará carga inicial";
            this.txtConfiguraciones._Browser_Condicion = " tipo <> 2 ";
        }

        /// <summary>
        /// Fills the combo with one item per `EnvioImagenes` value, showing its description.
        /// `Dictionary.Add` throws if two values share a description.
        /// </summary>
        private void prepararEnvioImagenes()
        {
            Dictionary<String, EnvioImagenes> dic = new Dictionary<string, EnvioImagenes>();
            foreach (EnvioImagenes eo in Enum.GetValues(typeof(EnvioImagenes)))
                dic.Add(eo.__GetDescription(), eo);

            ewcmbEnvioImagenes.DisplayMember = "Key";
            ewcmbEnvioImagenes.ValueMember = "Value";
            ewcmbEnvioImagenes.DataSource = dic.ToList();
        }

        /// <summary>
        /// Reloads the branch grid, then binds each control to the business object. If a control is
        /// already bound, its value is only re-read, because adding a second binding to the same
        /// property would throw.
        /// </summary>
        public void _Binding()
        {
            if (!init)
            {
                Init();
                init = true;
            }
            this.gridSucursales.GetData(this._negocioOffline.IdConf);
            _negocioOffline.dtSucursales = this.gridSucursales._dt;

            if (this.txtConfiguraciones.DataBindings["_Codigo"] != null)
                this.txtConfiguraciones.DataBindings[0].ReadValue();
            else
                this.txtConfiguraciones.DataBindings.Add("_Codigo", _negocioOffline, "CodigoConfiguracion", true);

            if (this.ewdateInicial.DataBindings["Value"] != null)
                this.ewdateInicial.DataBindings[0].ReadValue();
            else
                this.ewdateInicial.DataBindings.Add("Value", _negocioOffline, "FechaInicial", true);

            if (this.ewdateFinal.DataBindings["Value"] != null)
                this.ewdateFinal.DataBindings[0].ReadValue();
            else
                this.ewdateFinal.DataBindings.Add("Value", _negocioOffline, "FechaFinal", true);

            // `SelectedIndex` is bound, not the selected value, so the combo's position is what
            // maps to `EnvioImagenes`.
            if (this.ewcmbEnvioImagenes.DataBindings["SelectedIndex"] != null)
                this.ewcmbEnvioImagenes.DataBindings[0].ReadValue();
            else
                this.ewcmbEnvioImagenes.DataBindings.Add("SelectedIndex", _negocioOffline, "EnvioImagenes", true);
        }

        /// <summary>
        /// Repeats the grid reload from `_Binding` so the branch list and `dtSucursales` follow the
        /// newly chosen configuration.
        /// </summary>
        private void txtConfiguraciones__Codigo_Cambiado()
        {
            this._negocioOffline.CodigoConfiguracion = this.txtConfiguraciones._Codigo;
            this.gridSucursales.GetData(this._negocioOffline.IdConf);
            _negocioOffline.dtSucursales = this.gridSucursales._dt;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AsistenteOfflineCIPaso1));
            this.ewdateFinal = new ewdate();
            this.ewdateInicial = new ewdate();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabel2 = new ewlabel();
            this.ewlabel1 = new ewlabel();
            this.ewcmbEnvioImagenes = new ewcombobox();
            this.ewlblEnvioImagenes = new ewlabel();
            this.ewLabelConfDescripcion = new ewlabel();
            this.ewLabelConfTitulo = new ewlabel();
            this.txtConfiguraciones = new txtConfiguraciones();
            this.gridSucursales = new GridSeleccion();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewdateFinal
            // 
            this.ewdateFinal._ErrorValidation = false;
            this.ewdateFinal._FechaFinIntervalo = new DateTime(0L);
            this.ewdateFinal._FechaIniIntervalo = new DateTime(0L);
            this.ewdateFinal._Intervalo_Ejercicio = false;
            this.ewdateFinal.CustomFormat = "dd'/'MM'/'yyyy";
            this.ewdateFinal.Font = new Font("Segoe UI", 9.5F);
            this.ewdateFinal.Format = DateTimePickerFormat.Custom;
            this.ewdateFinal.Location = new Point(403, 252);
            this.ewdateFinal.Name = "ewdateFinal";
            this.ewdateFinal.Size = new Size(122, 24);
            this.ewdateFinal.TabIndex = 9;
            // 
            // ewdateInicial
            // 
            this.ewdateInicial._ErrorValidation = false;
            this.ewdateInicial._FechaFinIntervalo = new DateTime(0L);
            this.ewdateInicial._FechaIniIntervalo = new DateTime(0L);
            this.ewdateInicial._Intervalo_Ejercicio = false;
            this.ewdateInicial.CustomFormat = "dd'/'MM'/'yyyy";
            this.ewdateInicial.Font = new Font("Segoe UI", 9.5F);
            this.ewdateInicial.Format = DateTimePickerFormat.Custom;
            this.ewdateInicial.Location = new Point(187, 252);
            this.ewdateInicial.Name = "ewdateInicial";
            this.ewdateInicial.Size = new Size(122, 24);
            this.ewdateInicial.TabIndex = 7;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new Size(200, 100);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Rango de fechas modificación";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewPanelTitulo1.BackColor = SystemColors.Control;
            this.ewPanelTitulo1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new Point(22, 219);
            this.ewPanelTitulo1.Margin = new Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new Size(725, 26);
            this.ewPanelTitulo1.TabIndex = 5;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new Point(325, 255);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new Size(72, 17);
            this.ewlabel2.TabIndex = 8;
            this.ewlabel2.Text = "Fecha final:";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new Point(104, 255);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new Size(80, 17);
            this.ewlabel1.TabIndex = 6;
            this.ewlabel1.Text = "Fecha inicial:";
            // 
            // ewcmbEnvioImagenes
            // 
            this.ewcmbEnvioImagenes._DescripcionError = "";
            this.ewcmbEnvioImagenes._DescripcionOpcional = null;
            this.ewcmbEnvioImagenes._EditMode = false;
            this.ewcmbEnvioImagenes._ErrorValidation = false;
            this.ewcmbEnvioImagenes._EsOpcionalConfigUser = false;
            this.ewcmbEnvioImagenes._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewcmbEnvioImagenes._PermitirConfigUser = true;
            this.ewcmbEnvioImagenes._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            this.ewcmbEnvioImagenes._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            this.ewcmbEnvioImagenes._UsuarioPermiteConfigUser = false;
            this.ewcmbEnvioImagenes.BackColor = SystemColors.Window;
            this.ewcmbEnvioImagenes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ewcmbEnvioImagenes.Font = new Font("Segoe UI", 9.5F);
            this.ewcmbEnvioImagenes.ForeColor = SystemColors.ControlText;
            this.ewcmbEnvioImagenes.FormattingEnabled = true;
            this.ewcmbEnvioImagenes.Location = new Point(336, 171);
            this.ewcmbEnvioImagenes.Name = "ewcmbEnvioImagenes";
            this.ewcmbEnvioImagenes.Size = new Size(389, 24);
            this.ewcmbEnvioImagenes.TabIndex = 4;
            // 
            // ewlblEnvioImagenes
            // 
            this.ewlblEnvioImagenes._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlblEnvioImagenes.AutoSize = true;
            this.ewlblEnvioImagenes.Font = new Font("Segoe UI", 9.5F);
            this.ewlblEnvioImagenes.Location = new Point(19, 174);
            this.ewlblEnvioImagenes.Name = "ewlblEnvioImagenes";
            this.ewlblEnvioImagenes.Size = new Size(311, 17);
            this.ewlblEnvioImagenes.TabIndex = 3;
            this.ewlblEnvioImagenes.Text = "Envío de imágenes de mantenimientos a sucursales:";
            // 
            // ewLabelConfDescripcion
            // 
            this.ewLabelConfDescripcion._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLabelConfDescripcion.Font = new Font("Segoe UI", 10F);
            this.ewLabelConfDescripcion.Location = new Point(18, 71);
            this.ewLabelConfDescripcion.Name = "ewLabelConfDescripcion";
            this.ewLabelConfDescripcion.Size = new Size(746, 46);
            this.ewLabelConfDescripcion.TabIndex = 1;
            this.ewLabelConfDescripcion.Text = "Seleccione la configuración de comunicaciones que se usará para determinar el tipo de conexión a utilizar para el envío de la carga inicial y si incluirá imágenes de mantenimientos en el envío:";
            // 
            // ewLabelConfTitulo
            // 
            this.ewLabelConfTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLabelConfTitulo.AutoSize = true;
            this.ewLabelConfTitulo.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConfTitulo.Location = new Point(15, 18);
            this.ewLabelConfTitulo.Name = "ewLabelConfTitulo";
            this.ewLabelConfTitulo.Size = new Size(635, 32);
            this.ewLabelConfTitulo.TabIndex = 0;
            this.ewLabelConfTitulo.Text = "Bienvenid@ al asistente de envío de carga inicial de datos";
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
            this.txtConfiguraciones._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtConfiguraciones._UsuarioPermiteConfigUser = false;
            this.txtConfiguraciones.Font = new Font("Segoe UI", 9.5F);
            this.txtConfiguraciones.Location = new Point(22, 128);
            this.txtConfiguraciones.Margin = new Padding(2);
            this.txtConfiguraciones.Name = "txtConfiguraciones";
            this.txtConfiguraciones.Size = new Size(308, 25);
            this.txtConfiguraciones.TabIndex = 2;
            this.txtConfiguraciones._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtConfiguraciones__Codigo_Cambiado);
            // 
            // gridSucursales
            // 
            this.gridSucursales._Caption = "";
            this.gridSucursales.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gridSucursales.Location = new Point(22, 290);
            this.gridSucursales.Margin = new Padding(4, 5, 4, 5);
            this.gridSucursales.Name = "gridSucursales";
            this.gridSucursales.Size = new Size(725, 314);
            this.gridSucursales.TabIndex = 10;
            // 
            // AsistenteOfflineCIPaso1
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewdateFinal);
            this.Controls.Add(this.ewdateInicial);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewPanelTitulo1);
            this.Controls.Add(this.ewcmbEnvioImagenes);
            this.Controls.Add(this.ewlblEnvioImagenes);
            this.Controls.Add(this.txtConfiguraciones);
            this.Controls.Add(this.gridSucursales);
            this.Controls.Add(this.ewLabelConfDescripcion);
            this.Controls.Add(this.ewLabelConfTitulo);
            this.Name = "AsistenteOfflineCIPaso1";
            this.Size = new Size(927, 620);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public enum EnvioImagenes
        {
            [Description("Enviar imágenes según configuración de cada sucursal")]
            EnviarSegunConfiguracion,
            [Description("No enviar imágenes a ninguna sucursal")]
            NoEnviarImagenes
        }
    }
}
