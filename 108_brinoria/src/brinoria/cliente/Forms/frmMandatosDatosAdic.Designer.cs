#pragma warning disable
namespace brinoria.cliente.Forms
{
	partial class frmMandatosDatosAdic
	{  
		private System.ComponentModel.IContainer components=null;
		#region Código generado por el Diseñador de Windows Forms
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
//--[ Creación de los controles ]-------------------------------------------------------------------
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMandatosDatosAdic));
System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
this.ewFlowLayoutPanel = new brinoria.objetos.ewFlowLayoutPanel();
this.ewPanelHistoRevi = new brinoria.objetos.ewpanel();
this.ewgridMandatos = new brinoria.objetos.ewgrid();
this.ewPanelTituloHistoRev = new brinoria.objetos.UserControls.ewPanelTitulo();
this.ewpanelDatosAdic = new brinoria.objetos.ewpanel();
this.ewPanelTituloDatosAdic = new brinoria.objetos.UserControls.ewPanelTitulo();
this.txtMandOrig = new brinoria.objetos.ewtextbox();
this.txtBic = new brinoria.objetos.ewtextbox();
this.txtIban = new brinoria.objetos.ewtextbox();
this.txtPais = new brinoria.objetos.ewtextbox();
this.txtNif = new brinoria.objetos.ewtextbox();
this.txtCodPos = new brinoria.objetos.ewtextbox();
this.txtProvincia = new brinoria.objetos.ewtextbox();
this.txtPoblacion = new brinoria.objetos.ewtextbox();
this.txtDireccion = new brinoria.objetos.ewtextbox();
this.txtNombre = new brinoria.objetos.ewtextbox();
this.ewLblMandOrig = new brinoria.objetos.ewlabel();
this.ewlblBic = new brinoria.objetos.ewlabel();
this.ewLblIban = new brinoria.objetos.ewlabel();
this.ewlblPais = new brinoria.objetos.ewlabel();
this.ewLblNif = new brinoria.objetos.ewlabel();
this.ewlblProvincia = new brinoria.objetos.ewlabel();
this.ewlblPoblacion = new brinoria.objetos.ewlabel();
this.ewlblCodPos = new brinoria.objetos.ewlabel();
this.ewlblDireccion = new brinoria.objetos.ewlabel();
this.ewlblNombre = new brinoria.objetos.ewlabel();
((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
this.ewFlowLayoutPanel.SuspendLayout();
this.ewPanelHistoRevi.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.ewgridMandatos)).BeginInit();
this.ewPanelTituloHistoRev.SuspendLayout();
this.ewpanelDatosAdic.SuspendLayout();
this.ewPanelTituloDatosAdic.SuspendLayout();
this.SuspendLayout();
			// 
			// btDocCancelar1
			//
this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.btDocCancelar1._Tooltip = "Cancelar la contabilización de la remesa";
this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
this.btDocCancelar1.Location = new System.Drawing.Point(851, 344);
this.btDocCancelar1.TabIndex = 5;
			// 
			// btSalir1
			//
this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
this.btSalir1.Location = new System.Drawing.Point(698, 458);
this.btSalir1.Size = new System.Drawing.Size(99, 44);
			// 
			// btDocAceptar1
			//
this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.btDocAceptar1._Tooltip = "Aceptar configuración de contabilización y asentar remesa";
this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
this.btDocAceptar1.Location = new System.Drawing.Point(726, 344);
this.btDocAceptar1.TabIndex = 4;
			// 
			// ewFlowLayoutPanel
			//
this.ewFlowLayoutPanel.Controls.Add(this.ewPanelHistoRevi);
this.ewFlowLayoutPanel.Controls.Add(this.ewpanelDatosAdic);
this.ewFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
this.ewFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
this.ewFlowLayoutPanel.Name = "ewFlowLayoutPanel";
this.ewFlowLayoutPanel.Size = new System.Drawing.Size(990, 342);
this.ewFlowLayoutPanel.TabIndex = 13;
			// 
			// ewPanelHistoRevi
			//
