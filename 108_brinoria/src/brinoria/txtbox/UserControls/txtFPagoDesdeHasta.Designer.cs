namespace brinoria.txtbox.UserControls
{
    public class txtFPagoDesdeHasta : txtFiltroBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public txtFPagoDesdeHasta()
        {
            this._Init();
        }

        public txtFPagoDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
            this._Init();
        }

        public override void _Init()
        {
            base._Init();

            // Required designer method
            this.InitializeComponent();

            this._oFiltroDesde = this.FiltroDesde;
            this._oFiltroHasta = this.FiltroHasta;

            this._Parametrizacion_Demorada();
        }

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

        private txtFormaPagoVentas FiltroDesde;
        private txtFormaPagoVentas FiltroHasta;
        private txtFormaPagoVentas txtFormaPago1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(txtFPagoDesdeHasta));
            this.FiltroDesde = new global::brinoria.txtbox.UserControls.txtFormaPagoVentas();
            this.FiltroHasta = new global::brinoria.txtbox.UserControls.txtFormaPagoVentas();
            this.txtFormaPago1 = new global::brinoria.txtbox.UserControls.txtFormaPagoVentas();
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btBrowserLista
            // 
            this.btBrowserLista._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowserLista.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btBrowserLista.FlatAppearance.BorderSize = 0;
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.txtFormaPago1);
            this.ewRecuadro1.Controls.Add(this.FiltroDesde);
            this.ewRecuadro1.Controls.Add(this.FiltroHasta);
            this.ewRecuadro1.Size = new global::System.Drawing.Size(693, 62);
            this.ewRecuadro1.Text = "Formas de pago";
            // 
            // ewchkboxTodos
            // 
            this.ewchkboxTodos.ForeColor = global::System.Drawing.SystemColors.ControlText;
            // 
            // FiltroDesde
            // 
            this.FiltroDesde._Alto_Despleg_Combo = 106;
            this.FiltroDesde._Ancho_Despleg_Combo = 197;
            this.FiltroDesde._Autoload_Mante_FirstValue = false;
            this.FiltroDesde._Browser_Campo_Predet = "nombre";
            this.FiltroDesde._Browser_Campos = "codigo,nombre";
            this.FiltroDesde._Browser_Clave = "codigo";
            this.FiltroDesde._Browser_Database = "gestion";
            this.FiltroDesde._Browser_Tabla = "fpag";
            this.FiltroDesde._Browser_Titulo = "Listado de formas de pago";
            this.FiltroDesde._Browser_Titulos_Campos = "Código,Nombre";
            this.FiltroDesde._CaracterAncho = ' ';
            this.FiltroDesde._Clave = "codigo";
            this.FiltroDesde._Consultar_Usuario_Seleccion_Multiple = true;
            this.FiltroDesde._Database = "gestion";
            this.FiltroDesde._Documento = null;
            this.FiltroDesde._Font = new global::System.Drawing.Font("Arial", 9.5F);
            this.FiltroDesde._ListaTodosCodigos = ((global::System.Collections.Generic.List<string>)(resources.GetObject("FiltroDesde._ListaTodosCodigos")));
            this.FiltroDesde._Mante = "fpago";
            this.FiltroDesde._Mensaje_No_Existe = "El código de la forma de pago no existe";
            this.FiltroDesde._Mostrar_Mensaje = true;
            this.FiltroDesde._Nombre = "nombre";
            this.FiltroDesde._Relleno = global::System.Text.Encoding.GetEncoding(1252).GetChars(new byte[] { 48 })[0];
            this.FiltroDesde._Tabla = "fpag";
            this.FiltroDesde._Tipo_Visual = global::brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.FiltroDesde._Valor_Vacio = true;
            this.FiltroDesde.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.FiltroDesde.Location = new global::System.Drawing.Point(163, 21);
            this.FiltroDesde.Margin = new global::System.Windows.Forms.Padding(2);
            this.FiltroDesde.Name = "FiltroDesde";
            this.FiltroDesde.Size = new global::System.Drawing.Size(230, 23);
            this.FiltroDesde.TabIndex = 3;
            // 
            // FiltroHasta
            // 
            this.FiltroHasta._Alto_Despleg_Combo = 106;
            this.FiltroHasta._Ancho_Despleg_Combo = 197;
            this.FiltroHasta._Autoload_Mante_FirstValue = false;
            this.FiltroHasta._Browser_Campo_Predet = "nombre";
            this.FiltroHasta._Browser_Campos = "codigo,nombre";
            this.FiltroHasta._Browser_Clave = "codigo";
            this.FiltroHasta._Browser_Database = "gestion";
            this.FiltroHasta._Browser_Tabla = "fpag";
            this.FiltroHasta._Browser_Titulo = "Listado de formas de pago";
            this.FiltroHasta._Browser_Titulos_Campos = "Código,Nombre";
            this.FiltroHasta._CaracterAncho = ' ';
            this.FiltroHasta._Clave = "codigo";
            this.FiltroHasta._Consultar_Usuario_Seleccion_Multiple = true;
            this.FiltroHasta._Database = "gestion";
            this.FiltroHasta._Documento = null;
            this.FiltroHasta._Font = new global::System.Drawing.Font("Arial", 9.5F);
            this.FiltroHasta._ListaTodosCodigos = ((global::System.Collections.Generic.List<string>)(resources.GetObject("FiltroHasta._ListaTodosCodigos")));
            this.FiltroHasta._Mante = "fpago";
            this.FiltroHasta._Mensaje_No_Existe = "El código de la forma de pago no existe";
            this.FiltroHasta._Mostrar_Mensaje = true;
            this.FiltroHasta._Nombre = "nombre";
            this.FiltroHasta._Relleno = global::System.Text.Encoding.GetEncoding(1252).GetChars(new byte[] { 48 })[0];
            this.FiltroHasta._Tabla = "fpag";
            this.FiltroHasta._Tipo_Visual = global::brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.FiltroHasta._Valor_Vacio = true;
            this.FiltroHasta.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.FiltroHasta.Location = new global::System.Drawing.Point(445, 21);
            this.FiltroHasta.Margin = new global::System.Windows.Forms.Padding(2);
            this.FiltroHasta.Name = "FiltroHasta";
            this.FiltroHasta.Size = new global::System.Drawing.Size(218, 23);
            this.FiltroHasta.TabIndex = 4;
            // 
            // txtFormaPago1
            // 
            this.txtFormaPago1._Alto_Despleg_Combo = 106;
            this.txtFormaPago1._Ancho_Despleg_Combo = 197;
            this.txtFormaPago1._Autoload_Mante_FirstValue = false;
            this.txtFormaPago1._Browser_Campo_Predet = "nombre";
            this.txtFormaPago1._Browser_Campos = "codigo,nombre";
            this.txtFormaPago1._Browser_Clave = "codigo";
            this.txtFormaPago1._Browser_Database = "gestion";
            this.txtFormaPago1._Browser_Tabla = "fpag";
            this.txtFormaPago1._Browser_Titulo = "Listado de formas de pago";
            this.txtFormaPago1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtFormaPago1._CaracterAncho = ' ';
            this.txtFormaPago1._Clave = "codigo";
            this.txtFormaPago1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFormaPago1._Database = "gestion";
            this.txtFormaPago1._Documento = null;
            this.txtFormaPago1._Font = new global::System.Drawing.Font("Arial", 9.5F);
            this.txtFormaPago1._ListaTodosCodigos = ((global::System.Collections.Generic.List<string>)(resources.GetObject("txtFormaPago1._ListaTodosCodigos")));
            this.txtFormaPago1._Mante = "fpago";
            this.txtFormaPago1._Mensaje_No_Existe = "El código de la forma de pago no existe";
            this.txtFormaPago1._Mostrar_Mensaje = true;
            this.txtFormaPago1._Nombre = "nombre";
            this.txtFormaPago1._Relleno = global::System.Text.Encoding.GetEncoding(1252).GetChars(new byte[] { 48 })[0];
            this.txtFormaPago1._Tabla = "fpag";
            this.txtFormaPago1._Tipo_Visual = global::brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFormaPago1._Valor_Vacio = true;
            this.txtFormaPago1.Font = new global::System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaPago1.Location = new global::System.Drawing.Point(237, 20);
            this.txtFormaPago1.Margin = new global::System.Windows.Forms.Padding(2);
            this.txtFormaPago1.Name = "txtFormaPago1";
            this.txtFormaPago1.Size = new global::System.Drawing.Size(218, 23);
            this.txtFormaPago1.TabIndex = 5;
            this.txtFormaPago1.Visible = false;
            // 
            // _TituloFiltro
            // 
            this._TituloFiltro = "Formas de pago";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "FPago";
            // 
            // txtFPagoDesdeHasta
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtFPagoDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
