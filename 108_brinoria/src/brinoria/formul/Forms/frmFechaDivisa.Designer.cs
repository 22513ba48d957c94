namespace brinoria.formul.Forms
{
   partial class frmFechaDivisa
   {
      private System.Windows.Forms.Panel ewpanelfechapago;
      private brinoria.objetos.ewlabel ewlblfecha;
      private brinoria.objetos.ewdate ewdate;
      private brinoria.objetos.ewpanel ewpaneldivisa;
      private brinoria.objetos.UserControls.DivisaDocumentos divisaDocumentos1;
      private brinoria.txtbox.UserControls.txtBanco txtBanco;
      private brinoria.objetos.ewlabel ewlabel10;
      private brinoria.objetos.ewpanel ewPanelBanco;
      private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
      private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFechaDivisa));
         this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
         this.ewpanelfechapago = new System.Windows.Forms.Panel();
         this.ewlblfecha = new brinoria.objetos.ewlabel();
         this.ewdate = new brinoria.objetos.ewdate();
         this.ewpaneldivisa = new brinoria.objetos.ewpanel();
         this.divisaDocumentos1 = new brinoria.objetos.UserControls.DivisaDocumentos();
         this.txtBanco = new brinoria.txtbox.UserControls.txtBanco();
         this.ewlabel10 = new brinoria.objetos.ewlabel();
         this.ewPanelBanco = new brinoria.objetos.ewpanel();
         this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
         ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
         this.ewPanelTitulo1.SuspendLayout();
         this.ewpanelfechapago.SuspendLayout();
         this.ewpaneldivisa.SuspendLayout();
         this.ewPanelBanco.SuspendLayout();
         this.ewFlowLayoutPanel1.SuspendLayout();
         this.SuspendLayout();
         // 
         // btDocCancelar1
         // 
         this.btDocCancelar1.Location = new System.Drawing.Point(254, 174);
         this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
         // 
         // btSalir1
         // 
         this.btSalir1.Location = new System.Drawing.Point(176, 298);
         this.btSalir1.Size = new System.Drawing.Size(99, 44);
         // 
         // btDocAceptar1
         // 
         this.btDocAceptar1.Location = new System.Drawing.Point(129, 174);
         this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
         // 
         // ewPanelTitulo1
         // 
         this.ewPanelTitulo1._Panel.AllowDrop = true;
         this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
         this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
         this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
         this.ewPanelTitulo1._Panel.Name = "_Panel";
         this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(372, 28);
         this.ewPanelTitulo1._Panel.TabIndex = 1;
         this.ewPanelTitulo1._Titulo = "";
         this.ewPanelTitulo1.AllowDrop = true;
         this.ewPanelTitulo1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
         this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ewPanelTitulo1.Location = new System.Drawing.Point(4, 3);
         this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
         this.ewPanelTitulo1.Name = "ewPanelTitulo1";
         this.ewPanelTitulo1.Size = new System.Drawing.Size(372, 28);
         this.ewPanelTitulo1.TabIndex = 20;
         this.ewPanelTitulo1.TabStop = false;
         // 
         // ewpanelfechapago
         // 
         this.ewpanelfechapago.Controls.Add(this.ewlblfecha);
         this.ewpanelfechapago.Controls.Add(this.ewdate);
         this.ewpanelfechapago.Location = new System.Drawing.Point(0, 0);
         this.ewpanelfechapago.Margin = new System.Windows.Forms.Padding(0);
         this.ewpanelfechapago.Name = "ewpanelfechapago";
         this.ewpanelfechapago.Size = new System.Drawing.Size(350, 40);
         this.ewpanelfechapago.TabIndex = 21;
         // 
         // ewlblfecha
         // 
         this.ewlblfecha.AutoSize = true;
         this.ewlblfecha.Font = new System.Drawing.Font("Arial", 9.5F);
         this.ewlblfecha.ForeColor = System.Drawing.Color.Black;
         this.ewlblfecha.Location = new System.Drawing.Point(13, 12);
         this.ewlblfecha.Name = "ewlblfecha";
         this.ewlblfecha.Size = new System.Drawing.Size(98, 16);
         this.ewlblfecha.TabIndex = 20;
         this.ewlblfecha.Text = "Fecha de pago:";
         // 
         // ewdate
         // 
         this.ewdate._FechaFinIntervalo = new System.DateTime(((long)(0)));
         this.ewdate._FechaIniIntervalo = new System.DateTime(((long)(0)));
         this.ewdate._Intervalo_Ejercicio = false;
         this.ewdate.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
         this.ewdate.Font = new System.Drawing.Font("Arial", 9.5F);
         this.ewdate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
         this.ewdate.Location = new System.Drawing.Point(117, 9);
         this.ewdate.Name = "ewdate";
         this.ewdate.Size = new System.Drawing.Size(122, 22);
         this.ewdate.TabIndex = 1;
         // 
         // ewpaneldivisa
         // 
         this.ewpaneldivisa.Controls.Add(this.divisaDocumentos1);
         this.ewpaneldivisa.Font = new System.Drawing.Font("Arial", 9.5F);
         this.ewpaneldivisa.Location = new System.Drawing.Point(3, 43);
         this.ewpaneldivisa.Name = "ewpaneldivisa";
         this.ewpaneldivisa.Size = new System.Drawing.Size(350, 40);
         this.ewpaneldivisa.TabIndex = 22;
         // 
         // divisaDocumentos1
         // 
         this.divisaDocumentos1._BackColorCambioCompNegativa = System.Drawing.Color.AntiqueWhite;
         this.divisaDocumentos1._BackColorCambioCompPositiva = System.Drawing.Color.White;
         this.divisaDocumentos1._Browser_Condicion = "";
         this.divisaDocumentos1._Cambio = 0.0M;
         this.divisaDocumentos1._CotizacionAComparar = 0.0M;
         this.divisaDocumentos1._Divisa = "";
         this.divisaDocumentos1._Documento = null;
         this.divisaDocumentos1._Fecha = new System.DateTime(2017, 9, 25, 0, 0, 0, 0);
         this.divisaDocumentos1._Mensaje_Info_Cambio = "";
         this.divisaDocumentos1._ReadOnly = false;
         this.divisaDocumentos1._ReadOnlybtCotiza = false;
         this.divisaDocumentos1._ReadOnlyoCmbDivisa = false;
         this.divisaDocumentos1._ReadOnlyoNudCotiza = false;
         this.divisaDocumentos1._TipoCambio = brinoria.ewbase.eTipoCambio.Indeterminado;
         this.divisaDocumentos1._TooltipCambio = "";
         this.divisaDocumentos1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.divisaDocumentos1.Location = new System.Drawing.Point(3, 5);
         this.divisaDocumentos1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
         this.divisaDocumentos1.Name = "divisaDocumentos1";
         this.divisaDocumentos1.oNudCotizaValue = 0M;
         this.divisaDocumentos1.Size = new System.Drawing.Size(298, 31);
         this.divisaDocumentos1.TabIndex = 2;
         // 
         // txtBanco
         // 
         this.txtBanco._Alto_Despleg_Combo = 106;
         this.txtBanco._Ancho_Despleg_Combo = 197;
         this.txtBanco._Autoload_Mante_FirstValue = false;
         this.txtBanco._Browser_Campo_Predet = "NOMBRE";
         this.txtBanco._Browser_Campos = "CODIGO,NOMBRE";
         this.txtBanco._Browser_Clave = "CODIGO";
         this.txtBanco._Browser_Database = "GESTION";
         this.txtBanco._Browser_Tabla = "CUENTAS";
         this.txtBanco._Browser_Titulo = "Listado de cuentas de bancos";
         this.txtBanco._Browser_Titulos_Campos = "Código,Nombre";
         this.txtBanco._CaracterAncho = ' ';
         this.txtBanco._Clave = "CODIGO";
         this.txtBanco._Consultar_Usuario_Seleccion_Multiple = true;
         this.txtBanco._Database = "GESTION";
         this.txtBanco._Expandir = true;
         this.txtBanco._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txtBanco._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBanco._ListaTodosCodigos")));
         this.txtBanco._Mante = "CUENTAS";
         this.txtBanco._Mensaje_No_Existe = "El código de cuenta de banco no existe";
         this.txtBanco._Mostrar_Mensaje = true;
         this.txtBanco._Nombre = "NOMBRE";
         this.txtBanco._Relleno = '0';
         this.txtBanco._Tabla = "CUENTAS";
         this.txtBanco._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
         this.txtBanco._Valor_Vacio = true;
         this.txtBanco.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txtBanco.Location = new System.Drawing.Point(65, 8);
         this.txtBanco.Margin = new System.Windows.Forms.Padding(2);
         this.txtBanco.Name = "txtBanco";
         this.txtBanco.Size = new System.Drawing.Size(270, 26);
         this.txtBanco.TabIndex = 24;
         // 
         // ewlabel10
         // 
         this.ewlabel10.AutoSize = true;
         this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.ewlabel10.Location = new System.Drawing.Point(13, 11);
         this.ewlabel10.Name = "ewlabel10";
         this.ewlabel10.Size = new System.Drawing.Size(46, 17);
         this.ewlabel10.TabIndex = 23;
         this.ewlabel10.Text = "Banco:";
         // 
         // ewPanelBanco
         // 
         this.ewPanelBanco.Controls.Add(this.ewlabel10);
         this.ewPanelBanco.Controls.Add(this.txtBanco);
         this.ewPanelBanco.Font = new System.Drawing.Font("Arial", 9.5F);
         this.ewPanelBanco.Location = new System.Drawing.Point(3, 89);
         this.ewPanelBanco.Name = "ewPanelBanco";
         this.ewPanelBanco.Size = new System.Drawing.Size(350, 40);
         this.ewPanelBanco.TabIndex = 25;
         // 
         // ewFlowLayoutPanel1
         // 
         this.ewFlowLayoutPanel1.AutoSize = true;
         this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.ewFlowLayoutPanel1.Controls.Add(this.ewpanelfechapago);
         this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelBanco);
         this.ewFlowLayoutPanel1.Controls.Add(this.ewpaneldivisa);
         this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
         this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(4, 34);
         this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
         this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(356, 132);
         this.ewFlowLayoutPanel1.TabIndex = 26;
         // 
         // frmFechaDivisa
         // 
         this.ClientSize = new System.Drawing.Size(381, 223);
         this.Controls.Add(this.ewFlowLayoutPanel1);
         this.Controls.Add(this.ewPanelTitulo1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Name = "frmFechaDivisa";
         this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
         this.Controls.SetChildIndex(this.ewFlowLayoutPanel1, 0);
         this.Controls.SetChildIndex(this.btSalir1, 0);
         this.Controls.SetChildIndex(this.btDocAceptar1, 0);
         this.Controls.SetChildIndex(this.btDocCancelar1, 0);
         ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
         this.ewPanelTitulo1.ResumeLayout(false);
         this.ewpanelfechapago.ResumeLayout(false);
         this.ewpanelfechapago.PerformLayout();
         this.ewpaneldivisa.ResumeLayout(false);
         this.ewPanelBanco.ResumeLayout(false);
         this.ewPanelBanco.PerformLayout();
         this.ewFlowLayoutPanel1.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