this.ewPanelHistoRevi.Controls.Add(this.ewgridMandatos);
this.ewPanelHistoRevi.Controls.Add(this.ewPanelTituloHistoRev);
this.ewPanelHistoRevi.Font = new System.Drawing.Font("Segoe UI", 9.5F);
this.ewPanelHistoRevi.Location = new System.Drawing.Point(0, 0);
this.ewPanelHistoRevi.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
this.ewPanelHistoRevi.Name = "ewPanelHistoRevi";
this.ewPanelHistoRevi.Size = new System.Drawing.Size(334, 340);
this.ewPanelHistoRevi.TabIndex = 0;
			// 
			// ewgridMandatos
			//
this.ewgridMandatos._BackgroundColor = System.Drawing.SystemColors.Window;
this.ewgridMandatos._FiltrarPorColumna = false;
this.ewgridMandatos.BackgroundColor = System.Drawing.SystemColors.Window;
this.ewgridMandatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
this.ewgridMandatos.DefaultCellStyle = dataGridViewCellStyle1;
this.ewgridMandatos.EnableHeadersVisualStyles = false;
this.ewgridMandatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
this.ewgridMandatos.Location = new System.Drawing.Point(7, 41);
this.ewgridMandatos.Name = "ewgridMandatos";
this.ewgridMandatos.RowHeadersVisible = false;
this.ewgridMandatos.Size = new System.Drawing.Size(321, 290);
this.ewgridMandatos.TabIndex = 1;
			// 
			// ewPanelTituloHistoRev
			//
// 
// _Panel
// 
this.ewPanelTituloHistoRev._Panel.Location = new System.Drawing.Point(0, 0);
this.ewPanelTituloHistoRev._Panel.Name = "_Panel";
this.ewPanelTituloHistoRev._Panel.Size = new System.Drawing.Size(327, 48);
this.ewPanelTituloHistoRev._Panel.TabIndex = 1;
this.ewPanelTituloHistoRev._Titulo = "Histórico revisiones";
this.ewPanelTituloHistoRev.AllowDrop = true;
this.ewPanelTituloHistoRev.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
this.ewPanelTituloHistoRev.BackColor = System.Drawing.SystemColors.Control;
this.ewPanelTituloHistoRev.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.ewPanelTituloHistoRev.Location = new System.Drawing.Point(7, 6);
this.ewPanelTituloHistoRev.Margin = new System.Windows.Forms.Padding(0);
this.ewPanelTituloHistoRev.Name = "ewPanelTituloHistoRev";
this.ewPanelTituloHistoRev.Size = new System.Drawing.Size(327, 30);
this.ewPanelTituloHistoRev.TabIndex = 15;
			// 
			// ewpanelDatosAdic
			//
this.ewpanelDatosAdic.Controls.Add(this.ewPanelTituloDatosAdic);
this.ewpanelDatosAdic.Controls.Add(this.txtMandOrig);
this.ewpanelDatosAdic.Controls.Add(this.txtBic);
this.ewpanelDatosAdic.Controls.Add(this.txtIban);
this.ewpanelDatosAdic.Controls.Add(this.txtPais);
this.ewpanelDatosAdic.Controls.Add(this.txtNif);
this.ewpanelDatosAdic.Controls.Add(this.txtCodPos);
this.ewpanelDatosAdic.Controls.Add(this.txtProvincia);
this.ewpanelDatosAdic.Controls.Add(this.txtPoblacion);
this.ewpanelDatosAdic.Controls.Add(this.txtDireccion);
this.ewpanelDatosAdic.Controls.Add(this.txtNombre);
this.ewpanelDatosAdic.Controls.Add(this.ewLblMandOrig);
this.ewpanelDatosAdic.Controls.Add(this.ewlblBic);
this.ewpanelDatosAdic.Controls.Add(this.ewLblIban);
this.ewpanelDatosAdic.Controls.Add(this.ewlblPais);
this.ewpanelDatosAdic.Controls.Add(this.ewLblNif);
this.ewpanelDatosAdic.Controls.Add(this.ewlblProvincia);
this.ewpanelDatosAdic.Controls.Add(this.ewlblPoblacion);
this.ewpanelDatosAdic.Controls.Add(this.ewlblCodPos);
this.ewpanelDatosAdic.Controls.Add(this.ewlblDireccion);
this.ewpanelDatosAdic.Controls.Add(this.ewlblNombre);
this.ewpanelDatosAdic.Font = new System.Drawing.Font("Segoe UI", 9.5F);
this.ewpanelDatosAdic.Location = new System.Drawing.Point(339, 0);
this.ewpanelDatosAdic.Margin = new System.Windows.Forms.Padding(0);
this.ewpanelDatosAdic.Name = "ewpanelDatosAdic";
this.ewpanelDatosAdic.Size = new System.Drawing.Size(642, 340);
this.ewpanelDatosAdic.TabIndex = 1;
			// 
			// ewPanelTituloDatosAdic
			//
