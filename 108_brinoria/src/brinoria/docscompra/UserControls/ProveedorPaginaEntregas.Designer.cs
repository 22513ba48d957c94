namespace brinoria.docscompra.UserControls
{
    partial class ProveedorPaginaEntregas
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelGridEntregas = new brinoria.objetos.ewpanel();
            this.ewbtAsentarEntrega = new brinoria.objetos.ewbutton();
            this.ewbtFacturarEntrega = new brinoria.objetos.ewbutton();
            this.mtgEntregas = new brinoria.objetos.UserControls.Mantegrid();
            this.ewpanelEntregasControles = new brinoria.objetos.ewpanel();
            this.ewPanelBorderTraspasadaOtroEjercicio = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewPanelBorderPendiLiquidar = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewPanelBorderPendiAsentar = new brinoria.objetos.UserControls.ewPanelBorder();
            this.ewlblTotEntreLiquidado = new brinoria.objetos.ewlabel();
            this.ewtxtboxEntregasTotalDisponible = new brinoria.objetos.ewtextbox();
            this.ewtxtboxEntregasTotalLiquidado = new brinoria.objetos.ewtextbox();
            this.ewtxtboxEntregasTotal = new brinoria.objetos.ewtextbox();
            this.ewlblTotEntreDisponible = new brinoria.objetos.ewlabel();
            this.ewlblTotEntregasTotal = new brinoria.objetos.ewlabel();
            this.ewlblPendiAsentar = new brinoria.objetos.ewlabel();
            this.ewlblPendiLiquidar = new brinoria.objetos.ewlabel();
            this.ewlblTraspasadaOtroEjercicio = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanel2.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewpanelGridEntregas.SuspendLayout();
            this.ewpanelEntregasControles.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewFlowLayoutPanel2
            // 
            this.ewFlowLayoutPanel2.AutoSize = true;
            this.ewFlowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelTitulo2);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanelGridEntregas);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanelEntregasControles);
            this.ewFlowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
            this.ewFlowLayoutPanel2.Padding = new System.Windows.Forms.Padding(3);
            this.ewFlowLayoutPanel2.Size = new System.Drawing.Size(965, 517);
            this.ewFlowLayoutPanel2.TabIndex = 26;
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(913, 32);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Panel.TabStop = true;
            this.ewPanelTitulo2._Titulo = "Entregas a cuenta";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(3, 8);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(959, 26);
            this.ewPanelTitulo2.TabIndex = 0;
            // 
            // ewpanelGridEntregas
            // 
            this.ewpanelGridEntregas.Controls.Add(this.ewbtAsentarEntrega);
            this.ewpanelGridEntregas.Controls.Add(this.ewbtFacturarEntrega);
            this.ewpanelGridEntregas.Controls.Add(this.mtgEntregas);
            this.ewpanelGridEntregas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelGridEntregas.Location = new System.Drawing.Point(13, 42);
            this.ewpanelGridEntregas.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.ewpanelGridEntregas.Name = "ewpanelGridEntregas";
            this.ewpanelGridEntregas.Size = new System.Drawing.Size(944, 395);
            this.ewpanelGridEntregas.TabIndex = 30;
            // 
            // ewbtAsentarEntrega
            // 
            this.ewbtAsentarEntrega._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtAsentarEntrega._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtAsentarEntrega._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtAsentarEntrega._Tooltip = "";
            this.ewbtAsentarEntrega.Enabled = false;
            this.ewbtAsentarEntrega.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewbtAsentarEntrega.Location = new System.Drawing.Point(603, 5);
            this.ewbtAsentarEntrega.Margin = new System.Windows.Forms.Padding(0);
            this.ewbtAsentarEntrega.Name = "ewbtAsentarEntrega";
            this.ewbtAsentarEntrega.Size = new System.Drawing.Size(159, 25);
            this.ewbtAsentarEntrega.TabIndex = 25;
            this.ewbtAsentarEntrega.Text = "Contabilizar entrega";
            this.ewbtAsentarEntrega.UseVisualStyleBackColor = true;
            // 
            // ewbtFacturarEntrega
            // 
            this.ewbtFacturarEntrega._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtFacturarEntrega._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtFacturarEntrega._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtFacturarEntrega._Tooltip = "";
            this.ewbtFacturarEntrega.Enabled = false;
            this.ewbtFacturarEntrega.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewbtFacturarEntrega.Location = new System.Drawing.Point(765, 5);
            this.ewbtFacturarEntrega.Margin = new System.Windows.Forms.Padding(0);
            this.ewbtFacturarEntrega.Name = "ewbtFacturarEntrega";
            this.ewbtFacturarEntrega.Size = new System.Drawing.Size(159, 25);
            this.ewbtFacturarEntrega.TabIndex = 0;
            this.ewbtFacturarEntrega.Text = "Facturar entrega";
            this.ewbtFacturarEntrega.UseVisualStyleBackColor = true;
            // 
            // mtgEntregas
            // 
            this.mtgEntregas._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgEntregas._Anadir_Text = "&Añadir";
            this.mtgEntregas._Anadir_Tooltip = "";
            this.mtgEntregas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgEntregas._Borrar_Text = "&Borrar";
            this.mtgEntregas._Borrar_Tooltip = "";
            this.mtgEntregas._CurrentCel = null;
            this.mtgEntregas._Insertar_Text = "Insertar";
            this.mtgEntregas._Insertar_Tooltip = "";
            this.mtgEntregas._InsertarConIntro = true;
            this.mtgEntregas._ManteTRel = null;
            this.mtgEntregas._MostrarBrowMante = false;
            this.mtgEntregas._PrintTitle = null;
            this.mtgEntregas._ReadOnly = false;
            this.mtgEntregas._RecuadroVisible = true;
            this.mtgEntregas._Tactil = false;
            this.mtgEntregas._Texto_Borrar_Registro = "¿ Desea borrar el registro de entrega a cuenta ?";
            this.mtgEntregas.Location = new System.Drawing.Point(1, 1);
            this.mtgEntregas.Margin = new System.Windows.Forms.Padding(0);
            this.mtgEntregas.Name = "mtgEntregas";
            this.mtgEntregas.Size = new System.Drawing.Size(938, 389);
            this.mtgEntregas.TabIndex = 24;
            // 
            // ewpanelEntregasControles
            // 
            this.ewpanelEntregasControles.Controls.Add(this.ewPanelBorderTraspasadaOtroEjercicio);
            this.ewpanelEntregasControles.Controls.Add(this.ewPanelBorderPendiLiquidar);
            this.ewpanelEntregasControles.Controls.Add(this.ewPanelBorderPendiAsentar);
            this.ewpanelEntregasControles.Controls.Add(this.ewlblTotEntreLiquidado);
            this.ewpanelEntregasControles.Controls.Add(this.ewtxtboxEntregasTotalDisponible);
            this.ewpanelEntregasControles.Controls.Add(this.ewtxtboxEntregasTotalLiquidado);
            this.ewpanelEntregasControles.Controls.Add(this.ewtxtboxEntregasTotal);
            this.ewpanelEntregasControles.Controls.Add(this.ewlblTotEntreDisponible);
            this.ewpanelEntregasControles.Controls.Add(this.ewlblTotEntregasTotal);
            this.ewpanelEntregasControles.Controls.Add(this.ewlblPendiAsentar);
            this.ewpanelEntregasControles.Controls.Add(this.ewlblPendiLiquidar);
            this.ewpanelEntregasControles.Controls.Add(this.ewlblTraspasadaOtroEjercicio);
            this.ewpanelEntregasControles.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEntregasControles.Location = new System.Drawing.Point(13, 443);
            this.ewpanelEntregasControles.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.ewpanelEntregasControles.Name = "ewpanelEntregasControles";
            this.ewpanelEntregasControles.Size = new System.Drawing.Size(937, 68);
            this.ewpanelEntregasControles.TabIndex = 29;
            // 
            // ewPanelBorderTraspasadaOtroEjercicio
            // 
            this.ewPanelBorderTraspasadaOtroEjercicio._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.AllowDrop = true;
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(103)))), ((int)(((byte)(0)))));
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.Name = "_Panel";
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.Size = new System.Drawing.Size(15, 15);
            this.ewPanelBorderTraspasadaOtroEjercicio._Panel.TabIndex = 0;
            this.ewPanelBorderTraspasadaOtroEjercicio.AllowDrop = true;
            this.ewPanelBorderTraspasadaOtroEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorderTraspasadaOtroEjercicio.Location = new System.Drawing.Point(410, 4);
            this.ewPanelBorderTraspasadaOtroEjercicio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelBorderTraspasadaOtroEjercicio.Name = "ewPanelBorderTraspasadaOtroEjercicio";
            this.ewPanelBorderTraspasadaOtroEjercicio.Size = new System.Drawing.Size(17, 17);
            this.ewPanelBorderTraspasadaOtroEjercicio.TabIndex = 44;
            // 
            // ewPanelBorderPendiLiquidar
            // 
            this.ewPanelBorderPendiLiquidar._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            this.ewPanelBorderPendiLiquidar._Panel.AllowDrop = true;
            this.ewPanelBorderPendiLiquidar._Panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(184)))));
            this.ewPanelBorderPendiLiquidar._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBorderPendiLiquidar._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelBorderPendiLiquidar._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelBorderPendiLiquidar._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBorderPendiLiquidar._Panel.Name = "_Panel";
            this.ewPanelBorderPendiLiquidar._Panel.Size = new System.Drawing.Size(15, 15);
            this.ewPanelBorderPendiLiquidar._Panel.TabIndex = 0;
            this.ewPanelBorderPendiLiquidar.AllowDrop = true;
            this.ewPanelBorderPendiLiquidar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorderPendiLiquidar.Location = new System.Drawing.Point(199, 4);
            this.ewPanelBorderPendiLiquidar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelBorderPendiLiquidar.Name = "ewPanelBorderPendiLiquidar";
            this.ewPanelBorderPendiLiquidar.Size = new System.Drawing.Size(17, 17);
            this.ewPanelBorderPendiLiquidar.TabIndex = 42;
            // 
            // ewPanelBorderPendiAsentar
            // 
            this.ewPanelBorderPendiAsentar._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            this.ewPanelBorderPendiAsentar._Panel.AllowDrop = true;
            this.ewPanelBorderPendiAsentar._Panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.ewPanelBorderPendiAsentar._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBorderPendiAsentar._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelBorderPendiAsentar._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelBorderPendiAsentar._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBorderPendiAsentar._Panel.Name = "_Panel";
            this.ewPanelBorderPendiAsentar._Panel.Size = new System.Drawing.Size(15, 15);
            this.ewPanelBorderPendiAsentar._Panel.TabIndex = 0;
            this.ewPanelBorderPendiAsentar.AllowDrop = true;
            this.ewPanelBorderPendiAsentar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorderPendiAsentar.Location = new System.Drawing.Point(6, 4);
            this.ewPanelBorderPendiAsentar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelBorderPendiAsentar.Name = "ewPanelBorderPendiAsentar";
            this.ewPanelBorderPendiAsentar.Size = new System.Drawing.Size(17, 17);
            this.ewPanelBorderPendiAsentar.TabIndex = 41;
            // 
            // ewlblTotEntreLiquidado
            // 
            this.ewlblTotEntreLiquidado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTotEntreLiquidado.AutoSize = true;
            this.ewlblTotEntreLiquidado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTotEntreLiquidado.Location = new System.Drawing.Point(365, 37);
            this.ewlblTotEntreLiquidado.Name = "ewlblTotEntreLiquidado";
            this.ewlblTotEntreLiquidado.Size = new System.Drawing.Size(69, 17);
            this.ewlblTotEntreLiquidado.TabIndex = 40;
            this.ewlblTotEntreLiquidado.Text = "Liquidado:";
            // 
            // ewtxtboxEntregasTotalDisponible
            // 
            this.ewtxtboxEntregasTotalDisponible._CanChangeStyle = false;
            this.ewtxtboxEntregasTotalDisponible._DescripcionError = "";
            this.ewtxtboxEntregasTotalDisponible._DescripcionOpcional = null;
            this.ewtxtboxEntregasTotalDisponible._EditMode = false;
            this.ewtxtboxEntregasTotalDisponible._ErrorValidation = false;
            this.ewtxtboxEntregasTotalDisponible._EsOpcionalConfigUser = false;
            this.ewtxtboxEntregasTotalDisponible._NoMostrarTecladoTactil = false;
            this.ewtxtboxEntregasTotalDisponible._PasswordChar = '\0';
            this.ewtxtboxEntregasTotalDisponible._PermitirConfigUser = true;
            this.ewtxtboxEntregasTotalDisponible._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtboxEntregasTotalDisponible._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtboxEntregasTotalDisponible._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtboxEntregasTotalDisponible._SoloNumeros = false;
            this.ewtxtboxEntregasTotalDisponible._Tactil_Teclat_Numeric = false;
            this.ewtxtboxEntregasTotalDisponible._Tooltip = "";
            this.ewtxtboxEntregasTotalDisponible._UsuarioPermiteConfigUser = false;
            this.ewtxtboxEntregasTotalDisponible.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtboxEntregasTotalDisponible.Location = new System.Drawing.Point(765, 33);
            this.ewtxtboxEntregasTotalDisponible.Name = "ewtxtboxEntregasTotalDisponible";
            this.ewtxtboxEntregasTotalDisponible.Size = new System.Drawing.Size(170, 25);
            this.ewtxtboxEntregasTotalDisponible.TabIndex = 39;
            this.ewtxtboxEntregasTotalDisponible.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewtxtboxEntregasTotalLiquidado
            // 
            this.ewtxtboxEntregasTotalLiquidado._CanChangeStyle = false;
            this.ewtxtboxEntregasTotalLiquidado._DescripcionError = "";
            this.ewtxtboxEntregasTotalLiquidado._DescripcionOpcional = null;
            this.ewtxtboxEntregasTotalLiquidado._EditMode = false;
            this.ewtxtboxEntregasTotalLiquidado._ErrorValidation = false;
            this.ewtxtboxEntregasTotalLiquidado._EsOpcionalConfigUser = false;
            this.ewtxtboxEntregasTotalLiquidado._NoMostrarTecladoTactil = false;
            this.ewtxtboxEntregasTotalLiquidado._PasswordChar = '\0';
            this.ewtxtboxEntregasTotalLiquidado._PermitirConfigUser = true;
            this.ewtxtboxEntregasTotalLiquidado._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtboxEntregasTotalLiquidado._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtboxEntregasTotalLiquidado._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtboxEntregasTotalLiquidado._SoloNumeros = false;
            this.ewtxtboxEntregasTotalLiquidado._Tactil_Teclat_Numeric = false;
            this.ewtxtboxEntregasTotalLiquidado._Tooltip = "";
            this.ewtxtboxEntregasTotalLiquidado._UsuarioPermiteConfigUser = false;
            this.ewtxtboxEntregasTotalLiquidado.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtboxEntregasTotalLiquidado.Location = new System.Drawing.Point(438, 33);
            this.ewtxtboxEntregasTotalLiquidado.Name = "ewtxtboxEntregasTotalLiquidado";
            this.ewtxtboxEntregasTotalLiquidado.Size = new System.Drawing.Size(170, 25);
            this.ewtxtboxEntregasTotalLiquidado.TabIndex = 38;
            this.ewtxtboxEntregasTotalLiquidado.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewtxtboxEntregasTotal
            // 
            this.ewtxtboxEntregasTotal._CanChangeStyle = false;
            this.ewtxtboxEntregasTotal._DescripcionError = "";
            this.ewtxtboxEntregasTotal._DescripcionOpcional = null;
            this.ewtxtboxEntregasTotal._EditMode = false;
            this.ewtxtboxEntregasTotal._ErrorValidation = false;
            this.ewtxtboxEntregasTotal._EsOpcionalConfigUser = false;
            this.ewtxtboxEntregasTotal._NoMostrarTecladoTactil = false;
            this.ewtxtboxEntregasTotal._PasswordChar = '\0';
            this.ewtxtboxEntregasTotal._PermitirConfigUser = true;
            this.ewtxtboxEntregasTotal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtboxEntregasTotal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtboxEntregasTotal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtboxEntregasTotal._SoloNumeros = false;
            this.ewtxtboxEntregasTotal._Tactil_Teclat_Numeric = false;
            this.ewtxtboxEntregasTotal._Tooltip = "";
            this.ewtxtboxEntregasTotal._UsuarioPermiteConfigUser = false;
            this.ewtxtboxEntregasTotal.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtboxEntregasTotal.Location = new System.Drawing.Point(76, 33);
            this.ewtxtboxEntregasTotal.Name = "ewtxtboxEntregasTotal";
            this.ewtxtboxEntregasTotal.Size = new System.Drawing.Size(170, 25);
            this.ewtxtboxEntregasTotal.TabIndex = 37;
            this.ewtxtboxEntregasTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblTotEntreDisponible
            // 
            this.ewlblTotEntreDisponible._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTotEntreDisponible.AutoSize = true;
            this.ewlblTotEntreDisponible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTotEntreDisponible.Location = new System.Drawing.Point(688, 37);
            this.ewlblTotEntreDisponible.Name = "ewlblTotEntreDisponible";
            this.ewlblTotEntreDisponible.Size = new System.Drawing.Size(73, 17);
            this.ewlblTotEntreDisponible.TabIndex = 31;
            this.ewlblTotEntreDisponible.Text = "Disponible:";
            // 
            // ewlblTotEntregasTotal
            // 
            this.ewlblTotEntregasTotal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTotEntregasTotal.AutoSize = true;
            this.ewlblTotEntregasTotal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTotEntregasTotal.Location = new System.Drawing.Point(3, 37);
            this.ewlblTotEntregasTotal.Name = "ewlblTotEntregasTotal";
            this.ewlblTotEntregasTotal.Size = new System.Drawing.Size(72, 17);
            this.ewlblTotEntregasTotal.TabIndex = 30;
            this.ewlblTotEntregasTotal.Text = "Entregado:";
            // 
            // ewlblPendiAsentar
            // 
            this.ewlblPendiAsentar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPendiAsentar.AutoSize = true;
            this.ewlblPendiAsentar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPendiAsentar.Location = new System.Drawing.Point(28, 4);
            this.ewlblPendiAsentar.Name = "ewlblPendiAsentar";
            this.ewlblPendiAsentar.Size = new System.Drawing.Size(133, 17);
            this.ewlblPendiAsentar.TabIndex = 28;
            this.ewlblPendiAsentar.Text = "Pendiente de facturar";
            // 
            // ewlblPendiLiquidar
            // 
            this.ewlblPendiLiquidar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPendiLiquidar.AutoSize = true;
            this.ewlblPendiLiquidar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPendiLiquidar.Location = new System.Drawing.Point(222, 4);
            this.ewlblPendiLiquidar.Name = "ewlblPendiLiquidar";
            this.ewlblPendiLiquidar.Size = new System.Drawing.Size(132, 17);
            this.ewlblPendiLiquidar.TabIndex = 27;
            this.ewlblPendiLiquidar.Text = "Pendiente de liquidar";
            // 
            // ewlblTraspasadaOtroEjercicio
            // 
            this.ewlblTraspasadaOtroEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTraspasadaOtroEjercicio.AutoSize = true;
            this.ewlblTraspasadaOtroEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTraspasadaOtroEjercicio.Location = new System.Drawing.Point(432, 4);
            this.ewlblTraspasadaOtroEjercicio.Name = "ewlblTraspasadaOtroEjercicio";
            this.ewlblTraspasadaOtroEjercicio.Size = new System.Drawing.Size(167, 17);
            this.ewlblTraspasadaOtroEjercicio.TabIndex = 27;
            this.ewlblTraspasadaOtroEjercicio.Text = "Traspasada a otro ejercicio";
            // 
            // ProveedorPaginaEntregas
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowLayoutPanel2);
            this.Name = "ProveedorPaginaEntregas";
            this.Size = new System.Drawing.Size(973, 527);
            this.ewFlowLayoutPanel2.ResumeLayout(false);
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewpanelGridEntregas.ResumeLayout(false);
            this.ewpanelEntregasControles.ResumeLayout(false);
            this.ewpanelEntregasControles.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel2;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.ewpanel ewpanelGridEntregas;
        private brinoria.objetos.ewbutton ewbtAsentarEntrega;
        private brinoria.objetos.ewbutton ewbtFacturarEntrega;
        private brinoria.objetos.UserControls.Mantegrid mtgEntregas;
        private brinoria.objetos.ewpanel ewpanelEntregasControles;
        private brinoria.objetos.UserControls.ewPanelBorder ewPanelBorderTraspasadaOtroEjercicio;
        private brinoria.objetos.UserControls.ewPanelBorder ewPanelBorderPendiLiquidar;
        private brinoria.objetos.UserControls.ewPanelBorder ewPanelBorderPendiAsentar;
        private brinoria.objetos.ewlabel ewlblTotEntreLiquidado;
        private brinoria.objetos.ewtextbox ewtxtboxEntregasTotalDisponible;
        private brinoria.objetos.ewtextbox ewtxtboxEntregasTotalLiquidado;
        private brinoria.objetos.ewtextbox ewtxtboxEntregasTotal;
        private brinoria.objetos.ewlabel ewlblTotEntreDisponible;
        private brinoria.objetos.ewlabel ewlblTotEntregasTotal;
        private brinoria.objetos.ewlabel ewlblPendiAsentar;
        private brinoria.objetos.ewlabel ewlblPendiLiquidar;
        private brinoria.objetos.ewlabel ewlblTraspasadaOtroEjercicio;
    }
}
