using brinoria.botones;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.Clases;
using brinoria.txtbox.UserControls;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using brinoria.enumerations;

namespace brinoria.contabilidad.UserControls
{
    public class AsistenteAgrupaPrevisionesCondiciones : DatosAsiententeAgrupaPrevisiones, IDatosAgrupaPrevisiones
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsistenteAgrupaPrevisionesCondiciones));
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelFiltroFecha = new brinoria.objetos.ewpanel();
            this.ewPanelTituloFiltros = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewComboFiltroFecha = new brinoria.objetos.ewcombobox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewPanelFecha = new brinoria.objetos.ewpanel();
            this.txtFechaDesdeHasta = new brinoria.txtbox.UserControls.txtFechaDesdeHasta();
            this.ewPanelImporte = new brinoria.objetos.ewpanel();
            this.txtFPagoDesdeHasta = new brinoria.txtbox.UserControls.txtFPagoDesdeHasta();
            this.ewPanelFormaPago = new brinoria.objetos.ewpanel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewlblDivisa = new brinoria.objetos.ewlabel();
            this.ewPanelTituloImporte = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewImporteMaximo = new brinoria.objetos.ewnumericupdown();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewPanelAgrupar = new brinoria.objetos.ewpanel();
            this.ewComboAgrupar = new brinoria.objetos.ewcombobox();
            this.ewPanelTituloAgrupar = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelFiltroFecha.SuspendLayout();
            this.ewPanelTituloFiltros.SuspendLayout();
            this.ewPanelFecha.SuspendLayout();
            this.ewPanelImporte.SuspendLayout();
            this.ewPanelFormaPago.SuspendLayout();
            this.ewPanelTituloImporte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImporteMaximo)).BeginInit();
            this.ewPanelAgrupar.SuspendLayout();
            this.ewPanelTituloAgrupar.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(415, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Condiciones para agrupar previsiones";
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelFiltroFecha);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelFecha);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelImporte);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelFormaPago);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelAgrupar);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(18, 100);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(723, 390);
            this.ewFlowLayoutPanel1.TabIndex = 1;
            // 
            // ewPanelFiltroFecha
            // 
            this.ewPanelFiltroFecha.Controls.Add(this.ewPanelTituloFiltros);
            this.ewPanelFiltroFecha.Controls.Add(this.ewComboFiltroFecha);
            this.ewPanelFiltroFecha.Controls.Add(this.ewlabel1);
            this.ewPanelFiltroFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelFiltroFecha.Location = new System.Drawing.Point(0, 0);
            this.ewPanelFiltroFecha.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelFiltroFecha.Name = "ewPanelFiltroFecha";
            this.ewPanelFiltroFecha.Size = new System.Drawing.Size(723, 70);
            this.ewPanelFiltroFecha.TabIndex = 2;
            // 
            // ewPanelTituloFiltros
            // 
            // 
            // ewPanelTituloFiltros._Panel
            // 
            this.ewPanelTituloFiltros._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFiltros._Panel.Name = "_Panel";
            this.ewPanelTituloFiltros._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloFiltros._Panel.TabIndex = 1;
            this.ewPanelTituloFiltros._Titulo = "Filtros generales";
            this.ewPanelTituloFiltros.AllowDrop = true;
            this.ewPanelTituloFiltros.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFiltros.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFiltros.Location = new System.Drawing.Point(1, 0);
            this.ewPanelTituloFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFiltros.Name = "ewPanelTituloFiltros";
            this.ewPanelTituloFiltros.Size = new System.Drawing.Size(720, 28);
            this.ewPanelTituloFiltros.TabIndex = 5;
            // 
            // ewComboFiltroFecha
            // 
            this.ewComboFiltroFecha._DescripcionError = "";
            this.ewComboFiltroFecha._DescripcionOpcional = null;
            this.ewComboFiltroFecha._EditMode = false;
            this.ewComboFiltroFecha._ErrorValidation = false;
            this.ewComboFiltroFecha._EsOpcionalConfigUser = false;
            this.ewComboFiltroFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboFiltroFecha._PermitirConfigUser = true;
            this.ewComboFiltroFecha._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboFiltroFecha._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboFiltroFecha._UsuarioPermiteConfigUser = false;
            this.ewComboFiltroFecha.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboFiltroFecha.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboFiltroFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboFiltroFecha.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboFiltroFecha.FormattingEnabled = true;
            this.ewComboFiltroFecha.Location = new System.Drawing.Point(312, 35);
            this.ewComboFiltroFecha.Name = "ewComboFiltroFecha";
            this.ewComboFiltroFecha.Size = new System.Drawing.Size(146, 24);
            this.ewComboFiltroFecha.TabIndex = 3;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(28, 35);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(229, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Aplicar filtro de fecha según fecha de:";
            // 
            // ewPanelFecha
            // 
            this.ewPanelFecha.Controls.Add(this.txtFechaDesdeHasta);
            this.ewPanelFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelFecha.Location = new System.Drawing.Point(0, 70);
            this.ewPanelFecha.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelFecha.Name = "ewPanelFecha";
            this.ewPanelFecha.Size = new System.Drawing.Size(721, 50);
            this.ewPanelFecha.TabIndex = 3;
            // 
            // txtFechaDesdeHasta
            // 
            this.txtFechaDesdeHasta._AgrupacionFiltro = brinoria.enumerations.AgrupacionFiltro.Desactivado;
            this.txtFechaDesdeHasta._AnchoFijoFiltros = false;
            this.txtFechaDesdeHasta._ColorActivo = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.txtFechaDesdeHasta._ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.txtFechaDesdeHasta._ColorFuenteActivo = System.Drawing.SystemColors.ControlText;
            this.txtFechaDesdeHasta._ColorFuenteBase = System.Drawing.SystemColors.ControlText;
            this.txtFechaDesdeHasta._Descripcion = "txtFechaDesdeHasta";
            this.txtFechaDesdeHasta._DescripcionFiltroReport = "Fechas";
            this.txtFechaDesdeHasta._Desde = "17/06/2021";
            this.txtFechaDesdeHasta._FiltroRelacionado = null;
            this.txtFechaDesdeHasta._ForzarCheckTodos = false;
            this.txtFechaDesdeHasta._Hasta = "17/06/2021";
            this.txtFechaDesdeHasta._ModoVisual = brinoria.txtbox.Clases.ewFiltro.ModoVisual.None;
            this.txtFechaDesdeHasta._TituloFiltro = "Fechas";
            this.txtFechaDesdeHasta._Todos = false;
            this.txtFechaDesdeHasta._TodosDesmarcado = false;
            this.txtFechaDesdeHasta._ToolTip = null;
            this.txtFechaDesdeHasta._TooltipText = "Permite acotar los datos que se van a procesar";
            this.txtFechaDesdeHasta._UsarColorEnFiltrosActivos = true;
            this.txtFechaDesdeHasta._VariableFiltro = "Fecha";
            this.txtFechaDesdeHasta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.txtFechaDesdeHasta.EsMultiejercicio = false;
            this.txtFechaDesdeHasta.Location = new System.Drawing.Point(20, -1);
            this.txtFechaDesdeHasta.Name = "txtFechaDesdeHasta";
            this.txtFechaDesdeHasta.Size = new System.Drawing.Size(692, 48);
            this.txtFechaDesdeHasta.TabIndex = 4;
            // 
            // ewPanelImporte
            // 
            this.ewPanelImporte.Controls.Add(this.txtFPagoDesdeHasta);
            this.ewPanelImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelImporte.Location = new System.Drawing.Point(0, 120);
            this.ewPanelImporte.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelImporte.Name = "ewPanelImporte";
            this.ewPanelImporte.Size = new System.Drawing.Size(723, 51);
            this.ewPanelImporte.TabIndex = 4;
            // 
            // txtFPagoDesdeHasta
            // 
            this.txtFPagoDesdeHasta._AgrupacionFiltro = brinoria.enumerations.AgrupacionFiltro.Desactivado;
            this.txtFPagoDesdeHasta._AnchoFijoFiltros = false;
            this.txtFPagoDesdeHasta._ColorActivo = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.txtFPagoDesdeHasta._ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.txtFPagoDesdeHasta._ColorFuenteActivo = System.Drawing.SystemColors.ControlText;
            this.txtFPagoDesdeHasta._ColorFuenteBase = System.Drawing.SystemColors.ControlText;
            this.txtFPagoDesdeHasta._Descripcion = "txtFPagoDesdeHasta";
            this.txtFPagoDesdeHasta._DescripcionFiltroReport = "Formas de pago";
            this.txtFPagoDesdeHasta._FiltroRelacionado = null;
            this.txtFPagoDesdeHasta._ModoVisual = brinoria.txtbox.Clases.ewFiltro.ModoVisual.None;
            this.txtFPagoDesdeHasta._TituloFiltro = "Formas de pago";
            this.txtFPagoDesdeHasta._Todos = true;
            this.txtFPagoDesdeHasta._TodosDesmarcado = false;
            this.txtFPagoDesdeHasta._ToolTip = null;
            this.txtFPagoDesdeHasta._TooltipText = "Permite acotar los datos que se van a procesar";
            this.txtFPagoDesdeHasta._UsarColorEnFiltrosActivos = true;
            this.txtFPagoDesdeHasta._VariableFiltro = "FPago";
            this.txtFPagoDesdeHasta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.txtFPagoDesdeHasta.Location = new System.Drawing.Point(20, 0);
            this.txtFPagoDesdeHasta.Name = "txtFPagoDesdeHasta";
            this.txtFPagoDesdeHasta.Size = new System.Drawing.Size(692, 49);
            this.txtFPagoDesdeHasta.TabIndex = 5;
            // 
            // ewPanelFormaPago
            // 
            this.ewPanelFormaPago.Controls.Add(this.ewlabel4);
            this.ewPanelFormaPago.Controls.Add(this.ewlblDivisa);
            this.ewPanelFormaPago.Controls.Add(this.ewPanelTituloImporte);
            this.ewPanelFormaPago.Controls.Add(this.ewImporteMaximo);
            this.ewPanelFormaPago.Controls.Add(this.ewlabel3);
            this.ewPanelFormaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelFormaPago.Location = new System.Drawing.Point(0, 171);
            this.ewPanelFormaPago.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelFormaPago.Name = "ewPanelFormaPago";
            this.ewPanelFormaPago.Size = new System.Drawing.Size(721, 87);
            this.ewPanelFormaPago.TabIndex = 4;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel4.Location = new System.Drawing.Point(28, 59);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(238, 15);
            this.ewlabel4.TabIndex = 7;
            this.ewlabel4.Text = "(Si el importe es 0 no se filtrará por importe)";
            // 
            // ewlblDivisa
            // 
            this.ewlblDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDivisa.AutoSize = true;
            this.ewlblDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDivisa.Location = new System.Drawing.Point(428, 37);
            this.ewlblDivisa.Name = "ewlblDivisa";
            this.ewlblDivisa.Size = new System.Drawing.Size(54, 17);
            this.ewlblDivisa.TabIndex = 4;
            this.ewlblDivisa.Text = "Euro (€)";
            // 
            // ewPanelTituloImporte
            // 
            // 
            // ewPanelTituloImporte._Panel
            // 
            this.ewPanelTituloImporte._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloImporte._Panel.Name = "_Panel";
            this.ewPanelTituloImporte._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloImporte._Panel.TabIndex = 1;
            this.ewPanelTituloImporte._Titulo = "Importe máximo";
            this.ewPanelTituloImporte.AllowDrop = true;
            this.ewPanelTituloImporte.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloImporte.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloImporte.Location = new System.Drawing.Point(1, 1);
            this.ewPanelTituloImporte.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloImporte.Name = "ewPanelTituloImporte";
            this.ewPanelTituloImporte.Size = new System.Drawing.Size(720, 28);
            this.ewPanelTituloImporte.TabIndex = 6;
            // 
            // ewImporteMaximo
            // 
            this.ewImporteMaximo._DescripcionError = "";
            this.ewImporteMaximo._DescripcionOpcional = null;
            this.ewImporteMaximo._EditMode = false;
            this.ewImporteMaximo._ErrorValidation = false;
            this.ewImporteMaximo._EsOpcionalConfigUser = false;
            this.ewImporteMaximo._PermitirConfigUser = true;
            this.ewImporteMaximo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewImporteMaximo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewImporteMaximo._ReadOnly = false;
            this.ewImporteMaximo._SelectOnEntry = false;
            this.ewImporteMaximo._Tooltip = "";
            this.ewImporteMaximo._UsuarioPermiteConfigUser = false;
            this.ewImporteMaximo.DecimalPlaces = 2;
            this.ewImporteMaximo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewImporteMaximo.Location = new System.Drawing.Point(312, 34);
            this.ewImporteMaximo.Maximum = new decimal(new int[] {
            1215752191,
            23,
            0,
            0});
            this.ewImporteMaximo.Name = "ewImporteMaximo";
            this.ewImporteMaximo.Size = new System.Drawing.Size(112, 24);
            this.ewImporteMaximo.TabIndex = 6;
            this.ewImporteMaximo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewImporteMaximo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(28, 36);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(255, 17);
            this.ewlabel3.TabIndex = 1;
            this.ewlabel3.Text = "Importe máximo de previsiones a agrupar";
            // 
            // ewPanelAgrupar
            // 
            this.ewPanelAgrupar.Controls.Add(this.ewComboAgrupar);
            this.ewPanelAgrupar.Controls.Add(this.ewPanelTituloAgrupar);
            this.ewPanelAgrupar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelAgrupar.Location = new System.Drawing.Point(0, 258);
            this.ewPanelAgrupar.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelAgrupar.Name = "ewPanelAgrupar";
            this.ewPanelAgrupar.Size = new System.Drawing.Size(723, 73);
            this.ewPanelAgrupar.TabIndex = 4;
            // 
            // ewComboAgrupar
            // 
            this.ewComboAgrupar._DescripcionError = "";
            this.ewComboAgrupar._DescripcionOpcional = null;
            this.ewComboAgrupar._EditMode = false;
            this.ewComboAgrupar._ErrorValidation = false;
            this.ewComboAgrupar._EsOpcionalConfigUser = false;
            this.ewComboAgrupar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboAgrupar._PermitirConfigUser = true;
            this.ewComboAgrupar._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboAgrupar._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboAgrupar._UsuarioPermiteConfigUser = false;
            this.ewComboAgrupar.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboAgrupar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboAgrupar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboAgrupar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboAgrupar.FormattingEnabled = true;
            this.ewComboAgrupar.Location = new System.Drawing.Point(31, 39);
            this.ewComboAgrupar.Name = "ewComboAgrupar";
            this.ewComboAgrupar.Size = new System.Drawing.Size(238, 24);
            this.ewComboAgrupar.TabIndex = 7;
            // 
            // ewPanelTituloAgrupar
            // 
            // 
            // ewPanelTituloAgrupar._Panel
            // 
            this.ewPanelTituloAgrupar._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAgrupar._Panel.Name = "_Panel";
            this.ewPanelTituloAgrupar._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloAgrupar._Panel.TabIndex = 1;
            this.ewPanelTituloAgrupar._Titulo = "Agrupar previsiones";
            this.ewPanelTituloAgrupar.AllowDrop = true;
            this.ewPanelTituloAgrupar.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloAgrupar.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAgrupar.Location = new System.Drawing.Point(1, 1);
            this.ewPanelTituloAgrupar.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloAgrupar.Name = "ewPanelTituloAgrupar";
            this.ewPanelTituloAgrupar.Size = new System.Drawing.Size(720, 28);
            this.ewPanelTituloAgrupar.TabIndex = 8;
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel2.Location = new System.Drawing.Point(17, 64);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(409, 21);
            this.ewlabel2.TabIndex = 3;
            this.ewlabel2.Text = "Seleccione los criterios a aplicar para agrupar previsiones:";
            // 
            // AsistenteAgrupaPrevisionesCondiciones
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewLabelConf);
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Name = "AsistenteAgrupaPrevisionesCondiciones";
            this.Size = new System.Drawing.Size(773, 553);
            this.Load += new System.EventHandler(this.AsistenteAgrupaPrevisionesCondiciones_Load);
            this.Enter += new System.EventHandler(this.AsistenteAgrupaPrevisionesCondiciones_Enter);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelFiltroFecha.ResumeLayout(false);
            this.ewPanelFiltroFecha.PerformLayout();
            this.ewPanelTituloFiltros.ResumeLayout(false);
            this.ewPanelFecha.ResumeLayout(false);
            this.ewPanelImporte.ResumeLayout(false);
            this.ewPanelFormaPago.ResumeLayout(false);
            this.ewPanelFormaPago.PerformLayout();
            this.ewPanelTituloImporte.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewImporteMaximo)).EndInit();
            this.ewPanelAgrupar.ResumeLayout(false);
            this.ewPanelTituloAgrupar.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewlabel ewLabelConf;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewPanelFiltroFecha;
        private brinoria.objetos.ewpanel ewPanelFecha;
        private brinoria.objetos.ewpanel ewPanelImporte;
        private brinoria.objetos.ewpanel ewPanelFormaPago;
        private brinoria.objetos.ewpanel ewPanelAgrupar;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewnumericupdown ewImporteMaximo;
        private brinoria.objetos.ewcombobox ewComboFiltroFecha;
        private brinoria.objetos.ewcombobox ewComboAgrupar;
        private brinoria.txtbox.UserControls.txtFechaDesdeHasta txtFechaDesdeHasta;
        private brinoria.txtbox.UserControls.txtFPagoDesdeHasta txtFPagoDesdeHasta;
        private brinoria.objetos.ewlabel ewlblDivisa;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloImporte;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloAgrupar;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFiltros;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel4;

        public override DatosAgrupaPrevisiones _DatosAgrupa
        {
            get { return _oDatosAgrupa; }
            set
            {
                _oDatosAgrupa = value;
                _RemoveBinding();
                AddBinding();
                ConstructorPrivado();
            }
        }

        #region CONSTRUCTOR
        public AsistenteAgrupaPrevisionesCondiciones()
        {
            InitializeComponent();
        }
        #endregion

        #region FUNCIONES A IMPLEMENTAR
        public override void _RemoveBinding()
        {
            ewComboFiltroFecha.DataBindings.Clear();
            ewComboAgrupar.DataBindings.Clear();
            ewImporteMaximo.DataBindings.Clear();
        }
        private void AddBinding()
        {
            ewComboFiltroFecha.DataBindings.Add("SelectedValue", _oDatosAgrupa, "_FiltroTipoFecha");
            ewComboAgrupar.DataBindings.Add("SelectedValue", _oDatosAgrupa, "_FiltroTipoRecc");
            ewImporteMaximo.DataBindings.Add("Value", _oDatosAgrupa, "_FiltroImporteMaximo");
        }
        public override bool _ValidaSiguiente()
        {
            _oDatosAgrupa._FiltroFechaDesdeHasta = (txtFechaDesdeHasta);
            _oDatosAgrupa._FiltroFPagoDesdeHasta = (txtFPagoDesdeHasta);
            return true;
        }
        #endregion
        #region FUNCIONES DE CONTROLES
        private void AsistenteAgrupaPrevisionesCondiciones_Enter(object sender, System.EventArgs e)
        {
            if (_oDatosAgrupa != null)
            {
                ConstructorPrivado();
            }
            txtFechaDesdeHasta._oFiltroDesde._btBrowser.BackColor = txtFechaDesdeHasta._ColorActivo = txtFechaDesdeHasta._ColorBase = Color.White;
            txtFechaDesdeHasta._UsarColorEnFiltrosActivos = false;
            txtFechaDesdeHasta._Todos = true;
            txtFechaDesdeHasta._Todos = false;

            txtFPagoDesdeHasta._oFiltroDesde._btBrowser.BackColor = txtFPagoDesdeHasta._ColorActivo = txtFPagoDesdeHasta._ColorBase = Color.White;
            txtFPagoDesdeHasta._UsarColorEnFiltrosActivos = false;
            txtFPagoDesdeHasta._Todos = false;
            txtFPagoDesdeHasta._Todos = true;
        }

        private void AsistenteAgrupaPrevisionesCondiciones_Load(object sender, System.EventArgs e)
        {
            ComboFiltroFecha();
            ComboFiltroRecc();
        }
        #endregion

        #region FUNCIONES PRIVADAS
        private void ConstructorPrivado()
        {
            ewlblDivisa.Text = (from x in _oDatosAgrupa._listaClientes
                                where x._sel == true
                                select x._simbolo).FirstOrDefault();

            if (!_DatosAgrupa._EmpresaCriterioCaja())
            {
                ewPanelAgrupar.Width = 0;
            }
        }
        private void ComboFiltroFecha()
        {
            System.Collections.Generic.Dictionary<string, DatosAgrupaPrevisiones.TiposFiltroFecha> listaTipos = new System.Collections.Generic.Dictionary<string, DatosAgrupaPrevisiones.TiposFiltroFecha>();

            foreach (DatosAgrupaPrevisiones.TiposFiltroFecha tipo in System.Enum.GetValues(typeof(DatosAgrupaPrevisiones.TiposFiltroFecha)))
            {
                listaTipos.Add(FUNCTIONS._GetEnumDescription(tipo), tipo);
            }

            ewComboFiltroFecha.DisplayMember = "Key";
            ewComboFiltroFecha.ValueMember = "Value";
            ewComboFiltroFecha.DataSource = listaTipos.ToList();
        }
        private void ComboFiltroRecc()
        {
            System.Collections.Generic.Dictionary<string, DatosAgrupaPrevisiones.TipoRECC> listaTipos = new System.Collections.Generic.Dictionary<string, DatosAgrupaPrevisiones.TipoRECC>();

            foreach (DatosAgrupaPrevisiones.TipoRECC tipo in System.Enum.GetValues(typeof(DatosAgrupaPrevisiones.TipoRECC)))
            {
                listaTipos.Add(FUNCTIONS._GetEnumDescription(tipo), tipo);
            }

            ewComboAgrupar.DisplayMember = "Key";
            ewComboAgrupar.ValueMember = "Value";
            ewComboAgrupar.DataSource = listaTipos.ToList();
        }
        #endregion
    }
}