// 
// _Panel
// 
this.ewPanelTituloDatosAdic._Panel.Location = new System.Drawing.Point(0, 0);
this.ewPanelTituloDatosAdic._Panel.Name = "_Panel";
this.ewPanelTituloDatosAdic._Panel.Size = new System.Drawing.Size(650, 48);
this.ewPanelTituloDatosAdic._Panel.TabIndex = 1;
this.ewPanelTituloDatosAdic._Titulo = "Datos adicionales del mandato nº";
this.ewPanelTituloDatosAdic.AllowDrop = true;
this.ewPanelTituloDatosAdic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
this.ewPanelTituloDatosAdic.BackColor = System.Drawing.SystemColors.Control;
this.ewPanelTituloDatosAdic.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.ewPanelTituloDatosAdic.Location = new System.Drawing.Point(5, 6);
this.ewPanelTituloDatosAdic.Margin = new System.Windows.Forms.Padding(0);
this.ewPanelTituloDatosAdic.Name = "ewPanelTituloDatosAdic";
this.ewPanelTituloDatosAdic.Size = new System.Drawing.Size(637, 30);
this.ewPanelTituloDatosAdic.TabIndex = 14;
			// 
			// txtMandOrig
			//
this.txtMandOrig._CanChangeStyle = false;
this.txtMandOrig._ErrorValidation = false;
this.txtMandOrig._NoMostrarTecladoTactil = false;
this.txtMandOrig._PasswordChar = '\0';
this.txtMandOrig._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtMandOrig._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txtMandOrig._SoloNumeros = false;
this.txtMandOrig._Tactil_Teclat_Numeric = false;
this.txtMandOrig._Tooltip = "";
this.txtMandOrig.Font = new System.Drawing.Font("Segoe UI", 9.75F);
this.txtMandOrig.Location = new System.Drawing.Point(142, 309);
this.txtMandOrig.MaxLength = 10;
this.txtMandOrig.Name = "txtMandOrig";
this.txtMandOrig.Size = new System.Drawing.Size(490, 25);
this.txtMandOrig.TabIndex = 33;
			// 
			// txtBic
			//
this.txtBic._CanChangeStyle = false;
this.txtBic._ErrorValidation = false;
this.txtBic._NoMostrarTecladoTactil = false;
this.txtBic._PasswordChar = '\0';
this.txtBic._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtBic._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txtBic._SoloNumeros = false;
this.txtBic._Tactil_Teclat_Numeric = false;
this.txtBic._Tooltip = "";
this.txtBic.Font = new System.Drawing.Font("Segoe UI", 9.75F);
this.txtBic.Location = new System.Drawing.Point(142, 279);
this.txtBic.MaxLength = 11;
this.txtBic.Name = "txtBic";
this.txtBic.Size = new System.Drawing.Size(208, 25);
this.txtBic.TabIndex = 32;
			// 
			// txtIban
			//
this.txtIban._CanChangeStyle = false;
this.txtIban._ErrorValidation = false;
this.txtIban._NoMostrarTecladoTactil = false;
this.txtIban._PasswordChar = '\0';
this.txtIban._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtIban._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txtIban._SoloNumeros = false;
this.txtIban._Tactil_Teclat_Numeric = false;
this.txtIban._Tooltip = "";
this.txtIban.Font = new System.Drawing.Font("Segoe UI", 9.75F);
this.txtIban.Location = new System.Drawing.Point(142, 249);
this.txtIban.MaxLength = 34;
this.txtIban.Name = "txtIban";
this.txtIban.Size = new System.Drawing.Size(490, 25);
this.txtIban.TabIndex = 31;
			// 
			// txtPais
			//
