namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    partial class frmRepartoCostesComponentes
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private brinoria.objetos.ewtextbox ewtxtReferencia;
        private brinoria.objetos.ewlabel ewlabelDiferencia;
        private brinoria.objetos.ewtextbox ewtxtTotalReparto;
        private brinoria.objetos.ewlabel ewlabelTotalReparto;
        private brinoria.objetos.ewtextbox ewtxtTotalCostes;
        private brinoria.objetos.ewlabel ewlblTotalCostes;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCostesComponentes;

        private brinoria.objetos.ewlabel ewlblAlbaran;
        private brinoria.objetos.ewtextbox ewTxtAlbaran;
        private brinoria.objetos.ewlabel ewlblArticulo;
        private brinoria.objetos.ewgrid ewGridReparto;
        private brinoria.objetos.ewlabel ewlblDivisa1;
        private brinoria.objetos.ewlabel ewlblDivisa2;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewlabel ewlblDivisa3;
        private brinoria.txtbox.UserControls.txtArticulo txtArticulo;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRepartoCostesComponentes));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtxtReferencia = new brinoria.objetos.ewtextbox();
            this.ewlabelDiferencia = new brinoria.objetos.ewlabel();
            this.ewtxtTotalReparto = new brinoria.objetos.ewtextbox();
            this.ewlabelTotalReparto = new brinoria.objetos.ewlabel();
            this.ewtxtTotalCostes = new brinoria.objetos.ewtextbox();
            this.ewlblTotalCostes = new brinoria.objetos.ewlabel();
            this.ewPanelTituloCostesComponentes = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblAlbaran = new brinoria.objetos.ewlabel();
            this.ewTxtAlbaran = new brinoria.objetos.ewtextbox();
            this.ewlblArticulo = new brinoria.objetos.ewlabel();
            this.ewGridReparto = new brinoria.objetos.ewgrid();
            this.ewlblDivisa1 = new brinoria.objetos.ewlabel();
            this.ewlblDivisa2 = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewlblDivisa3 = new brinoria.objetos.ewlabel();
            this.txtArticulo = new brinoria.txtbox.UserControls.txtArticulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloCostesComponentes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridReparto)).BeginInit();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(879, 631);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(12, 184);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(753, 631);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtxtReferencia
            // 
            this.ewtxtReferencia._CanChangeStyle = false;
            this.ewtxtReferencia._DescripcionError = "";
            this.ewtxtReferencia._DescripcionOpcional = null;
            this.ewtxtReferencia._EditMode = false;
            this.ewtxtReferencia._ErrorValidation = false;
            this.ewtxtReferencia._EsOpcionalConfigUser = false;
            this.ewtxtReferencia._NoMostrarTecladoTactil = false;
            this.ewtxtReferencia._PasswordChar = '\0';
            this.ewtxtReferencia._PermitirConfigUser = true;
            this.ewtxtReferencia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtReferencia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtReferencia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtReferencia._SoloNumeros = false;
            this.ewtxtReferencia._Tactil_Teclat_Numeric = false;
            this.ewtxtReferencia._Tooltip = "";
            this.ewtxtReferencia._UsuarioPermiteConfigUser = false;
            this.ewtxtReferencia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtReferencia.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtReferencia.Location = new System.Drawing.Point(141, 3);
            this.ewtxtReferencia.Multiline = true;
            this.ewtxtReferencia.Name = "ewtxtReferencia";
            this.ewtxtReferencia.ReadOnly = true;
            this.ewtxtReferencia.Size = new System.Drawing.Size(182, 24);
            this.ewtxtReferencia.TabIndex = 80;
            this.ewtxtReferencia.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelDiferencia
            // 
            this.ewlabelDiferencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelDiferencia.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewlabelDiferencia.AutoSize = true;
            this.ewlabelDiferencia.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelDiferencia.Location = new System.Drawing.Point(62, 6);
            this.ewlabelDiferencia.Name = "ewlabelDiferencia";
            this.ewlabelDiferencia.Size = new System.Drawing.Size(73, 17);
            this.ewlabelDiferencia.TabIndex = 79;
            this.ewlabelDiferencia.Text = "Diferencia :";
            // 
            // ewtxtTotalReparto
            // 
            this.ewtxtTotalReparto._CanChangeStyle = false;
            this.ewtxtTotalReparto._DescripcionError = "";
            this.ewtxtTotalReparto._DescripcionOpcional = null;
            this.ewtxtTotalReparto._EditMode = false;
            this.ewtxtTotalReparto._ErrorValidation = false;
            this.ewtxtTotalReparto._EsOpcionalConfigUser = false;
            this.ewtxtTotalReparto._NoMostrarTecladoTactil = false;
            this.ewtxtTotalReparto._PasswordChar = '\0';
            this.ewtxtTotalReparto._PermitirConfigUser = true;
            this.ewtxtTotalReparto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtTotalReparto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTotalReparto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTotalReparto._SoloNumeros = false;
            this.ewtxtTotalReparto._Tactil_Teclat_Numeric = false;
            this.ewtxtTotalReparto._Tooltip = "";
            this.ewtxtTotalReparto._UsuarioPermiteConfigUser = false;
            this.ewtxtTotalReparto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtTotalReparto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtTotalReparto.Location = new System.Drawing.Point(437, 104);
            this.ewtxtTotalReparto.Multiline = true;
            this.ewtxtTotalReparto.Name = "ewtxtTotalReparto";
            this.ewtxtTotalReparto.ReadOnly = true;
            this.ewtxtTotalReparto.Size = new System.Drawing.Size(182, 24);
            this.ewtxtTotalReparto.TabIndex = 78;
            this.ewtxtTotalReparto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelTotalReparto
            // 
            this.ewlabelTotalReparto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTotalReparto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelTotalReparto.AutoSize = true;
            this.ewlabelTotalReparto.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelTotalReparto.Location = new System.Drawing.Point(346, 108);
            this.ewlabelTotalReparto.Name = "ewlabelTotalReparto";
            this.ewlabelTotalReparto.Size = new System.Drawing.Size(87, 17);
            this.ewlabelTotalReparto.TabIndex = 77;
            this.ewlabelTotalReparto.Text = "Total reparto:";
            // 
            // ewtxtTotalCostes
            // 
            this.ewtxtTotalCostes._CanChangeStyle = false;
            this.ewtxtTotalCostes._DescripcionError = "";
            this.ewtxtTotalCostes._DescripcionOpcional = null;
            this.ewtxtTotalCostes._EditMode = false;
            this.ewtxtTotalCostes._ErrorValidation = false;
            this.ewtxtTotalCostes._EsOpcionalConfigUser = false;
            this.ewtxtTotalCostes._NoMostrarTecladoTactil = false;
            this.ewtxtTotalCostes._PasswordChar = '\0';
            this.ewtxtTotalCostes._PermitirConfigUser = true;
            this.ewtxtTotalCostes._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtTotalCostes._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTotalCostes._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTotalCostes._SoloNumeros = false;
            this.ewtxtTotalCostes._Tactil_Teclat_Numeric = false;
            this.ewtxtTotalCostes._Tooltip = "";
            this.ewtxtTotalCostes._UsuarioPermiteConfigUser = false;
            this.ewtxtTotalCostes.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtTotalCostes.Location = new System.Drawing.Point(106, 104);
            this.ewtxtTotalCostes.Multiline = true;
            this.ewtxtTotalCostes.Name = "ewtxtTotalCostes";
            this.ewtxtTotalCostes.ReadOnly = true;
            this.ewtxtTotalCostes.Size = new System.Drawing.Size(180, 24);
            this.ewtxtTotalCostes.TabIndex = 82;
            this.ewtxtTotalCostes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblTotalCostes
            // 
            this.ewlblTotalCostes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTotalCostes.AutoSize = true;
            this.ewlblTotalCostes.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTotalCostes.Location = new System.Drawing.Point(20, 108);
            this.ewlblTotalCostes.Name = "ewlblTotalCostes";
            this.ewlblTotalCostes.Size = new System.Drawing.Size(80, 17);
            this.ewlblTotalCostes.TabIndex = 81;
            this.ewlblTotalCostes.Text = "Total costes:";
            // 
            // ewPanelTituloCostesComponentes
            // 
            this.ewPanelTituloCostesComponentes._Panel.AllowDrop = true;
            this.ewPanelTituloCostesComponentes._Panel.AutoSize = true;
            this.ewPanelTituloCostesComponentes._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTituloCostesComponentes._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCostesComponentes._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloCostesComponentes._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCostesComponentes._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloCostesComponentes._Panel.Name = "_Panel";
            this.ewPanelTituloCostesComponentes._Panel.Padding = new System.Windows.Forms.Padding(0, 177062, 0, 0);
            this.ewPanelTituloCostesComponentes._Panel.Size = new System.Drawing.Size(982, 25);
            this.ewPanelTituloCostesComponentes._Panel.TabIndex = 1;
            this.ewPanelTituloCostesComponentes._Titulo = "Reparto de costes por artículo componente";
            this.ewPanelTituloCostesComponentes.AllowDrop = true;
            this.ewPanelTituloCostesComponentes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloCostesComponentes.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCostesComponentes.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCostesComponentes.Location = new System.Drawing.Point(16, 72);
            this.ewPanelTituloCostesComponentes.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.ewPanelTituloCostesComponentes.Name = "ewPanelTituloCostesComponentes";
            this.ewPanelTituloCostesComponentes.Size = new System.Drawing.Size(982, 25);
            this.ewPanelTituloCostesComponentes.TabIndex = 88;
            // 
            // ewlblAlbaran
            // 
            this.ewlblAlbaran._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblAlbaran.AutoSize = true;
            this.ewlblAlbaran.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblAlbaran.Location = new System.Drawing.Point(17, 18);
            this.ewlblAlbaran.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblAlbaran.Name = "ewlblAlbaran";
            this.ewlblAlbaran.Size = new System.Drawing.Size(56, 17);
            this.ewlblAlbaran.TabIndex = 85;
            this.ewlblAlbaran.Text = "Albarán:";
            // 
            // ewTxtAlbaran
            // 
            this.ewTxtAlbaran._CanChangeStyle = false;
            this.ewTxtAlbaran._DescripcionError = "";
            this.ewTxtAlbaran._DescripcionOpcional = null;
            this.ewTxtAlbaran._EditMode = false;
            this.ewTxtAlbaran._ErrorValidation = false;
            this.ewTxtAlbaran._EsOpcionalConfigUser = false;
            this.ewTxtAlbaran._NoMostrarTecladoTactil = false;
            this.ewTxtAlbaran._PasswordChar = '\0';
            this.ewTxtAlbaran._PermitirConfigUser = true;
            this.ewTxtAlbaran._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtAlbaran._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtAlbaran._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtAlbaran._SoloNumeros = false;
            this.ewTxtAlbaran._Tactil_Teclat_Numeric = false;
            this.ewTxtAlbaran._Tooltip = "";
            this.ewTxtAlbaran._UsuarioPermiteConfigUser = false;
            this.ewTxtAlbaran.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewTxtAlbaran.Location = new System.Drawing.Point(106, 16);
            this.ewTxtAlbaran.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtAlbaran.Name = "ewTxtAlbaran";
            this.ewTxtAlbaran.ReadOnly = true;
            this.ewTxtAlbaran.Size = new System.Drawing.Size(219, 25);
            this.ewTxtAlbaran.TabIndex = 86;
            this.ewTxtAlbaran.TabStop = false;
            this.ewTxtAlbaran.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblArticulo
            // 
            this.ewlblArticulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblArticulo.AutoSize = true;
            this.ewlblArticulo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblArticulo.Location = new System.Drawing.Point(17, 46);
            this.ewlblArticulo.Name = "ewlblArticulo";
            this.ewlblArticulo.Size = new System.Drawing.Size(55, 17);
            this.ewlblArticulo.TabIndex = 84;
            this.ewlblArticulo.Text = "Artículo:";
            // 
            // ewGridReparto
            // 
            this.ewGridReparto._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridReparto._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewGridReparto._DescripcionOpcional = null;
            this.ewGridReparto._EditMode = false;
            this.ewGridReparto._EsOpcionalConfigUser = false;
            this.ewGridReparto._PermitirConfigUser = false;
            this.ewGridReparto._UsuarioPermiteConfigUser = false;
            this.ewGridReparto.AllowUserToAddRows = false;
            this.ewGridReparto.AllowUserToDeleteRows = false;
            this.ewGridReparto.AllowUserToResizeColumns = false;
            this.ewGridReparto.AllowUserToResizeRows = false;
            this.ewGridReparto.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewGridReparto.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridReparto.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridReparto.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridReparto.EnableHeadersVisualStyles = false;
            this.ewGridReparto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewGridReparto.Location = new System.Drawing.Point(16, 134);
            this.ewGridReparto.MultiSelect = false;
            this.ewGridReparto.Name = "ewGridReparto";
            this.ewGridReparto.RowHeadersVisible = false;
            this.ewGridReparto.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewGridReparto.Size = new System.Drawing.Size(982, 491);
            this.ewGridReparto.TabIndex = 89;
            // 
            // ewlblDivisa1
            // 
            this.ewlblDivisa1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDivisa1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblDivisa1.AutoSize = true;
            this.ewlblDivisa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDivisa1.Location = new System.Drawing.Point(624, 108);
            this.ewlblDivisa1.Name = "ewlblDivisa1";
            this.ewlblDivisa1.Size = new System.Drawing.Size(0, 17);
            this.ewlblDivisa1.TabIndex = 93;
            // 
            // ewlblDivisa2
            // 
            this.ewlblDivisa2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDivisa2.AutoSize = true;
            this.ewlblDivisa2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDivisa2.Location = new System.Drawing.Point(292, 108);
            this.ewlblDivisa2.Name = "ewlblDivisa2";
            this.ewlblDivisa2.Size = new System.Drawing.Size(0, 17);
            this.ewlblDivisa2.TabIndex = 94;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewFlowLayoutPanel1.Controls.Add(this.ewlblDivisa3);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewtxtReferencia);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewlabelDiferencia);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(666, 101);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(332, 29);
            this.ewFlowLayoutPanel1.TabIndex = 95;
            // 
            // ewlblDivisa3
            // 
            this.ewlblDivisa3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDivisa3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.ewlblDivisa3.AutoSize = true;
            this.ewlblDivisa3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDivisa3.Location = new System.Drawing.Point(329, 6);
            this.ewlblDivisa3.Name = "ewlblDivisa3";
            this.ewlblDivisa3.Size = new System.Drawing.Size(0, 17);
            this.ewlblDivisa3.TabIndex = 81;
            // 
            // txtArticulo
            // 
            this.txtArticulo._Alto_Despleg_Combo = 106;
            this.txtArticulo._Ancho_Despleg_Combo = 197;
            this.txtArticulo._AnchoCombo = 0;
            this.txtArticulo._Autoload_Mante_FirstValue = false;
            this.txtArticulo._Browser_Titulo = "Listado de artículos";
            this.txtArticulo._CaracterAncho = ' ';
            this.txtArticulo._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtArticulo._ColumnasMultiLine")));
            this.txtArticulo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtArticulo._CrearManteSiCodigoNoExiste = true;
            this.txtArticulo._DescripcionError = "";
            this.txtArticulo._DescripcionOpcional = null;
            this.txtArticulo._EditMode = false;
            this.txtArticulo._EsOpcionalConfigUser = false;
            this.txtArticulo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtArticulo._ListaTodosCodigos")));
            this.txtArticulo._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtArticulo._Mostrar_Mensaje = true;
            this.txtArticulo._PermitirConfigUser = true;
            this.txtArticulo._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtArticulo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtArticulo._UsuarioPermiteConfigUser = false;
            this.txtArticulo._Valor_Vacio = true;
            this.txtArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArticulo.Location = new System.Drawing.Point(106, 44);
            this.txtArticulo.Margin = new System.Windows.Forms.Padding(2);
            this.txtArticulo.Name = "txtArticulo";
            this.txtArticulo.Size = new System.Drawing.Size(673, 25);
            this.txtArticulo.TabIndex = 99;
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // frmRepartoCostesComponentes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 681);
            this.Controls.Add(this.ewGridReparto);
            this.Controls.Add(this.txtArticulo);
            this.Controls.Add(this.ewFlowLayoutPanel1);
            this.Controls.Add(this.ewlblDivisa1);
            this.Controls.Add(this.ewlblDivisa2);
            this.Controls.Add(this.ewPanelTituloCostesComponentes);
            this.Controls.Add(this.ewlblAlbaran);
            this.Controls.Add(this.ewTxtAlbaran);
            this.Controls.Add(this.ewlblArticulo);
            this.Controls.Add(this.ewtxtTotalCostes);
            this.Controls.Add(this.ewlblTotalCostes);
            this.Controls.Add(this.ewtxtTotalReparto);
            this.Controls.Add(this.ewlabelTotalReparto);
            this.MinimumSize = new System.Drawing.Size(1024, 720);
            this.Name = "frmRepartoCostesComponentes";
            this.Text = "Reparto de costes en componentes";
            this.Shown += new System.EventHandler(this.frmRepartoCostesComponentes_Shown);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.ewlabelTotalReparto), 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.ewtxtTotalReparto), 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.ewlblTotalCostes), 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.ewtxtTotalCostes), 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.ewlblArticulo), 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.ewTxtAlbaran), 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.ewlblAlbaran), 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.ewPanelTituloCostesComponentes), 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)ewlblDivisa2, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)ewlblDivisa1, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)ewFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.btSalir1), 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.btDocCancelar1), 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.btDocAceptar1), 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.txtArticulo), 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)(this.ewGridReparto), 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloCostesComponentes.ResumeLayout(false);
            this.ewPanelTituloCostesComponentes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridReparto)).EndInit();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
