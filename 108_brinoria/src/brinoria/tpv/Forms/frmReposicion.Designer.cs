using brinoria.botones.UserControls;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.images;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.tpv.Clases;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.tpv.Forms
{
    public partial class frmReposicion : brinoria.formul.Forms.FormSatelite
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

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReposicion));
            this.btNumerosTactiles1 = new brinoria.botones.UserControls.btNumerosTactiles();
            this.txtOperario1 = new brinoria.txtbox.UserControls.txtOperario();
            this.txtCajasTpv1 = new brinoria.txtbox.UserControls.txtCajasTpv();
            this.ewdateTPV1 = new brinoria.objetos.ewdate();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.txtTotalReposiciones = new brinoria.objetos.txtImporte();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.txtNumeroReposiciones = new brinoria.objetos.txtImporte();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.txtImporte1 = new brinoria.objetos.txtImporte();
            this.ewbtReposicionesDia = new brinoria.objetos.ewbutton();
            this.ewbtImprimir = new brinoria.objetos.ewbutton();
            this.ewTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCaja = new brinoria.objetos.ewpanel();
            this.ewpanelOperario = new brinoria.objetos.ewpanel();
            this.ewpanelResto = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelFecha = new brinoria.objetos.ewpanel();
            this.ewPanelDivisa = new brinoria.objetos.ewpanel();
            this.cmbDivisaVenta = new brinoria.txtbox.UserControls.cmbDivisa();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.ewPanelImporte = new brinoria.objetos.ewpanel();
            this.ewPanelNumRepo = new brinoria.objetos.ewpanel();
            this.ewPanelTotalRepo = new brinoria.objetos.ewpanel();
            this.ewFlowPpal = new brinoria.objetos.ewFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalReposiciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroReposiciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte1)).BeginInit();
            this.ewTitulo.SuspendLayout();
            this.ewpanelCaja.SuspendLayout();
            this.ewpanelOperario.SuspendLayout();
            this.ewpanelResto.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelFecha.SuspendLayout();
            this.ewPanelDivisa.SuspendLayout();
            this.ewPanelImporte.SuspendLayout();
            this.ewPanelNumRepo.SuspendLayout();
            this.ewPanelTotalRepo.SuspendLayout();
            this.ewFlowPpal.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(517, 350);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            this.btDocCancelar1.TabIndex = 4;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(167, 375);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(391, 350);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            this.btDocAceptar1.TabIndex = 3;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // btNumerosTactiles1
            // 
            this.btNumerosTactiles1._BotoIntro = false;
            this.btNumerosTactiles1._BotonsNumeric = true;
            this.btNumerosTactiles1._Decimals = 2;
            this.btNumerosTactiles1._MaxLenght = 10;
            this.btNumerosTactiles1._Numero = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btNumerosTactiles1._otxtBox = null;
            this.btNumerosTactiles1._SelectOnEntry = true;
            this.btNumerosTactiles1.Location = new System.Drawing.Point(398, 5);
            this.btNumerosTactiles1.Name = "btNumerosTactiles1";
            this.btNumerosTactiles1.Size = new System.Drawing.Size(200, 200);
            this.btNumerosTactiles1.TabIndex = 8;
            this.btNumerosTactiles1.TabStop = false;
            // 
            // txtOperario1
            // 
            this.txtOperario1._Alto_Despleg_Combo = 106;
            this.txtOperario1._Ancho_Despleg_Combo = 197;
            this.txtOperario1._Autoload_Mante_FirstValue = false;
            this.txtOperario1._Browser_Campo_Predet = "NOMBRE";
            this.txtOperario1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtOperario1._Browser_Clave = "CODIGO";
            this.txtOperario1._Browser_Database = "COMUNES";
            this.txtOperario1._Browser_Tabla = "OPERARIO";
            this.txtOperario1._Browser_Titulo = "Listado de operarios";
            this.txtOperario1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtOperario1._CaracterAncho = ' ';
            this.txtOperario1._Clave = "CODIGO";
            this.txtOperario1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario1._Database = "COMUNES";
            this.txtOperario1._Documento = null;
            this.txtOperario1._Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtOperario1._Len = 2;
            this.txtOperario1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperario1._ListaTodosCodigos")));
            this.txtOperario1._Mante = "OPERARIOS";
            this.txtOperario1._Mensaje_No_Existe = "El código de operario no existe";
            this.txtOperario1._Mostrar_Mensaje = true;
            this.txtOperario1._Nombre = "NOMBRE";
            this.txtOperario1._Relleno = '0';
            this.txtOperario1._Tabla = "OPERARIO";
            this.txtOperario1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperario1._Valor_Vacio = true;
            this.txtOperario1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtOperario1.Location = new System.Drawing.Point(205, 3);
            this.txtOperario1.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperario1.Name = "txtOperario1";
            this.txtOperario1.Size = new System.Drawing.Size(409, 30);
            this.txtOperario1.TabIndex = 3;
            // 
            // txtCajasTpv1
            // 
            this.txtCajasTpv1._Alto_Despleg_Combo = 106;
            this.txtCajasTpv1._Ancho_Despleg_Combo = 197;
            this.txtCajasTpv1._Autoload_Mante_FirstValue = false;
            this.txtCajasTpv1._Browser_Campo_Predet = "NOMBRE";
            this.txtCajasTpv1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtCajasTpv1._Browser_Clave = "CODIGO";
            this.txtCajasTpv1._Browser_Database = "TPV";
            this.txtCajasTpv1._Browser_Tabla = "CAJAS";
            this.txtCajasTpv1._Browser_Titulo = "Listado de cajas";
            this.txtCajasTpv1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCajasTpv1._CaracterAncho = ' ';
            this.txtCajasTpv1._Clave = "CODIGO";
            this.txtCajasTpv1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCajasTpv1._Database = "TPV";
            this.txtCajasTpv1._Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtCajasTpv1._Len = 4;
            this.txtCajasTpv1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCajasTpv1._ListaTodosCodigos")));
            this.txtCajasTpv1._Mante = "CAJAS_TPV";
            this.txtCajasTpv1._Mensaje_No_Existe = "El código de la caja no existe";
            this.txtCajasTpv1._Mostrar_Mensaje = true;
            this.txtCajasTpv1._Nombre = "NOMBRE";
            this.txtCajasTpv1._Relleno = '0';
            this.txtCajasTpv1._Tabla = "CAJAS";
            this.txtCajasTpv1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCajasTpv1._Valor_Vacio = true;
            this.txtCajasTpv1.Enabled = false;
            this.txtCajasTpv1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtCajasTpv1.Location = new System.Drawing.Point(205, 3);
            this.txtCajasTpv1.Margin = new System.Windows.Forms.Padding(2);
            this.txtCajasTpv1.Name = "txtCajasTpv1";
            this.txtCajasTpv1.Size = new System.Drawing.Size(408, 30);
            this.txtCajasTpv1.TabIndex = 1;
            this.txtCajasTpv1.TabStop = false;
            // 
            // ewdateTPV1
            // 
            this.ewdateTPV1._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateTPV1._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateTPV1._Intervalo_Ejercicio = false;
            this.ewdateTPV1.Checked = false;
            this.ewdateTPV1.Enabled = false;
            this.ewdateTPV1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewdateTPV1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ewdateTPV1.Location = new System.Drawing.Point(205, 6);
            this.ewdateTPV1.Name = "ewdateTPV1";
            this.ewdateTPV1.Size = new System.Drawing.Size(144, 29);
            this.ewdateTPV1.TabIndex = 1;
            // 
            // ewlabel6
            // 
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewlabel6.Location = new System.Drawing.Point(12, 9);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(142, 21);
            this.ewlabel6.TabIndex = 6;
            this.ewlabel6.Text = "Total Reposiciones:";
            // 
            // txtTotalReposiciones
            // 
            this.txtTotalReposiciones._Divisa = "";
            this.txtTotalReposiciones._ReadOnly = true;
            this.txtTotalReposiciones._SelectOnEntry = false;
            this.txtTotalReposiciones._Tooltip = "";
            this.txtTotalReposiciones.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtTotalReposiciones.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtTotalReposiciones.Location = new System.Drawing.Point(205, 5);
            this.txtTotalReposiciones.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.txtTotalReposiciones.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.txtTotalReposiciones.Name = "txtTotalReposiciones";
            this.txtTotalReposiciones.ReadOnly = true;
            this.txtTotalReposiciones.Size = new System.Drawing.Size(144, 29);
            this.txtTotalReposiciones.TabIndex = 7;
            this.txtTotalReposiciones.TabStop = false;
            this.txtTotalReposiciones.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalReposiciones.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel5
            // 
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewlabel5.Location = new System.Drawing.Point(12, 10);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(127, 21);
            this.ewlabel5.TabIndex = 4;
            this.ewlabel5.Text = "Nº Reposiciones:";
            // 
            // txtNumeroReposiciones
            // 
            this.txtNumeroReposiciones._Divisa = "";
            this.txtNumeroReposiciones._ReadOnly = true;
            this.txtNumeroReposiciones._SelectOnEntry = false;
            this.txtNumeroReposiciones._Tooltip = "";
            this.txtNumeroReposiciones.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtNumeroReposiciones.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtNumeroReposiciones.Location = new System.Drawing.Point(205, 6);
            this.txtNumeroReposiciones.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.txtNumeroReposiciones.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            -2147483648});
            this.txtNumeroReposiciones.Name = "txtNumeroReposiciones";
            this.txtNumeroReposiciones.ReadOnly = true;
            this.txtNumeroReposiciones.Size = new System.Drawing.Size(144, 29);
            this.txtNumeroReposiciones.TabIndex = 5;
            this.txtNumeroReposiciones.TabStop = false;
            this.txtNumeroReposiciones.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumeroReposiciones.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewlabel1.Location = new System.Drawing.Point(12, 3);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(43, 21);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Caja:";
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewlabel2.Location = new System.Drawing.Point(12, 10);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(53, 21);
            this.ewlabel2.TabIndex = 0;
            this.ewlabel2.Text = "Fecha:";
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewlabel3.Location = new System.Drawing.Point(12, 3);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(75, 21);
            this.ewlabel3.TabIndex = 2;
            this.ewlabel3.Text = "Operario:";
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewlabel4.Location = new System.Drawing.Point(12, 10);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(68, 21);
            this.ewlabel4.TabIndex = 2;
            this.ewlabel4.Text = "Importe:";
            // 
            // txtImporte1
            // 
            this.txtImporte1._Divisa = "";
            this.txtImporte1._ReadOnly = false;
            this.txtImporte1._SelectOnEntry = false;
            this.txtImporte1._Tooltip = "";
            this.txtImporte1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.txtImporte1.Location = new System.Drawing.Point(205, 6);
            this.txtImporte1.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.txtImporte1.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            -2147483648});
            this.txtImporte1.Name = "txtImporte1";
            this.txtImporte1.Size = new System.Drawing.Size(144, 29);
            this.txtImporte1.TabIndex = 3;
            this.txtImporte1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImporte1.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewbtReposicionesDia
            // 
            this.ewbtReposicionesDia._Tooltip = "";
            this.ewbtReposicionesDia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbtReposicionesDia.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtReposicionesDia.Image = ((System.Drawing.Image)(resources.GetObject("ewbtReposicionesDia.Image")));
            this.ewbtReposicionesDia.Location = new System.Drawing.Point(12, 350);
            this.ewbtReposicionesDia.Name = "ewbtReposicionesDia";
            this.ewbtReposicionesDia.Size = new System.Drawing.Size(180, 44);
            this.ewbtReposicionesDia.TabIndex = 1;
            this.ewbtReposicionesDia.Text = "&Reposiciones del día";
            this.ewbtReposicionesDia.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewbtReposicionesDia.UseVisualStyleBackColor = true;
            this.ewbtReposicionesDia.Click += new System.EventHandler(this.ewbtReposicionesDia_Click);
            // 
            // ewbtImprimir
            // 
            this.ewbtImprimir._Tooltip = "";
            this.ewbtImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbtImprimir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtImprimir.Image = ((System.Drawing.Image)(resources.GetObject("ewbtImprimir.Image")));
            this.ewbtImprimir.Location = new System.Drawing.Point(199, 350);
            this.ewbtImprimir.Margin = new System.Windows.Forms.Padding(4);
            this.ewbtImprimir.Name = "ewbtImprimir";
            this.ewbtImprimir.Size = new System.Drawing.Size(133, 44);
            this.ewbtImprimir.TabIndex = 2;
            this.ewbtImprimir.Text = "&Imprimir";
            this.ewbtImprimir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewbtImprimir.UseVisualStyleBackColor = true;
            this.ewbtImprimir.Click += new System.EventHandler(this.ewbtImprimir_Click);
            // 
            // ewTitulo
            // 
            // 
            // ewTitulo.Panel
            // 
            this.ewTitulo._Panel.AllowDrop = true;
            this.ewTitulo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTitulo._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTitulo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewTitulo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewTitulo._Panel.Name = "_Panel";
            this.ewTitulo._Panel.Size = new System.Drawing.Size(620, 27);
            this.ewTitulo._Panel.TabIndex = 1;
            this.ewTitulo._Titulo = "Detalle de la reposición";
            this.ewTitulo.AllowDrop = true;
            this.ewTitulo.BackColor = System.Drawing.SystemColors.Control;
            this.ewTitulo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewTitulo.Name = "ewTitulo";
            this.ewTitulo.Size = new System.Drawing.Size(620, 27);
            this.ewTitulo.TabIndex = 0;
            // 
            // ewpanelCaja
            // 
            this.ewpanelCaja.AutoSize = true;
            this.ewpanelCaja.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCaja.Controls.Add(this.ewlabel1);
            this.ewpanelCaja.Controls.Add(this.txtCajasTpv1);
            this.ewpanelCaja.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelCaja.Location = new System.Drawing.Point(3, 30);
            this.ewpanelCaja.Name = "ewpanelCaja";
            this.ewpanelCaja.Size = new System.Drawing.Size(615, 35);
            this.ewpanelCaja.TabIndex = 1;
            // 
            // ewpanelOperario
            // 
            this.ewpanelOperario.AutoSize = true;
            this.ewpanelOperario.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelOperario.Controls.Add(this.ewlabel3);
            this.ewpanelOperario.Controls.Add(this.txtOperario1);
            this.ewpanelOperario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelOperario.Location = new System.Drawing.Point(3, 71);
            this.ewpanelOperario.Name = "ewpanelOperario";
            this.ewpanelOperario.Size = new System.Drawing.Size(616, 35);
            this.ewpanelOperario.TabIndex = 2;
            // 
            // ewpanelResto
            // 
            this.ewpanelResto.AutoSize = true;
            this.ewpanelResto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelResto.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewpanelResto.Controls.Add(this.btNumerosTactiles1);
            this.ewpanelResto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelResto.Location = new System.Drawing.Point(3, 112);
            this.ewpanelResto.Name = "ewpanelResto";
            this.ewpanelResto.Size = new System.Drawing.Size(601, 208);
            this.ewpanelResto.TabIndex = 3;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelFecha);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelDivisa);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelImporte);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelNumRepo);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelTotalRepo);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(390, 202);
            this.ewFlowLayoutPanel1.TabIndex = 9;
            // 
            // ewPanelFecha
            // 
            this.ewPanelFecha.Controls.Add(this.ewdateTPV1);
            this.ewPanelFecha.Controls.Add(this.ewlabel2);
            this.ewPanelFecha.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelFecha.Location = new System.Drawing.Point(0, 0);
            this.ewPanelFecha.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelFecha.Name = "ewPanelFecha";
            this.ewPanelFecha.Size = new System.Drawing.Size(390, 40);
            this.ewPanelFecha.TabIndex = 10;
            // 
            // ewPanelDivisa
            // 
            this.ewPanelDivisa.Controls.Add(this.cmbDivisaVenta);
            this.ewPanelDivisa.Controls.Add(this.ewlabel7);
            this.ewPanelDivisa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDivisa.Location = new System.Drawing.Point(0, 40);
            this.ewPanelDivisa.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDivisa.Name = "ewPanelDivisa";
            this.ewPanelDivisa.Size = new System.Drawing.Size(390, 40);
            this.ewPanelDivisa.TabIndex = 13;
            // 
            // cmbDivisaVenta
            // 
            this.cmbDivisaVenta._Alto_Despleg_Combo = 106;
            this.cmbDivisaVenta._Ancho_Despleg_Combo = 116;
            this.cmbDivisaVenta._Autoload_Mante_FirstValue = false;
            this.cmbDivisaVenta._CaracterAncho = ' ';
            this.cmbDivisaVenta._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisaVenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisaVenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisaVenta._ListaTodosCodigos")));
            this.cmbDivisaVenta._Mostrar_Mensaje = true;
            this.cmbDivisaVenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbDivisaVenta._Valor_Vacio = true;
            this.cmbDivisaVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisaVenta.Location = new System.Drawing.Point(203, 7);
            this.cmbDivisaVenta.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDivisaVenta.Name = "cmbDivisaVenta";
            this.cmbDivisaVenta.Size = new System.Drawing.Size(173, 26);
            this.cmbDivisaVenta.TabIndex = 0;
            this.cmbDivisaVenta._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.cmbDivisaVenta__Codigo_Cambiado);
            // 
            // ewlabel7
            // 
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.ewlabel7.Location = new System.Drawing.Point(12, 10);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(55, 21);
            this.ewlabel7.TabIndex = 2;
            this.ewlabel7.Text = "Divisa:";
            // 
            // ewPanelImporte
            // 
            this.ewPanelImporte.Controls.Add(this.ewlabel4);
            this.ewPanelImporte.Controls.Add(this.txtImporte1);
            this.ewPanelImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelImporte.Location = new System.Drawing.Point(0, 80);
            this.ewPanelImporte.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelImporte.Name = "ewPanelImporte";
            this.ewPanelImporte.Size = new System.Drawing.Size(390, 40);
            this.ewPanelImporte.TabIndex = 10;
            // 
            // ewPanelNumRepo
            // 
            this.ewPanelNumRepo.Controls.Add(this.ewlabel5);
            this.ewPanelNumRepo.Controls.Add(this.txtNumeroReposiciones);
            this.ewPanelNumRepo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelNumRepo.Location = new System.Drawing.Point(0, 120);
            this.ewPanelNumRepo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelNumRepo.Name = "ewPanelNumRepo";
            this.ewPanelNumRepo.Size = new System.Drawing.Size(390, 40);
            this.ewPanelNumRepo.TabIndex = 11;
            // 
            // ewPanelTotalRepo
            // 
            this.ewPanelTotalRepo.Controls.Add(this.ewlabel6);
            this.ewPanelTotalRepo.Controls.Add(this.txtTotalReposiciones);
            this.ewPanelTotalRepo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTotalRepo.Location = new System.Drawing.Point(0, 160);
            this.ewPanelTotalRepo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTotalRepo.Name = "ewPanelTotalRepo";
            this.ewPanelTotalRepo.Size = new System.Drawing.Size(390, 40);
            this.ewPanelTotalRepo.TabIndex = 12;
            // 
            // ewFlowPpal
            // 
            this.ewFlowPpal.Controls.Add(this.ewTitulo);
            this.ewFlowPpal.Controls.Add(this.ewpanelCaja);
            this.ewFlowPpal.Controls.Add(this.ewpanelOperario);
            this.ewFlowPpal.Controls.Add(this.ewpanelResto);
            this.ewFlowPpal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPpal.Location = new System.Drawing.Point(13, 12);
            this.ewFlowPpal.Name = "ewFlowPpal";
            this.ewFlowPpal.Size = new System.Drawing.Size(624, 331);
            this.ewFlowPpal.TabIndex = 0;
            // 
            // frmReposicion
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(649, 406);
            this.Controls.Add(this.ewFlowPpal);
            this.Controls.Add(this.ewbtImprimir);
            this.Controls.Add(this.ewbtReposicionesDia);
            this.Name = "frmReposicion";
            this.Text = "Reposiciones";
            this.Shown += new System.EventHandler(this.frmReposicion_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewbtReposicionesDia, 0);
            this.Controls.SetChildIndex(this.ewbtImprimir, 0);
            this.Controls.SetChildIndex(this.ewFlowPpal, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalReposiciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroReposiciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporte1)).EndInit();
            this.ewTitulo.ResumeLayout(false);
            this.ewpanelCaja.ResumeLayout(false);
            this.ewpanelCaja.PerformLayout();
            this.ewpanelOperario.ResumeLayout(false);
            this.ewpanelOperario.PerformLayout();
            this.ewpanelResto.ResumeLayout(false);
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelFecha.ResumeLayout(false);
            this.ewPanelFecha.PerformLayout();
            this.ewPanelDivisa.ResumeLayout(false);
            this.ewPanelDivisa.PerformLayout();
            this.ewPanelImporte.ResumeLayout(false);
            this.ewPanelImporte.PerformLayout();
            this.ewPanelNumRepo.ResumeLayout(false);
            this.ewPanelNumRepo.PerformLayout();
            this.ewPanelTotalRepo.ResumeLayout(false);
            this.ewPanelTotalRepo.PerformLayout();
            this.ewFlowPpal.ResumeLayout(false);
            this.ewFlowPpal.PerformLayout();
            this.ResumeLayout(false);
        }

        private brinoria.objetos.ewbutton ewbtReposicionesDia;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.txtImporte txtImporte1;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.txtImporte txtTotalReposiciones;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.txtImporte txtNumeroReposiciones;
        private brinoria.objetos.ewdate ewdateTPV1;
        private brinoria.txtbox.UserControls.txtCajasTpv txtCajasTpv1;
        private brinoria.txtbox.UserControls.txtOperario txtOperario1;
        private brinoria.botones.UserControls.btNumerosTactiles btNumerosTactiles1;
        private brinoria.objetos.ewbutton ewbtImprimir;
        private brinoria.objetos.UserControls.ewPanelTitulo ewTitulo;
        private brinoria.objetos.ewpanel ewpanelCaja;
        private brinoria.objetos.ewpanel ewpanelOperario;
        private brinoria.objetos.ewpanel ewpanelResto;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPpal;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewPanelFecha;
        private brinoria.objetos.ewpanel ewPanelImporte;
        private brinoria.objetos.ewpanel ewPanelNumRepo;
        private brinoria.objetos.ewpanel ewPanelTotalRepo;
        private brinoria.objetos.ewpanel ewPanelDivisa;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.txtbox.UserControls.cmbDivisa cmbDivisaVenta;
    }
}