this.txtPais._CanChangeStyle = false;
this.txtPais._ErrorValidation = false;
this.txtPais._NoMostrarTecladoTactil = false;
this.txtPais._PasswordChar = '\0';
this.txtPais._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtPais._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txtPais._SoloNumeros = false;
this.txtPais._Tactil_Teclat_Numeric = false;
this.txtPais._Tooltip = "";
this.txtPais.Font = new System.Drawing.Font("Segoe UI", 9.75F);
this.txtPais.Location = new System.Drawing.Point(142, 219);
this.txtPais.MaxLength = 10;
this.txtPais.Name = "txtPais";
this.txtPais.Size = new System.Drawing.Size(266, 25);
this.txtPais.TabIndex = 30;
			// 
			// txtNif
			//
this.txtNif._CanChangeStyle = false;
this.txtNif._ErrorValidation = false;
this.txtNif._NoMostrarTecladoTactil = false;
this.txtNif._PasswordChar = '\0';
this.txtNif._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtNif._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txtNif._SoloNumeros = false;
this.txtNif._Tactil_Teclat_Numeric = false;
this.txtNif._Tooltip = "";
this.txtNif.Font = new System.Drawing.Font("Segoe UI", 9.75F);
this.txtNif.Location = new System.Drawing.Point(142, 189);
this.txtNif.MaxLength = 10;
this.txtNif.Name = "txtNif";
this.txtNif.Size = new System.Drawing.Size(208, 25);
this.txtNif.TabIndex = 29;
			// 
			// txtCodPos
			//
this.txtCodPos._CanChangeStyle = false;
this.txtCodPos._ErrorValidation = false;
this.txtCodPos._NoMostrarTecladoTactil = false;
this.txtCodPos._PasswordChar = '\0';
this.txtCodPos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtCodPos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txtCodPos._SoloNumeros = false;
this.txtCodPos._Tactil_Teclat_Numeric = false;
this.txtCodPos._Tooltip = "";
this.txtCodPos.Font = new System.Drawing.Font("Segoe UI", 9.75F);
this.txtCodPos.Location = new System.Drawing.Point(142, 99);
this.txtCodPos.MaxLength = 10;
this.txtCodPos.Name = "txtCodPos";
this.txtCodPos.Size = new System.Drawing.Size(113, 25);
this.txtCodPos.TabIndex = 28;
			// 
			// txtProvincia
			//
this.txtProvincia._CanChangeStyle = false;
this.txtProvincia._ErrorValidation = false;
this.txtProvincia._NoMostrarTecladoTactil = false;
this.txtProvincia._PasswordChar = '\0';
this.txtProvincia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtProvincia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txtProvincia._SoloNumeros = false;
this.txtProvincia._Tactil_Teclat_Numeric = false;
this.txtProvincia._Tooltip = "";
this.txtProvincia.Font = new System.Drawing.Font("Segoe UI", 9.75F);
this.txtProvincia.Location = new System.Drawing.Point(142, 159);
this.txtProvincia.MaxLength = 10;
this.txtProvincia.Name = "txtProvincia";
this.txtProvincia.Size = new System.Drawing.Size(490, 25);
this.txtProvincia.TabIndex = 27;
			// 
			// txtPoblacion
			//
this.txtPoblacion._CanChangeStyle = false;
this.txtPoblacion._ErrorValidation = false;
this.txtPoblacion._NoMostrarTecladoTactil = false;
this.txtPoblacion._PasswordChar = '\0';
this.txtPoblacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtPoblacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txtPoblacion._SoloNumeros = false;
this.txtPoblacion._Tactil_Teclat_Numeric = false;
this.txtPoblacion._Tooltip = "";
this.txtPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.75F);
this.txtPoblacion.Location = new System.Drawing.Point(142, 129);
this.txtPoblacion.MaxLength = 10;
this.txtPoblacion.Name = "txtPoblacion";
this.txtPoblacion.Size = new System.Drawing.Size(490, 25);
this.txtPoblacion.TabIndex = 26;
			// 
			// txtDireccion
			//
