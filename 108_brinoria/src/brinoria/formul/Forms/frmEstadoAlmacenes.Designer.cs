namespace brinoria.formul.Forms
{
    partial class frmEstadoAlmacenes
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEstadoAlmacenes));
            this.txtTotal = new brinoria.objetos.txtImporte();
            this.ewlabelTotal = new brinoria.objetos.ewlabel();
            this.txtStockMaximo = new brinoria.objetos.txtImporte();
            this.txtStockMinimo = new brinoria.objetos.txtImporte();
            this.ewlabelMaximo = new brinoria.objetos.ewlabel();
            this.ewlabelMinimo = new brinoria.objetos.ewlabel();
            this.ewpanelTyc = new brinoria.objetos.ewpanel();
            this.ewlabelColor = new brinoria.objetos.ewlabel();
            this.ewlabelTalla = new brinoria.objetos.ewlabel();
            this.txtTalla = new brinoria.txtbox.UserControls.txtTalla();
            this.txtColor = new brinoria.txtbox.UserControls.txtColor();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStockMaximo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStockMinimo)).BeginInit();
            this.ewpanelTyc.SuspendLayout();
            this.SuspendLayout();
            // 
            // btCapturarArt
            // 
            this.btCapturarArt.Location = new System.Drawing.Point(12, 444);
            // 
            // btVerPedido
            // 
            this.btVerPedido.Image = ((System.Drawing.Image)(resources.GetObject("btVerPedido.Image")));
            this.btVerPedido.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btVerPedido.Location = new System.Drawing.Point(108, 444);
            // 
            // btImprimir1
            // 
            this.btImprimir1._Report = "list_estado_almacenes.report";
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.Location = new System.Drawing.Point(595, 497);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(697, 497);
            // 
            // txtTotal
            // 
            this.txtTotal._Divisa = "";
            this.txtTotal._ReadOnly = true;
            this.txtTotal._SelectOnEntry = false;
            this.txtTotal._Tooltip = "";
            this.txtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTotal.Increment = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtTotal.Location = new System.Drawing.Point(666, 464);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(120, 22);
            this.txtTotal.TabIndex = 3;
            this.txtTotal.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabelTotal
            // 
            this.ewlabelTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelTotal.AutoSize = true;
            this.ewlabelTotal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelTotal.Location = new System.Drawing.Point(610, 464);
            this.ewlabelTotal.Name = "ewlabelTotal";
            this.ewlabelTotal.Size = new System.Drawing.Size(51, 16);
            this.ewlabelTotal.TabIndex = 4;
            this.ewlabelTotal.Text = "TOTAL:";
            // 
            // txtStockMaximo
            // 
            this.txtStockMaximo._Divisa = "";
            this.txtStockMaximo._ReadOnly = true;
            this.txtStockMaximo._SelectOnEntry = false;
            this.txtStockMaximo._Tooltip = "";
            this.txtStockMaximo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtStockMaximo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtStockMaximo.Increment = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtStockMaximo.Location = new System.Drawing.Point(120, 463);
            this.txtStockMaximo.Name = "txtStockMaximo";
            this.txtStockMaximo.ReadOnly = true;
            this.txtStockMaximo.Size = new System.Drawing.Size(120, 22);
            this.txtStockMaximo.TabIndex = 5;
            this.txtStockMaximo.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // txtStockMinimo
            // 
            this.txtStockMinimo._Divisa = "";
            this.txtStockMinimo._ReadOnly = true;
            this.txtStockMinimo._SelectOnEntry = false;
            this.txtStockMinimo._Tooltip = "";
            this.txtStockMinimo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtStockMinimo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtStockMinimo.Increment = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtStockMinimo.Location = new System.Drawing.Point(395, 465);
            this.txtStockMinimo.Name = "txtStockMinimo";
            this.txtStockMinimo.ReadOnly = true;
            this.txtStockMinimo.Size = new System.Drawing.Size(120, 22);
            this.txtStockMinimo.TabIndex = 6;
            this.txtStockMinimo.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabelMaximo
            // 
            this.ewlabelMaximo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelMaximo.AutoSize = true;
            this.ewlabelMaximo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelMaximo.Location = new System.Drawing.Point(12, 465);
            this.ewlabelMaximo.Name = "ewlabelMaximo";
            this.ewlabelMaximo.Size = new System.Drawing.Size(96, 16);
            this.ewlabelMaximo.TabIndex = 7;
            this.ewlabelMaximo.Text = "Stock Máximo:";
            // 
            // ewlabelMinimo
            // 
            this.ewlabelMinimo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelMinimo.AutoSize = true;
            this.ewlabelMinimo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelMinimo.Location = new System.Drawing.Point(287, 465);
            this.ewlabelMinimo.Name = "ewlabelMinimo";
            this.ewlabelMinimo.Size = new System.Drawing.Size(92, 16);
            this.ewlabelMinimo.TabIndex = 8;
            this.ewlabelMinimo.Text = "Stock Mínimo:";
            // 
            // ewpanelTyc
            // 
            this.ewpanelTyc.AutoSize = true;
            this.ewpanelTyc.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTyc.Controls.Add(this.ewlabelColor);
            this.ewpanelTyc.Controls.Add(this.ewlabelTalla);
            this.ewpanelTyc.Controls.Add(this.txtTalla);
            this.ewpanelTyc.Controls.Add(this.txtColor);
            this.ewpanelTyc.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelTyc.Location = new System.Drawing.Point(149, 233);
            this.ewpanelTyc.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTyc.Name = "ewpanelTyc";
            this.ewpanelTyc.Size = new System.Drawing.Size(633, 30);
            this.ewpanelTyc.TabIndex = 31;
            // 
            // ewlabelColor
            // 
            this.ewlabelColor.AutoSize = true;
            this.ewlabelColor.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelColor.Location = new System.Drawing.Point(400, 6);
            this.ewlabelColor.Name = "ewlabelColor";
            this.ewlabelColor.Size = new System.Drawing.Size(42, 16);
            this.ewlabelColor.TabIndex = 32;
            this.ewlabelColor.Text = "Color:";
            // 
            // ewlabelTalla
            // 
            this.ewlabelTalla.AutoSize = true;
            this.ewlabelTalla.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelTalla.Location = new System.Drawing.Point(15, 6);
            this.ewlabelTalla.Name = "ewlabelTalla";
            this.ewlabelTalla.Size = new System.Drawing.Size(38, 16);
            this.ewlabelTalla.TabIndex = 31;
            this.ewlabelTalla.Text = "Talla:";
            // 
            // txtTalla
            // 
            this.txtTalla._Alto_Despleg_Combo = 106;
            this.txtTalla._Ancho_Despleg_Combo = 197;
            this.txtTalla._Autoload_Mante_FirstValue = false;
            this.txtTalla._Browser_Campo_Predet = "nombre";
            this.txtTalla._Browser_Campos = "codigo, nombre";
            this.txtTalla._Browser_Clave = "codigo";
            this.txtTalla._Browser_Database = "comunes";
            this.txtTalla._Browser_Tabla = "tallas";
            this.txtTalla._Browser_Titulo = "Listado de tallas ";
            this.txtTalla._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtTalla._CaracterAncho = ' ';
            this.txtTalla._Clave = "codigo ";
            this.txtTalla._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTalla._Database = "comunes";
            this.txtTalla._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTalla._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTalla._ListaTodosCodigos")));
            this.txtTalla._Mensaje_No_Existe = "El código de la talla no existe";
            this.txtTalla._Mostrar_Mensaje = true;
            this.txtTalla._Nombre = "nombre";
            this.txtTalla._Tabla = "tallas";
            this.txtTalla._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTalla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTalla.Location = new System.Drawing.Point(98, 3);
            this.txtTalla.Margin = new System.Windows.Forms.Padding(2);
            this.txtTalla.Name = "txtTalla";
            this.txtTalla.Size = new System.Drawing.Size(283, 25);
            this.txtTalla.TabIndex = 1;
            // 
            // txtColor
            // 
            this.txtColor._Alto_Despleg_Combo = 106;
            this.txtColor._Ancho_Despleg_Combo = 197;
            this.txtColor._Autoload_Mante_FirstValue = false;
            this.txtColor._Browser_Campo_Predet = "nombre";
            this.txtColor._Browser_Campos = "codigo, nombre";
            this.txtColor._Browser_Clave = "codigo";
            this.txtColor._Browser_Database = "comunes";
            this.txtColor._Browser_Tabla = "colores";
            this.txtColor._Browser_Titulo = "Listado de colores ";
            this.txtColor._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtColor._CaracterAncho = ' ';
            this.txtColor._Clave = "codigo ";
            this.txtColor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtColor._Database = "comunes";
            this.txtColor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtColor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtColor._ListaTodosCodigos")));
            this.txtColor._Mensaje_No_Existe = "El código del color no existe";
            this.txtColor._Mostrar_Mensaje = true;
            this.txtColor._Nombre = "nombre";
            this.txtColor._Tabla = "colores";
            this.txtColor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtColor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtColor.Location = new System.Drawing.Point(450, 3);
            this.txtColor.Margin = new System.Windows.Forms.Padding(2);
            this.txtColor.Name = "txtColor";
            this.txtColor.Size = new System.Drawing.Size(237, 25);
            this.txtColor.TabIndex = 0;
            // 
            // frmEstadoAlmacenes
            // 
            this._FiltrarArticulo = true;
            this._FiltrarCliente = true;
            this._FiltrarDivisa = true;
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._OcultarPanelFiltros = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(799, 546);
            this.Controls.Add(this.ewlabelMinimo);
            this.Controls.Add(this.ewlabelMaximo);
            this.Controls.Add(this.ewpanelTyc);
            this.Controls.Add(this.txtStockMinimo);
            this.Controls.Add(this.txtTotal);
            this.Controls.Add(this.ewlabelTotal);
            this.Controls.Add(this.txtStockMaximo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEstadoAlmacenes";
            this.Text = "Estado de los almacenes";
            this.Shown += new System.EventHandler(this.frmEstadoAlmacenes_Shown);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btCapturarArt, 0);
            this.Controls.SetChildIndex(this.btVerPedido, 0);
            this.Controls.SetChildIndex(this.txtStockMaximo, 0);
            this.Controls.SetChildIndex(this.ewlabelTotal, 0);
            this.Controls.SetChildIndex(this.txtTotal, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.txtStockMinimo, 0);
            this.Controls.SetChildIndex(this.ewpanelTyc, 0);
            this.Controls.SetChildIndex(this.ewlabelMaximo, 0);
            this.Controls.SetChildIndex(this.ewlabelMinimo, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStockMaximo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStockMinimo)).EndInit();
            this.ewpanelTyc.ResumeLayout(false);
            this.ewpanelTyc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.txtImporte txtTotal;
        private brinoria.objetos.ewlabel ewlabelTotal;
        private brinoria.objetos.txtImporte txtStockMaximo;
        private brinoria.objetos.txtImporte txtStockMinimo;
        private brinoria.objetos.ewlabel ewlabelMaximo;
        private brinoria.objetos.ewlabel ewlabelMinimo;
        private brinoria.objetos.ewpanel ewpanelTyc;
        private brinoria.objetos.ewlabel ewlabelColor;
        private brinoria.objetos.ewlabel ewlabelTalla;
        private brinoria.txtbox.UserControls.txtTalla txtTalla;
        private brinoria.txtbox.UserControls.txtColor txtColor;
    }
}
