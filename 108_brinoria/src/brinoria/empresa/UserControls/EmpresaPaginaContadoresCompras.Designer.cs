namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaContadoresCompras
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewpanelContadores = new brinoria.objetos.ewpanel();
            this.ewPanelTituloContadores = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelContadoresCompras = new brinoria.objetos.ewpanel();
            this.chPermitirContadorFactura = new brinoria.objetos.ewcheckbox();
            this.ewFlowLayoutPanel7 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelContadorDepositos = new brinoria.objetos.ewpanel();
            this.ewlabel87 = new brinoria.objetos.ewlabel();
            this.spDepoCom = new brinoria.objetos.ewnumericupdown();
            this.ewPanelcontadorPropuestas = new brinoria.objetos.ewpanel();
            this.ewlabel88 = new brinoria.objetos.ewlabel();
            this.spPropuesta = new brinoria.objetos.ewnumericupdown();
            this.ewPanelContadorPedidos = new brinoria.objetos.ewpanel();
            this.spPediCom = new brinoria.objetos.ewnumericupdown();
            this.ewlabel89 = new brinoria.objetos.ewlabel();
            this.ewPanelContadorFacturas = new brinoria.objetos.ewpanel();
            this.ewlabel90 = new brinoria.objetos.ewlabel();
            this.spFactCom = new brinoria.objetos.ewnumericupdown();
            this.ewPanelContadorISP = new brinoria.objetos.ewpanel();
            this.ewlabel91 = new brinoria.objetos.ewlabel();
            this.spFraCee = new brinoria.objetos.ewnumericupdown();
            this.ewpanelRemesaPago = new brinoria.objetos.ewpanel();
            this.spRemesaPag = new brinoria.objetos.ewnumericupdown();
            this.ewlabel94 = new brinoria.objetos.ewlabel();
            this.ewpanelAgrupPrevPago = new brinoria.objetos.ewpanel();
            this.ewlabel96 = new brinoria.objetos.ewlabel();
            this.spRefundirp = new brinoria.objetos.ewnumericupdown();
            this.ewpanelContadores.SuspendLayout();
            this.ewPanelTituloContadores.SuspendLayout();
            this.ewPanelContadoresCompras.SuspendLayout();
            this.ewFlowLayoutPanel7.SuspendLayout();
            this.ewPanelContadorDepositos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDepoCom)).BeginInit();
            this.ewPanelcontadorPropuestas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spPropuesta)).BeginInit();
            this.ewPanelContadorPedidos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spPediCom)).BeginInit();
            this.ewPanelContadorFacturas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spFactCom)).BeginInit();
            this.ewPanelContadorISP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spFraCee)).BeginInit();
            this.ewpanelRemesaPago.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRemesaPag)).BeginInit();
            this.ewpanelAgrupPrevPago.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRefundirp)).BeginInit();
            this.SuspendLayout();
            // 
            // ewpanelContadores
            // 
            this.ewpanelContadores.Controls.Add(this.ewPanelTituloContadores);
            this.ewpanelContadores.Controls.Add(this.ewPanelContadoresCompras);
            this.ewpanelContadores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelContadores.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelContadores.Location = new System.Drawing.Point(3, 3);
            this.ewpanelContadores.Name = "ewpanelContadores";
            this.ewpanelContadores.Size = new System.Drawing.Size(690, 250);
            this.ewpanelContadores.TabIndex = 0;
            // 
            // ewPanelTituloContadores
            // 
            this.ewPanelTituloContadores._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloContadores._Panel.Name = "_Panel";
            this.ewPanelTituloContadores._Panel.Size = new System.Drawing.Size(200, 235);
            this.ewPanelTituloContadores._Panel.TabIndex = 1;
            this.ewPanelTituloContadores._Titulo = "Contadores empresa";
            this.ewPanelTituloContadores.AllowDrop = true;
            this.ewPanelTituloContadores.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloContadores.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloContadores.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloContadores.Location = new System.Drawing.Point(19, 0);
            this.ewPanelTituloContadores.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloContadores.Name = "ewPanelTituloContadores";
            this.ewPanelTituloContadores.Size = new System.Drawing.Size(650, 26);
            this.ewPanelTituloContadores.TabIndex = 16;
            this.ewPanelTituloContadores.TabStop = false;
            // 
            // ewPanelContadoresCompras
            // 
            this.ewPanelContadoresCompras.Controls.Add(this.chPermitirContadorFactura);
            this.ewPanelContadoresCompras.Controls.Add(this.ewFlowLayoutPanel7);
            this.ewPanelContadoresCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadoresCompras.Location = new System.Drawing.Point(8, 31);
            this.ewPanelContadoresCompras.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadoresCompras.Name = "ewPanelContadoresCompras";
            this.ewPanelContadoresCompras.Size = new System.Drawing.Size(659, 197);
            this.ewPanelContadoresCompras.TabIndex = 3;
            // 
            // chPermitirContadorFactura
            // 
            this.chPermitirContadorFactura._DescripcionError = "";
            this.chPermitirContadorFactura._DescripcionOpcional = null;
            this.chPermitirContadorFactura._EditMode = false;
            this.chPermitirContadorFactura._EsOpcionalConfigUser = false;
            this.chPermitirContadorFactura._GuardarEnSettings = false;
            this.chPermitirContadorFactura._OpcionConfiguracion = "";
            this.chPermitirContadorFactura._PermitirConfigUser = true;
            this.chPermitirContadorFactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chPermitirContadorFactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chPermitirContadorFactura._UsuarioPermiteConfigUser = false;
            this.chPermitirContadorFactura.AutoSize = true;
            this.chPermitirContadorFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chPermitirContadorFactura.Location = new System.Drawing.Point(23, 8);
            this.chPermitirContadorFactura.Name = "chPermitirContadorFactura";
            this.chPermitirContadorFactura.Size = new System.Drawing.Size(197, 21);
            this.chPermitirContadorFactura.TabIndex = 1;
            this.chPermitirContadorFactura.Text = "Permitir contador en facturas";
            this.chPermitirContadorFactura.UseVisualStyleBackColor = true;
            // 
            // ewFlowLayoutPanel7
            // 
            this.ewFlowLayoutPanel7.Controls.Add(this.ewPanelContadorDepositos);
            this.ewFlowLayoutPanel7.Controls.Add(this.ewPanelcontadorPropuestas);
            this.ewFlowLayoutPanel7.Controls.Add(this.ewPanelContadorPedidos);
            this.ewFlowLayoutPanel7.Controls.Add(this.ewPanelContadorFacturas);
            this.ewFlowLayoutPanel7.Controls.Add(this.ewPanelContadorISP);
            this.ewFlowLayoutPanel7.Controls.Add(this.ewpanelRemesaPago);
            this.ewFlowLayoutPanel7.Controls.Add(this.ewpanelAgrupPrevPago);
            this.ewFlowLayoutPanel7.Location = new System.Drawing.Point(13, 35);
            this.ewFlowLayoutPanel7.Name = "ewFlowLayoutPanel7";
            this.ewFlowLayoutPanel7.Size = new System.Drawing.Size(646, 157);
            this.ewFlowLayoutPanel7.TabIndex = 2;
            // 
            // ewPanelContadorDepositos
            // 
            this.ewPanelContadorDepositos.Controls.Add(this.ewlabel87);
            this.ewPanelContadorDepositos.Controls.Add(this.spDepoCom);
            this.ewPanelContadorDepositos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadorDepositos.Location = new System.Drawing.Point(0, 0);
            this.ewPanelContadorDepositos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadorDepositos.Name = "ewPanelContadorDepositos";
            this.ewPanelContadorDepositos.Size = new System.Drawing.Size(320, 38);
            this.ewPanelContadorDepositos.TabIndex = 3;
            // 
            // ewlabel87
            // 
            this.ewlabel87._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel87.AutoSize = true;
            this.ewlabel87.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel87.Location = new System.Drawing.Point(4, 11);
            this.ewlabel87.Name = "ewlabel87";
            this.ewlabel87.Size = new System.Drawing.Size(70, 17);
            this.ewlabel87.TabIndex = 26;
            this.ewlabel87.Text = "Depósitos:";
            // 
            // spDepoCom
            // 
            this.spDepoCom._DescripcionError = "";
            this.spDepoCom._DescripcionOpcional = null;
            this.spDepoCom._EditMode = false;
            this.spDepoCom._ErrorValidation = false;
            this.spDepoCom._EsOpcionalConfigUser = false;
            this.spDepoCom._PermitirConfigUser = true;
            this.spDepoCom._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.spDepoCom._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spDepoCom._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.spDepoCom._ReadOnly = false;
            this.spDepoCom._SelectOnEntry = false;
            this.spDepoCom._Tooltip = "";
            this.spDepoCom._UsuarioPermiteConfigUser = false;
            this.spDepoCom.BackColor = System.Drawing.SystemColors.Window;
            this.spDepoCom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spDepoCom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spDepoCom.Location = new System.Drawing.Point(197, 8);
            this.spDepoCom.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.spDepoCom.Name = "spDepoCom";
            this.spDepoCom.Size = new System.Drawing.Size(118, 24);
            this.spDepoCom.TabIndex = 3;
            this.spDepoCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spDepoCom.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewPanelcontadorPropuestas
            // 
            this.ewPanelcontadorPropuestas.Controls.Add(this.ewlabel88);
            this.ewPanelcontadorPropuestas.Controls.Add(this.spPropuesta);
            this.ewPanelcontadorPropuestas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelcontadorPropuestas.Location = new System.Drawing.Point(320, 0);
            this.ewPanelcontadorPropuestas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelcontadorPropuestas.Name = "ewPanelcontadorPropuestas";
            this.ewPanelcontadorPropuestas.Size = new System.Drawing.Size(320, 38);
            this.ewPanelcontadorPropuestas.TabIndex = 4;
            // 
            // ewlabel88
            // 
            this.ewlabel88._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel88.AutoSize = true;
            this.ewlabel88.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel88.Location = new System.Drawing.Point(4, 11);
            this.ewlabel88.Name = "ewlabel88";
            this.ewlabel88.Size = new System.Drawing.Size(76, 17);
            this.ewlabel88.TabIndex = 13;
            this.ewlabel88.Text = "Propuestas:";
            // 
            // spPropuesta
            // 
            this.spPropuesta._DescripcionError = "";
            this.spPropuesta._DescripcionOpcional = null;
            this.spPropuesta._EditMode = false;
            this.spPropuesta._ErrorValidation = false;
            this.spPropuesta._EsOpcionalConfigUser = false;
            this.spPropuesta._PermitirConfigUser = true;
            this.spPropuesta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.spPropuesta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spPropuesta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.spPropuesta._ReadOnly = false;
            this.spPropuesta._SelectOnEntry = false;
            this.spPropuesta._Tooltip = "";
            this.spPropuesta._UsuarioPermiteConfigUser = false;
            this.spPropuesta.BackColor = System.Drawing.SystemColors.Window;
            this.spPropuesta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spPropuesta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spPropuesta.Location = new System.Drawing.Point(197, 8);
            this.spPropuesta.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.spPropuesta.Name = "spPropuesta";
            this.spPropuesta.Size = new System.Drawing.Size(118, 24);
            this.spPropuesta.TabIndex = 4;
            this.spPropuesta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spPropuesta.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewPanelContadorPedidos
            // 
            this.ewPanelContadorPedidos.Controls.Add(this.spPediCom);
            this.ewPanelContadorPedidos.Controls.Add(this.ewlabel89);
            this.ewPanelContadorPedidos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadorPedidos.Location = new System.Drawing.Point(0, 38);
            this.ewPanelContadorPedidos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadorPedidos.Name = "ewPanelContadorPedidos";
            this.ewPanelContadorPedidos.Size = new System.Drawing.Size(320, 38);
            this.ewPanelContadorPedidos.TabIndex = 5;
            // 
            // spPediCom
            // 
            this.spPediCom._DescripcionError = "";
            this.spPediCom._DescripcionOpcional = null;
            this.spPediCom._EditMode = false;
            this.spPediCom._ErrorValidation = false;
            this.spPediCom._EsOpcionalConfigUser = false;
            this.spPediCom._PermitirConfigUser = true;
            this.spPediCom._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.spPediCom._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spPediCom._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.spPediCom._ReadOnly = false;
            this.spPediCom._SelectOnEntry = false;
            this.spPediCom._Tooltip = "";
            this.spPediCom._UsuarioPermiteConfigUser = false;
            this.spPediCom.BackColor = System.Drawing.SystemColors.Window;
            this.spPediCom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spPediCom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spPediCom.Location = new System.Drawing.Point(197, 8);
            this.spPediCom.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.spPediCom.Name = "spPediCom";
            this.spPediCom.Size = new System.Drawing.Size(118, 24);
            this.spPediCom.TabIndex = 5;
            this.spPediCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spPediCom.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabel89
            // 
            this.ewlabel89._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel89.AutoSize = true;
            this.ewlabel89.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel89.Location = new System.Drawing.Point(4, 11);
            this.ewlabel89.Name = "ewlabel89";
            this.ewlabel89.Size = new System.Drawing.Size(58, 17);
            this.ewlabel89.TabIndex = 15;
            this.ewlabel89.Text = "Pedidos:";
            // 
            // ewPanelContadorFacturas
            // 
            this.ewPanelContadorFacturas.Controls.Add(this.ewlabel90);
            this.ewPanelContadorFacturas.Controls.Add(this.spFactCom);
            this.ewPanelContadorFacturas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadorFacturas.Location = new System.Drawing.Point(320, 38);
            this.ewPanelContadorFacturas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadorFacturas.Name = "ewPanelContadorFacturas";
            this.ewPanelContadorFacturas.Size = new System.Drawing.Size(320, 38);
            this.ewPanelContadorFacturas.TabIndex = 6;
            // 
            // ewlabel90
            // 
            this.ewlabel90._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel90.AutoSize = true;
            this.ewlabel90.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel90.Location = new System.Drawing.Point(4, 11);
            this.ewlabel90.Name = "ewlabel90";
            this.ewlabel90.Size = new System.Drawing.Size(59, 17);
            this.ewlabel90.TabIndex = 19;
            this.ewlabel90.Text = "Facturas:";
            // 
            // spFactCom
            // 
            this.spFactCom._DescripcionError = "";
            this.spFactCom._DescripcionOpcional = null;
            this.spFactCom._EditMode = false;
            this.spFactCom._ErrorValidation = false;
            this.spFactCom._EsOpcionalConfigUser = false;
            this.spFactCom._PermitirConfigUser = true;
            this.spFactCom._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.spFactCom._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spFactCom._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.spFactCom._ReadOnly = false;
            this.spFactCom._SelectOnEntry = false;
            this.spFactCom._Tooltip = "";
            this.spFactCom._UsuarioPermiteConfigUser = false;
            this.spFactCom.BackColor = System.Drawing.SystemColors.Window;
            this.spFactCom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spFactCom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spFactCom.Location = new System.Drawing.Point(197, 8);
            this.spFactCom.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.spFactCom.Name = "spFactCom";
            this.spFactCom.Size = new System.Drawing.Size(118, 24);
            this.spFactCom.TabIndex = 6;
            this.spFactCom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spFactCom.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewPanelContadorISP
            // 
            this.ewPanelContadorISP.Controls.Add(this.ewlabel91);
            this.ewPanelContadorISP.Controls.Add(this.spFraCee);
            this.ewPanelContadorISP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadorISP.Location = new System.Drawing.Point(0, 76);
            this.ewPanelContadorISP.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadorISP.Name = "ewPanelContadorISP";
            this.ewPanelContadorISP.Size = new System.Drawing.Size(320, 38);
            this.ewPanelContadorISP.TabIndex = 7;
            // 
            // ewlabel91
            // 
            this.ewlabel91._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel91.AutoSize = true;
            this.ewlabel91.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel91.Location = new System.Drawing.Point(4, 11);
            this.ewlabel91.Name = "ewlabel91";
            this.ewlabel91.Size = new System.Drawing.Size(127, 17);
            this.ewlabel91.TabIndex = 21;
            this.ewlabel91.Text = "Operaciones UE/ISP:";
            // 
            // spFraCee
            // 
            this.spFraCee._DescripcionError = "";
            this.spFraCee._DescripcionOpcional = null;
            this.spFraCee._EditMode = false;
            this.spFraCee._ErrorValidation = false;
            this.spFraCee._EsOpcionalConfigUser = false;
            this.spFraCee._PermitirConfigUser = true;
            this.spFraCee._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.spFraCee._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spFraCee._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.spFraCee._ReadOnly = false;
            this.spFraCee._SelectOnEntry = false;
            this.spFraCee._Tooltip = "";
            this.spFraCee._UsuarioPermiteConfigUser = false;
            this.spFraCee.BackColor = System.Drawing.SystemColors.Window;
            this.spFraCee.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spFraCee.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spFraCee.Location = new System.Drawing.Point(197, 8);
            this.spFraCee.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.spFraCee.Name = "spFraCee";
            this.spFraCee.Size = new System.Drawing.Size(118, 24);
            this.spFraCee.TabIndex = 7;
            this.spFraCee.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spFraCee.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewpanelRemesaPago
            // 
            this.ewpanelRemesaPago.Controls.Add(this.spRemesaPag);
            this.ewpanelRemesaPago.Controls.Add(this.ewlabel94);
            this.ewpanelRemesaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRemesaPago.Location = new System.Drawing.Point(320, 76);
            this.ewpanelRemesaPago.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRemesaPago.Name = "ewpanelRemesaPago";
            this.ewpanelRemesaPago.Size = new System.Drawing.Size(320, 38);
            this.ewpanelRemesaPago.TabIndex = 8;
            // 
            // spRemesaPag
            // 
            this.spRemesaPag._DescripcionError = "";
            this.spRemesaPag._DescripcionOpcional = null;
            this.spRemesaPag._EditMode = false;
            this.spRemesaPag._ErrorValidation = false;
            this.spRemesaPag._EsOpcionalConfigUser = false;
            this.spRemesaPag._PermitirConfigUser = true;
            this.spRemesaPag._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.spRemesaPag._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spRemesaPag._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.spRemesaPag._ReadOnly = false;
            this.spRemesaPag._SelectOnEntry = false;
            this.spRemesaPag._Tooltip = "";
            this.spRemesaPag._UsuarioPermiteConfigUser = false;
            this.spRemesaPag.BackColor = System.Drawing.SystemColors.Window;
            this.spRemesaPag.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spRemesaPag.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spRemesaPag.Location = new System.Drawing.Point(197, 8);
            this.spRemesaPag.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.spRemesaPag.Name = "spRemesaPag";
            this.spRemesaPag.Size = new System.Drawing.Size(118, 24);
            this.spRemesaPag.TabIndex = 8;
            this.spRemesaPag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spRemesaPag.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabel94
            // 
            this.ewlabel94._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel94.AutoSize = true;
            this.ewlabel94.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel94.Location = new System.Drawing.Point(4, 11);
            this.ewlabel94.Name = "ewlabel94";
            this.ewlabel94.Size = new System.Drawing.Size(117, 17);
            this.ewlabel94.TabIndex = 15;
            this.ewlabel94.Text = "Remesas de pago:";
            // 
            // ewpanelAgrupPrevPago
            // 
            this.ewpanelAgrupPrevPago.Controls.Add(this.ewlabel96);
            this.ewpanelAgrupPrevPago.Controls.Add(this.spRefundirp);
            this.ewpanelAgrupPrevPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAgrupPrevPago.Location = new System.Drawing.Point(0, 114);
            this.ewpanelAgrupPrevPago.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelAgrupPrevPago.Name = "ewpanelAgrupPrevPago";
            this.ewpanelAgrupPrevPago.Size = new System.Drawing.Size(320, 38);
            this.ewpanelAgrupPrevPago.TabIndex = 9;
            // 
            // ewlabel96
            // 
            this.ewlabel96._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel96.AutoSize = true;
            this.ewlabel96.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel96.Location = new System.Drawing.Point(4, 11);
            this.ewlabel96.Name = "ewlabel96";
            this.ewlabel96.Size = new System.Drawing.Size(193, 17);
            this.ewlabel96.TabIndex = 21;
            this.ewlabel96.Text = "Agrup. de previsiones de pago:";
            // 
            // spRefundirp
            // 
            this.spRefundirp._DescripcionError = "";
            this.spRefundirp._DescripcionOpcional = null;
            this.spRefundirp._EditMode = false;
            this.spRefundirp._ErrorValidation = false;
            this.spRefundirp._EsOpcionalConfigUser = false;
            this.spRefundirp._PermitirConfigUser = true;
            this.spRefundirp._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.spRefundirp._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spRefundirp._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.spRefundirp._ReadOnly = false;
            this.spRefundirp._SelectOnEntry = false;
            this.spRefundirp._Tooltip = "";
            this.spRefundirp._UsuarioPermiteConfigUser = false;
            this.spRefundirp.BackColor = System.Drawing.SystemColors.Window;
            this.spRefundirp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spRefundirp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spRefundirp.Location = new System.Drawing.Point(197, 8);
            this.spRefundirp.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.spRefundirp.Name = "spRefundirp";
            this.spRefundirp.Size = new System.Drawing.Size(118, 24);
            this.spRefundirp.TabIndex = 9;
            this.spRefundirp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spRefundirp.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // EmpresaPaginaContadoresCompras
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelContadores);
            this.Name = "EmpresaPaginaContadoresCompras";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(696, 256);
            this.ewpanelContadores.ResumeLayout(false);
            this.ewPanelTituloContadores.ResumeLayout(false);
            this.ewPanelContadoresCompras.ResumeLayout(false);
            this.ewPanelContadoresCompras.PerformLayout();
            this.ewFlowLayoutPanel7.ResumeLayout(false);
            this.ewPanelContadorDepositos.ResumeLayout(false);
            this.ewPanelContadorDepositos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spDepoCom)).EndInit();
            this.ewPanelcontadorPropuestas.ResumeLayout(false);
            this.ewPanelcontadorPropuestas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spPropuesta)).EndInit();
            this.ewPanelContadorPedidos.ResumeLayout(false);
            this.ewPanelContadorPedidos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spPediCom)).EndInit();
            this.ewPanelContadorFacturas.ResumeLayout(false);
            this.ewPanelContadorFacturas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spFactCom)).EndInit();
            this.ewPanelContadorISP.ResumeLayout(false);
            this.ewPanelContadorISP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spFraCee)).EndInit();
            this.ewpanelRemesaPago.ResumeLayout(false);
            this.ewpanelRemesaPago.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRemesaPag)).EndInit();
            this.ewpanelAgrupPrevPago.ResumeLayout(false);
            this.ewpanelAgrupPrevPago.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRefundirp)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanelContadores;
        private brinoria.objetos.ewpanel ewPanelContadoresCompras;
        private brinoria.objetos.ewcheckbox chPermitirContadorFactura;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel7;
        private brinoria.objetos.ewpanel ewPanelContadorDepositos;
        private brinoria.objetos.ewlabel ewlabel87;
        private brinoria.objetos.ewnumericupdown spDepoCom;
        private brinoria.objetos.ewpanel ewPanelcontadorPropuestas;
        private brinoria.objetos.ewlabel ewlabel88;
        private brinoria.objetos.ewnumericupdown spPropuesta;
        private brinoria.objetos.ewpanel ewPanelContadorPedidos;
        private brinoria.objetos.ewnumericupdown spPediCom;
        private brinoria.objetos.ewlabel ewlabel89;
        private brinoria.objetos.ewpanel ewPanelContadorFacturas;
        private brinoria.objetos.ewlabel ewlabel90;
        private brinoria.objetos.ewnumericupdown spFactCom;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloContadores;
        private brinoria.objetos.ewpanel ewPanelContadorISP;
        private brinoria.objetos.ewlabel ewlabel91;
        private brinoria.objetos.ewnumericupdown spFraCee;
        private brinoria.objetos.ewpanel ewpanelRemesaPago;
        private brinoria.objetos.ewnumericupdown spRemesaPag;
        private brinoria.objetos.ewlabel ewlabel94;
        private brinoria.objetos.ewpanel ewpanelAgrupPrevPago;
        private brinoria.objetos.ewlabel ewlabel96;
        private brinoria.objetos.ewnumericupdown spRefundirp;
    }
}