this.txtDireccion._CanChangeStyle = false;
this.txtDireccion._ErrorValidation = false;
this.txtDireccion._NoMostrarTecladoTactil = false;
this.txtDireccion._PasswordChar = '\0';
this.txtDireccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtDireccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txtDireccion._SoloNumeros = false;
this.txtDireccion._Tactil_Teclat_Numeric = false;
this.txtDireccion._Tooltip = "";
this.txtDireccion.Font = new System.Drawing.Font("Segoe UI", 9.75F);
this.txtDireccion.Location = new System.Drawing.Point(142, 69);
this.txtDireccion.MaxLength = 10;
this.txtDireccion.Name = "txtDireccion";
this.txtDireccion.Size = new System.Drawing.Size(490, 25);
this.txtDireccion.TabIndex = 25;
			// 
			// txtNombre
			//
this.txtNombre._CanChangeStyle = false;
this.txtNombre._ErrorValidation = false;
this.txtNombre._NoMostrarTecladoTactil = false;
this.txtNombre._PasswordChar = '\0';
this.txtNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
this.txtNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
this.txtNombre._SoloNumeros = false;
this.txtNombre._Tactil_Teclat_Numeric = false;
this.txtNombre._Tooltip = "";
this.txtNombre.Font = new System.Drawing.Font("Segoe UI", 9.75F);
this.txtNombre.Location = new System.Drawing.Point(142, 39);
this.txtNombre.MaxLength = 10;
this.txtNombre.Name = "txtNombre";
this.txtNombre.Size = new System.Drawing.Size(490, 25);
this.txtNombre.TabIndex = 14;
			// 
			// ewLblMandOrig
			//
this.ewLblMandOrig.AutoSize = true;
this.ewLblMandOrig.Font = new System.Drawing.Font("Segoe UI", 9.5F);
this.ewLblMandOrig.Location = new System.Drawing.Point(29, 312);
this.ewLblMandOrig.Name = "ewLblMandOrig";
this.ewLblMandOrig.Size = new System.Drawing.Size(106, 17);
this.ewLblMandOrig.TabIndex = 24;
this.ewLblMandOrig.Text = "Mandato origen:";
			// 
			// ewlblBic
			//
this.ewlblBic.AutoSize = true;
this.ewlblBic.Font = new System.Drawing.Font("Segoe UI", 9.5F);
this.ewlblBic.Location = new System.Drawing.Point(29, 282);
this.ewlblBic.Name = "ewlblBic";
this.ewlblBic.Size = new System.Drawing.Size(29, 17);
this.ewlblBic.TabIndex = 23;
this.ewlblBic.Text = "BIC:";
			// 
			// ewLblIban
			//
this.ewLblIban.AutoSize = true;
this.ewLblIban.Font = new System.Drawing.Font("Segoe UI", 9.5F);
this.ewLblIban.Location = new System.Drawing.Point(29, 252);
this.ewLblIban.Name = "ewLblIban";
this.ewLblIban.Size = new System.Drawing.Size(39, 17);
this.ewLblIban.TabIndex = 22;
this.ewLblIban.Text = "IBAN:";
			// 
			// ewlblPais
			//
this.ewlblPais.AutoSize = true;
this.ewlblPais.Font = new System.Drawing.Font("Segoe UI", 9.5F);
this.ewlblPais.Location = new System.Drawing.Point(29, 222);
this.ewlblPais.Name = "ewlblPais";
this.ewlblPais.Size = new System.Drawing.Size(34, 17);
this.ewlblPais.TabIndex = 21;
this.ewlblPais.Text = "País:";
			// 
			// ewLblNif
			//
this.ewLblNif.AutoSize = true;
this.ewLblNif.Font = new System.Drawing.Font("Segoe UI", 9.5F);
this.ewLblNif.Location = new System.Drawing.Point(29, 192);
this.ewLblNif.Name = "ewLblNif";
this.ewLblNif.Size = new System.Drawing.Size(30, 17);
this.ewLblNif.TabIndex = 20;
this.ewLblNif.Text = "NIF:";
			// 
			// ewlblProvincia
			//
this.ewlblProvincia.AutoSize = true;
this.ewlblProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
this.ewlblProvincia.Location = new System.Drawing.Point(29, 162);
this.ewlblProvincia.Name = "ewlblProvincia";
this.ewlblProvincia.Size = new System.Drawing.Size(63, 17);
this.ewlblProvincia.TabIndex = 19;
this.ewlblProvincia.Text = "Provincia:";
			// 
			// ewlblPoblacion
			//
