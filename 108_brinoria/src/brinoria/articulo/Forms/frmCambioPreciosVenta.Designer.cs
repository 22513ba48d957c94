using System.ComponentModel;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;


namespace brinoria.articulo.Forms
{
    partial class frmCambioPreciosVenta
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private IContainer components = null;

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

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCambioPreciosVenta));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewRecuadroArt = new ewRecuadro();
            this.txtTotal = new brinoria.objetos.ewtextbox();
            this.lblTotal = new brinoria.objetos.ewlabel();
            this.txtGastos = new brinoria.objetos.ewtextbox();
            this.lblGastos = new brinoria.objetos.ewlabel();
            this.txtPrecioLinea = new brinoria.objetos.ewtextbox();
            this.lblPrecioCompra = new brinoria.objetos.ewlabel();
            this.lblArticulo = new brinoria.objetos.ewlabel();
            this.txtArt = new brinoria.txtbox.UserControls.txtArticulo();
            this.ewgridPrecios = new brinoria.objetos.ewgrid();
            this.panelLeyendaTpc = new brinoria.objetos.ewpanel();
            this.lblLeyenda = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadroArt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPrecios)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(793, 355);
            this.btDocCancelar1.Size = new System.Drawing.Size(116, 48);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(775, 325);
            this.btSalir1.Size = new System.Drawing.Size(115, 58);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(670, 355);
            this.btDocAceptar1.Size = new System.Drawing.Size(117, 48);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewRecuadroArt
            // 
            this.ewRecuadroArt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewRecuadroArt.Controls.Add(this.txtTotal);
            this.ewRecuadroArt.Controls.Add(this.lblTotal);
            this.ewRecuadroArt.Controls.Add(this.txtGastos);
            this.ewRecuadroArt.Controls.Add(this.lblGastos);
            this.ewRecuadroArt.Controls.Add(this.txtPrecioLinea);
            this.ewRecuadroArt.Controls.Add(this.lblPrecioCompra);
            this.ewRecuadroArt.Controls.Add(this.lblArticulo);
            this.ewRecuadroArt.Controls.Add(this.txtArt);
            this.ewRecuadroArt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroArt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroArt.Location = new System.Drawing.Point(14, 16);
            this.ewRecuadroArt.Name = "ewRecuadroArt";
            this.ewRecuadroArt.Size = new System.Drawing.Size(894, 49);
            this.ewRecuadroArt.TabIndex = 3;
            this.ewRecuadroArt.TabStop = false;
            // 
            // txtTotal
            // 
            this.txtTotal._CanChangeStyle = false;
            this.txtTotal._DescripcionError = "";
            this.txtTotal._DescripcionOpcional = null;
            this.txtTotal._EditMode = false;
            this.txtTotal._ErrorValidation = false;
            this.txtTotal._EsOpcionalConfigUser = false;
            this.txtTotal._NoMostrarTecladoTactil = false;
            this.txtTotal._PasswordChar = '\0';
            this.txtTotal._PermitirConfigUser = true;
            this.txtTotal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTotal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtTotal._SoloNumeros = true;
            this.txtTotal._Tactil_Teclat_Numeric = false;
            this.txtTotal._Tooltip = "";
            this.txtTotal._UsuarioPermiteConfigUser = false;
            this.txtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTotal.Location = new System.Drawing.Point(787, 17);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(101, 22);
            this.txtTotal.TabIndex = 7;
            // 
            // lblTotal
            // 
            this.lblTotal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTotal.Location = new System.Drawing.Point(744, 22);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(39, 17);
            this.lblTotal.TabIndex = 6;
            this.lblTotal.Text = "Total:";
            // 
            // txtGastos
            // 
            this.txtGastos._CanChangeStyle = false;
            this.txtGastos._DescripcionError = "";
            this.txtGastos._DescripcionOpcional = null;
            this.txtGastos._EditMode = false;
            this.txtGastos._ErrorValidation = false;
            this.txtGastos._EsOpcionalConfigUser = false;
            this.txtGastos._NoMostrarTecladoTactil = false;
            this.txtGastos._PasswordChar = '\0';
            this.txtGastos._PermitirConfigUser = true;
            this.txtGastos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtGastos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtGastos._SoloNumeros = true;
            this.txtGastos._Tactil_Teclat_Numeric = false;
            this.txtGastos._Tooltip = "";
            this.txtGastos._UsuarioPermiteConfigUser = false;
            this.txtGastos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGastos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtGastos.Location = new System.Drawing.Point(637, 17);
            this.txtGastos.Name = "txtGastos";
            this.txtGastos.ReadOnly = true;
            this.txtGastos.Size = new System.Drawing.Size(101, 22);
            this.txtGastos.TabIndex = 5;
            // 
            // lblGastos
            // 
            this.lblGastos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblGastos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGastos.AutoSize = true;
            this.lblGastos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblGastos.Location = new System.Drawing.Point(582, 22);
            this.lblGastos.Name = "lblGastos";
            this.lblGastos.Size = new System.Drawing.Size(51, 17);
            this.lblGastos.TabIndex = 4;
            this.lblGastos.Text = "Gastos:";
            // 
            // txtPrecioLinea
            // 
            this.txtPrecioLinea._CanChangeStyle = false;
            this.txtPrecioLinea._DescripcionError = "";
            this.txtPrecioLinea._DescripcionOpcional = null;
            this.txtPrecioLinea._EditMode = false;
            this.txtPrecioLinea._ErrorValidation = false;
            this.txtPrecioLinea._EsOpcionalConfigUser = false;
            this.txtPrecioLinea._NoMostrarTecladoTactil = false;
            this.txtPrecioLinea._PasswordChar = '\0';
            this.txtPrecioLinea._PermitirConfigUser = true;
            this.txtPrecioLinea._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPrecioLinea._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtPrecioLinea._SoloNumeros = true;
            this.txtPrecioLinea._Tactil_Teclat_Numeric = false;
            this.txtPrecioLinea._Tooltip = "";
            this.txtPrecioLinea._UsuarioPermiteConfigUser = false;
            this.txtPrecioLinea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrecioLinea.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtPrecioLinea.Location = new System.Drawing.Point(475, 17);
            this.txtPrecioLinea.Name = "txtPrecioLinea";
            this.txtPrecioLinea.ReadOnly = true;
            this.txtPrecioLinea.Size = new System.Drawing.Size(101, 22);
            this.txtPrecioLinea.TabIndex = 3;
            // 
            // lblPrecioCompra
            // 
            this.lblPrecioCompra._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPrecioCompra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrecioCompra.AutoSize = true;
            this.lblPrecioCompra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPrecioCompra.Location = new System.Drawing.Point(375, 21);
            this.lblPrecioCompra.Name = "lblPrecioCompra";
            this.lblPrecioCompra.Size = new System.Drawing.Size(96, 17);
            this.lblPrecioCompra.TabIndex = 2;
            this.lblPrecioCompra.Text = "Precio compra:";
            // 
            // lblArticulo
            // 
            this.lblArticulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblArticulo.AutoSize = true;
            this.lblArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblArticulo.Location = new System.Drawing.Point(7, 20);
            this.lblArticulo.Name = "lblArticulo";
            this.lblArticulo.Size = new System.Drawing.Size(55, 17);
            this.lblArticulo.TabIndex = 1;
            this.lblArticulo.Text = "Artículo:";
            // 
            // txtArt
            // 
            this.txtArt._Alto_Despleg_Combo = 106;
            this.txtArt._Ancho_Despleg_Combo = 197;
            this.txtArt._AnchoCombo = 0;
            this.txtArt._Autoload_Mante_FirstValue = false;
            this.txtArt._Browser_Titulo = "Listado de artículos";
            this.txtArt._CaracterAncho = ' ';
            this.txtArt._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtArt._CrearManteSiCodigoNoExiste = true;
            this.txtArt._DescripcionError = "";
            this.txtArt._DescripcionOpcional = null;
            this.txtArt._EditMode = false;
            this.txtArt._EsOpcionalConfigUser = false;
            this.txtArt._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArt._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtArt._ListaTodosCodigos")));
            this.txtArt._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtArt._Mostrar_Browser = false;
            this.txtArt._Mostrar_Mante = false;
            this.txtArt._Mostrar_Mensaje = true;
            this.txtArt._PermitirConfigUser = true;
            this.txtArt._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtArt._ReadOnly = true;
            this.txtArt._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtArt._UsuarioPermiteConfigUser = false;
            this.txtArt._Valor_Vacio = true;
            this.txtArt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtArt.Enabled = false;
            this.txtArt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArt.Location = new System.Drawing.Point(67, 16);
            this.txtArt.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtArt.Name = "txtArt";
            this.txtArt.Size = new System.Drawing.Size(303, 25);
            this.txtArt.TabIndex = 0;
            // 
            // ewgridPrecios
            // 
            this.ewgridPrecios._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPrecios._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridPrecios._DescripcionOpcional = null;
            this.ewgridPrecios._EditMode = false;
            this.ewgridPrecios._EsOpcionalConfigUser = false;
            this.ewgridPrecios._PermitirConfigUser = false;
            this.ewgridPrecios._UsuarioPermiteConfigUser = false;
            this.ewgridPrecios.AllowUserToAddRows = false;
            this.ewgridPrecios.AllowUserToDeleteRows = false;
            this.ewgridPrecios.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridPrecios.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridPrecios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridPrecios.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridPrecios.EnableHeadersVisualStyles = false;
            this.ewgridPrecios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridPrecios.Location = new System.Drawing.Point(14, 71);
            this.ewgridPrecios.Name = "ewgridPrecios";
            this.ewgridPrecios.RowHeadersVisible = false;
            this.ewgridPrecios.Size = new System.Drawing.Size(894, 278);
            this.ewgridPrecios.TabIndex = 4;
            this.ewgridPrecios.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgridPrecios_CellValueChanged);
            this.ewgridPrecios.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.ewgridPrecios_RowPrePaint);
            // 
            // panelLeyendaTpc
            // 
            this.panelLeyendaTpc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelLeyendaTpc.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelLeyendaTpc.Location = new System.Drawing.Point(14, 366);
            this.panelLeyendaTpc.Name = "panelLeyendaTpc";
            this.panelLeyendaTpc.Size = new System.Drawing.Size(20, 21);
            this.panelLeyendaTpc.TabIndex = 8;
            // 
            // lblLeyenda
            // 
            this.lblLeyenda._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblLeyenda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLeyenda.AutoSize = true;
            this.lblLeyenda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblLeyenda.Location = new System.Drawing.Point(40, 368);
            this.lblLeyenda.Name = "lblLeyenda";
            this.lblLeyenda.Size = new System.Drawing.Size(211, 17);
            this.lblLeyenda.TabIndex = 9;
            this.lblLeyenda.Text = "% sobre compra y venta negativos";
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // _MostrarGestionAccesos
            // 
            this._MostrarGestionAccesos = false;
            // 
            // frmCambioPreciosVenta
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(922, 410);
            this.Controls.Add(this.ewgridPrecios);
            this.Controls.Add(this.lblLeyenda);
            this.Controls.Add(this.panelLeyendaTpc);
            this.Controls.Add(this.ewRecuadroArt);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(938, 449);
            this.Name = "frmCambioPreciosVenta";
            this.Text = "Cambio precios de venta";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewRecuadroArt, 0);
            this.Controls.SetChildIndex(this.panelLeyendaTpc, 0);
            this.Controls.SetChildIndex(this.lblLeyenda, 0);
            this.Controls.SetChildIndex(this.ewgridPrecios, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadroArt.ResumeLayout(false);
            this.ewRecuadroArt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridPrecios)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ewRecuadro ewRecuadroArt;
        private txtArticulo txtArt;
        private ewlabel lblArticulo;
        private ewlabel lblPrecioCompra;
        private ewtextbox txtPrecioLinea;
        private ewgrid ewgridPrecios;
        private ewpanel panelLeyendaTpc;
        private ewlabel lblLeyenda;
        private ewtextbox txtTotal;
        private ewlabel lblTotal;
        private ewtextbox txtGastos;
        private ewlabel lblGastos;
    }
}