this.ewlblPoblacion.AutoSize = true;
this.ewlblPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
this.ewlblPoblacion.Location = new System.Drawing.Point(29, 132);
this.ewlblPoblacion.Name = "ewlblPoblacion";
this.ewlblPoblacion.Size = new System.Drawing.Size(68, 17);
this.ewlblPoblacion.TabIndex = 18;
this.ewlblPoblacion.Text = "Población:";
			// 
			// ewlblCodPos
			//
this.ewlblCodPos.AutoSize = true;
this.ewlblCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
this.ewlblCodPos.Location = new System.Drawing.Point(29, 102);
this.ewlblCodPos.Name = "ewlblCodPos";
this.ewlblCodPos.Size = new System.Drawing.Size(57, 17);
this.ewlblCodPos.TabIndex = 17;
this.ewlblCodPos.Text = "C.Postal:";
			// 
			// ewlblDireccion
			//
this.ewlblDireccion.AutoSize = true;
this.ewlblDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
this.ewlblDireccion.Location = new System.Drawing.Point(29, 72);
this.ewlblDireccion.Name = "ewlblDireccion";
this.ewlblDireccion.Size = new System.Drawing.Size(65, 17);
this.ewlblDireccion.TabIndex = 16;
this.ewlblDireccion.Text = "Dirección:";
			// 
			// ewlblNombre
			//
this.ewlblNombre.AutoSize = true;
this.ewlblNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
this.ewlblNombre.Location = new System.Drawing.Point(29, 42);
this.ewlblNombre.Name = "ewlblNombre";
this.ewlblNombre.Size = new System.Drawing.Size(60, 17);
this.ewlblNombre.TabIndex = 15;
this.ewlblNombre.Text = "Nombre:";
			// 
			// frmMandatosDatosAdic
			//
this.AcceptButton = null;
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
this.ClientSize = new System.Drawing.Size(992, 396);
this.Controls.Add(this.ewFlowLayoutPanel);
this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
this.Name = "frmMandatosDatosAdic";
this.Text = "Datos adicionales de mandato";
this.Controls.SetChildIndex(this.btSalir1, 0);
this.Controls.SetChildIndex(this.btDocAceptar1, 0);
this.Controls.SetChildIndex(this.btDocCancelar1, 0);
this.Controls.SetChildIndex(this.ewFlowLayoutPanel, 0);
((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
this.ewFlowLayoutPanel.ResumeLayout(false);
this.ewPanelHistoRevi.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(this.ewgridMandatos)).EndInit();
this.ewPanelTituloHistoRev.ResumeLayout(false);
this.ewpanelDatosAdic.ResumeLayout(false);
this.ewpanelDatosAdic.PerformLayout();
this.ewPanelTituloDatosAdic.ResumeLayout(false);
this.ResumeLayout(false);

		}
		#endregion
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel;
        private brinoria.objetos.ewpanel ewpanelDatosAdic;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosAdic;
        private brinoria.objetos.ewlabel ewlblNombre;
        private brinoria.objetos.ewlabel ewLblMandOrig;
        private brinoria.objetos.ewlabel ewlblBic;
        private brinoria.objetos.ewlabel ewLblIban;
        private brinoria.objetos.ewlabel ewlblPais;
        private brinoria.objetos.ewlabel ewLblNif;
        private brinoria.objetos.ewlabel ewlblProvincia;
        private brinoria.objetos.ewlabel ewlblPoblacion;
        private brinoria.objetos.ewlabel ewlblCodPos;
        private brinoria.objetos.ewlabel ewlblDireccion;
        private brinoria.objetos.ewtextbox txtMandOrig;
        private brinoria.objetos.ewtextbox txtBic;
        private brinoria.objetos.ewtextbox txtIban;
        private brinoria.objetos.ewtextbox txtPais;
        private brinoria.objetos.ewtextbox txtNif;
        private brinoria.objetos.ewtextbox txtCodPos;
        private brinoria.objetos.ewtextbox txtProvincia;
        private brinoria.objetos.ewtextbox txtPoblacion;
        private brinoria.objetos.ewtextbox txtDireccion;
        private brinoria.objetos.ewtextbox txtNombre;
        private brinoria.objetos.ewpanel ewPanelHistoRevi;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloHistoRev;
        private brinoria.objetos.ewgrid ewgridMandatos;
    }
}
#pragma warning restore
